/*
 * Reads an alarm port and optional station endpoints from the command line and adds each endpoint
 * as an active station on a collector. It then subscribes console printers to the status and alarm
 * events, starts the alarm server and connects to the stations. It waits for Enter or end of
 * input, and then disposes the collector.
 */
using System;
using System.Net;
using MelteMex;

namespace MelteMex.Example
{
    /// <summary>
    /// Does the COM host's part: starts the library, prints its events and disposes it on Enter or
    /// at the end of input.
    /// </summary>
    internal static class Program
    {
        private const string Usage = "usage: dotnet run --project example -- ALARM_PORT [IP:PORT ...]";

        private static int Main(string[] args)
        {
            int AlarmPort;
            // An alarm port outside 1 to 65535, such as 0 or 70000, fails this check. The program
            // then prints the usage text and exits with code 2.
            if (args.Length < 1 || !int.TryParse(args[0], out AlarmPort) || AlarmPort < 1 || AlarmPort > IPEndPoint.MaxPort)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            RendadexDevicesDataCollect_v1Class Collector = new RendadexDevicesDataCollect_v1Class();
            for (int i = 1; i < args.Length; i++)
            {
                int Split = args[i].LastIndexOf(':');
                int Port;
                if (Split < 0 || !int.TryParse(args[i].Substring(Split + 1), out Port))
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
                Collector.CurrentStations.Stations.Add(new Station { Ip = args[i].Substring(0, Split), Port = Port, Active = true });
            }

            // The handlers must be attached before the calls that start listening and connecting.
            // ConnectionCall raises CONNECTING synchronously, so a handler attached later would
            // miss it.
            Collector.OnStatusChangedRendadexDevices += (sender, e) =>
                Console.WriteLine("status " + e.Status + " station " + e.SocketID + " " + e.IP + ":" + e.Port
                    + " (connections: " + Collector.RemoteHostConnectionsCount + ")");
            Collector.OnPltAlarmDetected += (sender, e) =>
                Console.WriteLine("alarm " + e.AlarmSTR + " station " + e.Region + "-" + e.Basin + "-" + e.No + " "
                    + e.Channel_1_Name + "=" + e.Channel_1_Value + e.Channel_1_Unit + " " + e.Channel_2_Name + "=" + e.Channel_2_Value
                    + " from " + e.Ip + ":" + e.Port);
            Collector.OnOelAlarmDetected += (sender, e) =>
                Console.WriteLine("alarm " + e.AlarmSTR + " station " + e.Region + "-" + e.Basin + "-" + e.No + " level=" + e.Level_Value
                    + " from " + e.Ip + ":" + e.Port);

            Collector.ListenForAlarmNotifications(IPAddress.Any, AlarmPort);
            Collector.ConnectToAllRemoteDevice();
            Console.WriteLine("listening for alarms on port " + AlarmPort + "; Enter ends");
            // ReadLine returns on Enter, and returns null at end of input, so either one leads to
            // Dispose.
            Console.ReadLine();
            Collector.Dispose();
            return 0;
        }
    }
}
