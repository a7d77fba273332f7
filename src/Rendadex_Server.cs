/*
 * Runs a TCP server that accepts up to 64 device connections, parses what each one sends as a text
 * PLT alarm or a binary OEL alarm, and re-raises each parsed alarm as PltAlarmDetected or
 * OelAlarmDetected. StartListenning binds the listener, arms BeginAccept and starts a 5 s timer.
 * BeginAccept puts each socket into a free slot of the clients array, wires its events to this
 * server and starts its receive loop. tcp_client.BeginReceive parses every completed receive and
 * raises the alarm events. DisconnectSocket, reached on peer close, on a receive error, from the
 * CheckSockets idle scan or from the disconnect methods, raises BeginDisconnect, which frees the
 * slot. The clients array is shared by the accept, receive and timer threads, and StartListenning
 * must run before any other member uses it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.Globalization;


namespace MelteMex
{
    public class Rendadex_Server
    {
        //events
        private class TCPEventArgs : EventArgs
        {
            /// <summary>
            /// Payload bytes; DisconnectSocket passes null here for its disconnect notice.
            /// </summary>
            private byte[] t_Data;
            /// <summary>
            /// Slot index in the server's clients array; OnDisconnectSocket uses it to free that
            /// slot.
            /// </summary>
            private int t_SocketID;
            private string t_IP = "";
            private int t_Port;

            public TCPEventArgs(byte[] Data, int SocketID, string IP, int Port)
            {
                t_Data = Data;
                t_SocketID = SocketID;
                t_IP = IP;
                t_Port = Port;
            }

            public byte[] Data
            {
                get { return t_Data; }
            }

            public int SocketID
            {
                get { return t_SocketID; }
            }

            public string IP
            {
                get { return t_IP; }
            }
            public int Port
            {
                get { return t_Port; }
            }
        }

        /// <summary>
        /// Raised once for each text alarm frame that parses, on the thread that completed the
        /// receive.
        /// </summary>
        public event PltAlarmDetectedEventHandler PltAlarmDetected;
        /// <summary>
        /// Raised once for each binary alarm frame that parses, on the thread that completed the
        /// receive.
        /// </summary>
        public event OelAlarmDetectedEventHandler OelAlarmDetected;
        /// <summary>
        /// Default only; StartListenning replaces it with the address it is given.
        /// </summary>
        private IPAddress mIPAddress = IPAddress.Any; //Listens on all network interfaces
        private int mintPort;
        /// <summary>
        /// Sets both the number of client slots and the listen backlog.
        /// </summary>
        private int mintMaxConn = 64;
        /// <summary>
        /// Goes up by one for each accepted client and down by one for each disconnect notice, so
        /// it counts slots in use.
        /// </summary>
        private int mintConnections = 0;
        private Socket listener;
        /// <summary>
        /// Slot table indexed by client id, where a null entry is a free slot; it is created by
        /// StartListenning.
        /// </summary>
        private tcp_client[] clients;
        /// <summary>
        /// Runs CheckSockets every timerTimeout milliseconds while listening.
        /// </summary>
        private Timer lostTimer;
        private const int timerTimeout = 5000; //number of miliseconds between timer elapsed events
        /// <summary>
        /// CheckSockets compares this with the minute part of a client's idle time.
        /// </summary>
        private const int timeoutMinutes = 1; //number of minutes until connection considered failed.
        /// <summary>
        /// Starts true so accept callbacks do nothing until StartListenning begins accepting;
        /// StopListenning sets it back.
        /// </summary>
        public bool ShuttingDown = true;

        /// <summary>
        /// Public handler types for the two alarm events; tcp_client declares matching ones, and
        /// the server forwards from those to these.
        /// </summary>
        public delegate void PltAlarmDetectedEventHandler(object sender, PltAlarm e);
        public delegate void OelAlarmDetectedEventHandler(object sender, OelAlarm e);

        /// <summary>
        /// Wraps one accepted socket: it keeps the remote IP and port, receives into a fixed
        /// buffer, parses each receive into an alarm, and reports alarms and its own disconnect
        /// through events.
        /// </summary>
        private class tcp_client
        {
            public delegate void OnPltAlarmHandler(object sender, PltAlarm e);
            public delegate void OnOelAlarmHandler(object sender, OelAlarm e);
            public delegate void DisconnectEventHandler(object sender, TCPEventArgs e);

            public event OnPltAlarmHandler OnPltAlarm;
            public event OnOelAlarmHandler OnOelAlarm;
            /// <summary>
            /// Raised after the socket is closed; the server's handler frees the slot.
            /// </summary>
            public event DisconnectEventHandler BeginDisconnect;

            private Socket msockClient;
            private int mintID;
            /// <summary>
            /// Copied at construction, so alarms and the disconnect notice still carry the address
            /// after the socket is gone.
            /// </summary>
            private string mstrIP;
            private int mintPORT;
            /// <summary>
            /// Time of last activity: set at accept and after each non-empty receive; CheckSockets
            /// measures idle time from it.
            /// </summary>
            private DateTime mdtmTimeStamp;
            /// <summary>
            /// Overwritten by every receive, so only the first N bytes of the latest receive are
            /// valid.
            /// </summary>
            private byte[] mbytBuffer;
            private int mintBuffer = 4096;  //Buffer Length


            /// <summary>
            /// Only stores the socket and its address; receiving starts later, through
            /// StartReceive.
            /// </summary>
            public tcp_client(Socket client, int id)
            {
                msockClient = client;
                IPEndPoint ip = (IPEndPoint)client.RemoteEndPoint;
                mstrIP = ip.Address.ToString();
                mintPORT = ip.Port;
                mintID = id;

                mbytBuffer = new byte[mintBuffer];
            }

            /// <summary>
            /// Starts receiving; BeginAccept calls it once the handlers are attached.
            /// </summary>
            public void StartReceive()
            {
                msockClient.BeginReceive(mbytBuffer, 0, mbytBuffer.Length, SocketFlags.None, new AsyncCallback(BeginReceive), msockClient);
            }

            /// <summary>
            /// Slot index, or -1 once DisconnectSocket has begun.
            /// </summary>
            public int id
            {
                get { return mintID; }
            }
            public DateTime TimeStamp
            {
                get { return mdtmTimeStamp; }
                set { mdtmTimeStamp = value; }
            }

            public int buffer
            {
                get { return mintBuffer; }
                set { mintBuffer = value; }
            }

            /// <summary>
            /// False after DisconnectSocket has set the socket field to null; otherwise it gives
            /// the socket's last known connection state.
            /// </summary>
            public bool Connected
            {
                get
                {
                    if (msockClient == null) { return false; }
                    return msockClient.Connected;
                }
            }

            public EndPoint RemoteEndPoint
            {
                get { return msockClient.RemoteEndPoint; }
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
            /// A call made after the socket field is null returns at once and raises no second
            /// BeginDisconnect.
            /// </summary>
            public void DisconnectSocket()
            {
                if (msockClient == null) { return; }
                // Built before mintID is set to -1, so SocketID still names the slot to free.
                TCPEventArgs myArgs = new TCPEventArgs(null, mintID, mstrIP, mintPORT);

                try
                {
                    // A receive callback that completes after this point sees the negative id and
                    // returns without calling EndReceive.
                    mintID = -1;
                    if (msockClient.Connected)
                    {
                        msockClient.Shutdown(SocketShutdown.Both);
                        System.Threading.Thread.Sleep(10);
                    }
                    // Closed as well when a reset has already left it not connected.
                    msockClient.Close();
                    msockClient = null;
                }
                catch (Exception ex)
                {
                    // Not rethrown: this also runs in socket callbacks, where a rethrow would end
                    // the process.
                    logging.write_log(ex, this.GetType().ToString(), "could not disconnect socket. " + ex.Message, EventLogEntryType.Error);
                }
                // Raised even when closing threw, so the slot is still released.
                if (BeginDisconnect != null)
                {
                    BeginDisconnect(this, myArgs);
                }
            }

            /// <summary>
            /// Handles each completed receive as one whole frame. ASCII text that carries the
            /// RENDADEX banner goes to ParsePltAlarmSTR, other data containing IAD goes to
            /// ParseOelAlarmBUFF, and anything else is dropped. Nothing is carried over between
            /// receives.
            /// </summary>
            private void BeginReceive(IAsyncResult ar)
            {
                Socket s = (Socket)ar.AsyncState;

                // DisconnectSocket sets this negative, so a late callback does no further work.
                if (mintID < 0)
                {
                    return;
                }

                try
                {
                    int N = s.EndReceive(ar);

                    // An N of 0 means the peer closed its side; that path disconnects and issues
                    // no further receive.
                    if (N > 0)
                    {
                        //datareceived
                        string ReceivedStr = System.Text.Encoding.ASCII.GetString(mbytBuffer, 0, N);
                        // A frame counts as a text alarm only when the banner is directly followed
                        // by "!! ".
                        if (ReceivedStr.IndexOf("\n*** RENDADEX Hydrometry ***\n!! ") != -1)
                        {
                            if (ReceivedStr.IndexOf("!! ") != -1)
                            {
                                // ParsePltAlarmSTR then drops the first character, so the first
                                // field it reads is the rest of the "!! " line.
                                ReceivedStr = ReceivedStr.Substring(ReceivedStr.IndexOf("!! "));//start from first "!! ". 
                            }
                                
                            PltAlarm pltAlarm;

                            // A frame that fails to parse raises nothing but still refreshes the
                            // timestamp and re-arms the receive.
                            if (ParsePltAlarmSTR(ReceivedStr, out pltAlarm))
                            {
                                // Address fields come from this connection, not from the frame.
                                pltAlarm.Ip = mstrIP;
                                pltAlarm.Port = mintPORT;
                                //raise the event to the one who listening for my events
                                if (OnPltAlarm != null)
                                {
                                    OnPltAlarm(this, pltAlarm); // adding this object instance as the sender of the event
                                }
                            }
                        }
                        else
                        {
                            // Searched in the ASCII text of the raw bytes; the binary fields are
                            // then read from the bytes themselves.
                            if (ReceivedStr.IndexOf("IAD") != -1)
                            {
                                //dataReceived = data in Alarm format
                                OelAlarm oelalarm;
                                // Only the N bytes received are passed, so nothing of an earlier,
                                // longer message is read here.
                                if (ParseOelAlarmBUFF(new ArraySegment<byte>(mbytBuffer, 0, N).ToArray(), out oelalarm))
                                {
                                    oelalarm.Ip = mstrIP;
                                    oelalarm.Port = mintPORT;
                                    if (OnOelAlarm != null)
                                    {
                                        OnOelAlarm(this, oelalarm);
                                    }
                                }
                            }
                        }

                        //datareceived
                        mdtmTimeStamp = DateTime.Now;
                        // Re-armed only while connected; when it is not, no receive is pending,
                        // and CheckSockets releases the slot once the timestamp is old enough.
                        if (s.Connected)
                        {
                            s.BeginReceive(mbytBuffer, 0, mbytBuffer.Length, SocketFlags.None, new AsyncCallback(BeginReceive), s);
                        }
                    }
                    else
                    {
                        // Peer closed the connection.
                        DisconnectSocket();
                    }
                }
                catch (Exception ex)
                {
                    logging.write_log(ex, this.GetType().ToString(), "BeginReceive Error: " + ex.Message, EventLogEntryType.Error);
                    // The link has failed, as after a reset: it is closed like a peer's close. A
                    // rethrow here would end the process.
                    DisconnectSocket();
                }
            }

            /// <summary>
            /// Splits at the first newline, returning the text before it and putting the text after
            /// it in DataStrOUT. For example "12", newline, "AB" returns "12" and leaves "AB". With
            /// no newline it returns "" and leaves the input unchanged, so a last field with no
            /// trailing newline reads as empty, and so do all later calls.
            /// </summary>
            public string GetFirstStrBeforeSTX(string DataStrIN, out string DataStrOUT)
            {
                string STXStr = "\n";
                DataStrOUT = DataStrIN;

                if (DataStrIN.IndexOf(STXStr) == -1)
                {
                    return "";
                }

                int SplitIndex = DataStrIN.IndexOf(STXStr);
                string ret = DataStrIN.Substring(0, SplitIndex);
                DataStrOUT = DataStrIN.Substring(SplitIndex + 1, DataStrIN.Length - (SplitIndex + 1));

                return ret;
            }

            /// <summary>
            /// Reads a fixed binary layout: byte 5 is the region, byte 6 the basin, bytes 7–8 and
            /// 9–10 are the two-byte little-endian station number and level, and byte 11 is an
            /// alarm letter. For example, bytes 7 and 8 holding 44 and 1 give No = 44 + 1 * 256 =
            /// 300.
            /// </summary>
            public bool ParseOelAlarmBUFF(byte[] Alarm_Buff, out OelAlarm OelAlarm)
            {
                OelAlarm oelAlarm = new OelAlarm();
                OelAlarm = oelAlarm;

                try
                {
                    // A buffer shorter than 12 bytes throws at one of these reads, and the catch
                    // turns that into false.
                    oelAlarm.Region = Alarm_Buff[5];
                    oelAlarm.Basin = Alarm_Buff[6];
                    oelAlarm.No = Alarm_Buff[7] + Alarm_Buff[8] * 256;
                    oelAlarm.Level_Value = Alarm_Buff[9] + Alarm_Buff[10] * 256;

                    // The letters H, L, R and * map to HIGH, LOW, RATE and BATT; any other byte
                    // rejects the frame.
                    oelAlarm.AlarmSTR = "";

                    //'High Level alarm
                    if (Alarm_Buff[11] == 'H')
                    {
                        oelAlarm.AlarmTriggered = true;
                        oelAlarm.AlarmType = AlarmType.HIGH;
                        oelAlarm.AlarmSTR = "High_Level_Alarm";
                    }
                    else if (Alarm_Buff[11] == 'L') //'Low Level alarm
                    {
                        oelAlarm.AlarmTriggered = true;
                        oelAlarm.AlarmType = AlarmType.LOW;
                        oelAlarm.AlarmSTR = "Low_Level_Alarm";
                    }
                    else if (Alarm_Buff[11] == 'R') //'Rate alarm
                    {
                        oelAlarm.AlarmTriggered = true;
                        oelAlarm.AlarmType = AlarmType.RATE;
                        oelAlarm.AlarmSTR = "Rate_Alarm";
                    }
                    else if (Alarm_Buff[11] == '*') //'Battery alarm
                    {
                        oelAlarm.AlarmTriggered = true;
                        oelAlarm.AlarmType = AlarmType.BATT;
                        oelAlarm.AlarmSTR = "Battery_Alarm";
                    }
                    else 
                    {
                        // OelAlarm still refers to the partly filled object, which the caller
                        // ignores on false.
                        return false;
                    }

                    OelAlarm = oelAlarm;
                    return true;

                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Reads one newline-terminated field at a time through GetFirstStrBeforeSTX, in this
            /// fixed order: alarm line, serial, firmware name-id, station name, station ID, offset,
            /// date-time, battery, then channel 1 name, value and unit, then channel 2 name and
            /// value. Any field that throws ends the parse with false.
            /// </summary>
            public bool ParsePltAlarmSTR(string Alarm_STR, out PltAlarm PltAlarm)
            {
                PltAlarm PltAlarm_Arg = new PltAlarm();
                PltAlarm = PltAlarm_Arg;

                try
                {
                    string AlarmTxt_ = Alarm_STR;
                    // Drops the leading "!", so the alarm line starts with "! "; the alarm text is
                    // later found with IndexOf, so that prefix does not matter.
                    AlarmTxt_ = AlarmTxt_.Substring(1);

                    string AlarmLine = GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_);
                    // Convert.ToInt32 throws on an empty or non-numeric serial, which makes the
                    // parse return false.
                    PltAlarm_Arg.SerialNo = Convert.ToInt32(GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_));
                    PltAlarm_Arg.FirmwareName = GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_);
                    PltAlarm_Arg.FirmwareID = PltAlarm_Arg.FirmwareName.Substring(PltAlarm_Arg.FirmwareName.IndexOf('-') + 1, PltAlarm_Arg.FirmwareName.Length - (PltAlarm_Arg.FirmwareName.IndexOf('-') + 1));
                    // Splits at the first "-": "SiSevLog-12" gives FirmwareID "12" and
                    // FirmwareName "SiSevLog". With no "-", this Substring gets length -1, throws,
                    // and the parse fails.
                    PltAlarm_Arg.FirmwareName = PltAlarm_Arg.FirmwareName.Substring(0, PltAlarm_Arg.FirmwareName.IndexOf('-'));
                    PltAlarm_Arg.StationName = GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_);
                    PltAlarm_Arg.StationID = GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_);

                    // Matched as substrings; when neither name appears, DeviceType is not set
                    // here.
                    if (PltAlarm_Arg.FirmwareName.IndexOf("SiSevLog") != -1)
                    {
                        PltAlarm_Arg.DeviceType = RendadexDeviceType.PLT;
                    }
                    else if (PltAlarm_Arg.FirmwareName.IndexOf("RadDatLog") != -1)
                    {
                        PltAlarm_Arg.DeviceType = RendadexDeviceType.WLR;
                    }

                    decimal decParse = 0;
                    // Parsed with invariant culture, so "." is the decimal point on any machine
                    // locale; text that fails to parse gives 0.
                    if (decimal.TryParse(GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out decParse))
                    {
                        PltAlarm_Arg.Offset = decParse;
                    }
                    else
                    {
                        PltAlarm_Arg.Offset = 0;
                    }

                    String DateTimeStr = GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_);
                    // Keeps the first 14 characters, the dd/MM/yy HH:mm part, which drops the
                    // rest; a field shorter than 14 characters throws and fails the parse.
                    DateTimeStr = DateTimeStr.Remove(14);

                    DateTime AlarmDateTime;

                    // An all-zero date and a date that does not match the format both become
                    // DateTime.MinValue; neither one rejects the alarm.
                    if (DateTimeStr != "00/00/00 00:00")
                    {
                        if (!DateTime.TryParseExact(DateTimeStr, "dd'/'MM'/'yy HH:mm", CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out AlarmDateTime))
                        {
                            PltAlarm_Arg.AlarmDateTime = DateTime.MinValue;
                        }
                        else
                        {
                            PltAlarm_Arg.AlarmDateTime = AlarmDateTime;
                        }
                    }
                    else
                    {
                        PltAlarm_Arg.AlarmDateTime = DateTime.MinValue;
                    }

                    string BatteryStr = GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_);
                    // Drops the last two characters before parsing, so 12.40 followed by any
                    // two-character suffix gives 12.40; a field of fewer than two characters
                    // throws.
                    if (decimal.TryParse(BatteryStr.Remove(BatteryStr.Length - 2), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out decParse))
                    {
                        PltAlarm_Arg.BatteryVoltage = decParse;
                    }
                    else
                    {
                        PltAlarm_Arg.BatteryVoltage = 0;
                    }

                    PltAlarm_Arg.Channel_1_Name = GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_);
                    if (decimal.TryParse(GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out decParse))
                    {
                        PltAlarm_Arg.Channel_1_Value = decParse;
                    }
                    else
                    {
                        PltAlarm_Arg.Channel_1_Value = 0;
                    }

                    PltAlarm_Arg.Channel_1_Unit = GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_);
                    // The coefficients scale each unit to centimetres (1 mm = 0.1 cm, 1 m = 100
                    // cm); an unknown unit gets 1.
                    if (PltAlarm_Arg.Channel_1_Unit == "mm")
                    {
                        PltAlarm_Arg.Channel_1_Unit_Coefficient = 0.1M;
                    }
                    else if (PltAlarm_Arg.Channel_1_Unit == "cm")
                    {
                        PltAlarm_Arg.Channel_1_Unit_Coefficient = 1;
                    }
                    else if (PltAlarm_Arg.Channel_1_Unit == "m")
                    {
                        PltAlarm_Arg.Channel_1_Unit_Coefficient = 100;
                    }
                    else
                    {
                        PltAlarm_Arg.Channel_1_Unit_Coefficient = 1;
                    }

                    PltAlarm_Arg.Channel_2_Name = GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_);
                    if (decimal.TryParse(GetFirstStrBeforeSTX(AlarmTxt_, out AlarmTxt_), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out decParse))
                    {
                        PltAlarm_Arg.Channel_2_Value = decParse;
                    }
                    else
                    {
                        PltAlarm_Arg.Channel_2_Value = 0;
                    }


                    //'1) High Level Alarm
                    //'2) Low Level Alarm
                    //'3) High Temp Alarm
                    //'4) Low Temp Alarm


                    if (AlarmLine.IndexOf("High Level Alarm") != -1)
                    {
                        // The checks run in this order and the first match wins; level alarms set
                        // the channel 1 fields and temperature alarms set the channel 2 fields.
                        PltAlarm_Arg.AlarmSTR = "High_Level_Alarm";
                        PltAlarm_Arg.CH1_AlarmTriggered = true;
                        PltAlarm_Arg.CH1_AlarmType = AlarmType.HIGH;
                    }
                    else if (AlarmLine.IndexOf("Low Level Alarm") != -1)
                    {
                        PltAlarm_Arg.AlarmSTR = "Low_Level_Alarm";
                        PltAlarm_Arg.CH1_AlarmTriggered = true;
                        PltAlarm_Arg.CH1_AlarmType = AlarmType.LOW;
                    }
                    else if (AlarmLine.IndexOf("High Temp Alarm") != -1)
                    {
                        PltAlarm_Arg.AlarmSTR = "High_Temp_Alarm";
                        PltAlarm_Arg.CH2_AlarmTriggered = true;
                        PltAlarm_Arg.CH2_AlarmType = AlarmType.HIGH;
                    }
                    else if (AlarmLine.IndexOf("Low Temp Alarm") != -1)
                    {
                        PltAlarm_Arg.AlarmSTR = "Low_Temp_Alarm";
                        PltAlarm_Arg.CH2_AlarmTriggered = true;
                        PltAlarm_Arg.CH2_AlarmType = AlarmType.LOW;
                    }
                    else
                    {
                        // An unrecognised alarm line leaves AlarmSTR and the triggered flags unset
                        // but does not reject the alarm.
                        PltAlarm_Arg.CH1_AlarmType = AlarmType._NULL;
                        PltAlarm_Arg.CH2_AlarmType = AlarmType._NULL;
                    }

                    int Region, Basin, No;
                    // The alarm is rejected unless the station ID yields a region, basin and
                    // number.
                    if (CheckValidity_StationID(PltAlarm_Arg.StationID, out Region, out Basin, out No))
                    {
                        PltAlarm_Arg.Region = Region;
                        PltAlarm_Arg.Basin = Basin;
                        PltAlarm_Arg.No = No;
                    }
                    else
                    {
                        return false;
                    }
                    PltAlarm = PltAlarm_Arg;
                    return true;

                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Needs at least 5 characters and at least two "-"; it splits at the first two dashes
            /// and parses each part as an int. For example "3-12-45" gives region 3, basin 12 and
            /// number 45, while in "1-2-3-4" the number part is "3-4", which fails TryParse. On
            /// false the outputs stay 0.
            /// </summary>
            public bool CheckValidity_StationID(string St_ID, out int region_OUT, out int basin_OUT, out int no_OUT)
            {
                region_OUT = 0;
                basin_OUT = 0;
                no_OUT = 0;
                try
                {
                    if (St_ID.Length < 5)
                    {
                        return false;
                    }

                    int CharCont = St_ID.Split('-').Length - 1;

                    if (CharCont < 2)
                    {
                        return false;
                    }

                    string StrName = St_ID;

                    int SplitIndex = StrName.IndexOf('-');
                    string Strregion = StrName.Substring(0, SplitIndex);
                    StrName = StrName.Substring(SplitIndex + 1, StrName.Length - (SplitIndex + 1));

                    SplitIndex = StrName.IndexOf('-');
                    string Strbasin = StrName.Substring(0, SplitIndex);
                    StrName = StrName.Substring(SplitIndex + 1, StrName.Length - (SplitIndex + 1));

                    string Strno = StrName;

                    int int_region = 0;
                    int int_basin = 0;
                    int int_no = 0;

                    if (!int.TryParse(Strregion, out int_region))
                    {
                        return false;
                    }
                    if (!int.TryParse(Strbasin, out int_basin))
                    {
                        return false;
                    }
                    if (!int.TryParse(Strno, out int_no))
                    {
                        return false;
                    }
                    region_OUT = int_region;
                    basin_OUT = int_basin;
                    no_OUT = int_no;
                    return true;

                }
                catch (Exception)
                {
                    return false;
                }
            }
        
        }

        /// <summary>
        /// Creates the slot table, so it must run before the disconnect methods. A second call
        /// while listening is ignored, even with a different address or port.
        /// </summary>
        public void StartListenning(IPAddress IPAddress, int Port)
        {
            if (listener != null) { return; }

            try
            {
                mintPort = Port;
                mIPAddress = IPAddress;
                clients = new tcp_client[mintMaxConn];

                // The socket is IPv4, so the address given must be an IPv4 address.
                listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                listener.Bind(new IPEndPoint(mIPAddress, mintPort));
                // The backlog equals the slot count.
                listener.Listen(mintMaxConn);

                // Cleared before BeginAccept is issued, since an accept that completes at once
                // is otherwise ignored by BeginAccept and accepting is never re-armed.
                ShuttingDown = false;
                listener.BeginAccept(new AsyncCallback(BeginAccept), listener);
                //Setup timer
                TimerCallback myCallBack = new TimerCallback(CheckSockets);
                // CheckSockets first runs after 5 s and then every 5 s.
                lostTimer = new Timer(myCallBack, null, timerTimeout, timerTimeout);
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), ex.Message, EventLogEntryType.Error);
                // Nothing of a failed start is kept, so a later start is not ignored.
                if (listener != null) { listener.Close(); listener = null; }
                throw ex; // rethrow exception so ressuable events in calling fucntion is aware of error not triggered.
            }
        }

        /// <summary>
        /// Disconnects the clients first, then sets ShuttingDown before closing, so BeginAccept
        /// ignores the pending accept that completes on close. Does nothing when not listening.
        /// </summary>
        public void StopListenning()
        {
            try
            {
                if (listener != null)
                {
                    DisconnectAllRemoteClients();
                    ShuttingDown = true;
                    listener.Close();
                    listener = null;
                }
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), "tcp_server has been stoped.", EventLogEntryType.Error);
                throw ex; // rethrow exception so ressuable events in calling fucntion is aware of error not triggered.
            }
        }
                

        /// <summary>
        /// Visits every slot; DisconnectRemoteClient skips slots that are empty or not connected.
        /// </summary>
        public void DisconnectAllRemoteClients()
        {
            for (int i = 0; i < mintMaxConn; i++)
            {
                DisconnectRemoteClient(i);
            }
        }
        
        /// <summary>
        /// An id at or above the slot count is ignored; a negative id throws at the array access,
        /// and that is logged and rethrown.
        /// </summary>
        public void DisconnectRemoteClient(int socket_id)
        {
            try
            {
                if (socket_id < mintMaxConn)
                {
                    // Read once, since a device closing its link frees the slot on another thread.
                    tcp_client Client = clients[socket_id];
                    if (Client != null && Client.Connected)
                    {
                        Client.DisconnectSocket();
                    }
                }

            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), ex.Message, EventLogEntryType.Error);
                throw ex; // rethrow exception so ressuable events in calling fucntion is aware of error not triggered.
            }
        }

        /// <summary>
        /// Accept callback: puts the new socket into the lowest free slot, wires its events to this
        /// server, re-arms accepting and only then starts its receive. When all slots are full the
        /// socket is accepted and closed at once. For example, with slots 0 and 1 in use, the new
        /// client gets id 2.
        /// </summary>
        private void BeginAccept(IAsyncResult ar)
        {
            Socket SERVER = (Socket)ar.AsyncState;

            // Ignores a completion once ShuttingDown is set or the listener cannot be used, and
            // does not re-arm accepting then.
            if (SERVER == null || SERVER.Handle.ToInt32() == -1 || ShuttingDown) { return; }

            try
            {
                int i;
                // When no slot is free, the loop runs to its end with i equal to mintMaxConn,
                // which the receive start below checks.
                for (i = 0; i < mintMaxConn; i++)
                {
                    if (clients[i] == null)
                    {
                        mintConnections += 1;
                        clients[i] = new tcp_client(SERVER.EndAccept(ar), i);
                        clients[i].OnPltAlarm += new tcp_client.OnPltAlarmHandler(this.OnPltAlarm); //Capture event
                        clients[i].OnOelAlarm += new tcp_client.OnOelAlarmHandler(this.OnOelAlarm); //Capture event
                        clients[i].BeginDisconnect += new tcp_client.DisconnectEventHandler(this.OnDisconnectSocket); //Capture event
                        // Starts the idle clock that CheckSockets measures from.
                        clients[i].TimeStamp = DateTime.Now;
                        break; //exit loop
                    }
                    else
                    {
                        // Only when the last slot is also taken is the connection known to have no
                        // room.
                        if (i == (mintMaxConn - 1))
                        {
                            //no room for more connections!
                            Socket subConn = SERVER.EndAccept(ar);
                            RejectRemoteClientConnection(subConn);
                        }
                    }
                }
                //restart the BeginAccept
                SERVER.BeginAccept(new AsyncCallback(BeginAccept), SERVER);
                // Receiving starts only now that the handlers are attached and accepting is
                // re-armed, since a frame already waiting is parsed at once on this thread.
                if (i < mintMaxConn) { clients[i].StartReceive(); }
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), ex.Message, EventLogEntryType.Error);
                // One failed connection must not stop accepting, and a rethrow here would end the
                // process. A listener that was stopped or replaced is not re-armed.
                if (SERVER == listener && !ShuttingDown) { SERVER.BeginAccept(new AsyncCallback(BeginAccept), SERVER); }
            }
        }

        /// <summary>
        /// Timer callback: disconnects each client whose last activity is a minute or more old.
        /// </summary>
        private void CheckSockets(object eventState)
        {
            lostTimer.Change(Timeout.Infinite, Timeout.Infinite); //Turn off timer so it wont spawn off more events

            try
            {
                int i;
                for (i = 0; i < mintMaxConn; i++)
                {
                    // Read once, since a device closing its link frees the slot on another thread.
                    tcp_client Client = clients[i];
                    if (Client != null)
                    {
                        DateTime mStop = DateTime.Now;
                        DateTime mStart = Client.TimeStamp;
                        // Gives the elapsed time as a DateTime counted from tick zero, whose
                        // Minute part is compared. For example, 90 s idle gives 00:01:30 with
                        // Minute 1, which reaches timeoutMinutes and disconnects; 40 s idle gives
                        // Minute 0, and the client stays.
                        DateTime X = mStop.AddTicks(-(mStart.Ticks));

                        if (X.Minute >= timeoutMinutes)
                        {
                            //No activity on this socket - shut'er down!
                            Client.DisconnectSocket();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Re-armed in finally, so an error in one scan does not stop later scans.
                lostTimer.Change(timerTimeout, timerTimeout); //Reset timer
            }
        }

        /// <summary>
        /// Used only for connections that found no free slot; a failure is logged and rethrown into
        /// BeginAccept's catch, which keeps accepting.
        /// </summary>
        private void RejectRemoteClientConnection(Socket socket)
        {
            try
            {
                if (!socket.Connected) { return; }

                socket.Shutdown(SocketShutdown.Both);
                System.Threading.Thread.Sleep(10);
                socket.Close();
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), ex.Message, EventLogEntryType.Error);
                throw ex; // rethrow exception so ressuable events in calling fucntion is aware of error not triggered.
            }
        }

        /// <summary>
        /// Runs on the thread that called DisconnectSocket and frees the slot named in the args, so
        /// a later accept can reuse it.
        /// </summary>
        private void OnDisconnectSocket(object sender, TCPEventArgs e)
        {
            //dereference it
            clients[e.SocketID] = null;
            mintConnections -= 1;
        }

        /// <summary>
        /// Handlers run on the thread that parsed the frame, before that client's next receive is
        /// issued, so a slow handler delays that client.
        /// </summary>
        private void OnPltAlarm(object sender, PltAlarm e)
        {
            // if we have appointed any client or server to listen my events then do raise my events, so it can do something according it.
            if (PltAlarmDetected != null)
            {
                PltAlarmDetected(this, e); // adding this object instance as the sender of the event
            }
        }
        /// <summary>
        /// Forwards binary alarms the same way, with the same threading.
        /// </summary>
        private void OnOelAlarm(object sender, OelAlarm e)
        {
            // if we have appointed any client or server to listen my events then do raise my events, so it can do something according it.
            if (OelAlarmDetected != null)
            {
                OelAlarmDetected(this, e); // adding this object instance as the sender of the event
            }
        }
    }
}
