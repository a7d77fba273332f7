/*
 * Shared enumerations for alarm kinds, device kinds and connection states; each is COM-visible, so
 * its values reach COM callers as integers.
 */
using System;
using System.Runtime.InteropServices;
namespace MelteMex
{
    [Serializable]
    [ComVisible(true)]
    public enum AlarmType
    {
        /// <summary>
        /// ParsePltAlarmSTR sets this on both channels when the alarm line names no known alarm.
        /// </summary>
        _NULL = 0,
        HIGH, // = 1
        LOW, // = 2
        RATE = 3,
        BATT = 4
    }

   
   
    [ComVisible(true)]
    public enum RendadexDeviceType
    {
        /// <summary>
        /// OEL is 0, the default value of this type.
        /// </summary>
        OEL,
        /// <summary>
        /// ParsePltAlarmSTR picks PLT for SiSevLog firmware and WLR for RadDatLog firmware.
        /// </summary>
        PLT,
        WLR,
    }

    /// <summary>
    /// Every number is set explicitly, so reordering members does not change what COM callers
    /// receive.
    /// </summary>
    [ComVisible(true)]
    public enum TcpStatus
    {
        IDLE = 0,
        CONNECTING = 1,
        CONNECTED = 2,
        CONNECTION_REFUSED = 3,
        CONNECTION_TIMEOUT = 4,
        CONNECTION_CLOSING = 5,
        CONNECTION_CLOSED = 6,
        TERMINATION = 7,
        WAITING_SETUP_PARAMS = 8,
        SETUP_PARAMS_CAPTURED = 9,
        DATA_REQ_TIMEOUT = 10,
        UNEXPECTED_EROR = 11,
        BLOCK_DATA_CAPTURED = 12,
        ALL_AVAILABLE_BLOCK_DATA_CAPTURED = 13,
        NEED_NEW_SETUP = 14,
        NEW_SETUP_DETECTED = 15,
        NEED_NEW_SETUP_RING_MEMORY = 16,
        NEED_NEW_SETUP_SENSOR_COMMUNICATION = 17,
        NEED_NEW_SETUP_RBN_NOTVALID = 18,
        HOST_UNREACHABLE = 19,
        NEED_FIRMWARE_UPGRADE = 20,
        NEXT_BLOCKREAD_INITATED = 21
    }
}
