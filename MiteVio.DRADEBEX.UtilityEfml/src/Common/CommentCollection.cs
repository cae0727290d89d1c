/*
 * Turns comma-separated comment numbers into their abbreviations using a caller-supplied comment
 * table, and flags each row it resolves so that a legend of only the used comments can be printed
 * later. GetCommentTable must run first. It adds the MYATTA integer column to the caller's table
 * and wraps that table in the single DataView that the lookup and legend methods share. CovRyaku
 * sets flags through Find, FooterText reads the flagged rows in PRINTNO order, ListClear resets
 * them, and GetCommentNo maps an abbreviation back to its number. The view's Sort and RowFilter
 * stay changed between calls, so each method sets what it needs.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.UtilityEfml.Common
{
    class CommentCollection
    {
        // フラグ格納用
        private const string CS_EXISTS_FIELD = "MYATTA";
        /// <summary>
        /// Rows holding this value in MYATTA are the ones CovRyaku has resolved since the last
        /// ListClear. Unflagged rows hold DBNull, which is what the newly added column starts with.
        /// </summary>
        private const int CS_EXISTS_FLAG = 1;

        protected MyParse MyParse;
        private System.Data.DataView m_dtvCommentInf;

        internal System.Data.DataView CommentInf
        {
            get { return this.m_dtvCommentInf; }
        }

        internal CommentCollection()
        {
            this.MyParse = new MyParse();
        }

        /// <summary>
        /// コメントテーブル取得
        /// </summary>
        internal void GetCommentTable(System.Data.DataTable dtbParamCommentTable)
        {
            // Columns.Add throws DuplicateNameException if the table already has a MYATTA column,
            // so a table can be passed only once. Until this runs, the view is null and the other
            // methods fail.
            try
            {
                // フラグ用フィールド追加
                dtbParamCommentTable.Columns.Add(CS_EXISTS_FIELD, System.Type.GetType("System.Int32"));
                // The view wraps the caller's table, so flags written through it change the
                // caller's rows.
                m_dtvCommentInf = new System.Data.DataView(dtbParamCommentTable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// コメントの略称置換
        /// </summary>
        /// <param name="strParamCommentNos">コメント番号。カンマ区切り。</param>
        /// <param name="blnParamJyuniFLG">順位フラグ</param>
        /// <returns>略称(カンマ区切り)</returns>
        internal string CovRyaku(string strParamCommentNos, bool blnParamJyuniFLG)
        {
            string strRet = string.Empty;

            try
            {
                // With the flag false, the DNS abbreviation goes first. For example, numbers
                // resolving to "A,B" give Comment_DNS + ",A,B", and nothing resolving gives
                // Comment_DNS alone. The DNS number is then flagged only if GetCommentNo finds
                // that abbreviation in the table; otherwise the text still carries it but the
                // legend does not.
                if (!blnParamJyuniFLG)
                {
                    // DNS+其の他コメント
                    strRet = CovRyaku(strParamCommentNos);
                    if (!string.IsNullOrEmpty(strRet))
                    {
                        strRet = PrivateProFile.Comment_DNS + "," + strRet;
                    }
                    else
                    {
                        strRet = PrivateProFile.Comment_DNS;
                    }

                    // 加工した"DNS"の番号をフラグ管理に含めておく
                    CovRyaku(this.GetCommentNo(PrivateProFile.Comment_DNS));
                    return strRet;
                }
                else
                {
                    // コメント
                    return CovRyaku(strParamCommentNos);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// コメントの略称置換
        /// </summary>
        /// <param name="strParamCommentNos">コメント番号。カンマ区切り。</param>
        /// <param name="blnParamJyuniFLG">順位フラグ</param>
        /// <returns>略称(カンマ区切り)</returns>
        internal string CovRyaku(string strParamCommentNos, bool blnParamJyuniFLG, bool blnParamNMFLG)
        {
            // Gives the same result as the two-argument overload for the same number list and
            // flag.
            string strRet = string.Empty;

            try
            {
                // コメント
                strRet = this.CovRyaku(strParamCommentNos, blnParamJyuniFLG);
                return strRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// コメント実効フラグクリア
        /// </summary>
        internal void ListClear()
        {
            try
            {
                // The loop below depends on only flagged rows passing this filter.
                m_dtvCommentInf.RowFilter = CS_EXISTS_FIELD + " = " + CS_EXISTS_FLAG;

                while (0 < this.m_dtvCommentInf.Count)
                {
                    // Clearing the flag makes the row fail the filter, so it drops out of the view
                    // and Count falls by one. Index 0 is always the next flagged row, and the loop
                    // stops when none remain.
                    m_dtvCommentInf[0][CS_EXISTS_FIELD] = System.DBNull.Value;
                }

                // Removing the filter lets later Find and GetCommentNo calls see every row again.
                m_dtvCommentInf.RowFilter = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// コメントの略称置換
        /// </summary>
        /// <param name="strParamCommentNos">コメント番号。カンマ区切り。</param>
        /// <returns>略称(カンマ区切り)</returns>
        internal string CovRyaku(string strParamCommentNos)
        {
            int iParamNo;
            int iParamFind;
            char[] cSeparator = { ',' };
            string strRet = string.Empty;

            try
            {
                // コメント番号が入っていなかったら何もしない
                if (string.IsNullOrEmpty(strParamCommentNos))
                {
                    return string.Empty;
                }

                // Split keeps empty pieces, and TryParse skips those and any non-numeric piece.
                // Surrounding spaces are accepted, so "3, 5" reads both numbers.
                string[] arrParamCommentNo = strParamCommentNos.Split(cSeparator);
                foreach (string CommentNo in arrParamCommentNo)
                {
                    if ((int.TryParse(CommentNo, out iParamNo)))
                    {
                        // Find searches by the sort key, so COMMENTNO is set again here because
                        // FooterText leaves the view sorted by PRINTNO.
                        m_dtvCommentInf.Sort = "COMMENTNO";
                        iParamFind = m_dtvCommentInf.Find(iParamNo);
                        // Find gives -1 for an unknown number, which is skipped without adding a
                        // separator. For example, "3,9" with only 3 in the table returns row 3's
                        // abbreviation alone and flags just that row. A repeated number is output
                        // twice.
                        if (0 <= iParamFind)
                        {
                            if (!string.IsNullOrEmpty(strRet))
                            {
                                strRet = strRet + ",";
                            }
                            strRet = strRet + this.MyParse.TO_Char(m_dtvCommentInf[iParamFind]["COMMENTRYAKU"]);

                            // コメントテーブルにフラグ設定
                            m_dtvCommentInf[iParamFind][CS_EXISTS_FIELD] = CS_EXISTS_FLAG;
                        }
                    }
                }

                return strRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// フラグが立っているコメントの出力
        /// </summary>
        /// <returns>凡例文字列</returns>
        internal string FooterText()
        {
            // The prefix alone means no row is flagged, and callers compare against it. Each entry
            // adds a space and then "abbr:name", so two flagged rows give "凡例  A:x B:y", with two
            // spaces after the prefix.
            string strRet = "凡例 ";
            string strCommentRyaku = string.Empty;
            string strCommentMei = string.Empty;

            try
            {
                // Leaves the PRINTNO sort in place; CovRyaku resets the sort. The filter is
                // cleared again once the legend is built.
                m_dtvCommentInf.RowFilter = CS_EXISTS_FIELD + " = " + CS_EXISTS_FLAG;
                m_dtvCommentInf.Sort = "PRINTNO";
                for (int i = 0; i < m_dtvCommentInf.Count; i++)
                {
                    strCommentRyaku = this.MyParse.TO_Char(m_dtvCommentInf[i]["COMMENTRYAKU"]);
                    strCommentMei = this.MyParse.TO_Char(m_dtvCommentInf[i]["COMMENTMEI"]);

                    strRet = strRet + " ";
                    strRet = strRet + strCommentRyaku + ":" + strCommentMei;
                }
                // Flags stay set, so calling this again returns the same text until ListClear
                // runs.
                m_dtvCommentInf.RowFilter = null;
                return strRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 略称からコメント番号を取得する
        /// </summary>
        /// <param name="strParamCommentRyaku">略称</param>
        /// <returns>
        /// コメント番号。　略称のコメントがコメントList内に見つからない場合はNULLを返す。
        /// </returns>
        internal string GetCommentNo(string strParamCommentRyaku)
        {
            string ret = null;
            string strFlgItem = string.Empty;

            try
            {
                // Scans the view in its current sort and filter and returns the first match as
                // text, ready to pass to CovRyaku. CompareTo is culture-sensitive. A null
                // abbreviation never matches, so null is returned for it.
                for (int i = 0; i < this.m_dtvCommentInf.Count; i++)
                {
                    strFlgItem = this.MyParse.TO_Char(m_dtvCommentInf[i]["COMMENTRYAKU"]);
                    if (strFlgItem.CompareTo(strParamCommentRyaku) == 0)
                    {
                        ret = this.MyParse.TO_Char(m_dtvCommentInf[i]["COMMENTNO"]);
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }
    }
}
