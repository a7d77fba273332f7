/*
 * COM-visible result codes: SUCCESS is 0, and FAIL through INVALID_DEVICE_DATA run from -1 down to
 * -8.
 */
using System.Runtime.InteropServices;
using System.Net.Sockets;


namespace MelteMex
{
    [ComVisible(true)]
    public enum ErrCode
    {
        SUCCESS = 0,
        FAIL = -1,
        CAPACITY_FULL = -2,
        NO_RECORD = -3,
        ALREADY = -4,
        PARAMETERS = -5,
        TIMEOUT = -6,
        NOT_CONNECTED = -7,
        INVALID_DEVICE_DATA = -8,
        wefwef = 4
    }
}
