using System.Collections.Generic;

namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// CSV の入出力に必要な情報 (データの種類、ファイルのパス、競技会No)
    /// </summary>
    public class ContextData
    {
        public ContextData()
        {
            this.Paths = new List<string>();
        }

        /// <summary>
        /// データの種類
        /// </summary>
        public DataKind Kind { get; set; }

        /// <summary>
        /// 入出力するファイルのパス
        /// </summary>
        public List<string> Paths { get; private set; }

        /// <summary>
        /// 競技会No (TAIKAINO)
        /// </summary>
        public int CompetitionNo { get; set; }
    }
}
