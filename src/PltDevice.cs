using System.Net.Sockets;


namespace MelteMex
{
    /// <summary>
    /// Signatures match the handlers on Rendadex_Server for the same alarm types.
    /// </summary>
    public delegate void OnPltAlarmDetectedEventHandler(object sender, PltAlarm e);

    public delegate void OnOelAlarmDetectedEventHandler(object sender, OelAlarm e);
}
