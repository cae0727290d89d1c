/*
 * Splits one received telegram into named field values using the device's layout. Header, body and
 * footer fields are cut one after another from a shared byte offset, and each is decoded with the
 * layout file's encoding. Callers read body and footer values by name through GetBodyData and
 * GetFooterData, which return null for any name that was not cut.
 */
using System;
using System.Collections.Generic;

namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl
{
    /// <summary>
    /// 装置から電文が1つ届いたとき (SerialConnection.DataReceived)
    /// </summary>
    public delegate void DataReceivedEventHandler(ReceptionHelper r);

    /// <summary>
    /// 届いた電文1つ: 機種のレイアウトの Header, Body, Footer の項目を名前で取り出す
    /// </summary>
    public class ReceptionHelper
    {
        private readonly Dictionary<string, string> header;
        private readonly Dictionary<string, string> body;
        private readonly Dictionary<string, string> footer;

        /// <param name="layout">機種のレイアウト</param>
        /// <param name="telegram">開始と終了のバイトを除いた電文</param>
        internal ReceptionHelper(DeviceLayout layout, byte[] telegram)
        {
            // A single offset runs through all three parts, so body fields start right after the
            // header bytes.
            int offset = 0;
            this.header = Cut(layout.ReceptionHeader, telegram, ref offset);
            this.body = Cut(layout.ReceptionBody, telegram, ref offset);
            this.footer = Cut(layout.ReceptionFooter, telegram, ref offset);
        }

        /// <summary>
        /// 本体の項目の値 (届いたまま)。レイアウトにない項目や電文が届かなかった項目は null。
        /// </summary>
        public string GetBodyData(string name)
        {
            return Find(this.body, name);
        }

        /// <summary>
        /// フッターの項目の値 (届いたまま)。レイアウトにない項目や電文が届かなかった項目は null。
        /// </summary>
        public string GetFooterData(string name)
        {
            return Find(this.footer, name);
        }

        private static string Find(Dictionary<string, string> values, string name)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : null;
        }

        private static Dictionary<string, string> Cut(List<LayoutField> fields, byte[] telegram, ref int offset)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (LayoutField field in fields)
            {
                if (offset >= telegram.Length)
                {
                    break;
                }
                // The last field reached may be cut short, yet offset still advances by the full
                // Length. For example, header length 2 and body length 3 on a 4-byte telegram give
                // a 2-byte header value and a 2-byte body value. A field of Length 0 reads as an
                // empty string, and a repeated name keeps the later value.
                int length = Math.Min(field.Length, telegram.Length - offset);
                values[field.Name] = DeviceLayout.Encoding.GetString(telegram, offset, length);
                offset += field.Length;
            }
            return values;
        }
    }
}
