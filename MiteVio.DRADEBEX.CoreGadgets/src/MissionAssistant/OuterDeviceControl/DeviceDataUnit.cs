/*
 * Wraps one SerialConnection for a single external device: it keeps the device type, port and
 * optional transmitter type, opens the connection with them, and passes each received telegram on
 * to its own Receive subscribers. OpenDevice must run before GetTransmissionAdapter or
 * CloseDevice, since only it creates the connection. Failures in OpenDevice and CloseDevice are
 * logged rather than thrown, so callers go by the return value or by IsOpend.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl
{
    using System;
    using System.Runtime.CompilerServices;
    using MiteVio.DRADEBEX.CoreGadgets.Utilities;

    /// <summary>
    /// 外部装置1台の回線 (機種、ポート、掲示盤を送る送信機種)。フィールドの成績入力 (CM02300) とオンラインテスト (MN08000) が使う
    /// </summary>
    public class DeviceDataUnit
    {
        /// <summary>
        /// Backing delegate for Receive. OnReceive invokes it from the connection's DataReceived,
        /// so handlers run on the thread that called OpenDevice whenever that thread has a
        /// SynchronizationContext.
        /// </summary>
        private event DataReceivedEventHandler _receive;

        private SerialConnection _con;
        private string _type;
        private string _port;
        private bool _isOpend;
        private string _transmitterType;

        public event DataReceivedEventHandler Receive
        {
            // Synchronized add and remove lock on the instance, so subscribing from several
            // threads at once does not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._receive += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._receive -= value;
            }
        }

        public String TYPE
        {
            get { return _type; }
            set { _type = value; }
        }

        public String PORT
        {
            get { return _port; }
            set { _port = value; }
        }

        public bool ENABLE
        {
            // False only when both type and port are null or empty; a type with an empty port
            // still counts as enabled.
            get { return !(String.IsNullOrEmpty(this._type) && String.IsNullOrEmpty(this._port)); }
        }

        public bool IsOpend
        {
            get { return _isOpend; }
        }

        public string TRANSMITTER_TYPE
        {
            get
            {
                return this._transmitterType;
            }
            set
            {
                this._transmitterType = value;
            }
        }

        public DeviceDataUnit(String type, String port)
        {
            this._type = type;
            this._port = port;
            this._isOpend = false;
        }

        public DeviceDataUnit(String type, String transmitterType, String port)
            : this(type, port)
        {
            this._transmitterType = transmitterType;
        }

        public bool OpenDevice()
        {
            try
            {
                // Each call makes a new connection. Its Open throws if the layout is missing or
                // the port is already open in this process.
                this._con = new SerialConnection();
                if (String.IsNullOrEmpty(this._transmitterType))
                {
                    this._con.Open(_type, _port);
                }
                else
                {
                    this._con.Open(_type, _transmitterType, _port);
                }
                this._con.DataReceived += new DataReceivedEventHandler(this.OnReceive);
                _isOpend = true;
                return true;
            }
            catch (Exception ex)
            {
                // Close releases whatever Open claimed before it failed. Errors from Close itself
                // are swallowed, so the logged exception is the original one.
                try
                {
                    this._con.Close();
                }
                catch
                {
                }
                LogSender.SendTraceLog(TraceType.Error, ex);
                _isOpend = false;
                return false;
            }
        }

        public void CloseDevice()
        {
            try
            {
                this._con.Close();
                _isOpend = false;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        public TransmissionAdapter GetTransmissionAdapter()
        {
            // Needs a prior OpenDevice, which sets _con. Each call returns a new adapter with its
            // own body values.
            return this._con.CreateTransmissionAdapter();
        }

        private void OnReceive(ReceptionHelper r)
        {
            if (_receive != null)
            {
                this._receive(r);
            }
        }
    }
}
