/*
 * Sends display commands to the NMS803 auxiliary board over a serial connection of its own. OPEN
 * creates and opens the connection, and ReadLayout loads the field layout for an event category.
 * START, SendDenbun and SendDelete build single-letter commands, and the private Send wraps each
 * one as the Data body of a transmission adapter. Open and send errors are logged and returned as
 * false, and CLOSE releases the connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.NMS803
{
    /// <summary>
    /// 専用電光表 NMS803 (補助表示盤)。自分の回線 (機種 NMS803 の SerialConnection) を持ち、電文を作って送る。
    /// 電文の本体は機種 NMS803 の送信レイアウトで STX と ETX に挟まれる。表示項目は種目区分ごとのレイアウト (DeviceLayouts.xml の NMS803)。
    /// </summary>
    public class NMS803
    {
        private SerialConnection connection;
        private List<LayoutField> layout;
        private int layoutKubun;
        private IList rekidaiKiroku;

        /// <summary>
        /// 種目区分の表示レイアウトを読む。ない種目区分は例外。
        /// </summary>
        public void ReadLayout(int syumokuKubun)
        {
            // The layout is assigned before the category, so if BoardLayout throws for an unknown
            // category, neither field changes and the previous layout stays in use.
            this.layout = DeviceLayout.BoardLayout("NMS803", syumokuKubun);
            this.layoutKubun = syumokuKubun;
        }

        /// <summary>
        /// 回線を開く。開けなければ false。
        /// </summary>
        public bool OPEN(string comPort)
        {
            try
            {
                this.connection = new SerialConnection();
                this.connection.Open("NMS803", comPort);
                return true;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                // After a failure the connection is closed and set to null, so a later Send fails
                // inside its try and returns false.
                this.connection.Close();
                this.connection = null;
                return false;
            }
        }

        /// <summary>
        /// 表示開始: "S" + 読んだレイアウトの種目区分 (2桁)
        /// </summary>
        public bool START()
        {
            // The category comes from the last ReadLayout and is zero-padded, so category 7 gives
            // S07. Without a ReadLayout call it is 0, which gives S00.
            return this.Send("S" + this.layoutKubun.ToString("00"));
        }

        /// <summary>
        /// 表示電文: "D" + 種別 (0 通常, 1 記録) + 表示行 + 種目区分 (2桁) + レイアウトの項目 (CSV から)
        /// </summary>
        /// <param name="data">競技名,,ラウンド,組,,通過記録,試技順,ナンバー,競技者名,カナ,略称,所属,個人所属,レーン,回数,○×,記録,風速,順位,,競技者記録,競技者風速,\r\n</param>
        public bool SendDenbun(int kind, int line, int syumokuKubun, string data)
        {
            return this.Send("D" + kind + line + syumokuKubun.ToString("00") + DeviceLayout.Encoding.GetString(LayoutField.Compose(this.layout, data)));
        }

        /// <summary>
        /// 消去: "C"
        /// </summary>
        public bool SendDelete()
        {
            return this.Send("C");
        }

        public void CLOSE()
        {
            if (this.connection != null)
            {
                this.connection.Close();
                this.connection = null;
            }
        }

        /// <summary>
        /// 歴代記録の一覧 (CM02600DataUnit) を持っておく
        /// </summary>
        public void SetRekidaikiroku(IList list)
        {
            this.rekidaiKiroku = list;
        }

        private bool Send(string body)
        {
            try
            {
                TransmissionAdapter adapter = this.connection.CreateTransmissionAdapter();
                adapter.SetBodyData("Data", body);
                adapter.Send();
                return true;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                return false;
            }
        }
    }
}
