/*
 * Loads the display board settings from the Denko section of Mission.ini into settable properties,
 * once, in the constructor. Numeric keys go through ToInt, so a missing or non-numeric value
 * becomes 0. The IpList string is split into host and port pairs, and the first pair becomes the
 * default socket target.
 */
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
            // MissionSettings reads and caches Mission.ini on first use, so a TDenko built later
            // sees the same cached values.
            PrivateProfileValueMap section = CoreGadgets.PrimaryGears.MissionSettings["Denko"];
            this.DenkoNo = ToInt(section["DenkoNo"].Value);
            this.DenkoRow = ToInt(section["DenkoRow"].Value);
            this.DenkoCol = ToInt(section["DenkoCol"].Value);
            this.DenkoRowSelect = ToInt(section["DenkoRowSelect"].Value);
            // A missing port becomes empty rather than null, which selects TCP sending.
            this.DenkoComPort = section["ComPort"].Value ?? string.Empty;
            this.DenkoIpList = new List<string[]>();
            // Entries are comma-separated; empty ones are dropped and each is trimmed and split at
            // every colon. For example, hostA:5000, hostB:5001 gives {hostA, 5000} and {hostB,
            // 5001}.
            foreach (string address in (section["IpList"].Value ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                this.DenkoIpList.Add(address.Trim().Split(':'));
            }
            // With an empty list, the server stays null and the port stays 0.
            if (this.DenkoIpList.Count > 0)
            {
                this.DenkoSockServer = this.DenkoIpList[0][0];
                // Convert.ToInt32 throws FormatException on a non-numeric port, so a bad first
                // entry makes construction fail instead of giving 0.
                this.DenkoSockPortFree = Convert.ToInt32(this.DenkoIpList[0][1]);
            }
            this.DenkoBGColor = ToInt(section["DenkoBGColor"].Value);
            this.DenkoFGColor = ToInt(section["DenkoFGColor"].Value);
            this.DenkoCanUL = ToInt(section["DenkoCanUL"].Value);
            this.DenkoCanBG = ToInt(section["DenkoCanBG"].Value);
            this.DenkoColorSet = ToInt(section["DenkoColorSet"].Value);
            this.DenkoCharset = ToInt(section["DenkoCharset"].Value);
            this.DenkoZenRow = ToInt(section["DenkoZenRow"].Value);
            this.DenkoZenCol = ToInt(section["DenkoZenCol"].Value);
            this.DenkoZenCharset = ToInt(section["DenkoZenCharset"].Value);
            this.DenkoHanRow = ToInt(section["DenkoHanRow"].Value);
            this.DenkoHanCol = ToInt(section["DenkoHanCol"].Value);
            this.DenkoHanCharset = ToInt(section["DenkoHanCharset"].Value);
            this.VgaWidth = ToInt(section["VgaWidth"].Value);
            this.VgaHight = ToInt(section["VgaHight"].Value);
            this.VgaRow = ToInt(section["VgaRow"].Value);
            this.VgaCol = ToInt(section["VgaCol"].Value);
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

        /// <summary>
        /// Port paired with DenkoSockServer, taken from the first IpList entry.
        /// </summary>
        public int DenkoSockPortFree { get; set; }

        /// <summary>
        /// 背景色と文字色 (パレットの番号)
        /// </summary>
        public int DenkoBGColor { get; set; }

        /// <summary>
        /// Foreground palette number, read the same way as DenkoBGColor.
        /// </summary>
        public int DenkoFGColor { get; set; }

        /// <summary>
        /// 下線・背景色を付けられるか (0 できない)
        /// </summary>
        public int DenkoCanUL { get; set; }

        /// <summary>
        /// Whether a background colour can be set; 0 means it cannot.
        /// </summary>
        public int DenkoCanBG { get; set; }

        /// <summary>
        /// 使える色 (1 色分けなし、3 黄緑・黄・透明だけ、16 16色で橙を除く、ほかは全部)
        /// </summary>
        public int DenkoColorSet { get; set; }

        /// <summary>
        /// 文字セット。8号機は全角 (Zen) と半角 (Han) の行数・桁数・文字セットを切り替える
        /// </summary>
        public int DenkoCharset { get; set; }

        /// <summary>
        /// Full-width row count, used with the Zen charset when board 8 switches modes.
        /// </summary>
        public int DenkoZenRow { get; set; }

        public int DenkoZenCol { get; set; }

        public int DenkoZenCharset { get; set; }

        /// <summary>
        /// Half-width row count, the counterpart of DenkoZenRow.
        /// </summary>
        public int DenkoHanRow { get; set; }

        public int DenkoHanCol { get; set; }

        public int DenkoHanCharset { get; set; }

        /// <summary>
        /// VGA 表示盤 (99、100) の画面の大きさ (ピクセル) と行数・桁数 (半角)
        /// </summary>
        public int VgaWidth { get; set; }

        public int VgaHight { get; set; }

        public int VgaRow { get; set; }

        public int VgaCol { get; set; }

        /// <summary>
        /// Accepts only text that int.TryParse reads as a whole number. Null, empty, decimal or
        /// out-of-range text gives 0, so a missing key reads the same as one set to 0.
        /// </summary>
        private static int ToInt(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number : 0;
        }
    }
}
