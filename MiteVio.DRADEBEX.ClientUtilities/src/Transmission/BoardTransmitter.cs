/*
 * Sends a list of text frames to the information board, either over a serial port or to each TCP
 * address in the settings. Send(TDenko, ...) picks the route: a non-empty ComPort wins and the IP
 * list is then ignored. Otherwise, each address gets its own connection and the full frame list.
 * The TCP path wraps each frame itself, while the serial path hands each frame to a transmission
 * adapter built from the InformationBoard layout.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
using MiteVio.DRADEBEX.UM00100;

namespace MiteVio.DRADEBEX.ClientUtilities.Transmission
{
    /// <summary>
    /// 電光掲示盤への送信。1 電文は STX + 本体 (Shift_JIS) + ETX。
    /// 設定 (TDenko) の ComPort があればそのシリアル (DeviceLayouts.xml の InformationBoard) へ、なければ IpList の送り先へ TCP で送る。
    /// 掲示盤からの応答は読まない。
    /// </summary>
    public static class BoardTransmitter
    {
        private const byte STX = 0x02;
        private const byte ETX = 0x03;

        /// <summary>
        /// 設定の掲示盤へ電文を送る
        /// </summary>
        public static void Send(TDenko denko, IList<string> frames)
        {
            if (!string.IsNullOrEmpty(denko.DenkoComPort))
            {
                SendSerial(denko.DenkoComPort, frames);
                return;
            }
            // Each entry is a host and then a port as text. int.Parse throws on a non-numeric
            // port, which stops the loop, so later addresses get nothing.
            foreach (string[] address in denko.DenkoIpList)
            {
                Send(address[0], int.Parse(address[1]), frames);
            }
        }

        /// <summary>
        /// TCP の送り先 (host:port) へ電文を送る
        /// </summary>
        public static void Send(string host, int port, IList<string> frames)
        {
            Encoding encoding = Encoding.GetEncoding("shift_jis");
            // There is one connection per call, and all frames go over it in list order before it
            // is closed.
            using (TcpClient client = new TcpClient(host, port))
            using (NetworkStream stream = client.GetStream())
            {
                foreach (string frame in frames)
                {
                    // STX and ETX wrap the Shift_JIS bytes; e.g. the frame "AB" becomes the bytes
                    // 02 41 42 03.
                    List<byte> telegram = new List<byte> { STX };
                    telegram.AddRange(encoding.GetBytes(frame));
                    telegram.Add(ETX);
                    stream.Write(telegram.ToArray(), 0, telegram.Count);
                }
                stream.Flush();
            }
        }

        private static void SendSerial(string port, IList<string> frames)
        {
            SerialConnection connection = new SerialConnection();
            connection.Open("InformationBoard", port);
            try
            {
                foreach (string frame in frames)
                {
                    // A new adapter is made for each frame; the connection is closed in finally
                    // even when a send throws.
                    TransmissionAdapter adapter = connection.CreateTransmissionAdapter();
                    adapter.SetBodyData("Data", frame);
                    adapter.Send();
                }
            }
            finally
            {
                connection.Close();
            }
        }
    }
}
