/*
 * Tests WIRELESS_SERIAL_Functions against a DeviceStandIn radio, with each exchange wrapped in
 * SerialPump. The read test enters configuration mode, fetches network, channel, versions,
 * profile, serial setup and serial number, then leaves configuration mode. The process's State
 * then shows config_mode "0". Writes are checked in State after the pump is disposed, and a
 * channel outside the 868 band is refused without reaching the device.
 */
using System.IO.Ports;
using WIRELESS_SERIAL;
using Xunit;
using Ws = WIRELESS_SERIAL.WIRELESS_SERIAL_Functions;

namespace Configurator.Tests
{
    public class WirelessSerialTests
    {
        [Fact]
        public void GetDeviceModel_IdentifiesTheRadio()
        {
            using (DeviceStandIn.Start("wireless", "--model=868"))
            {
                var radio = new Ws();
                using (SerialPump.Start(radio))
                    Assert.Equal(Device_Models.WIRELESS_SERIAL_868, radio.getDeviceModel());
            }
        }

        [Fact]
        public void ReadSequence_GivesTheDevicesConfiguration()
        {
            using (var device = DeviceStandIn.Start("wireless", "--network-id=305419896", "--channel=12",
                "--firmware=2.4.1", "--hardware=3.1", "--profile=2", "--serial-baudrate=38400",
                "--serial-parity=odd", "--serial-stop-bits=2", "--serial-number=70001"))
            {
                var radio = new Ws();
                using (SerialPump.Start(radio))
                {
                    // Configuration mode is entered with the device's port name at 9600 baud and
                    // no parity before any of the get calls.
                    Assert.True(radio.Enter_Configuration_Mode(device.PortName, 9600, "None"));
                    Assert.Equal(305419896u, radio.getWirelessNetworkID());
                    Assert.Equal(12, radio.getWirelessChannel());
                    var fw = radio.getFW_Version();
                    Assert.Equal(new ushort[] { 2, 4, 1 }, new[] { fw.Major, fw.Minor, fw.Revision });
                    var hw = radio.getHW_Version();
                    Assert.Equal(new ushort[] { 3, 1 }, new[] { hw.Major, hw.Minor });
                    // Profile 2 given at start reads back as deviceProfile.repeater.
                    Assert.Equal(Ws.deviceProfile.repeater, radio.getDeviceOperationMode());
                    var serial = radio.getSerialPortConfig();
                    Assert.True(serial.status);
                    Assert.Equal((38400, Parity.Odd, StopBits.Two), (serial.Baudrate, serial.parity, serial.stopBits));
                    Assert.Equal(70001u, radio.getSerialNumber());
                    Assert.True(radio.ExitConfigurationMode());
                }
                // Checked after the pump ends: ExitConfigurationMode left config_mode at "0".
                Assert.Equal("0", device.State()["config_mode"]);
            }
        }

        [Fact]
        public void WriteSequence_ChangesTheDevice()
        {
            using (var device = DeviceStandIn.Start("wireless", "--model=868"))
            {
                var radio = new Ws();
                using (SerialPump.Start(radio))
                {
                    Assert.True(radio.setRemoteDeviceOperationMode(Ws.deviceProfile.repeater));
                    // Channel 13 of the 868 band runs at power 5 and data rate 5 (the code's tables).
                    Assert.True(radio.setWirelessNetworkChannel(13, Device_Models.WIRELESS_SERIAL_868));
                    // 4000000000 is beyond int's range, so this uint checks that the whole 32-bit
                    // ID reaches the device unchanged.
                    Assert.True(radio.setWirelessNetworkID(4000000000u));
                    Assert.True(radio.setSerialPortConfig(new Ws.SerialConfigStruct
                        { Baudrate = 19200, parity = Parity.Even, stopBits = StopBits.Two }));
                }
                var state = device.State();
                // The repeater profile is stored as 2, and setting channel 13 also sets power and
                // data rate.
                Assert.Equal(("2", "13", "5", "5"), (state["profile"], state["channel"], state["power"], state["data_rate"]));
                Assert.Equal("4000000000", state["network_id"]);
                Assert.Equal(("19200", "even", "2"), (state["serial_baudrate"], state["serial_parity"], state["serial_stop_bits"]));
            }
        }

        [Fact]
        public void ChannelOutsideTheBand_IsNotSent_AndNoDeviceMeansNone()
        {
            // Declared outside the using block so it can be queried once the process and its port
            // are gone.
            Ws radio;
            using (var device = DeviceStandIn.Start("wireless", "--model=868", "--channel=3"))
            {
                radio = new Ws();
                using (SerialPump.Start(radio))
                    Assert.False(radio.setWirelessNetworkChannel(17, Device_Models.WIRELESS_SERIAL_868));
                Assert.Equal("3", device.State()["channel"]);
            }
            // The stand-in is gone with its pty: the port no longer opens.
            Assert.Equal(Device_Models.NONE, radio.getDeviceModel());
        }
    }
}
