/*
 * Keeps a small in-memory table of records, each a decimal record value and a text sort key tied
 * to an output row number and column index, and remembers one matching row so callers can ask
 * where a record was placed. Callers first fill it with Add, then call Find to make the first row
 * matching a record and key the active row. After that, ActiveEquals checks whether the active row
 * still has a given record and key, and GetRowSu and GetColIdx read its position. Clear forgets
 * the active row; the stored rows stay.
 */
using System;
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.Common
{
	/// <summary>
	/// 駅伝帳票用データの並び替えを簡単にするクラスです。
	/// </summary>
	/// <remarks>
	/// 駅伝帳票用データの並び替えを簡単にするクラスです。 
	/// </remarks>
	class SigiChiSort
	{
		#region "フィールド"
		/// <summary>
		/// Backing table whose four columns are created in the constructor; rows are only ever
		/// added, never removed.
		/// </summary>
		private DataTable SigiChiTB;
		/// <summary>
		/// View over the table; Find rewrites its RowFilter on every call, so it only reflects the
		/// latest search.
		/// </summary>
		private DataView SigiChiView;
		/// <summary>
		/// Row chosen by the last successful Find; null until then and again after Clear.
		/// </summary>
		private DataRow SigichiActiveRow;
		#endregion

		#region "コンストラクタ"
		internal SigiChiSort()
		{
			try
			{
				SigiChiTB = new DataTable();
				SigiChiTB.Columns.Add("KIROKU", typeof(decimal));
				// No type is given, so this column holds strings, the DataColumn default.
				SigiChiTB.Columns.Add("SortKey");
				SigiChiTB.Columns.Add("RowSu", typeof(int));
				SigiChiTB.Columns.Add("ColIndex", typeof(int));
				SigiChiView = new DataView(SigiChiTB);
				SigichiActiveRow = null;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region "メソッド"
		//データ格納
		internal void Add(int RowSu, int ColIndex, decimal Kiroku, string SortKey)
		{
			try
			{
				DataRow TmpRow = this.SigiChiTB.NewRow();
				TmpRow["KIROKU"]  = Kiroku;
				TmpRow["SortKey"] = SortKey;
				TmpRow["RowSu"]	  = RowSu;
				TmpRow["ColIndex"] = ColIndex;
				SigiChiTB.Rows.Add(TmpRow);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		//同率時
		internal void Add(int RowSu, int ColIndex, decimal Kiroku)
		{
			// Stores the key as string.Empty, so these rows are matched by the single-argument
			// Find and ActiveEquals, which search with that same empty key.
			Add(RowSu, ColIndex, Kiroku, string.Empty);
		}

		//データ検索
		internal bool ActiveEquals(decimal Kiroku, string SortKey)
		{
			try
			{
				if (this.SigichiActiveRow == null)
				{
					return false;
				}
				else
				{
					// A missing value comes back as decimal.MinValue from To_Decimal, so it only
					// equals a caller passing that value.
					decimal KirokuCHK = To_Decimal(this.SigichiActiveRow["KIROKU"]);
					if (KirokuCHK == Kiroku)
					{
						string SortKeyCHK = To_Char(this.SigichiActiveRow["SortKey"]);
						if (SortKeyCHK == SortKey)
						{
							return true;
						}
					}
					return false;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		//同率時の検索
		internal bool ActiveEquals(decimal Kiroku)
		{
			try
			{
				return ActiveEquals(Kiroku, string.Empty);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		//データ検索および記憶
		internal void Find(decimal Kiroku, string SortKey)
		{
			// Null is treated as empty, and single quotes are doubled so the key stays inside the
			// quoted filter literal, e.g. O'Ha becomes O''Ha.
			string EscapedKey = (SortKey ?? string.Empty).Replace("'", "''");
			this.SigiChiView.RowFilter = string.Format("KIROKU = {0} AND SortKey = '{1}'", Kiroku, EscapedKey);
			// When nothing matches, the previous active row is kept rather than cleared; call
			// Clear first to detect a miss through ActiveEquals.
			if (this.SigiChiView.Count > 0)
			{
				this.SigichiActiveRow = this.SigiChiView[0].Row;
			}
		}
		//同率時
		internal void Find(decimal Kiroku)
		{
			try
			{
				Find(Kiroku, string.Empty);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		//記憶の解除
		internal void Clear()
		{
			try
			{
				SigichiActiveRow = null;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region "プロパティ"
		//記憶してある出力行位置を返します。
		internal int GetRowSu
		{
			get
			{
				// Needs a prior successful Find, because with no active row the indexer is used on
				// null and throws; a missing or non-integer value gives int.MinValue.
				return To_Int(SigichiActiveRow["RowSu"]);
			}
		}
		//記憶してある出力列位置を返します。
		internal int GetColIdx
		{
			get
			{
				return To_Int(SigichiActiveRow["ColIndex"]);
			}
		}
		#endregion

		#region "補助メソッド"
		private int To_Int(object Value)
		{
			try
			{
				// null and DBNull both map to the int.MinValue sentinel, the same value returned
				// for text that does not parse.
				if ((Value == null) || (Value == DBNull.Value))
				{
					return int.MinValue;
				}
				string IntVal = Value.ToString();
				int ParseVal;
				if (int.TryParse(IntVal, out ParseVal))
				{
					return ParseVal;
				}
				return int.MinValue;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		private decimal To_Decimal(object Value)
		{
			try
			{
				// Uses decimal.MinValue as the sentinel for absent or unparsable values, mirroring
				// To_Int.
				if ((Value == null) || (Value == DBNull.Value))
				{
					return decimal.MinValue;
				}
				string DecimalVal = Value.ToString();
				decimal ParseVal;
				if (decimal.TryParse(DecimalVal, out ParseVal))
				{
					return ParseVal;
				}
				return decimal.MinValue;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		private string To_Char(object Value)
		{
			try
			{
				if ((Value == null) || (Value == DBNull.Value))
				{
					return string.Empty;
				}
				return Value.ToString();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion
	}

}
