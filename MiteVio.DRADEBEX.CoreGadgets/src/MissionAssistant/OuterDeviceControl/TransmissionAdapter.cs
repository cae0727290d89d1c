/*
 * Builds telegrams in the transmitter layout of one SerialConnection and writes them to it. Body
 * values are stored by name until Send lays them out field by field; SendB writes prepared bytes
 * unchanged.
 */
using System.Collections.Generic;

namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl
{
    /// <summary>
    /// 送信機種 (掲示盤) への電文1つ: 本体の項目を名前で設定し、機種のヘッダーとフッター (バイト配列) で挟んで送る
    /// </summary>
    public class TransmissionAdapter
    {
        private readonly SerialConnection connection;
        private readonly DeviceLayout layout;
        private readonly Dictionary<string, string> body = new Dictionary<string, string>();

        internal TransmissionAdapter(SerialConnection connection, DeviceLayout layout)
        {
            this.connection = connection;
            this.layout = layout;
        }

        public void SetBodyData(string name, string value)
        {
            // Values persist across Send calls and a repeated name replaces the old value, so one
            // adapter can be reused by changing only some fields.
            this.body[name] = value;
        }

        /// <summary>
        /// ヘッダー + 本体の項目 (レイアウトの順) + フッターを送る
        /// </summary>
        public void Send()
        {
            List<byte> telegram = new List<byte>(this.layout.TransmissionHeader);
            foreach (LayoutField field in this.layout.TransmissionBody)
            {
                string value;
                // A field without a set value gets an empty string, which Fit turns into spaces of
                // the field's Length. Names that are not in the layout are never sent.
                telegram.AddRange(field.Fit(this.body.TryGetValue(field.Name, out value) ? value : string.Empty));
            }
            telegram.AddRange(this.layout.TransmissionFooter);
            this.connection.Write(telegram.ToArray());
        }

        /// <summary>
        /// 出来上がった電文 (MS138 の電文など) をそのまま送る
        /// </summary>
        public void SendB(byte[] data)
        {
            this.connection.Write(data);
        }
    }
}
