using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.UM00100
{
    /// <summary>
    /// 電光掲示盤の設定 (Mission.ini の [Denko]): 号機 (レイアウトの DENKONO)、行数と半角の桁数、
    /// 送り先 (ComPort のシリアル、なければ IpList の host:port へ TCP)
    /// </summary>
    public class TDenko
    {
        public TDenko()
        {
            PrivateProfileValueMap section = CoreGadgets.PrimaryGears.MissionSettings["Denko"];
            this.DenkoNo = ToInt(section["DenkoNo"].Value);
            this.DenkoRow = ToInt(section["DenkoRow"].Value);
            this.DenkoCol = ToInt(section["DenkoCol"].Value);
            this.DenkoRowSelect = ToInt(section["DenkoRowSelect"].Value);
            this.DenkoComPort = section["ComPort"].Value ?? string.Empty;
            this.DenkoIpList = new List<string[]>();
            foreach (string address in (section["IpList"].Value ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                this.DenkoIpList.Add(address.Trim().Split(':'));
            }
            if (this.DenkoIpList.Count > 0)
            {
                this.DenkoSockServer = this.DenkoIpList[0][0];
                this.DenkoSockPortFree = Convert.ToInt32(this.DenkoIpList[0][1]);
            }
        }

        /// <summary>
        /// 号機 (レイアウト・フリーレイアウトの DENKONO)
        /// </summary>
        public int DenkoNo { get; set; }

        /// <summary>
        /// 行数
        /// </summary>
        public int DenkoRow { get; set; }

        /// <summary>
        /// 1行の桁数 (半角)
        /// </summary>
        public int DenkoCol { get; set; }

        /// <summary>
        /// 1 なら見出しの項目の色は行全体に付ける
        /// </summary>
        public int DenkoRowSelect { get; set; }

        /// <summary>
        /// シリアルのポート (空なら IpList へ TCP で送る)
        /// </summary>
        public string DenkoComPort { get; set; }

        /// <summary>
        /// TCP の送り先 {host, port} の一覧
        /// </summary>
        public List<string[]> DenkoIpList { get; set; }

        /// <summary>
        /// 送る TCP の送り先 (既定は IpList の最初)
        /// </summary>
        public string DenkoSockServer { get; set; }

        public int DenkoSockPortFree { get; set; }

        private static int ToInt(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number : 0;
        }
    }
}
