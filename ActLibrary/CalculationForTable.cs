using System;
using System.Collections.Generic;
using System.Globalization;
using ActLibrary.DetailSelection;

namespace ActLibrary
{
    /// <summary>
    /// Tentative selection of the slide tables (FLCR 16/20/25): the inputs the Table screen sets
    /// and one result row per catalogue candidate in CalcValueForTable.CalcList.
    /// </summary>
    public static class CalculationForTable
    {
        /// <summary>Catalogue stroke chosen in the list [mm].</summary>
        public static int StrokeForData { get; set; }
        /// <summary>Stroke moved in one positioning [mm].</summary>
        public static double Stroke { get; set; }
        /// <summary>Tact time allowed for the move [s].</summary>
        public static double Time_Position { get; set; }
        /// <summary>Payload [kg].</summary>
        public static double PayLoad { get; set; }
        /// <summary>1 = horizontal or wall mount, 2 = vertical.</summary>
        public static int IDirection { get; set; }
        /// <summary>1 = FENLATIA, 2 = ECG.</summary>
        public static int IController { get; set; }
        /// <summary>1 = standard or P4 (same catalogue values).</summary>
        public static int IOption { get; set; }


        public static void initialize_datatable()
        {
            CalcValueForTable.CalcList.Clear();
        }

        /// <summary>
        /// Judges every candidate of ActLibrary.Table.Catalogue.csv against the inputs: OK when the
        /// stroke is offered, the move time over Stroke at the candidate's speed and acceleration
        /// is within Time_Position and PayLoad is within its limit for the posture.
        /// </summary>
        public static void calc(string type)
        {
            if (type != "Table")
            {
                return;
            }

            List<List<string>> data = CsvReaderBasic.ReadCsv("ActLibrary.Table.Catalogue.csv") ?? new List<List<string>>();

            // Model,Size,Lead,Speed,Acc,PayloadH,PayloadV,MaxStroke (row 0 is the header)
            for (int i = 1; i < data.Count; i++)
            {
                List<string> c = data[i];
                double speed = double.Parse(c[3], CultureInfo.InvariantCulture);
                double acc = double.Parse(c[4], CultureInfo.InvariantCulture);
                double payloadMax = double.Parse(IDirection == 2 ? c[6] : c[5], CultureInfo.InvariantCulture);
                int maxStroke = int.Parse(c[7], CultureInfo.InvariantCulture);

                double time = Calculation.MoveTime(Stroke, speed, acc * Calculation.Gravity);
                bool ok = StrokeForData <= maxStroke && time <= Time_Position && PayLoad <= payloadMax;

                CalcValueForTable.CalcList.Add(new List<string>
                {
                    c[0],
                    c[1],
                    int.Parse(c[2], CultureInfo.InvariantCulture).ToString("00"),
                    time.ToString("F2"),
                    acc.ToString(),
                    speed.ToString(),
                    payloadMax.ToString(),
                    CheckCondition.JudgeText(ok)
                });
            }
        }

    }

    /// <summary>
    /// Result rows of the tentative selection: model, size, lead ("02"), time [s],
    /// acceleration [G], speed [mm/s], allowable payload [kg], judge (ACTS_CS_00062/00063).
    /// </summary>
    public static class CalcValueForTable
    {
        public static List<List<string>> CalcList { get; set; } = new List<List<string>>();
    }
}
