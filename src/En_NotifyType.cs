/*
 * Notification kinds with fixed codes: keep-alive 0xA0 and event 0xA1.
 */
using System.Net.Sockets;


namespace MelteMex
{
    public enum En_NotifyType
    {
        NOTIFY_KEEPALIVE = 0x000000A0, // Keep Alive
        NOTIFY_EVENT = 0x000000A1,
    }
}
