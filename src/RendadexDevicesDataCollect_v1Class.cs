/*
 * Keeps network connections to stations and relays their status changes and alarms through COM
 * events. The caller fills CurrentStations and then calls ConnectToAllRemoteDevice or
 * StationActivate, which give each eligible station a Rendadex_client in the first free slot of
 * the RemoteHosts array. Only one client is allowed per IP and port pair. The clients'
 * StatusChanged events keep a running connection count and are forwarded as
 * OnStatusChangedRendadexDevices. ListenForAlarmNotifications starts the shared Rendadex_Server
 * and forwards its PLT and oil-level alarms, and Dispose stops that server and terminates every
 * client still held in the array.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace MelteMex
{
    /// <summary>
    /// بسته نرم افزاری جمع آوری داده دستگاه ها با استفاده از شبکه
    /// COM Interface کلاس مربوطه برای اجرا به صورت
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(I_RendadexDevicesDatacollect_Events))]
    [ComVisible(true)]
    public class RendadexDevicesDataCollect_v1Class : I_RendadexDevicesDatacollect
    {
        #region Events

        /// <summary>
        /// تغییر وضعیت اتصال دستگاه ها
        /// </summary>
        public event OnStatusChangedEventHandler OnStatusChangedRendadexDevices;

        /// <summary>
        /// هشدار دستگاه های اتواستارت
        /// </summary>
        public event OnPltAlarmDetectedEventHandler OnPltAlarmDetected;

        /// <summary>
        /// هشدار دستگاه های سطح نفت
        /// </summary>
        public event OnOelAlarmDetectedEventHandler OnOelAlarmDetected;

        #endregion

        #region Public Properties      

        /// <summary>
        /// خواندن تعداد اتصالات فعال
        /// </summary>
        public int RemoteHostConnectionsCount
        {
            get
            {
                // This is a running total: each CONNECTED status adds one and each
                // CONNECTION_CLOSED status subtracts one. It can therefore differ from the number
                // of occupied RemoteHosts slots.
                return mintConnections;
            }
        }

        /// <summary>
        /// فهرست ایستگاه ها
        /// </summary>
        public StationList CurrentStations;

        #endregion

        #region PrivateProperties
        /// <summary>
        /// اتصالات به دستگاه های راه دور
        /// </summary>
        private Rendadex_client[] RemoteHosts;

        /// <summary>
        /// تعداد اتصالات فعال
        /// </summary>
        private int mintConnections;

        /// <summary>
        /// سرور دریافت هشدار ها
        /// </summary>
        Rendadex_Server Server = new Rendadex_Server();

        /// <summary>
        /// متد های کمکی
        /// </summary>
        AuxiliaryFunc AuxFunc = new AuxiliaryFunc();

        /// <summary>
        /// حداکثر اتصالات
        /// </summary>
        private int mintMaxConn = 1000;
        #endregion

        #region Constructors
        public RendadexDevicesDataCollect_v1Class()
        {
            // A null slot means free. A slot's index is also written into the connected station's
            // ID, so slots are never compacted.
            RemoteHosts = new Rendadex_client[mintMaxConn];
            CurrentStations = new StationList();
        }

        #endregion

        #region Methods

        #region Connection Control

        /// <summary>
        /// اتصال به دستگاه های مودم پورت گشایی شده در سطح شبکه
        /// </summary>
        private void ConnectToStation(Station TempStation)
        {
            try
            {
                // Stations that are inactive or have an invalid IP or port are skipped silently,
                // with no return value or log entry.
                if (TempStation.Active == true && AuxFunc.IsIpValid(TempStation.Ip) == true && AuxFunc.IsPortValid(TempStation.Port) == true)
                {
                    // A second station with the same IP and port as an existing client is ignored.
                    if (IpPortNotReIterated(TempStation.Ip, TempStation.Port) == true)
                    {
                        // First-fit search for a free slot. If all mintMaxConn (1000) slots are
                        // taken, the loop ends without connecting and nothing is reported.
                        for (int i = 0; i < mintMaxConn; i++)
                        {
                            if (RemoteHosts[i] == null)
                            {
                                RemoteHosts[i] = new Rendadex_client(i, TempStation);
                                // The station's ID becomes the slot index. For example, if slots 0
                                // and 1 are occupied, the new client goes into slot 2 and
                                // TempStation.ID becomes 2.
                                TempStation.ID = i;
                                // The handler is attached before ConnectionCall starts the
                                // connection, so status changes raised once connecting begins
                                // reach StatusChangedWithRemoteHost.
                                RemoteHosts[i].StatusChanged += new Rendadex_client.StatusChangedEventHandler(StatusChangedWithRemoteHost);
                                RemoteHosts[i].ConnectionCall();
                                break;
                            }
                            if (i >= mintMaxConn - 1)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller cannot tell a failed
                // connection from a skipped one.
                logging.write_log(ex, this.GetType().ToString(), ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// اتصال به دستگاه های مودم پورت گشایی شده در سطح شبکه
        /// </summary>
        public void ConnectToAllRemoteDevice()
        {
            try
            {
                if (RemoteHosts == null)
                    RemoteHosts = new Rendadex_client[mintMaxConn];
                foreach (Station TempStation in CurrentStations.Stations)
                {
                    ConnectToStation(TempStation);
                }
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// عدم تکرار آدرس محلی و پورت
        /// </summary>
        private Boolean IpPortNotReIterated(String IP, int Port)
        {
            // This is a linear scan of every slot, comparing the IP as an exact string. Two
            // differently written forms of the same address count as distinct.
            for (int i = 0; i < mintMaxConn; i++)
            {
                if (RemoteHosts[i] != null)
                {
                    if (RemoteHosts[i].RemoteIP == IP && RemoteHosts[i].RemotePort == Port)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// قطع اتصال از سطح شبکه
        /// </summary>
        private int DisConnectFromStation(Station TempStation)
        {
            try
            {
                for (int i = 0; i < mintMaxConn; i++)
                {
                    if (RemoteHosts[i] != null)
                    {
                        if (RemoteHosts[i].RemoteIP == TempStation.Ip && RemoteHosts[i].RemotePort == TempStation.Port)
                        {
                            // Only the first matching slot is freed. Because ConnectToStation
                            // refuses duplicate IP and port pairs, at most one slot can match.
                            RemoteHosts[i].TerminationCall();
                            RemoteHosts[i] = null;
                            break;
                        }
                    }
                }
                // Returns 0 whether or not a matching connection was found. -1 means only that an
                // exception occurred.
                return 0;
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return -1;
            }
        }

        /// <summary>
        /// قطع اتصال از سطح شبکه
        /// </summary>
        public int DisConnectFromAllRemoteDevice()
        {
            try
            {
                // Only stations currently in CurrentStations are disconnected. A client whose
                // station has since been removed from the list stays in its slot.
                foreach (Station TempStation in CurrentStations.Stations)
                {
                    DisConnectFromStation(TempStation);
                }

                return 0;
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return -1;
            }
        }

        /// <summary>
        /// فعالسازی اتصال به سطح شبکه
        /// </summary>
        public int StationActivate(String region, String basin, String no, String DevType, Boolean ActiveStat)
        {
            try
            {
                // If no station matches, this freshly constructed Station is passed on instead.
                // The outcome then depends on its default Active, Ip and Port values, and 0 is
                // still returned.
                Station TempStation = new Station();
                foreach (Station STA in CurrentStations.Stations)
                {
                    // Region, basin, number and device type are compared as strings, and the first
                    // station matching all four wins.
                    if (STA.Region == region && STA.Basin == basin && STA.No == no && STA.DeviceType == DevType)
                    {
                        TempStation = STA;
                        break;
                    }
                }
                if (ActiveStat == true)
                {
                    ConnectToStation(TempStation);
                }
                else
                {
                    DisConnectFromStation(TempStation);
                }
                return 0;
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return -1;
            }
        }

        #endregion

        #region Change Status of Communication

        /// <summary>
        /// تغییر نمایش دسترسی شبکه
        /// </summary>
        private void StatusChangedWithRemoteHost(object sender, TCPStatus e)
        {
            // Interlocked keeps the count correct when status changes arrive concurrently.
            // Statuses other than these two leave the count unchanged but are still forwarded
            // below.
            if (e.Status == TcpStatus.CONNECTED)
                System.Threading.Interlocked.Increment(ref mintConnections);
            else if (e.Status == TcpStatus.CONNECTION_CLOSED)
                System.Threading.Interlocked.Decrement(ref mintConnections);
            if (OnStatusChangedRendadexDevices != null)
            {
                // The event is raised with this class as the sender, not the individual client, so
                // subscribers identify the device from the TCPStatus argument.
                OnStatusChangedRendadexDevices(this, e);
            }
        }
        #endregion

        #region Dispose Event

        /// <summary>
        /// ابطال تمام اتصالات
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Listening is stopped before the clients are terminated. The array itself is kept
                // with all slots cleared, so ConnectToAllRemoteDevice can fill it again
                // afterwards.
                if (Server != null)
                    StopListenningAlarms();
                if (RemoteHosts == null)
                    return;
                for (int i = 0; i < mintMaxConn; i++)
                {
                    if (RemoteHosts[i] != null)
                    {
                        RemoteHosts[i].TerminationCall();
                        RemoteHosts[i] = null;
                    }
                }
            }
            catch (Exception ex)
            {
                logging.write_log(ex, this.GetType().ToString(), ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }
        #endregion

        #region Server Communication

        /// <summary>
        /// شروع گوش دادن به هشدار ها
        /// </summary>
        public void ListenForAlarmNotifications(IPAddress IpAddr, int Port)
        {
            // The server is started before its alarm handlers are attached.
            Server.StartListenning(IpAddr, Port);
            // Each handler is removed before it is attached, so however often listening starts,
            // every alarm arrives once.
            Server.PltAlarmDetected -= new Rendadex_Server.PltAlarmDetectedEventHandler(PltAlarmDetected);
            Server.PltAlarmDetected += new Rendadex_Server.PltAlarmDetectedEventHandler(PltAlarmDetected);
            Server.OelAlarmDetected -= new Rendadex_Server.OelAlarmDetectedEventHandler(OelAlarmDetected);
            Server.OelAlarmDetected += new Rendadex_Server.OelAlarmDetectedEventHandler(OelAlarmDetected);
        }

        /// <summary>
        /// متوقف کردن گوش دادن به هشدار ها
        /// </summary>
        public void StopListenningAlarms()
        {
            // The alarm handlers stay attached, so a later ListenForAlarmNotifications call reuses
            // them without duplicating them.
            Server.StopListenning();
        }

        /// <summary>
        /// هشدار دستگاه های اتواستارت
        /// </summary>
        private void PltAlarmDetected(object sender, PltAlarm e)
        {
            if (OnPltAlarmDetected != null)
            {
                // The alarm arguments are passed on unchanged, with only the sender replaced by
                // this class.
                OnPltAlarmDetected(this, e);
            }
        }

        /// <summary>
        /// هشدار دستگاه های سطح نفت
        /// </summary>
        private void OelAlarmDetected(object sender, OelAlarm e)
        {
            if (OnOelAlarmDetected != null)
            {
                // Same forwarding as for PLT alarms: the OelAlarm arguments pass through
                // unchanged, and the alarm is dropped when no subscriber is attached.
                OnOelAlarmDetected(this, e);
            }
        }
        
        #endregion

        #endregion
    }
}
