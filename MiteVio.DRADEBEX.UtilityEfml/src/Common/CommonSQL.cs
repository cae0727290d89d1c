/*
 * Turns rows of DataTables into fixed-layout display strings for lists of historical records and
 * of schedules. Each method reads named columns through the shared MyParse instance, builds one
 * string per row, and returns false with an empty list when the table has no rows. Record rows are
 * aligned into columns by PadRightB and PadLeftB, which measure width in code page 932 bytes,
 * where a full-width character counts as two half-width ones. The event-schedule method depends on
 * row order, because a row without a group number decides whether the grouped rows after it show
 * their group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Text;
using System.Windows.Forms;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
namespace MiteVio.DRADEBEX.UtilityEfml.Common
{
    /// <summary>
    /// 共通SQLを発行する
    /// 各クラスのビジネスロジック内に記述しない
    /// </summary>
    internal class CommonSQL
    {
        //ラウンド区分取得用
        private const int CS_ROUND_KB_KESSHOU = 6;
        private const int CS_ROUND_KB_TIMELACE7 = 7;
        private const int CS_ROUND_KB_TIMELACE8 = 8;


        //MyParseインスタンス
        protected MyParse MyParse;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal CommonSQL()
        {
            // Created once here and used by every method below to read column values.
            this.MyParse = new MyParse();
        }

        /// <summary>
        /// 歴代記録一覧リストを取得する
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="KirokuKbn">記録区分</param> 
        /// <param name="RekidaiList">歴代記録のListが格納さsレル</param> 
        /// <returns>判定値</returns>
        internal bool RekidaiList(int SyumokuKbn, int KirokuKbn, DataTable RekidaiTB, out List<string> RekidaiList)
        {
            //件数
            int Count = RekidaiTB.Rows.Count;
            string comment;
            string strCommentShoryaku;
            var RecordingUnits = new RecordingUnits();
            RekidaiList = new List<string>();


            // An empty table gives false with RekidaiList already set to an empty list, since an
            // out parameter must be assigned before any return.
            if (Count <= 0)
            {
                return false;
            }

            string strKiroku;
            DataRow row;
            // Each line is the comment padded to 24 bytes, the record right-aligned in 10 bytes
            // plus five spaces, the athlete text padded to 38 bytes, then HIDUKE.
            for (int i = 0; i < Count; i++)
            {
                row = RekidaiTB.Rows[i];
                string strRow = string.Empty;

                int Sokutei = MyParse.TO_Int(row["SOKUTEI"]);
                strKiroku = RecordingUnits.ConvertDisplay(KirokuKbn, MyParse.TO_Decimal(row["KIROKU"]), SyumokuKbn, Sokutei);

                comment = MyParse.TO_Char(row["COMMENTMEI"]);
                // Normalises a null comment to empty so the concatenation and the byte count in
                // PadRightB get a string.
                if (string.IsNullOrEmpty(comment))
                {
                    comment = string.Empty;
                }

                //コメントを追加
                strCommentShoryaku = MyParse.TO_Char(row["COMMENTRYAKU"]);
                if (!string.IsNullOrEmpty(strCommentShoryaku))
                {
                    // For example, comment A with abbreviation B becomes A(B). The result is then
                    // padded to 24 bytes, so four full-width characters, counting 8 bytes, get 16
                    // spaces.
                    comment = comment + "(" + strCommentShoryaku + ")";
                }

                //半角24文字
                comment = PadRightB(comment, 24);


                //記録
                if (string.IsNullOrEmpty(strKiroku))
                {
                    strKiroku = string.Empty;
                }

                //文字数を増やす(半角にして10文字)
                strKiroku = PadLeftB(strKiroku, 10) + "     ";



                //選手名(所属名)
                //全角が19文字(半角38文字)になるようにする
                string SenshuText = MyParse.TO_Char(row["SENSYUMEI"]);

                string koshoName = MyParse.TO_Char(row["KOJINSYOZOKUTIMEI"]);
                string syozokuName = MyParse.TO_Char(row["SYOZOKUMEI"]);
                // With neither name the athlete name stands alone. With one, it goes in
                // parentheses. With both, KOJINSYOZOKUTIMEI comes first, joined by ・, as in
                // X(P・Q).
                if (!(string.IsNullOrEmpty(koshoName) && string.IsNullOrEmpty(syozokuName)))
                {
                    if (string.IsNullOrEmpty(koshoName) && !string.IsNullOrEmpty(syozokuName))
                    {
                        SenshuText = string.Format("{0}({1})",SenshuText,syozokuName);
                    }
                    else if (!string.IsNullOrEmpty(koshoName) && string.IsNullOrEmpty(syozokuName))
                    {
                        SenshuText = string.Format("{0}({1})", SenshuText, koshoName);
                    }
                    else
                    {
                        SenshuText = string.Format("{0}({1}・{2})", SenshuText, koshoName, syozokuName);
                    }
                }

                //文字数を増やす(記録に対して全角で増やした数)
                SenshuText = PadRightB(SenshuText,38);

                strRow += comment;
                strRow += strKiroku;
                strRow += SenshuText; 
                // HIDUKE is appended as read, with no formatting or padding, as the last column.
                strRow += MyParse.TO_Char(row["HIDUKE"]);

                //テーブルにセット
                RekidaiList.Add(strRow);               
            }
            return true;
        }

        /// <summary>
        /// 日程一覧リストを取得する
        /// </summary>
        /// <param name="NitteiTB">日程情報</param>
        /// <param name="NetteiList">日程のListが格納される</param> 
        /// <returns>判定値</returns>
        internal bool NetteiList(DataTable NitteiTB, out List<string> NetteiList)
        {
            // Assigned before the early return because the out parameter must be set even when
            // false is returned.
            NetteiList = new List<string>();

            DataRow row;
            //件数
            int Count = NitteiTB.Rows.Count;

            if (Count <= 0)
            {
                return false;
            }

            NetteiList = new List<string>();
            string strRow;
            for (int i = 0; i < Count; i++)
            {
                row = NitteiTB.Rows[i];

                // The date is shown as M月d日, then the start time via TO_TimeText and the round
                // name, separated by single spaces.
                strRow = MyParse.TO_DateText(MyParse.TO_Char(row["HIDUKE"]), "M月d日") + " " + MyParse.TO_TimeText(MyParse.TO_Char(row["KAISI"])) + " " + MyParse.TO_Char(row["ROUNDMEI"]);
                //テーブルにセット
               NetteiList.Add(strRow);
            }
            return true;
        }

        /// <summary>
        /// 競技日程情報を取得する
        /// </summary>
        /// <returns>判定値</returns>
        internal bool GetKyougiNitteiInfForFiledKyougi(bool blnParamIsKonseiFlag, DataTable dtbParamKyougiNitteiInf, out List<string> lstParamKyougiNittei)
        {
            bool blnRetC = false;            //戻り値
            int intCount = 0;                //競技数
            string strRow = string.Empty;    //1行分の文字列
            string strRoundMei = string.Empty;
            string strKumiNo = string.Empty;
            DataRow rowTarget = null;
            bool blnIsKumi = false;
            lstParamKyougiNittei = new List<string>();

            intCount = dtbParamKyougiNitteiInf.Rows.Count;  //競技数

            // Returns true whenever the table has rows, even if no line was added, since only rows
            // with KUMINO above zero produce output.
            if (intCount > 0)
            {
                //取得した競技数分の処理を行う
                for (int i = 0; i < intCount; i++)
                {
                    //テーブルの対象行の作成
                    rowTarget = dtbParamKyougiNitteiInf.Rows[i];
                    strRoundMei = string.Empty;
                    strKumiNo = "   ";

                    //汎用日程の場合
                    if (Convert.ToInt32(rowTarget["KUMINO"]) <= 0)
                    {
                        // A row with KUMINO zero or less adds no line. It only sets blnIsKumi from
                        // KUMISUU above 1, and that value carries over to the grouped rows after
                        // it until the next such row.
                        blnIsKumi = false;
                        if (Convert.ToInt32(rowTarget["KUMISUU"]) > 1)
                        {
                            blnIsKumi = true;
                        }
                    }
                    //組番号が設定されている場合
                    else
                    {
                        //混成日程または組がある場合
                        if (blnParamIsKonseiFlag || blnIsKumi)
                        {
                            // Produces a label such as 2組 for combined events, or when the
                            // preceding general row had more than one group. Otherwise strKumiNo
                            // stays three spaces.
                            strKumiNo = MyParse.TO_Char(rowTarget["KUMINO"]) + "組";
                        }

                        //混成日程でない場合、ラウンド名を取得する
                        if (!(blnParamIsKonseiFlag))
                        {
                            // Combined events leave the round name empty, so their line shows only
                            // the date, time and group.
                            strRoundMei = MyParse.TO_Char(rowTarget["ROUNDMEI"]);
                        }

                        string strKaiki = MyParse.TO_Char(rowTarget["KAISI"]);

                        //9:00
                        if (strKaiki.Length == 3)
                        {
                            // A three-digit start time such as 900 becomes 0900, so TO_TimeText
                            // always receives four digits here.
                            strKaiki = "0" + strKaiki;
                        }

                        strRow = MyParse.TO_DateText(MyParse.TO_Char(rowTarget["HIDUKE"]), "M月d日") + " " + MyParse.TO_TimeText(strKaiki) + " " + strRoundMei + " " + strKumiNo;

                        //Round数が2つの場合は組表示は省略する
                        if (intCount.Equals(2))
                        {
                            // intCount counts every row, general ones included. When it is exactly
                            // two and there is no group label, the trailing blanks are dropped.
                            if (strKumiNo.Equals("   "))
                            {
                                strRow = MyParse.TO_DateText(MyParse.TO_Char(rowTarget["HIDUKE"]), "M月d日") + " " + MyParse.TO_TimeText(strKaiki) + " " + strRoundMei;
                            }
                        }

                        //テーブルにセット
                        lstParamKyougiNittei.Add(strRow);
                    }
                }
                blnRetC = true;
            }

            return blnRetC;

        }

        /// <summary>
        /// 指定した長さまで要素を埋める
        /// </summary>
        /// <param name="Text">ソース文字列</param>
        /// <param name="Length">埋める長さ(Byte数)</param>
        /// <returns>Lengthバイト数に埋められた文字列</returns>
        /// <remarks>Lengthが文字列のBytes以下ならSourceをそのまま返す</remarks>
        protected string PadRightB(string Text, int Length)
        {
            //全角をBytesに変換して取得
            int Bytes = Encoding.GetEncoding(932).GetByteCount(Text);

            // Code page 932 counts half-width characters as one byte and full-width as two. Text
            // already at or over Length is returned uncut.
            if (Length <= Bytes)
            {
                return Text;
            }
            else
            {
                // PadRight on this empty string yields just the missing spaces, for example 24 - 8
                // = 16.
                string str = string.Empty;

                //半角でスペースを補完
                return Text + str.PadRight(Length - Bytes);
            }
        }

        /// <summary>
        /// ソース文字列を指定の長さになるまで左側に文字を追加する
        /// </summary>
        /// <param name="strParamSource">元の文字列</param>
        /// <param name="intParamLength">追加後の文字列長</param>
        /// <returns>長さを調整した文字列</returns>
        private string PadLeftB(string strParamSource, int intParamLength)
        {
            string strRet = string.Empty; //戻り値
            string str = string.Empty;

            //戻り値に元の文字列を代入する
            strRet = strParamSource;

            //元の文字列のバイト数を取得する
            int intSourceLength = Encoding.GetEncoding(932).GetByteCount(strParamSource);

            //指定した長さが、元の文字列のバイト数より長い場合
            if (intParamLength > intSourceLength)
            {
                //半角でスペースを補完
                str = string.Empty;
                // Spaces go on the left, so shorter text is right-aligned. A record of 10.5, which
                // is 4 bytes, gets 6 spaces.
                strRet = str.PadRight(intParamLength - intSourceLength) + strParamSource;
            }

            //戻り値を返す
            return strRet;

        }
    }
}
