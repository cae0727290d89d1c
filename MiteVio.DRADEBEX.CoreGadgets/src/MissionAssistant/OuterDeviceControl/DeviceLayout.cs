/*
 * Reads the telegram layouts for external devices from one XML file in the configurations folder,
 * which is loaded once and cached for the process. Of finds a Device element by its Type attribute
 * and turns its line settings, its Reception framing and fields, and its Transmission bytes and
 * fields into a DeviceLayout. BoardLayout returns the field list for one board element and
 * SyumokuKubun value. LayoutField.Fit pads or cuts a value to a field's byte length in the
 * encoding named on the root element, and Compose and the transmitting side use Fit to build
 * fixed-width telegrams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Xml;

namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl
{
    /// <summary>
    /// 外部装置の電文レイアウト (Configurations\DeviceLayouts.xml)。
    /// Device 要素1つが機種 (設定の Type) 1つ: 回線の設定、装置から届く電文 (Reception)、装置へ送る電文 (Transmission)。
    /// MS138 / NMS803 要素は種目区分ごとの表示項目 (Layout)。
    /// </summary>
    internal class DeviceLayout
    {
        /// <summary>
        /// Filled on first use of Document and never reloaded, so edits to the file take effect
        /// only in a new process.
        /// </summary>
        private static XmlDocument document;

        private DeviceLayout(XmlElement device)
        {
            this.Type = device.GetAttribute("Type");
            // A missing attribute reads as an empty string, which Convert.ToInt32 and Enum.Parse
            // reject, so all five line settings must be present. Parity and StopBits take enum
            // member names such as None or One.
            this.BaudRate = Convert.ToInt32(device.GetAttribute("BaudRate"));
            this.DataBits = Convert.ToInt32(device.GetAttribute("DataBits"));
            this.Parity = (Parity)Enum.Parse(typeof(Parity), device.GetAttribute("Parity"));
            this.StopBits = (StopBits)Enum.Parse(typeof(StopBits), device.GetAttribute("StopBits"));

            XmlElement reception = (XmlElement)device.SelectSingleNode("Reception");
            if (reception != null)
            {
                // Start and End must each hold at least one hex byte, or indexing [0] throws. Any
                // bytes after the first are ignored.
                this.ReceptionStart = ParseBytes(reception.GetAttribute("Start"))[0];
                this.ReceptionEnd = ParseBytes(reception.GetAttribute("End"))[0];
                // Fields returns an empty list for a missing Header, Body or Footer, so only a
                // missing Reception element leaves these null.
                this.ReceptionHeader = Fields(reception.SelectSingleNode("Header"));
                this.ReceptionBody = Fields(reception.SelectSingleNode("Body"));
                this.ReceptionFooter = Fields(reception.SelectSingleNode("Footer"));
            }

            XmlElement transmission = (XmlElement)device.SelectSingleNode("Transmission");
            if (transmission != null)
            {
                // Without a Transmission element these three stay null, and Send builds on all of
                // them, so any type used as a transmitter needs this element.
                this.TransmissionHeader = ParseBytes(transmission.GetAttribute("Header"));
                this.TransmissionBody = Fields(transmission.SelectSingleNode("Body"));
                this.TransmissionFooter = ParseBytes(transmission.GetAttribute("Footer"));
            }
        }

        /// <summary>
        /// 電文の文字コード (Shift-JIS)
        /// </summary>
        internal static Encoding Encoding
        {
            // Read from the root element's Encoding attribute on every access. Fit and
            // ReceptionHelper use it to turn strings into bytes and back.
            get { return Encoding.GetEncoding(Document.DocumentElement.GetAttribute("Encoding")); }
        }

        internal string Type { get; private set; }

        internal int BaudRate { get; private set; }

        internal int DataBits { get; private set; }

        internal Parity Parity { get; private set; }

        internal StopBits StopBits { get; private set; }

        /// <summary>
        /// 装置から電文が届く機種か (掲示盤は送るだけ)
        /// </summary>
        internal bool HasReception
        {
            // True whenever a Reception element exists, even one without a Body, because Fields
            // never returns null.
            get { return this.ReceptionBody != null; }
        }

        internal byte ReceptionStart { get; private set; }

        internal byte ReceptionEnd { get; private set; }

        internal List<LayoutField> ReceptionHeader { get; private set; }

        internal List<LayoutField> ReceptionBody { get; private set; }

        internal List<LayoutField> ReceptionFooter { get; private set; }

        internal byte[] TransmissionHeader { get; private set; }

        internal List<LayoutField> TransmissionBody { get; private set; }

        internal byte[] TransmissionFooter { get; private set; }

        private static XmlDocument Document
        {
            get
            {
                if (document == null)
                {
                    XmlDocument doc = new XmlDocument();
                    // A load error propagates and leaves document null, so the next access tries
                    // to load the file again.
                    doc.Load(Path.Combine(PrimaryGears.ConfigurationsPath, "DeviceLayouts.xml"));
                    document = doc;
                }
                return document;
            }
        }

        /// <summary>
        /// 機種のレイアウト。ない機種は例外。
        /// </summary>
        internal static DeviceLayout Of(string type)
        {
            XmlElement device = (XmlElement)Document.DocumentElement.SelectSingleNode("Device[@Type='" + type + "']");
            if (device == null)
            {
                throw new KeyNotFoundException("機種 " + type + " の電文レイアウトがありません");
            }
            return new DeviceLayout(device);
        }

        /// <summary>
        /// 掲示盤 (MS138, NMS803) の種目区分ごとの表示項目。ない種目区分は例外。
        /// </summary>
        internal static List<LayoutField> BoardLayout(string board, int syumokuKubun)
        {
            // board names a child element of the root, such as MS138. The XPath picks its Layout
            // whose SyumokuKubun attribute equals the number's text.
            XmlNode layout = Document.DocumentElement.SelectSingleNode(board + "/Layout[@SyumokuKubun='" + syumokuKubun + "']");
            if (layout == null)
            {
                throw new KeyNotFoundException(board + " の種目区分 " + syumokuKubun + " のレイアウトがありません");
            }
            return Fields(layout);
        }

        /// <summary>
        /// A null parent gives an empty list. Fields keep their document order, which fixes their
        /// byte offsets in the telegram.
        /// </summary>
        private static List<LayoutField> Fields(XmlNode parent)
        {
            List<LayoutField> fields = new List<LayoutField>();
            if (parent != null)
            {
                foreach (XmlElement field in parent.SelectNodes("Field"))
                {
                    fields.Add(new LayoutField(field));
                }
            }
            return fields;
        }

        /// <summary>
        /// "02 03" のような16進のバイト列
        /// </summary>
        private static byte[] ParseBytes(string text)
        {
            List<byte> bytes = new List<byte>();
            // Splitting on spaces drops empty parts, so "02  03" also gives two bytes. Each part
            // must be hex no larger than FF, or Convert.ToByte throws.
            foreach (string hex in text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                bytes.Add(Convert.ToByte(hex, 16));
            }
            return bytes.ToArray();
        }
    }

    /// <summary>
    /// 電文の1項目: 名前 (受信・送信) か CSV の何番目か (掲示盤)、と長さ (バイト数)
    /// </summary>
    internal class LayoutField
    {
        internal LayoutField(XmlElement field)
        {
            this.Name = field.GetAttribute("Name");
            // Index defaults to -1 and Length to 0 when the attribute is absent. AlignRight is set
            // only by the exact value Right.
            this.Index = field.HasAttribute("Index") ? Convert.ToInt32(field.GetAttribute("Index")) : -1;
            this.Length = field.HasAttribute("Length") ? Convert.ToInt32(field.GetAttribute("Length")) : 0;
            this.AlignRight = field.GetAttribute("Align") == "Right";
        }

        internal string Name { get; private set; }

        internal int Index { get; private set; }

        /// <summary>
        /// バイト数。0 は値の長さのまま。
        /// </summary>
        internal int Length { get; private set; }

        internal bool AlignRight { get; private set; }

        /// <summary>
        /// 値を長さに合わせたバイト列 (長い値は切り、短い値は空白で埋める)
        /// </summary>
        internal byte[] Fit(string value)
        {
            Encoding encoding = DeviceLayout.Encoding;
            byte[] bytes = encoding.GetBytes(value ?? string.Empty);
            if (this.Length == 0 || bytes.Length == this.Length)
            {
                return bytes;
            }
            if (bytes.Length > this.Length)
            {
                // 全角文字の途中で切らないよう、文字単位で詰める
                StringBuilder cut = new StringBuilder();
                // Characters are added while the encoded prefix still fits, and the loop stops at
                // the first one that overflows. For example, with Length 3 and three two-byte
                // characters only the first character is kept (2 bytes), leaving one byte of
                // padding.
                foreach (char c in value)
                {
                    if (encoding.GetByteCount(cut.ToString() + c) > this.Length)
                    {
                        break;
                    }
                    cut.Append(c);
                }
                bytes = encoding.GetBytes(cut.ToString());
            }
            byte[] fitted = new byte[this.Length];
            for (int i = 0; i < fitted.Length; i++)
            {
                fitted[i] = (byte)' ';
            }
            // A shorter value sits at the left or right of the space-filled array: "AB" with
            // Length 5 becomes "AB   ", or "   AB" when right aligned.
            Array.Copy(bytes, 0, fitted, this.AlignRight ? this.Length - bytes.Length : 0, bytes.Length);
            return fitted;
        }

        /// <summary>
        /// 掲示盤の表示項目を CSV の値から並べたバイト列
        /// </summary>
        internal static byte[] Compose(List<LayoutField> fields, string csv)
        {
            // A plain comma split with no quoting. Fields whose Index lies past the last value get
            // an empty string and so come out as all spaces. For "1,ABC", a field with Index 1 and
            // Length 5 gives "ABC  ".
            string[] values = csv.Split(',');
            List<byte> bytes = new List<byte>();
            foreach (LayoutField field in fields)
            {
                bytes.AddRange(field.Fit(field.Index < values.Length ? values[field.Index] : string.Empty));
            }
            return bytes.ToArray();
        }
    }
}
