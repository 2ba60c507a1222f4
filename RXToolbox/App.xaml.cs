using System.Windows;

namespace RXToolbox
{
    public partial class App : Application
    {
    }
}
