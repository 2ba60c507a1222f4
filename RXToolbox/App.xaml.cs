using System.Windows;
using PdfSharp.Fonts;

namespace RXToolbox
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // PDFsharp's core build finds the Windows fonts (Arial) for the PDF reports only when asked to.
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            base.OnStartup(e);
        }
    }
}
