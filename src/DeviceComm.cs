using System.Runtime.InteropServices;
using System.Net.Sockets;



namespace MelteMex
{
    public delegate void OnStatusChangedEventHandler(object sender, TCPStatus e);

    [ComVisible(true),
    InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]    
    public interface I_RendadexDevicesDatacollect_Events
    {
        /// <summary>
        /// DispId is the COM dispatch identity; changing it breaks COM sinks.
        /// </summary>
        [DispId(1)]
        void OnStatusChangedLim(object sender, TCPStatus e);
    }
}
