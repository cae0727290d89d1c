/*
 * Copies one named group from GenericCodeMap into two in-memory lookups: a DataTable with Id, Code
 * and Title columns, and a Hashtable from code to title. The base constructor builds both empty. A
 * derived constructor then calls GetXmlList with its group name to fill them, skipping any entry
 * whose Id is "Default". Afterwards, TitleSelect reads the hash, while GetCode, GetId and GetTitle
 * search the table through the two SelectTable overloads. TryGetId goes back to GenericCodeMap
 * using the stored GroupName.
 */
using System;
using System.Data;
using System.Collections;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;


namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
	/// <summary>
	/// スポプロXMLクラス基幹
	/// </summary>
	abstract class XmlGroup
	{
		/// <summary>
		/// Column names shared by the table definition, the row filling and the Select filter
		/// strings below.
		/// </summary>
		protected const string TBID     = "Id";
		protected const string TBCode   = "Code";
		protected const string TBTitle  = "Title";

        /// <summary>
        /// Set only by GetXmlList; TryGetId needs it to have run first.
        /// </summary>
        protected string GroupName;

		//XMLから得た値を入れる為のDataTable
		protected DataTable GroupTable;
		/// <summary>
		/// Maps each Code to its Title; for a duplicate code only the first title seen is kept.
		/// </summary>
		protected Hashtable GroupHash;

        // デフォルトコンストラクタ
        internal XmlGroup()
        {
            try
            {
                //DataTable定義
                this.GroupTable = new DataTable();

                //DataTableのフィールド設定
                this.GroupTable.Columns.Add(TBID);
                // Typing Code as Int32 makes the filter "Code = 5" compare numerically; Id and
                // Title, added without a type, are string columns.
                this.GroupTable.Columns.Add(TBCode, Type.GetType("System.Int32"));
                this.GroupTable.Columns.Add(TBTitle);

                //XMLの情報を入れた列
                this.GroupHash = new Hashtable();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// XMLからをグループ名指定でDataTableに取得
        /// </summary>
        /// <param name="GroupTutle">XMLグループ名</param>
        protected void GetXmlList(string GroupTutle)
        {
            try
            {
                // Stored so that TryGetId can later query the same group directly from
                // GenericCodeMap.
                this.GroupName = GroupTutle;

                int Code;
                string subject;
                string IdStr;
                DataRow GroupRow;

                // Each entry goes to both lookups. The table gets every non-"Default" row,
                // including duplicates, while the hash gets only the first of each code.
                foreach (GenericCodeValue o in GenericCodeMap.GroupOf(GroupTutle))
                {
                    IdStr = o.Id;
                    Code = o.Code;
                    subject = o.Title;

                    //idを文字列で検索範囲外となるので回避（ValueCheck）
                    if (IdStr != "Default")
                    {

                        //DataTableのオブジェクト作成
                        GroupRow = this.GroupTable.NewRow();

                        //--(ID)--
                        //DataTableにXMLから取得したGroupPropertyを追加
                        GroupRow[XmlGroup.TBID] = IdStr;

                        //--(CODE)--
                        //DataTableにXMLから取得したCodeを追加
                        GroupRow[XmlGroup.TBCode] = Code;

                        //--(TITLE)--
                        //DataTableにXMLから取得したSubjectを追加
                        GroupRow[XmlGroup.TBTitle] = subject;


                        //全部取得したら反映
                        this.GroupTable.Rows.Add(GroupRow);

                        //配列を作成
                        if (!this.GroupHash.Contains(Code))
                        {
                            // Without the Contains check, Hashtable.Add would throw on a repeated
                            // code. For example, two entries with Code 3 give two table rows, but
                            // the hash keeps the first entry's title.
                            this.GroupHash.Add(Code, subject);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// DBから値をもらう
        /// </summary>
        /// <param name="CodeObject"></param>
        /// <returns></returns>
        internal string TitleSelect(object CodeObject)
        {
            // Turns any database-style value into a title and never throws. DBNull, null, text
            // that does not parse as an int, and any exception all yield an empty string. A parsed
            // value goes on to the int overload.
            try
            {

                //---2008/01/07 Add null対応 START
                if (CodeObject == DBNull.Value)
                {
                    return string.Empty;
                }
                if (CodeObject == null)
                {
                    return string.Empty;
                }

                int CodeInt;
                // Parsing goes through ToString, so a boxed 12 or the text "12" both become 12,
                // while a value printed as "1.0" fails to parse and returns empty.
                if (!(int.TryParse(CodeObject.ToString(), out CodeInt)))
                {
                    return string.Empty;
                }

                return this.TitleSelect(CodeInt);
            }
            catch
            {
                return string.Empty;
            }
        }

        //---2008/01/07 Add null対応 END

        /// <summary>
        /// XMLからの値をもらう int code
        /// </summary>
        /// <param name="Code">コード</param>
        /// <returns>Title</returns>
        internal string TitleSelect(int Code)
        {
            try
            {
                // int.MinValue is treated as "no code" and gives an empty title.
                if (Code == int.MinValue)
                {
                    return string.Empty;
                }
                // An unknown code returns an empty string instead of throwing, unlike GetId and
                // GetCode.
                if (!this.GroupHash.Contains(Code))
                {
                    return string.Empty;
                }
                else
                {
                    return this.GroupHash[Code].ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// IdからCode取得
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        internal int GetCode(string Id)
        {
            // Throws when the Id is absent, because SelectTable throws on no match; the stored
            // Int32 is read back through ToString and int.Parse.
            try
            {
                //変数宣言
                DataRow GroupRow;

                //該当行をDataTableから取得
                GroupRow = this.SelectTable(Id);

                //DataTableから取得したCodeを返す
                return int.Parse(GroupRow[XmlGroup.TBCode].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CodeからIdを取得
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        internal Exception TryGetId(int Code, out string Id)
        {
            // Reports failure through the return value: null on success with Id filled, otherwise
            // the caught exception with Id set to empty. The lookup reads GenericCodeMap by
            // GroupName, not GroupTable.
            try
            {
                try
                {
                    var GroupList = GenericCodeMap.GroupOf(GroupName);
                    var C = GroupList.GetValueOfCode(Code);
                    Id = C.Id;
                }
                catch (Exception ex)
                {
                    Id = string.Empty;
                    return ex;
                }

                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        ///  Codeを指定して、Idを取得
        /// </summary>
        /// <param name="Code">コード</param>
        /// <returns>Idをストリングで代入</returns>
        internal string GetId(int Code)
        {
            // Returns the Id of the first table row whose Code matches; it throws when no row has
            // that code.
            try
            {
                //変数宣言
                DataRow GroupRow;

                //該当行をDataTableから取得
                GroupRow = this.SelectTable(Code);

                //DataTableから取得したIdを返す
                return GroupRow[XmlGroup.TBID].ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Idを指定して、Titleを取得
        /// </summary>
        /// <param name="Id">ID</param>
        /// <returns>Titleをストリングで代入</returns>
        internal string GetTitle(string Id)
        {
            // Returns the Title of the first row with that Id; it throws when there is none.
            try
            {
                //変数宣言
                DataRow GroupRow;

                //該当行をDataTableから取得
                GroupRow = this.SelectTable(Id);

                //DataTableから取得したTitleを返す
                return GroupRow[XmlGroup.TBTitle].ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 文字列指定で該当する行を返す
        /// </summary>
        /// <param name="Id">ID</param>
        /// <returns>指定するとその行を返す</returns>
        protected DataRow SelectTable(string Id)
        {
            try
            {
                // Null becomes an empty string, and each single quote is doubled so the value
                // stays inside the quoted filter literal. For example, Id a'b becomes the filter
                // Id = 'a''b'.
                DataRow[] SelectRow = this.GroupTable.Select(XmlGroup.TBID + @" = '" + (Id ?? string.Empty).Replace("'", "''") + @"'");

                if (SelectRow == null)
                {
                    throw new Exception("該当する項目をXMLから取得できませんでした。")
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.Common.Xml.XmlGroup.SelectTable(String Id)"
                    };
                }
                else if (SelectRow.GetUpperBound(0) < 0)
                {
                    // An empty result has GetUpperBound(0) of -1. Source names the overload, so
                    // the two SelectTable errors can be told apart.
                    throw new Exception("該当する項目をXMLから取得できませんでした。")
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.Common.Xml.XmlGroup.SelectTable(String Id)"
                    };
                }
                // When several rows share the Id, only the first is used.
                return SelectRow[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }





        /// <summary>
        /// int指定で該当する行を返す
        /// </summary>
        /// <param name="Code">コード</param>
        /// <returns>指定するとその行を返す</returns>
        protected DataRow SelectTable(int Code)
        {
            try
            {
                // The int is concatenated as is; for example, -5 produces the filter Code = -5.
                DataRow[] SelectRow = this.GroupTable.Select(XmlGroup.TBCode + " = " + Code);

                if (SelectRow == null)
                {
                    throw new Exception("該当するコードをXMLから取得できませんでした。")
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.Common.Xml.XmlGroup.SelectTable(int Code)"
                    };
                }
                else if (SelectRow.GetUpperBound(0) < 0)
                {
                    // No row with that code gives an exception with this overload's Source.
                    throw new Exception("該当するコードをXMLから取得できませんでした。")
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.Common.Xml.XmlGroup.SelectTable(int Code)"
                    };
                }

                return SelectRow[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
