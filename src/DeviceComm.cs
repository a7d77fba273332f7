/*
 * Declares the status-change handler type and the COM contract for device data collection. A dual
 * interface carries callers' method calls, and a dispatch-only interface carries the status and
 * alarm events to COM sinks.
 */
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;



namespace MelteMex
{
    public delegate void OnStatusChangedEventHandler(object sender, TCPStatus e);

    /// <summary>
    /// COM interface of RendadexDevicesDataCollect_v1Class; the class has no class interface of
    /// its own, so COM callers see only these members.
    /// </summary>
    [ComVisible(true),
    InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface I_RendadexDevicesDatacollect
    {
        int RemoteHostConnectionsCount { get; }
        void ConnectToAllRemoteDevice();
        int DisConnectFromAllRemoteDevice();
        int StationActivate(string region, string basin, string no, string DevType, bool ActiveStat);
        void Dispose();
        void ListenForAlarmNotifications(IPAddress IpAddr, int Port);
        void StopListenningAlarms();
    }

    /// <summary>
    /// Dispatch-only, so sinks receive these calls through IDispatch::Invoke, matched by the
    /// DispIds below.
    /// </summary>
    [ComVisible(true),
    InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]    
    public interface I_RendadexDevicesDatacollect_Events
    {
        /// <summary>
        /// Sinks bind by these DispIds, so changing a number breaks sinks built against the old
        /// one.
        /// </summary>
        [DispId(1)]
        void OnStatusChangedRendadexDevices(object sender, TCPStatus e);
        [DispId(2)]
        void OnPltAlarmDetected(object sender, PltAlarm e);
        [DispId(3)]
        void OnOelAlarmDetected(object sender, OelAlarm e);
    }
}
