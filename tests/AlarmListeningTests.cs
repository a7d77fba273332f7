/*
 * Runs the collector's alarm server end to end. Each test instance finds a free loopback port,
 * queues both alarm events in blocking collections and starts listening. Tests then send text or
 * binary frames from TcpClient devices and take the resulting events, waiting at most ten seconds
 * for each. The text frames cover field parsing, unit coefficients, device type, zero dates and
 * channel alarms. The binary frames cover alarm codes. Further tests cover rejected frames, a
 * shorter frame on the same link, a reset link, a restart after a failed start, and stopping the
 * server.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MelteMex;
using Xunit;

namespace MelteMex.Tests
{
    /// <summary>
    /// Alarm frames pushed by devices, each device being a TcpClient of the test that writes its
    /// frame right after connecting.
    /// </summary>
    public class AlarmListeningTests : IDisposable
    {
        private readonly RendadexDevicesDataCollect_v1Class Collector = new RendadexDevicesDataCollect_v1Class();
        private readonly BlockingCollection<PltAlarm> PltAlarms = new BlockingCollection<PltAlarm>();
        private readonly BlockingCollection<OelAlarm> OelAlarms = new BlockingCollection<OelAlarm>();
        private readonly List<TcpClient> Devices = new List<TcpClient>();
        private readonly int Port;

        public AlarmListeningTests()
        {
            // Binding port 0 lets the system pick a free port. The listener is stopped at once so
            // that the collector can bind that port.
            TcpListener Free = new TcpListener(IPAddress.Loopback, 0);
            Free.Start();
            Port = ((IPEndPoint)Free.LocalEndpoint).Port;
            Free.Stop();
            // The handlers are attached before listening starts, so no frame can arrive while no
            // handler is attached.
            Collector.OnPltAlarmDetected += (sender, e) => PltAlarms.Add(e);
            Collector.OnOelAlarmDetected += (sender, e) => OelAlarms.Add(e);
            Collector.ListenForAlarmNotifications(IPAddress.Loopback, Port);
        }

        /// <summary>
        /// Devices stay connected until the server is stopped, so no device close races the stop.
        /// </summary>
        public void Dispose()
        {
            Collector.Dispose();
            foreach (TcpClient Device in Devices)
            {
                Device.Dispose();
            }
        }

        /// <summary>
        /// The defaults give the frame that the first test's asserts expect, and each named
        /// argument replaces one line. The battery line ends in "\r\n" while the other lines end in
        /// "\n", so the parsed 12.6 shows that a trailing carriage return is tolerated.
        /// </summary>
        private static byte[] PltFrame(string Alarm = "High Level Alarm", string Firmware = "SiSevLog-2.1", string StationId = "3-12-45", string Unit = "cm", string Date = "14/12/26 08:30")
        {
            return Encoding.ASCII.GetBytes("\n*** RENDADEX Hydrometry ***\n!! " + Alarm + "\n1234\n" + Firmware + "\nRiver Gauge\n" + StationId
                + "\n0.5\n" + Date + "\n12.6V\r\nLevel\n152.3\n" + Unit + "\nTemp\n18.4\n");
        }

        /// <summary>
        /// Only the alarm code and the No byte vary. All other bytes are fixed, so every binary
        /// test expects the same region, basin and level.
        /// </summary>
        private static byte[] OelFrame(char Code, byte No = 0x10)
        {
            return new byte[] { (byte)'I', (byte)'A', (byte)'D', 0, 0, 3, 12, No, 0x01, 0x2C, 0x01, (byte)Code };
        }

        /// <summary>
        /// Connects and writes the frame at once; returns the device's local port.
        /// </summary>
        private int Send(byte[] Frame)
        {
            TcpClient Device = new TcpClient();
            // The device is recorded before Connect, so Dispose still closes it if the connect
            // throws.
            Devices.Add(Device);
            Device.Connect(IPAddress.Loopback, Port);
            Device.GetStream().Write(Frame, 0, Frame.Length);
            // Alarms report the device's source port, so tests compare the alarm's Port with this
            // local port.
            return ((IPEndPoint)Device.Client.LocalEndPoint).Port;
        }

        private static T Take<T>(BlockingCollection<T> Alarms)
        {
            T Alarm;
            // TryTake waits at most ten seconds. When it returns false the test fails with this
            // message instead of hanging.
            Assert.True(Alarms.TryTake(out Alarm, TimeSpan.FromSeconds(10)), "no alarm event");
            return Alarm;
        }

        [Fact]
        public void TextFrameRaisesPltAlarmWithParsedFields()
        {
            int DevicePort = Send(PltFrame());

            PltAlarm Alarm = Take(PltAlarms);
            // Spaces in the alarm line become underscores, so "High Level Alarm" becomes
            // "High_Level_Alarm".
            Assert.Equal("High_Level_Alarm", Alarm.AlarmSTR);
            Assert.True(Alarm.CH1_AlarmTriggered);
            Assert.Equal(AlarmType.HIGH, Alarm.CH1_AlarmType);
            Assert.Equal(1234, Alarm.SerialNo);
            // The firmware line is split at its hyphen into the name and the ID.
            Assert.Equal("SiSevLog", Alarm.FirmwareName);
            Assert.Equal("2.1", Alarm.FirmwareID);
            Assert.Equal("River Gauge", Alarm.StationName);
            Assert.Equal("3-12-45", Alarm.StationID);
            Assert.Equal(new[] { 3, 12, 45 }, new[] { Alarm.Region, Alarm.Basin, Alarm.No });
            Assert.Equal(0.5M, Alarm.Offset);
            // The date line is read as day, month and two-digit year, followed by hours and
            // minutes.
            Assert.Equal(new DateTime(2026, 12, 14, 8, 30, 0), Alarm.AlarmDateTime);
            Assert.Equal(12.6M, Alarm.BatteryVoltage);
            Assert.Equal("Level", Alarm.Channel_1_Name);
            Assert.Equal(152.3M, Alarm.Channel_1_Value);
            Assert.Equal(1M, Alarm.Channel_1_Unit_Coefficient);
            Assert.Equal("Temp", Alarm.Channel_2_Name);
            Assert.Equal(18.4M, Alarm.Channel_2_Value);
            Assert.Equal(RendadexDeviceType.PLT, Alarm.DeviceType);
            Assert.Equal("127.0.0.1", Alarm.Ip);
            Assert.Equal(DevicePort, Alarm.Port);
        }

        [Fact]
        public void BinaryFrameRaisesOelAlarm()
        {
            int DevicePort = Send(OelFrame('H'));

            OelAlarm Alarm = Take(OelAlarms);
            Assert.Equal(new[] { 3, 12, 272 }, new[] { Alarm.Region, Alarm.Basin, Alarm.No });
            Assert.Equal(300M, Alarm.Level_Value);
            Assert.True(Alarm.AlarmTriggered);
            Assert.Equal(AlarmType.HIGH, Alarm.AlarmType);
            Assert.Equal("High_Level_Alarm", Alarm.AlarmSTR);
            Assert.Equal(DevicePort, Alarm.Port);
        }

        /// <summary>
        /// The coefficients are passed as strings because a decimal cannot be an attribute
        /// argument. The unknown unit "ft" falls back to the coefficient 1.
        /// </summary>
        [Theory]
        [InlineData("mm", "0.1")]
        [InlineData("cm", "1")]
        [InlineData("m", "100")]
        [InlineData("ft", "1")]
        public void UnitSetsCoefficient(string Unit, string Coefficient)
        {
            Send(PltFrame(Unit: Unit));

            Assert.Equal(decimal.Parse(Coefficient, System.Globalization.CultureInfo.InvariantCulture), Take(PltAlarms).Channel_1_Unit_Coefficient);
        }

        /// <summary>
        /// An unknown firmware name falls back to the PLT device type.
        /// </summary>
        [Theory]
        [InlineData("SiSevLog-2.1", RendadexDeviceType.PLT)]
        [InlineData("RadDatLog-1.0", RendadexDeviceType.WLR)]
        [InlineData("Other-1.0", RendadexDeviceType.PLT)]
        public void FirmwareNameSetsDeviceType(string Firmware, RendadexDeviceType DeviceType)
        {
            Send(PltFrame(Firmware: Firmware));

            Assert.Equal(DeviceType, Take(PltAlarms).DeviceType);
        }

        [Fact]
        public void AllZeroDateIsMinValue()
        {
            // A date with month and day 0 is not a valid DateTime, so the parser yields MinValue
            // for it.
            Send(PltFrame(Date: "00/00/00 00:00"));

            Assert.Equal(DateTime.MinValue, Take(PltAlarms).AlarmDateTime);
        }

        /// <summary>
        /// Level alarms set channel 1 and Temp alarms set channel 2, while the other channel's flag
        /// stays false.
        /// </summary>
        [Theory]
        [InlineData("High Level Alarm", "High_Level_Alarm", 1, AlarmType.HIGH)]
        [InlineData("Low Level Alarm", "Low_Level_Alarm", 1, AlarmType.LOW)]
        [InlineData("High Temp Alarm", "High_Temp_Alarm", 2, AlarmType.HIGH)]
        [InlineData("Low Temp Alarm", "Low_Temp_Alarm", 2, AlarmType.LOW)]
        public void AlarmTextSetsChannelAlarm(string Text, string AlarmSTR, int Channel, AlarmType Type)
        {
            Send(PltFrame(Alarm: Text));

            PltAlarm Alarm = Take(PltAlarms);
            Assert.Equal(AlarmSTR, Alarm.AlarmSTR);
            Assert.Equal(Channel == 1, Alarm.CH1_AlarmTriggered);
            Assert.Equal(Channel == 2, Alarm.CH2_AlarmTriggered);
            Assert.Equal(Type, Channel == 1 ? Alarm.CH1_AlarmType : Alarm.CH2_AlarmType);
        }

        /// <summary>
        /// The type is checked as the number COM callers see, so two types sharing a value fail.
        /// </summary>
        [Theory]
        [InlineData('H', 1, "High_Level_Alarm")]
        [InlineData('L', 2, "Low_Level_Alarm")]
        [InlineData('R', 3, "Rate_Alarm")]
        [InlineData('*', 4, "Battery_Alarm")]
        public void OelCodeSetsAlarm(char Code, int Type, string AlarmSTR)
        {
            Send(OelFrame(Code));

            OelAlarm Alarm = Take(OelAlarms);
            Assert.Equal(Type, (int)Alarm.AlarmType);
            Assert.Equal(AlarmSTR, Alarm.AlarmSTR);
        }

        [Fact]
        public void InvalidStationIdAndUnknownOelCodeRaiseNothing()
        {
            Send(PltFrame(StationId: "3-x-45"));
            Send(OelFrame('Z', 0x20));
            // Valid frames sent after the invalid ones must be the first alarms to arrive.
            Send(PltFrame(StationId: "3-12-46"));
            Send(OelFrame('H', 0x30));

            // Each queue yields the valid frame, and the Empty asserts show that the invalid
            // frames raised nothing.
            Assert.Equal("3-12-46", Take(PltAlarms).StationID);
            Assert.Equal(0x130, Take(OelAlarms).No);
            Assert.Empty(PltAlarms);
            Assert.Empty(OelAlarms);
        }

        [Fact]
        public void ShorterFrameOnSameLinkReadsNoBytesOfTheEarlierOne()
        {
            Send(PltFrame());
            Take(PltAlarms);
            // A logger with one channel ends its frame after the channel 1 unit.
            byte[] OneChannel = PltFrame();
            // The shortened frame goes over the same link as the first one. The asserts show that
            // the channel 2 fields are reset and not carried over from the earlier frame.
            Devices[0].GetStream().Write(OneChannel, 0, OneChannel.Length - "Temp\n18.4\n".Length);

            PltAlarm Alarm = Take(PltAlarms);
            Assert.Equal("", Alarm.Channel_2_Name);
            Assert.Equal(0M, Alarm.Channel_2_Value);
        }

        [Fact]
        public void DeviceResettingItsLinkLeavesTheServerRunning()
        {
            Send(PltFrame());
            Take(PltAlarms);
            // Linger enabled with a zero timeout makes Close send a TCP reset instead of a normal
            // close.
            Devices[0].Client.LingerState = new LingerOption(true, 0);
            Devices[0].Client.Close();

            // A new device is accepted and parsed after the reset, which shows that the server
            // survived it.
            Send(PltFrame(StationId: "3-12-46"));
            Assert.Equal("3-12-46", Take(PltAlarms).StationID);
        }

        [Fact]
        public void ListeningAgainAfterAFailedStartRaisesEachAlarmOnce()
        {
            Collector.StopListenningAlarms();
            // Occupying the port makes the restart throw a SocketException. The port is then
            // freed, so the next start succeeds.
            TcpListener Occupier = new TcpListener(IPAddress.Loopback, Port);
            Occupier.Start();
            Assert.Throws<SocketException>(() => Collector.ListenForAlarmNotifications(IPAddress.Loopback, Port));
            Occupier.Stop();
            Collector.ListenForAlarmNotifications(IPAddress.Loopback, Port);

            Send(PltFrame());
            Take(PltAlarms);
            // Frames on one link are handled in turn, so a second raise of the first comes first.
            byte[] Second = PltFrame(StationId: "3-12-46");
            Devices[0].GetStream().Write(Second, 0, Second.Length);
            Assert.Equal("3-12-46", Take(PltAlarms).StationID);
        }

        [Fact]
        public void StopListenningClosesDevicesAndRefusesNewOnes()
        {
            Send(PltFrame());
            Take(PltAlarms);

            Collector.StopListenningAlarms();

            // Without a timeout, this Read could block forever if the server did not close the
            // accepted link. Reading 0 bytes means the link was closed.
            Devices[0].ReceiveTimeout = 10000;
            Assert.Equal(0, Devices[0].GetStream().Read(new byte[1], 0, 1));
            // Because the listener has stopped, a new connection to the port is refused.
            SocketException Refused = Assert.Throws<SocketException>(() => new TcpClient().Connect(IPAddress.Loopback, Port));
            Assert.Equal(SocketError.ConnectionRefused, Refused.SocketErrorCode);
        }
    }
}
