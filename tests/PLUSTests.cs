using PLUS;
using Xunit;

namespace Configurator.Tests
{
    public class PLUSTests
    {
        [Fact]
        public void Connect_EntersConfigurationMode_AndReadsTheModel()
        {
            using (var device = DeviceStandIn.Start("wireless", "--model=0x2F"))
            {
                var plus = new PLUS_Functions();
                using (SerialPump.Start(plus))
                {
                    // Enter_Configuration_Mode takes the port name itself, at 115200 baud with
                    // parity "None", and reports success as true.
                    Assert.True(plus.Enter_Configuration_Mode(device.PortName, 115200, "None"));
                    Assert.Equal(PLUS_Models.PLUS_TWP1AI_868MHZ, plus.readDeviceModel());
                }
                Assert.Equal("1", device.State()["config_mode"]);
            }
        }

        [Fact]
        public void Gateway_ModbusNetworkIdAndChannel_ReadThenWritten()
        {
            using (var device = DeviceStandIn.Start("wireless", "--model=0x08", "--modbus-baudrate=19200",
                "--modbus-parity=even", "--modbus-address=5", "--network-id=305419896", "--channel=7"))
            {
                var plus = new PLUS_Functions();
                using (SerialPump.Start(plus))
                {
                    var mb = plus.readModbusConfigurations_V2();
                    Assert.Equal((5, 19200, "Even", "One"), (mb.Address, mb.Baudrate, mb.parity, mb.StopBits));
                    Assert.Equal(305419896u, plus.getWirelessNetworkID());
                    // getWirelessChannel's value is turned back into a channel number for the
                    // gateway's band before it is compared with 7.
                    Assert.Equal(7, plus.convertRFChannel2WirelessID(plus.getWirelessChannel(), PLUS_Models.PLUS_GATEWAY_ANALOG));

                    Assert.True(plus.writeModbusConfigurations_V2(new PLUS_Functions.modbusConfigStruct
                        { Address = 10, Baudrate = 38400, parity = "Odd", StopBits = "Two" }));
                    // 4000000000 is above int.MaxValue, so the ID must travel as an unsigned
                    // 32-bit value.
                    Assert.True(plus.writeWirelessNetworkID(4000000000u));
                    // Channel 13 of the 868 band runs at power 5 and data rate 5 (the code's tables).
                    Assert.True(plus.writeWirelessNetworkChannel_v2(13, PLUS_Models.PLUS_GATEWAY_ANALOG));
                    Assert.True(plus.setSnifferMode(true));
                }
                var state = device.State();
                Assert.Equal(("10", "38400", "odd", "2"), (state["modbus_address"], state["modbus_baudrate"], state["modbus_parity"], state["modbus_stop_bits"]));
                Assert.Equal("4000000000", state["network_id"]);
                Assert.Equal(("13", "5", "5", "1"), (state["channel"], state["power"], state["data_rate"], state["sniffer"]));
            }
        }

        [Fact]
        public void Transmitter_RefreshOperationAndAnalogMode_ReadThenWritten()
        {
            // The analog modes are four two-digit codes, inputs 0 to 3 in order: input 1 holds 02,
            // read as VOLTAGE, and setting input 3 to CURRENT turns its 00 into 01, giving
            // 01020001 below.
            using (var device = DeviceStandIn.Start("wireless", "--model=0x09", "--refresh-time=300", "--profile=1", "--analog-modes=01020000"))
            {
                var plus = new PLUS_Functions();
                using (SerialPump.Start(plus))
                {
                    Assert.Equal(300, plus.getRefreshTime());
                    Assert.Equal(1, plus.getRemoteDeviceOperationMode());
                    Assert.Equal((int)analogInputMode.VOLTAGE, plus.getAnalogInputMode(1));

                    Assert.True(plus.setRefreshTime(43200));
                    Assert.True(plus.setRemoteDeviceOperationMode(remoteDeviceOperationMode.AS_REPEATER));
                    Assert.True(plus.setAnalogInputMode(analogInputMode.CURRENT, 3));
                }
                var state = device.State();
                // AS_REPEATER is stored as profile 2.
                Assert.Equal(("43200", "2", "01020001"), (state["refresh_time"], state["profile"], state["analog_modes"]));
            }
        }

        [Fact]
        public void Sniffer_WhatTheRadioHears_ComesBackFromListen()
        {
            using (var device = DeviceStandIn.Start("wireless", "--model=0x08", "--heard=3A0A010045"))
            {
                var plus = new PLUS_Functions();
                using (SerialPump.Start(plus))
                {
                    Assert.True(plus.setSnifferMode(true));
                    // The first call opens the port; the ACK that came before is not sniffed traffic.
                    Assert.Equal("", plus.listenSnifferMode());
                    System.Threading.Thread.Sleep(1000);
                    Assert.Equal("\x3A\x0A\x01\x00\x45", plus.listenSnifferMode());
                }
            }
        }

        [Fact]
        public void Refusals_ChannelOutOfBand_AndNoDevice_AreFailures()
        {
            PLUS_Functions plus;
            string port;
            using (var device = DeviceStandIn.Start("wireless", "--model=0x08", "--channel=3"))
            {
                port = device.PortName;
                plus = new PLUS_Functions();
                using (SerialPump.Start(plus))
                {
                    // The device has four analog inputs (0 to 3) and answers NAK (3A FE) for a fifth.
                    Assert.Equal(-1, plus.getAnalogInputMode(4));
                    Assert.False(plus.setAnalogInputMode(analogInputMode.VOLTAGE, 4));
                    // The 868 band has 16 channels: 17 is not sent.
                    Assert.False(plus.writeWirelessNetworkChannel_v2(17, PLUS_Models.PLUS_GATEWAY_ANALOG));
                }
                var state = device.State();
                Assert.Equal(("3", "4", "00000000"), (state["channel"], state["power"], state["analog_modes"]));
            }
            // The stand-in is gone with its pty: nothing answers.
            Assert.False(plus.Enter_Configuration_Mode(port, 115200, "None"));
            // With no answer the model reads as UNKNOW_MODEL.
            Assert.Equal(PLUS_Models.UNKNOW_MODEL, plus.readDeviceModel());
        }
    }
}
