/*
 * Runs one serial line to an external device. Open loads the receiving and transmitting layouts,
 * claims the port in a process-wide list, opens it and starts a background reader thread. The
 * reader frames incoming bytes between the layout's start and end bytes and passes each telegram
 * to DataReceived, posting it to the SynchronizationContext that was current in Open. Writes go
 * out on the caller's thread through TransmissionAdapter. Close stops the reader, closes the
 * stream and releases the port claim.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl
{
    /// <summary>
    /// 外部装置とのシリアル回線。機種 (設定の Type) の電文レイアウトで、届いた電文を1つずつ DataReceived で知らせ、
    /// CreateTransmissionAdapter で送信機種の電文を送る。
    /// </summary>
    public class SerialConnection
    {
        /// <summary>
        /// このプログラムで開いているポート (COM ポートは1つの接続しか開けない)
        /// </summary>
        private static readonly List<string> OpenPorts = new List<string>();

        /// <summary>
        /// Milliseconds. It is the serial read timeout and the poll wait for a pseudo-terminal, and
        /// Close waits five times this long for the reader.
        /// </summary>
        private const int ReadTimeout = 200;

        private DeviceLayout reception;
        private DeviceLayout transmission;
        private string portName;
        private SerialPort serialPort;
        private FileStream pseudoTerminal;
        private Stream stream;
        private Thread reader;
        private volatile bool reading;
        private SynchronizationContext context;

        /// <summary>
        /// 電文が1つ届いた。開いたスレッド (画面) で知らせる。
        /// </summary>
        public event DataReceivedEventHandler DataReceived;

        /// <summary>
        /// 装置の回線を開く (送る電文も装置の機種のレイアウト)。開けなければ例外。
        /// </summary>
        public void Open(string deviceType, string port)
        {
            this.Open(deviceType, deviceType, port);
        }

        /// <summary>
        /// 装置の回線を開き、送る電文は送信機種 (掲示盤) のレイアウトにする。開けなければ例外。
        /// </summary>
        public void Open(string deviceType, string transmitterType, string port)
        {
            // Both layouts load before the port is touched, so an unknown type throws without
            // claiming anything.
            this.reception = DeviceLayout.Of(deviceType);
            this.transmission = DeviceLayout.Of(transmitterType);

            // The check, the open and the claim happen under one lock, so two connections in this
            // process cannot open the same port name. If OpenPort throws, the port is not added.
            lock (OpenPorts)
            {
                if (OpenPorts.Contains(port))
                {
                    throw new IOException("ポート " + port + " は使用中です");
                }
                this.OpenPort(port);
                OpenPorts.Add(port);
                this.portName = port;
            }

            // Captured on the opening thread. It is null on a thread without a context, and
            // handlers then run on the reader thread.
            this.context = SynchronizationContext.Current;
            this.reading = true;
            this.reader = new Thread(this.Read);
            this.reader.IsBackground = true;
            this.reader.Name = "SerialConnection " + port;
            this.reader.Start();
        }

        public void Close()
        {
            // Cleared first so that the reader loop ends and OnDataReceived drops telegrams that
            // were already posted.
            this.reading = false;
            // Joining from the reader thread itself, as when a handler running there calls Close,
            // would wait on itself, so that case is skipped. Otherwise the wait is capped at 1000
            // ms.
            if (this.reader != null && this.reader != Thread.CurrentThread)
            {
                this.reader.Join(ReadTimeout * 5);
            }
            this.reader = null;
            if (this.serialPort != null)
            {
                this.serialPort.Close();
                this.serialPort = null;
            }
            if (this.pseudoTerminal != null)
            {
                this.pseudoTerminal.Close();
                this.pseudoTerminal = null;
            }
            this.stream = null;
            lock (OpenPorts)
            {
                // portName is null when Open never claimed a port or Close already ran, so
                // repeated calls leave the list unchanged.
                if (this.portName != null)
                {
                    OpenPorts.Remove(this.portName);
                    this.portName = null;
                }
            }
        }

        /// <summary>
        /// 送信機種の電文を送るアダプタ (呼ぶたびに新しいもの)
        /// </summary>
        public TransmissionAdapter CreateTransmissionAdapter()
        {
            return new TransmissionAdapter(this, this.transmission);
        }

        internal void Write(byte[] data)
        {
            // Writes the whole array and then flushes, on the caller's thread. It needs Open first
            // so that stream is set.
            this.stream.Write(data, 0, data.Length);
            this.stream.Flush();
        }

        private void OpenPort(string port)
        {
            // The line settings come from the receiving layout, even when a separate transmitter
            // layout is used.
            SerialPort serial = new SerialPort(port, this.reception.BaudRate, this.reception.Parity, this.reception.DataBits, this.reception.StopBits);
            // Makes each serial read end with a TimeoutException within 200 ms, so the reader can
            // recheck reading.
            serial.ReadTimeout = ReadTimeout;
            try
            {
                serial.Open();
                this.serialPort = serial;
                this.stream = serial.BaseStream;
            }
            catch (IOException)
            {
                // Mono の SerialPort は、擬似端末 (装置の代役をつなぐ socat の回線) にないモデム信号を設定できずに失敗する。
                // 擬似端末はファイルとして開く (回線の設定は擬似端末の側で済んでいる)。
                if (Environment.OSVersion.Platform != PlatformID.Unix || !File.Exists(port))
                {
                    // On other platforms, or when the port is not an existing file path, the
                    // original IOException propagates to Open.
                    throw;
                }
                // A buffer size of 1 turns off FileStream buffering, so reads and writes go
                // straight to the terminal.
                this.pseudoTerminal = new FileStream(port, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                this.stream = this.pseudoTerminal;
            }
        }

        /// <summary>
        /// 受信スレッド: 開始バイトから終了バイトまでを1電文として知らせる
        /// </summary>
        private void Read()
        {
            byte[] buffer = new byte[256];
            List<byte> telegram = null;
            while (this.reading)
            {
                int count;
                try
                {
                    count = this.ReadSome(buffer);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    // Any other error ends the thread, and no more telegrams arrive until the line
                    // is reopened. It is logged only if Close has not begun.
                    if (this.reading)
                    {
                        LogSender.SendTraceLog(TraceType.Error, ex);
                    }
                    return;
                }
                // A type without a Reception element still drains the line but raises nothing.
                if (!this.reception.HasReception)
                {
                    continue;
                }
                // The framing state carries over between reads, so a telegram may span several
                // buffers. With Start 0x02 and End 0x03, the bytes 02 41 42 03 raise one telegram
                // of 41 42. A second 02 before the 03 drops what was gathered, and bytes outside a
                // frame are ignored.
                for (int i = 0; i < count; i++)
                {
                    if (buffer[i] == this.reception.ReceptionStart)
                    {
                        telegram = new List<byte>();
                    }
                    else if (buffer[i] == this.reception.ReceptionEnd && telegram != null)
                    {
                        this.Raise(new ReceptionHelper(this.reception, telegram.ToArray()));
                        telegram = null;
                    }
                    else if (telegram != null)
                    {
                        telegram.Add(buffer[i]);
                    }
                }
            }
        }

        private int ReadSome(byte[] buffer)
        {
            // For a pseudo-terminal, poll waits up to ReadTimeout, and returning 0 lets the loop
            // recheck reading instead of blocking in Read.
            if (this.pseudoTerminal != null && !PseudoTerminal.WaitForData(this.pseudoTerminal, ReadTimeout))
            {
                return 0;
            }
            return this.stream.Read(buffer, 0, buffer.Length);
        }

        private void Raise(ReceptionHelper r)
        {
            if (this.context != null)
            {
                // Post returns at once, so the reader carries on while the handlers run later on
                // the opening thread.
                this.context.Post(state => this.OnDataReceived(r), null);
            }
            else
            {
                this.OnDataReceived(r);
            }
        }

        private void OnDataReceived(ReceptionHelper r)
        {
            // Copied to a local so that an unsubscribe between the null test and the call cannot
            // null it. reading is tested because a posted telegram may arrive after Close.
            DataReceivedEventHandler handler = this.DataReceived;
            if (handler != null && this.reading)
            {
                handler(r);
            }
        }

        /// <summary>
        /// 擬似端末に読めるデータが来るまで待つ (poll)
        /// </summary>
        private static class PseudoTerminal
        {
            /// <summary>
            /// The pollfd bit for readable data. PollFd mirrors the layout of the C struct pollfd:
            /// int fd, short events, short revents.
            /// </summary>
            private const short POLLIN = 1;

            [StructLayout(LayoutKind.Sequential)]
            private struct PollFd
            {
                public int Fd;
                public short Events;
                public short Revents;
            }

            [DllImport("libc", SetLastError = true)]
            private static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);

            internal static bool WaitForData(FileStream stream, int timeout)
            {
                PollFd[] fds = { new PollFd { Fd = stream.SafeFileHandle.DangerousGetHandle().ToInt32(), Events = POLLIN } };
                // True only when poll reports a ready descriptor with POLLIN set. On a timeout
                // revents stays 0, and poll has already done the waiting.
                if (poll(fds, 1, timeout) > 0 && (fds[0].Revents & POLLIN) != 0)
                {
                    return true;
                }
                // Any other returned bit makes poll return at once on every call, so sleeping here
                // keeps the reader from spinning.
                if (fds[0].Revents != 0)
                {
                    // 相手がいない (POLLHUP): 空回りしないよう待つ
                    Thread.Sleep(timeout);
                }
                return false;
            }
        }
    }
}
