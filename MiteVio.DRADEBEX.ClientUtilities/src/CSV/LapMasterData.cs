using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// ラップマスタの CSV 入出力に必要な情報 (データの種類、ファイルのパス、ラップマスタの区分)
    /// </summary>
    public class LapMasterData
    {
        public LapMasterData()
        {
            this.Paths = new List<string>();
        }

        /// <summary>
        /// データの種類 (LapOnLapMaster、SectionOnLapMaster、GatewayOnLapMaster)
        /// </summary>
        public DataKind Kind { get; set; }

        /// <summary>
        /// 入出力するファイルのパス
        /// </summary>
        public List<string> Paths { get; private set; }

        /// <summary>
        /// ラップマスタの区分 (コード表 LapKinds の値: KUBUNFLG)
        /// </summary>
        public GenericCodeValue CodeValue { get; set; }
    }
}
