using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ActLibrary
{
    /// <summary>
    /// Reads the CSV tables embedded in the ActLibrary assembly.
    /// </summary>
    public static class CsvReaderBasic
    {
        /// <summary>
        /// Every non-blank line of the embedded CSV (header row included) split at commas, each
        /// cell trimmed. Null when the assembly holds no resource of that name.
        /// </summary>
        public static List<List<string>> ReadCsv(string manifestResourceName)
        {
            using Stream stream = typeof(CsvReaderBasic).Assembly.GetManifestResourceStream(manifestResourceName);
            if (stream == null)
            {
                return null;
            }
            using var reader = new StreamReader(stream, Encoding.UTF8);
            var rows = new List<List<string>>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                rows.Add(line.Split(',').Select(cell => cell.Trim()).ToList());
            }
            return rows;
        }
    }
}
