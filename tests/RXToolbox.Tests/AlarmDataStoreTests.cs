using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace RXToolbox.Tests
{
    // AlarmDataStore is nested in the Alarm_Details UserControl, so it cannot be loaded without WPF;
    // this checks the embedded table it reads under the name it reads.
    public class AlarmDataStoreTests
    {
        [Fact]
        public void ShippedAlarmTableHasEveryAlarmInfoColumnAndRowsForEachController()
        {
            using var stream = Assembly.Load("Alarm_Details").GetManifestResourceStream("Alarm_Details.AlarmData.csv");
            var rows = new StreamReader(stream).ReadToEnd().Split('\n').Where(l => l.Trim() != "").Select(l => l.Trim().Split(',')).ToList();

            Assert.Equal("AlarmCode,DeviceFlag,Ja_Name,Ja_Detail,Ja_Cause,Ja_Action,Ja_Reset,En_Name,En_Detail,En_Cause,En_Action,En_Reset,ZhHans_Name,ZhHans_Detail,ZhHans_Cause,ZhHans_Action,ZhHans_Reset", string.Join(",", rows[0]));
            var data = rows.Skip(1).ToList();
            Assert.All(data, r => Assert.Matches("^[0-9A-F]{4}$", r[0]));
            // DeviceFlag bits read from the right: FFLD, ECG, FENLATIA, LRX.
            for (int bit = 0; bit < 4; bit++)
            {
                Assert.Contains(data, r => r[1][r[1].Length - 1 - bit] == '1');
            }
        }
    }
}
