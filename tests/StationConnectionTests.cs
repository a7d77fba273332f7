/*
 * Runs the collector's outgoing station links. Each test adds stations that point at loopback
 * TcpListeners and calls the connect, disconnect or activate methods. It then checks the ordered
 * TCPStatus events taken from a blocking queue, along with the station IDs and the connection
 * count. The tests cover a normal connect and disconnect, a refused port, stations rejected before
 * any connect, activation by region, basin and number, and a station that closes its link.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using MelteMex;
using Xunit;

namespace MelteMex.Tests
{
    /// <summary>
    /// Outgoing station links, with a TcpListener of the test playing each station on loopback.
    /// </summary>
    public class StationConnectionTests : IDisposable
    {
        private readonly RendadexDevicesDataCollect_v1Class Collector = new RendadexDevicesDataCollect_v1Class();
        private readonly BlockingCollection<TCPStatus> Statuses = new BlockingCollection<TCPStatus>();
        private readonly List<TcpListener> Listeners = new List<TcpListener>();

        public StationConnectionTests()
        {
            Collector.OnStatusChangedRendadexDevices += (sender, e) => Statuses.Add(e);
        }

        public void Dispose()
        {
            Collector.Dispose();
            foreach (TcpListener Listener in Listeners)
            {
                Listener.Stop();
            }
        }

        private TcpListener Listen()
        {
            // Binding port 0 picks a free port. A started listener accepts the TCP handshake into
            // its backlog, so CONNECTED can arrive before the test calls AcceptTcpClient.
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            Listeners.Add(Listener);
            return Listener;
        }

        private static int PortOf(TcpListener Listener)
        {
            return ((IPEndPoint)Listener.LocalEndpoint).Port;
        }

        private Station AddStation(string Ip, int Port, bool Active = true, string No = "45")
        {
            // Region, basin and device type are fixed, so StationActivate can tell these stations
            // apart by No alone.
            Station NewStation = new Station { Ip = Ip, Port = Port, Active = Active, Region = "3", Basin = "12", No = No, DeviceType = "PLT-1", RendadexDeviceType = RendadexDeviceType.PLT };
            Collector.CurrentStations.Stations.Add(NewStation);
            return NewStation;
        }

        /// <summary>
        /// Events from one client are checked in order, so a missing, extra or reordered event
        /// fails the test.
        /// </summary>
        private TCPStatus Next(TcpStatus Expected)
        {
            TCPStatus Status;
            Assert.True(Statuses.TryTake(out Status, TimeSpan.FromSeconds(10)), "no status event, expected " + Expected);
            Assert.Equal(Expected, Status.Status);
            return Status;
        }

        [Fact]
        public void ConnectsToActiveStationAndDisconnects()
        {
            TcpListener Listener = Listen();
            Station Station = AddStation("127.0.0.1", PortOf(Listener));

            Collector.ConnectToAllRemoteDevice();

            Next(TcpStatus.CONNECTING);
            TCPStatus Connected = Next(TcpStatus.CONNECTED);
            Assert.Equal("127.0.0.1", Connected.IP);
            Assert.Equal(PortOf(Listener), Connected.Port);
            Assert.Equal(RendadexDeviceType.PLT, Connected.DeviceType);
            // The first station gets slot 0, which appears as both the event's SocketID and the
            // station's ID.
            Assert.Equal(0, Connected.SocketID);
            Assert.Equal(0, Station.ID);
            Assert.Equal(1, Collector.RemoteHostConnectionsCount);

            using (TcpClient Peer = Listener.AcceptTcpClient())
            {
                Assert.Equal(0, Collector.DisConnectFromAllRemoteDevice());
                // TerminationCall raises TERMINATION before it closes the socket.
                // CONNECTION_CLOSED follows only because the link was up.
                Next(TcpStatus.TERMINATION);
                Next(TcpStatus.CONNECTION_CLOSED);
                Peer.ReceiveTimeout = 10000;
                // The peer reads 0 bytes once the client has shut down its socket, and
                // ReceiveTimeout limits the wait to ten seconds.
                Assert.Equal(0, Peer.GetStream().Read(new byte[1], 0, 1));
            }
            Assert.Equal(0, Collector.RemoteHostConnectionsCount);
        }

        [Fact]
        public void PortWithoutListenerGivesConnectionRefused()
        {
            TcpListener Listener = Listen();
            int Port = PortOf(Listener);
            // Stopping the listener leaves nothing on the port. The connect is therefore refused,
            // and ErrorStatus maps that SocketError to CONNECTION_REFUSED because the link was
            // never up.
            Listener.Stop();
            AddStation("127.0.0.1", Port);

            Collector.ConnectToAllRemoteDevice();

            Next(TcpStatus.CONNECTING);
            Next(TcpStatus.CONNECTION_REFUSED);
            Assert.Equal(0, Collector.RemoteHostConnectionsCount);
        }

        [Fact]
        public void InvalidOrInactiveStationsAreSkipped()
        {
            int Port = PortOf(Listen());
            // Each station fails exactly one check: an empty IP, a part above 255, three parts,
            // port 0, port 65536, or Active false.
            Station[] Skipped =
            {
                AddStation("", Port),
                AddStation("300.1.1.1", Port),
                AddStation("127.0.1", Port),
                AddStation("127.0.0.1", 0),
                AddStation("127.0.0.1", 65536),
                AddStation("127.0.0.1", Port, false),
            };

            Collector.ConnectToAllRemoteDevice();

            // Every check runs before ConnectionCall, which raises CONNECTING at once.
            Assert.Empty(Statuses);
            // An ID of -1 shows that none of these stations was given a RemoteHosts slot.
            Assert.All(Skipped, s => Assert.Equal(-1, s.ID));
        }

        [Fact]
        public void StationActivateConnectsAndDisconnectsOnlyTheMatchingStation()
        {
            TcpListener First = Listen();
            TcpListener Second = Listen();
            Station FirstStation = AddStation("127.0.0.1", PortOf(First), true, "1");
            Station SecondStation = AddStation("127.0.0.1", PortOf(Second), true, "2");

            Assert.Equal(0, Collector.StationActivate("3", "12", "2", "PLT-1", true));

            Next(TcpStatus.CONNECTING);
            Assert.Equal(PortOf(Second), Next(TcpStatus.CONNECTED).Port);
            Assert.Equal(-1, FirstStation.ID);
            Assert.Equal(0, SecondStation.ID);
            // Pending false shows that no connect attempt reached the first station's listener.
            Assert.False(First.Pending());

            Assert.Equal(0, Collector.StationActivate("3", "12", "2", "PLT-1", false));

            Next(TcpStatus.TERMINATION);
            Assert.Equal(PortOf(Second), Next(TcpStatus.CONNECTION_CLOSED).Port);
            Assert.Equal(0, Collector.RemoteHostConnectionsCount);
        }

        [Fact]
        public void StationClosingTheLinkGivesConnectionClosed()
        {
            TcpListener Listener = Listen();
            AddStation("127.0.0.1", PortOf(Listener));

            Collector.ConnectToAllRemoteDevice();
            Next(TcpStatus.CONNECTING);
            Next(TcpStatus.CONNECTED);
            // Closing the accepted link makes the client's pending receive return 0 bytes, which
            // raises CONNECTION_CLOSED and lowers the count to 0.
            Listener.AcceptTcpClient().Close();

            Next(TcpStatus.CONNECTION_CLOSED);
            Assert.Equal(0, Collector.RemoteHostConnectionsCount);
        }
    }
}
