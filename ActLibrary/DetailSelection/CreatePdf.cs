/*
 * Builds a multi-page A4 PDF report from a PdfData object and lets the user save it.
 * CreatePdfStart creates the document and opens the first page, then draws the header, conditions,
 * result table, three grids and seven charts in that fixed order. Every draw step writes at the
 * shared cursor y using the current page and gfx, and calls Need before each block so that NewPage
 * can swap page, gfx and y when space runs out. Condition labels and grid columns come from
 * reflection, so property names become printed text. The save dialog comes last and reports
 * success, failure or cancel in a message box.
 */
using Microsoft.Win32;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// Writes the report of a selection to an A4 PDF in the way SydaNo's report does: a header
    /// with the date, the conditions as "label: value" lines (labels are the PdfData field names),
    /// the result table, the load grids and the chart images, then a SaveFileDialog. Fields a
    /// caller leaves null or empty are skipped; a page is added when the current one is full.
    /// </summary>
    public class CreatePdf
    {
        /// <summary>
        /// Page margin and row height in points. On A4 (595 × 842 pt) the usable width is 595 −
        /// 2·40 = 515 pt, and content must stay above y = 842 − 40 = 802.
        /// </summary>
        const double Margin = 40;
        const double LineHeight = 14;

        readonly XFont textFont = new XFont("Arial", 9);
        readonly XFont titleFont = new XFont("Arial", 12);
        readonly XPen pen = new XPen(XColors.Black, 0.5);

        /// <summary>
        /// Drawing state shared by all draw methods: the current document, its current page, that
        /// page's graphics and the top of the next line. None of it is valid until CreatePdfStart
        /// has called NewPage.
        /// </summary>
        PdfDocument document;
        PdfPage page;
        XGraphics gfx;
        double y;

        public void CreatePdfStart(PdfData data)
        {
            // Each call starts a fresh document, so one instance can build another report. NewPage
            // must run before any draw step because every step uses page and gfx.
            document = new PdfDocument();
            NewPage();
            DrawHeader(data);
            DrawConditions(data);
            DrawResults(data);
            DrawGrid(nameof(PdfData.DataGridPayloads), data.DataGridPayloads);
            DrawGrid(nameof(PdfData.ResiLoadDG), data.ResiLoadDG);
            DrawGrid(nameof(PdfData.InetiaDG), data.InetiaDG);
            DrawChart(nameof(PdfData.RtbOffset), data.RtbOffset);
            DrawChart(nameof(PdfData.RtbOverhung), data.RtbOverhung);
            DrawChart(nameof(PdfData.RtbImpact), data.RtbImpact);
            DrawChart(nameof(PdfData.RtbInertiaFGRC), data.RtbInertiaFGRC);
            DrawChart(nameof(PdfData.RtbTorqueFGRC), data.RtbTorqueFGRC);
            DrawChart(nameof(PdfData.RtbIGripDist), data.RtbIGripDist);
            DrawChart(nameof(PdfData.RtbPressForce), data.RtbPressForce);

            // The dialog opens only after the whole document is built, so cancelling discards all
            // drawn pages.
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            saveFileDialog.Title = Properties.Resources.PDF_CS_00004;
            saveFileDialog.Filter = Properties.Resources.PDF_CS_00005;
            saveFileDialog.DefaultExt = ".pdf";
            saveFileDialog.FileName = $"{Properties.Resources.PDF_CS_00000}_{DateTime.Now:yyyyMMdd_HHmmss}.pdf";

            // ShowDialog returns bool?, so both null and false count as cancelled.
            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    // Any exception from saving is caught and shown with its message instead of
                    // propagating.
                    document.Save(saveFileDialog.FileName);
                    MessageBox.Show(Properties.Resources.PDF_CS_00006, "RX-Toolbox");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Properties.Resources.PDF_CS_00007 + ex.Message, "RX-Toolbox");
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.PDF_CS_00008, "RX-Toolbox");
            }
        }

        void NewPage()
        {
            // Each new page is A4 and gets its own XGraphics; replacing gfx sends all later
            // drawing to the new page only.
            page = document.AddPage();
            page.Size = PdfSharp.PageSize.A4;
            gfx = XGraphics.FromPdfPage(page);
            y = Margin;
        }

        /// <summary>Starts a new page when the next block of the given height does not fit.</summary>
        void Need(double height)
        {
            // Example: at y = 790, a 14 pt row gives 804 > 802, so the row moves to a new page
            // starting at y = 40.
            if (y + height > page.Height.Point - Margin) { NewPage(); }
        }

        void Text(string text, XFont font, double x, double width, XStringFormat format)
        {
            // The string is placed in a one-line box at the cursor, and the format aligns it
            // within that box; y is not moved here.
            gfx.DrawString(text, font, XBrushes.Black, new XRect(x, y, width, LineHeight), format);
        }

        void Title(string text)
        {
            // Room is checked for 42 pt although the title itself uses 7 + 21 = 28 pt, which
            // leaves space for at least one row after it.
            Need(LineHeight * 3);
            y += LineHeight / 2;
            Text(text, titleFont, Margin, page.Width.Point - 2 * Margin, XStringFormats.TopLeft);
            y += LineHeight * 1.5;
        }

        void DrawHeader(PdfData data)
        {
            double width = page.Width.Point - 2 * Margin;
            // Each header line draws a left text and a right text at the same y before moving
            // down.
            Text(data.ActType ?? "", titleFont, Margin, width, XStringFormats.TopLeft);
            Text(Properties.Resources.PDF_CS_00001 + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), textFont, Margin, width, XStringFormats.TopRight);
            y += LineHeight * 1.5;

            // Falls back to "*.*.*" when there is no entry assembly or it has no informational
            // version attribute.
            string version = Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? "*.*.*";
            Text(Properties.Resources.PDF_CS_00000, new XFont("Arial", 16), Margin, width, XStringFormats.TopLeft);
            Text("RX-Toolbox Version " + version, textFont, Margin, width, XStringFormats.TopRight);
            y += LineHeight * 2;
        }

        /// <summary>Every string field that is set, two "label: value" columns per line.</summary>
        void DrawConditions(PdfData data)
        {
            var lines = new List<string>();
            // Non-empty strings and set bool? values (boxed as bool, printed True or False) become
            // lines. Null values, empty strings, lists, collections and bitmaps are skipped
            // because they are neither a non-empty string nor a bool.
            foreach (PropertyInfo p in typeof(PdfData).GetProperties())
            {
                if (p.Name == nameof(PdfData.Language)) { continue; }
                object value = p.GetValue(data);
                if ((value is string s && s != "") || value is bool) { lines.Add(p.Name + ": " + value); }
            }
            if (data.MoveChart != null && data.MoveChart.Count > 0)
            {
                // Each move time is formatted with up to three decimals: 1.23456 prints as 1.235
                // and 2.0 prints as 2.
                lines.Add(nameof(PdfData.MoveChart) + ": " + string.Join(", ", data.MoveChart.Select(v => v.ToString("0.###"))));
            }

            Title(Properties.Resources.PDF_CS_00002);
            double half = (page.Width.Point - 2 * Margin) / 2;
            // Lines fill two per row, left half then right half, each 257.5 pt wide. Five lines
            // give three rows, and the last row has only a left cell.
            for (int i = 0; i < lines.Count; i += 2)
            {
                Need(LineHeight);
                Text(lines[i], textFont, Margin, half, XStringFormats.TopLeft);
                if (i + 1 < lines.Count) { Text(lines[i + 1], textFont, Margin + half, half, XStringFormats.TopLeft); }
                y += LineHeight;
            }
        }

        /// <summary>The result rows as No. / Spec / Set / Judge.</summary>
        void DrawResults(PdfData data)
        {
            // The row count is the longest of the three lists. For example, Judge 3, Spec 5 and
            // Set null give 5 rows, with blank Judge and Set cells past their ends. When all three
            // lists are null or empty, neither the title nor the table is drawn.
            int count = Math.Max(data.Judge?.Count ?? 0, Math.Max(data.Spec?.Count ?? 0, data.Set?.Count ?? 0));
            if (count == 0) { return; }

            Title(Properties.Resources.PDF_CS_00003);
            DrawRow(new[] { "No.", nameof(PdfData.Spec), nameof(PdfData.Set), nameof(PdfData.Judge) }, 4);
            for (int i = 0; i < count; i++)
            {
                DrawRow(new[] { (i + 1).ToString(), Item(data.Spec, i), Item(data.Set, i), Item(data.Judge, i) }, 4);
            }
        }

        static string Item(List<string> list, int index)
        {
            // Returns blank for a null list, an index past its end or a null entry.
            return list != null && index < list.Count ? list[index] ?? "" : "";
        }

        /// <summary>
        /// A grid as a table of the rows' public properties (or fields); a header row is drawn
        /// whenever the row type changes, so mixed rows (load rows and the total row) line up.
        /// </summary>
        void DrawGrid(string title, IEnumerable rows)
        {
            // Skips the whole section, title included, when the collection is null or holds only
            // null rows.
            if (rows == null || !rows.Cast<object>().Any(r => r != null)) { return; }

            Title(title);
            Type lastType = null;
            foreach (object row in rows)
            {
                if (row == null) { continue; }
                Type type = row.GetType();
                // Indexers are excluded because GetValue would need index arguments. Public fields
                // are used only when the type has no such properties.
                var props = type.GetProperties().Where(p => p.GetIndexParameters().Length == 0).ToArray();
                var fields = type.GetFields();
                string[] names = props.Length > 0 ? props.Select(p => p.Name).ToArray() : fields.Select(f => f.Name).ToArray();
                object[] values = props.Length > 0 ? props.Select(p => p.GetValue(row)).ToArray() : fields.Select(f => f.GetValue(row)).ToArray();

                // A header is drawn at the first row and whenever the type differs from the
                // previous row. Rows A, A, B, A give headers before the first A, before B and
                // again before the last A.
                if (type != lastType) { DrawRow(names, names.Length); lastType = type; }
                DrawRow(values.Select(v => v?.ToString() ?? "").ToArray(), names.Length);
            }
        }

        void DrawRow(string[] cells, int columns)
        {
            Need(LineHeight);
            // Columns share the usable width equally, and Math.Max stops a type with no members
            // from dividing by zero. With 4 columns each cell is 515 / 4 = 128.75 pt.
            double width = (page.Width.Point - 2 * Margin) / Math.Max(columns, 1);
            for (int i = 0; i < cells.Length; i++)
            {
                double x = Margin + i * width;
                gfx.DrawRectangle(pen, x, y, width, LineHeight);
                Text(cells[i], textFont, x, width, XStringFormats.Center);
            }
            y += LineHeight;
        }

        /// <summary>
        /// A chart bitmap, encoded to PNG and scaled to the page width. The screens start their
        /// bitmaps as 1x1 placeholders, so one that was never drawn is skipped.
        /// </summary>
        void DrawChart(string title, RenderTargetBitmap bitmap)
        {
            if (bitmap == null || bitmap.PixelWidth <= 1) { return; }

            // The WPF bitmap is encoded to PNG in memory because XImage loads from an encoded
            // stream. The position must be reset to 0 so reading starts at the beginning of the
            // stream.
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            var stream = new MemoryStream();
            encoder.Save(stream);
            stream.Position = 0;
            XImage image = XImage.FromStream(stream);

            // The image is at most 400 pt wide, with its height kept to the bitmap's aspect ratio:
            // 800 × 600 pixels gives 400 × 300 pt.
            double width = Math.Min(page.Width.Point - 2 * Margin, 400);
            double height = width * bitmap.PixelHeight / bitmap.PixelWidth;
            // Reserving room for the image plus the title's 42 pt keeps title and image on the
            // same page; Title's own check then passes.
            Need(height + LineHeight * 3);
            Title(title);
            gfx.DrawImage(image, Margin, y, width, height);
            y += height;
        }
    }
}
