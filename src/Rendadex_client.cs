using System;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;


namespace MelteMex
{
    /// <summary>
    /// Outgoing TCP link to one station. Every change of the link is raised as StatusChanged,
    /// carrying the station's device type, setup parameters and memory block. Bytes received are
    /// not interpreted; one receive is kept pending only to notice when the device ends the link.
    /// </summary>
    public class Rendadex_client
    {
        public delegate void StatusChangedEventHandler(object sender, TCPStatus e);

        public event StatusChangedEventHandler StatusChanged;

        private Station mStation;
        private Socket msockClient;
        private int mintID;
        private string mstrIP;
        private int mintPORT;
        private byte[] mbytBuffer = new byte[4096];
        /// <summary>
        /// True from CONNECTED until CONNECTION_CLOSED, so each link raises both at most once.
        /// </summary>
        private bool mblnConnected;
        /// <summary>
        /// Set by TerminationCall; connect and receive callbacks still pending then raise nothing.
        /// </summary>
        private bool mblnTerminated;
        private readonly object mLock = new object();

        /// <summary>
        /// The id is the RemoteHosts slot of the station. The endpoint is read once here, so it
        /// stays the one this client connects to.
        /// </summary>
        public Rendadex_client(int id, Station station)
        {
            mintID = id;
            mStation = station;
            mstrIP = station.Ip;
            mintPORT = station.Port;
        }

        public string RemoteIP
        {
            get { return mstrIP; }
        }
        public int RemotePort
        {
            get { return mintPORT; }
        }

        /// <summary>
        /// Raises CONNECTING and starts connecting; the result arrives in BeginConnect.
        /// </summary>
        public void ConnectionCall()
        {
            lock (mLock)
            {
                try
                {
                    OnStatusChanged(TcpStatus.CONNECTING);
                    msockClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    msockClient.BeginConnect(new IPEndPoint(IPAddress.Parse(mstrIP), mintPORT), new AsyncCallback(BeginConnect), msockClient);
                }
                catch (Exception ex)
                {
                    logging.write_log(ex, this.GetType().ToString(), "ConnectionCall Error: " + ex.Message, EventLogEntryType.Error);
                    // Thrown before any connect completed, so the link was never up.
                    CloseSocket();
                    OnStatusChanged(ErrorStatus(ex));
                }
            }
        }

        /// <summary>
        /// Raises TERMINATION and closes the socket; CONNECTION_CLOSED follows if the link was up.
        /// Nothing is raised after this.
        /// </summary>
        public void TerminationCall()
        {
            lock (mLock)
            {
                if (mblnTerminated) { return; }
                OnStatusChanged(TcpStatus.TERMINATION);
                mblnTerminated = true;
                if (CloseSocket()) { OnStatusChanged(TcpStatus.CONNECTION_CLOSED); }
            }
        }

        private void BeginConnect(IAsyncResult ar)
        {
            lock (mLock)
            {
                Socket s = (Socket)ar.AsyncState;
                try
                {
                    s.EndConnect(ar);
                    if (mblnTerminated) { return; }
                    mblnConnected = true;
                    OnStatusChanged(TcpStatus.CONNECTED);
                    s.BeginReceive(mbytBuffer, 0, mbytBuffer.Length, SocketFlags.None, new AsyncCallback(BeginReceive), s);
                }
                catch (Exception ex)
                {
                    if (mblnTerminated) { return; }
                    logging.write_log(ex, this.GetType().ToString(), "BeginConnect Error: " + ex.Message, EventLogEntryType.Error);
                    OnStatusChanged(CloseSocket() ? TcpStatus.CONNECTION_CLOSED : ErrorStatus(ex));
                }
            }
        }

        /// <summary>
        /// A zero-byte read or an error means the link has ended.
        /// </summary>
        private void BeginReceive(IAsyncResult ar)
        {
            lock (mLock)
            {
                // The link was already closed here, so EndReceive must not be called.
                if (mblnTerminated || !mblnConnected) { return; }
                Socket s = (Socket)ar.AsyncState;
                try
                {
                    if (s.EndReceive(ar) > 0)
                    {
                        s.BeginReceive(mbytBuffer, 0, mbytBuffer.Length, SocketFlags.None, new AsyncCallback(BeginReceive), s);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    logging.write_log(ex, this.GetType().ToString(), "BeginReceive Error: " + ex.Message, EventLogEntryType.Error);
                }
                CloseSocket();
                OnStatusChanged(TcpStatus.CONNECTION_CLOSED);
            }
        }

        /// <summary>
        /// Closes the socket and returns whether the link was up.
        /// </summary>
        private bool CloseSocket()
        {
            bool WasConnected = mblnConnected;
            mblnConnected = false;
            if (msockClient == null) { return WasConnected; }
            try
            {
                if (WasConnected) { msockClient.Shutdown(SocketShutdown.Both); }
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), "could not shut down socket. " + ex.Message, EventLogEntryType.Error);
            }
            msockClient.Close();
            msockClient = null;
            return WasConnected;
        }

        private TcpStatus ErrorStatus(Exception ex)
        {
            SocketException SockEx = ex as SocketException;
            if (SockEx == null) { return TcpStatus.UNEXPECTED_EROR; }
            switch (SockEx.SocketErrorCode)
            {
                case SocketError.ConnectionRefused:
                    return TcpStatus.CONNECTION_REFUSED;
                case SocketError.TimedOut:
                    return TcpStatus.CONNECTION_TIMEOUT;
                case SocketError.HostUnreachable:
                case SocketError.NetworkUnreachable:
                    return TcpStatus.HOST_UNREACHABLE;
                default:
                    return TcpStatus.UNEXPECTED_EROR;
            }
        }

        /// <summary>
        /// A handler's exception is logged and goes no further, since this runs in socket
        /// callbacks.
        /// </summary>
        private void OnStatusChanged(TcpStatus Status)
        {
            try
            {
                if (StatusChanged != null)
                {
                    StatusChanged(this, new TCPStatus(mStation.RendadexDeviceType, Status, mintID, mstrIP, mintPORT, mStation.SetupParams, mStation.Block));
                }
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), "StatusChanged handler Error: " + ex.Message, EventLogEntryType.Error);
            }
        }
    }
}
