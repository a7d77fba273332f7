// Device stand-in: plays a hydrometry device (a real one is hardware on the network) so that the
// example can be run on one machine. It is not part of the library.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MelteMex.DeviceStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int Port;
            if (args.Length == 4 && args[0] == "alarm" && int.TryParse(args[2], out Port))
            {
                return Alarm(args[1], Port, args[3]);
            }
            if (args.Length == 2 && args[0] == "station" && int.TryParse(args[1], out Port))
            {
                return Station(Port);
            }
            Console.Error.WriteLine("usage: alarm HOST PORT FILE | station PORT");
            return 2;
        }

        /// <summary>
        /// Connects, writes the file's bytes as one frame, waits briefly and closes.
        /// </summary>
        private static int Alarm(string Host, int Port, string FilePath)
        {
            byte[] Frame = File.ReadAllBytes(FilePath);
            using (TcpClient Device = new TcpClient())
            {
                Device.Connect(Host, Port);
                Device.GetStream().Write(Frame, 0, Frame.Length);
                Console.WriteLine("sent " + Frame.Length + " bytes to " + Host + ":" + Port);
                Thread.Sleep(500);
            }
            return 0;
        }

        /// <summary>
        /// Listens on 127.0.0.1:PORT and holds each link until its peer closes it. Enter ends; at
        /// the end of input it runs until it is stopped.
        /// </summary>
        private static int Station(int Port)
        {
            TcpListener Listener = new TcpListener(IPAddress.Loopback, Port);
            Listener.Start();
            Console.WriteLine("station listening on 127.0.0.1:" + Port);
            Thread Acceptor = new Thread(() =>
            {
                while (true)
                {
                    TcpClient Link;
                    try
                    {
                        Link = Listener.AcceptTcpClient();
                    }
                    catch (SocketException)
                    {
                        return;
                    }
                    Console.WriteLine("accepted " + Link.Client.RemoteEndPoint);
                    new Thread(() => Hold(Link)) { IsBackground = true }.Start();
                }
            });
            Acceptor.IsBackground = true;
            Acceptor.Start();
            if (Console.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            Listener.Stop();
            return 0;
        }

        private static void Hold(TcpClient Link)
        {
            EndPoint Peer = Link.Client.RemoteEndPoint;
            byte[] Buffer = new byte[4096];
            try
            {
                while (Link.GetStream().Read(Buffer, 0, Buffer.Length) > 0)
                {
                }
            }
            catch (IOException)
            {
            }
            Link.Close();
            Console.WriteLine("closed " + Peer);
        }
    }
}
