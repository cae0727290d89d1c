using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 投てき・長さの跳躍 (CM02300) の競技者1人: 組のレーン、結果、試技 (SIGILIST)
    /// </summary>
    public class CM02300DataUnit
    {
        public CM02300DataUnit()
        {
            this.KAZE = string.Empty;
            this.COMMENT = string.Empty;
            this.COMMENTRYAKU = string.Empty;
            this.TOP8KAZE3 = string.Empty;
            this.TOP8KAZE5 = string.Empty;
        }

        /// <summary>
        /// 組のレーンと結果 (SQL_SEL062e) の1行から作る。結果がない値は 0 か空、試技は呼び出し元が入れる
        /// </summary>
        public CM02300DataUnit(SQL_SEL062eUnit unit)
            : this()
        {
            this.KYOGISYANO = unit.KYOGISYANO;
            this.LANE = unit.LANE;
            this.NUMBER1 = unit.NUMBER1 ?? string.Empty;
            this.NUMBER2 = unit.NUMBER2 == int.MinValue ? 0 : unit.NUMBER2;
            this.KYOGISYAMEI = unit.KYOGISYAMEI;
            this.KYOGISYAKANA = unit.KYOGISYAKANA;
            this.KYOGISYARYAKU = unit.KYOGISYARYAKU;
            this.SYOZOKUMEI = unit.SYOZOKUMEI;
            this.KOJINSYOZOKUTIMEI = unit.KOJINSYOZOKUTIMEI;
            this.GAKUNEN = unit.GAKUNEN;
            this.SEINEN = unit.SEINEN;
            this.KIROKU = unit.KIROKU == decimal.MinValue ? 0 : unit.KIROKU;
            this.KAZE = unit.EXTEND1 ?? string.Empty;
            this.PREKIROKU = unit.PREKIROKU == decimal.MinValue ? 0 : unit.PREKIROKU;
            this.JYUNI = unit.JYUNI == int.MinValue ? 0 : unit.JYUNI;
            this.PLUS = unit.PLUS == int.MinValue ? 0 : unit.PLUS;
            this.OPENFLG = unit.OPENFLG == int.MinValue ? 0 : unit.OPENFLG;
            this.SYUKKETU = unit.SYUKKETU;
            this.COMMENT = unit.RCOMMENT ?? string.Empty;
            // 得点と得点の手入力は EXTEND3、EXTEND4、TOP8 の試技順は EXTEND2 (3回目)、EXTEND5 (5回目) の文字列
            this.TOKUTEN = ToInt32(unit.EXTEND3);
            this.IsManualInputTOKUTEN = ToInt32(unit.EXTEND4);
            this.TOP8SIGIJYUN3 = ToInt32(unit.EXTEND2);
            this.TOP8SIGIJYUN5 = ToInt32(unit.EXTEND5);
        }

        /// <summary>
        /// 競技者NO
        /// </summary>
        public int KYOGISYANO { get; set; }

        /// <summary>
        /// レーン (試技順)
        /// </summary>
        public int LANE { get; set; }

        /// <summary>
        /// ナンバーの頭の文字
        /// </summary>
        public string NUMBER1 { get; set; }

        /// <summary>
        /// ナンバー
        /// </summary>
        public int NUMBER2 { get; set; }

        public string KYOGISYAMEI { get; set; }

        public string KYOGISYAKANA { get; set; }

        public string KYOGISYARYAKU { get; set; }

        public string SYOZOKUMEI { get; set; }

        public string KOJINSYOZOKUTIMEI { get; set; }

        public string GAKUNEN { get; set; }

        public string SEINEN { get; set; }

        /// <summary>
        /// 記録 (最高記録。cm、記録なしは 0)
        /// </summary>
        public decimal KIROKU { get; set; }

        /// <summary>
        /// 記録の風 (長さの跳躍。"+1.2" など、ないときは空)
        /// </summary>
        public string KAZE { get; set; }

        /// <summary>
        /// 前のラウンドの記録
        /// </summary>
        public decimal PREKIROKU { get; set; }

        /// <summary>
        /// 順位 (0 は順位なし)
        /// </summary>
        public int JYUNI { get; set; }

        /// <summary>
        /// 通過 (AdvancingType のコード、0 はなし)
        /// </summary>
        public int PLUS { get; set; }

        /// <summary>
        /// オープン参加 (1)
        /// </summary>
        public int OPENFLG { get; set; }

        /// <summary>
        /// 出欠 (Attendance のコード)
        /// </summary>
        public int SYUKKETU { get; set; }

        /// <summary>
        /// コメント (コメントNO のカンマ区切り)
        /// </summary>
        public string COMMENT { get; set; }

        /// <summary>
        /// コメントの略称 (カンマ区切り)
        /// </summary>
        public string COMMENTRYAKU { get; set; }

        /// <summary>
        /// 得点 (混成)
        /// </summary>
        public int TOKUTEN { get; set; }

        /// <summary>
        /// 得点を手入力した (1)
        /// </summary>
        public int IsManualInputTOKUTEN { get; set; }

        /// <summary>
        /// 3回目の後の TOP8 の試技順 (0 は TOP8 外)
        /// </summary>
        public int TOP8SIGIJYUN3 { get; set; }

        /// <summary>
        /// 5回目の後の TOP8 の試技順 (0 は TOP8 外)
        /// </summary>
        public int TOP8SIGIJYUN5 { get; set; }

        /// <summary>
        /// 3回目までの最高記録 (TOP8 選出のとき)
        /// </summary>
        public decimal TOP8KIROKU3 { get; set; }

        /// <summary>
        /// 5回目までの最高記録 (TOP8 選出のとき)
        /// </summary>
        public decimal TOP8KIROKU5 { get; set; }

        public string TOP8KAZE3 { get; set; }

        public string TOP8KAZE5 { get; set; }

        /// <summary>
        /// 試技 (1 回目から 6 回目)
        /// </summary>
        public List<CM02300DataUnitSub> SIGILIST { get; set; }

        private static int ToInt32(string value)
        {
            return string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
        }
    }
}
