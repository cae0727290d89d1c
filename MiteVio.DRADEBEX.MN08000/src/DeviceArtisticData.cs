/*
 * Wraps one serial connection, described by a type and port string, behind open/close calls and an
 * open flag. Data from the connection reaches the owner through the Receive event via OnReceive.
 * OpenDevice must run first, since it is the only place the connection is created.
 */
namespace MiteVio.DRADEBEX.MN08000
{
    using System;
    using System.Runtime.CompilerServices;
    using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
    using MiteVio.DRADEBEX.CoreGadgets.Utilities;


    internal class DeviceSyahanDataUnit
    {
        private event DataReceivedEventHandler _receive;

        private SerialConnection _con;
        private string _type;
        private string _port;
        private bool _isOpend;

        internal event DataReceivedEventHandler Receive
        {
            // Synchronized accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls on the backing delegate don't lose each other's changes.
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

        internal String TYPE
        {
            get { return _type; }
            set { _type = value; }
        }

        internal String PORT
        {
            get { return _port; }
            set { _port = value; }
        }

        internal bool ENABLE
        {
            // False only when both values are null or empty; for example type "A" with an empty
            // port still counts as enabled.
            get { return !(String.IsNullOrEmpty(this._type) && String.IsNullOrEmpty(this._port)); }
        }

        internal bool IsOpend
        {
            get { return _isOpend; }
        }


        internal DeviceSyahanDataUnit(String type, String port)
        {
            this._type = type;
            this._port = port;
            this._isOpend = false;
        }

        internal bool OpenDevice()
        {
            try
            {
                // Each call builds a fresh connection and replaces any earlier one held here.
                this._con = new SerialConnection();
                this._con.Open(_type, _port);
                // The handler is attached only after Open returns, so a failed open leaves no
                // subscription behind.
                this._con.DataReceived += new DataReceivedEventHandler(this.OnReceive);
                _isOpend = true;
                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    // Wrapped separately so an exception from Close can't replace the original
                    // error that gets logged below.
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

        internal void CloseDevice()
        {
            try
            {
                this._con.Close();
                // Reached only if Close doesn't throw; otherwise IsOpend keeps its previous value.
                _isOpend = false;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// Needs OpenDevice to have run, since the connection is not assigned before that.
        /// </summary>
        internal TransmissionAdapter GetTransmissionAdapter()
        {
            return this._con.CreateTransmissionAdapter();
        }

        private void OnReceive(ReceptionHelper r)
        {
            // With no subscribers, incoming data is simply dropped.
            if (_receive != null)
            {
                this._receive(r);
            }
        }
    }
}
