using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;

namespace MiteVio.DRADEBEX.MS138
{
    /// <summary>
    /// フィールド電光掲示盤 MS138 の電文を作る。回線は持たない: 電文は呼び出し側が掲示盤の回線に TransmissionAdapter.SendB で送る。
    /// 電文は STX + コマンド + … + ETX。表示項目は種目区分ごとのレイアウト (DeviceLayouts.xml の MS138)。
    /// </summary>
    public class MS138
    {
        private const byte STX = 0x02;
        private const byte ETX = 0x03;

        private List<LayoutField> layout;

        /// <summary>
        /// 種目区分の表示レイアウトを読む。ない種目区分は例外。
        /// </summary>
        public void Layout_Load(int syumokuKubun)
        {
            this.layout = DeviceLayout.BoardLayout("MS138", syumokuKubun);
        }

        /// <summary>
        /// 表示電文: STX "D" + 表示種別 (0 紹介, 1 試技結果) + 表示行 + レイアウトの項目 (CSV から) + ETX
        /// </summary>
        /// <param name="data">競技名,,ラウンド,組,,通過記録,試技順,ナンバー,競技者名,カナ,所属,個人所属,レーン,回数,○×,記録,風速,順位,\r\n</param>
        public byte[] MakeData(string data, int line, int kind)
        {
            List<byte> telegram = new List<byte>();
            telegram.Add(STX);
            telegram.AddRange(DeviceLayout.Encoding.GetBytes("D" + kind + line));
            telegram.AddRange(LayoutField.Compose(this.layout, data));
            telegram.Add(ETX);
            return telegram.ToArray();
        }

        /// <summary>
        /// 回転 (次の競技者へ) の電文: STX "T" ETX
        /// </summary>
        public byte[] MakeTurnData()
        {
            return new byte[] { STX, (byte)'T', ETX };
        }

        /// <summary>
        /// 消去の電文: STX "C" ETX
        /// </summary>
        public byte[] MakeDeleteData()
        {
            return new byte[] { STX, (byte)'C', ETX };
        }
    }
}
