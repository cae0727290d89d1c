/*
 * Scores a combined-event mark by finding the event's name in the master table, then the first
 * Event row of Configurations\MixedEventScore.xml that matches that name and the sex code. The XML
 * is loaded on first use and kept in a static field for the life of the process. The master table
 * is queried on every call.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant
{
    /// <summary>
    /// 混成競技の得点 (得点表 Configurations\MixedEventScore.xml: 種目名と性別ごとの係数)
    /// </summary>
    public static class MixedEventScore
    {
        private static XmlDocument table;

        /// <summary>
        /// 種目 (種目マスタの種目NO) の記録 (時間は秒、距離は cm) の得点。得点表にない種目は 0。
        /// </summary>
        /// <param name="syumokuno">種目NO</param>
        /// <param name="seibetuno">性別 (Sexes のコード)</param>
        /// <param name="option">使わない</param>
        /// <param name="kiroku">記録</param>
        public static int GetScore(int syumokuno, int seibetuno, int option, decimal kiroku)
        {
            SQL_SELf101Unit master = Array.Find(DataAccessClient.Evaluate(new SQL_SELf101()).Items, unit => unit.SYUMOKUNO == syumokuno);
            if (master == null || kiroku <= 0)
            {
                return 0;
            }
            if (table == null)
            {
                XmlDocument document = new XmlDocument();
                document.Load(Path.Combine(PrimaryGears.ConfigurationsPath, "MixedEventScore.xml"));
                table = document;
            }
            foreach (XmlElement row in table.DocumentElement.SelectNodes("Event"))
            {
                if (row.GetAttribute("Name") != master.SYUMOKUMEI || row.GetAttribute("Sex") != seibetuno.ToString(CultureInfo.InvariantCulture))
                {
                    continue;
                }
                // A missing attribute reads as an empty string, and double.Parse then throws
                // FormatException.
                double a = double.Parse(row.GetAttribute("A"), CultureInfo.InvariantCulture);
                double b = double.Parse(row.GetAttribute("B"), CultureInfo.InvariantCulture);
                double c = double.Parse(row.GetAttribute("C"), CultureInfo.InvariantCulture);
                double mark = (double)kiroku;
                // Time rows score how far the mark falls below B. Meters rows turn centimetres
                // into metres before subtracting B, and any other kind subtracts B from the mark
                // as given. With A 2, B 20, C 2 and a Time mark of 15, the difference is 5 and the
                // score is 2 times 5 squared, 50. A difference of 0 or less scores 0, and the
                // result is rounded down.
                double difference = row.GetAttribute("Kind") == "Time" ? b - mark
                    : row.GetAttribute("Kind") == "Meters" ? mark / 100 - b : mark - b;
                return difference <= 0 ? 0 : (int)Math.Floor(a * Math.Pow(difference, c));
            }
            return 0;
        }
    }
}
