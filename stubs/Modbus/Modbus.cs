// Stand-in for the NModbus4 assembly (namespaces Modbus, Modbus.Device, Modbus.IO), which no
// package registry serves. It holds only the members this program calls: an RTU master made
// with ModbusSerialMaster.CreateRtu(SerialPort) on a port the caller opened, its Transport
// (ReadTimeout, WriteTimeout, WaitToRetryMilliseconds, Retries), ReadHoldingRegisters (FC03)
// and WriteMultipleRegisters (FC16). Frames carry the Modbus CRC-16; replies are read
// synchronously. No reply in time throws TimeoutException (from SerialPort.Read); a Modbus
// exception reply throws SlaveException; a bad CRC or a reply that does not match the request
// throws IOException. Timeouts and bad replies are retried Retries times; a "slave busy" reply
// waits WaitToRetryMilliseconds and is retried likewise.
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using Modbus.IO;

namespace Modbus
{
    /// <summary>A Modbus exception reply: the slave answered the function code with bit 7 set.</summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte slaveAddress, byte functionCode, byte slaveExceptionCode)
            : base(string.Format("Function Code: {0}{1}Exception Code: {2}", functionCode, Environment.NewLine, slaveExceptionCode))
        {
            SlaveAddress = slaveAddress;
            FunctionCode = functionCode;
            SlaveExceptionCode = slaveExceptionCode;
        }

        public byte SlaveAddress { get; private set; }
        public byte FunctionCode { get; private set; }
        public byte SlaveExceptionCode { get; private set; }
    }
}

namespace Modbus.IO
{
    /// <summary>Modbus RTU framing over an open SerialPort.</summary>
    public class ModbusSerialTransport
    {
        internal const byte SlaveDeviceBusy = 6;
        private readonly SerialPort port;

        internal ModbusSerialTransport(SerialPort port)
        {
            this.port = port;
            Retries = 3;
            WaitToRetryMilliseconds = 250;
        }

        public int ReadTimeout { get { return port.ReadTimeout; } set { port.ReadTimeout = value; } }
        public int WriteTimeout { get { return port.WriteTimeout; } set { port.WriteTimeout = value; } }
        public int WaitToRetryMilliseconds { get; set; }
        public int Retries { get; set; }

        /// <summary>CRC-16 (polynomial 0xA001 reflected, start 0xFFFF), low byte first on the wire.</summary>
        internal static ushort Crc16(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>
        /// Sends slave + pdu + CRC and returns the reply's PDU (function code onward, CRC removed).
        /// </summary>
        internal byte[] Request(byte slave, byte[] pdu)
        {
            byte[] frame = new byte[pdu.Length + 3];
            frame[0] = slave;
            Array.Copy(pdu, 0, frame, 1, pdu.Length);
            ushort crc = Crc16(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)(crc & 0xFF);
            frame[frame.Length - 1] = (byte)(crc >> 8);

            int attempt = 0;
            while (true)
            {
                try
                {
                    port.DiscardInBuffer();
                    port.Write(frame, 0, frame.Length);
                    return ReadReply(slave, pdu[0]);
                }
                catch (SlaveException se)
                {
                    if (se.SlaveExceptionCode != SlaveDeviceBusy || attempt++ >= Retries) throw;
                    Thread.Sleep(WaitToRetryMilliseconds);
                }
                catch (Exception e) when (e is TimeoutException || e is IOException)
                {
                    if (attempt++ >= Retries) throw;
                }
            }
        }

        private byte[] ReadReply(byte slave, byte functionCode)
        {
            // Slave, function code and the byte that tells the length come first.
            byte[] head = ReadExactly(3);
            int rest;
            if ((head[1] & 0x80) != 0) rest = 2;           // exception code already read; CRC
            else if (head[1] == 3) rest = head[2] + 2;      // byte count, then data and CRC
            else rest = 5;                                  // FC16: address, quantity, CRC
            byte[] tail = ReadExactly(rest);

            byte[] reply = new byte[head.Length + tail.Length];
            head.CopyTo(reply, 0);
            tail.CopyTo(reply, head.Length);
            ushort crc = Crc16(reply, reply.Length - 2);
            if (reply[reply.Length - 2] != (byte)(crc & 0xFF) || reply[reply.Length - 1] != (byte)(crc >> 8))
                throw new IOException("Checksum failed to match.");
            if (reply[0] != slave)
                throw new IOException(string.Format("Response slave address does not match request. Expected {0}, received {1}.", slave, reply[0]));
            if (reply[1] == (functionCode | 0x80))
                throw new SlaveException(slave, reply[1], reply[2]);
            if (reply[1] != functionCode)
                throw new IOException(string.Format("Received response with unexpected Function Code. Expected {0}, received {1}.", functionCode, reply[1]));

            byte[] pdu = new byte[reply.Length - 3];
            Array.Copy(reply, 1, pdu, 0, pdu.Length);
            return pdu;
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
                read += port.Read(buffer, read, count - read);  // throws TimeoutException after ReadTimeout
            return buffer;
        }
    }
}

namespace Modbus.Device
{
    public interface IModbusSerialMaster : IDisposable
    {
        ModbusSerialTransport Transport { get; }
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
    }

    public class ModbusSerialMaster : IModbusSerialMaster
    {
        private ModbusSerialMaster(ModbusSerialTransport transport)
        {
            Transport = transport;
        }

        public ModbusSerialTransport Transport { get; private set; }

        /// <summary>An RTU master on a SerialPort that the caller has opened and keeps.</summary>
        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            if (serialPort == null) throw new ArgumentNullException("serialPort");
            return new ModbusSerialMaster(new ModbusSerialTransport(serialPort));
        }

        /// <summary>FC03: numberOfPoints registers from startAddress, big-endian on the wire.</summary>
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] reply = Transport.Request(slaveAddress, new byte[] { 3,
                (byte)(startAddress >> 8), (byte)startAddress, (byte)(numberOfPoints >> 8), (byte)numberOfPoints });
            if (reply[1] != numberOfPoints * 2)
                throw new IOException(string.Format("Expected {0} bytes of register data, received {1}.", numberOfPoints * 2, reply[1]));
            ushort[] registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)((reply[2 + 2 * i] << 8) | reply[3 + 2 * i]);
            return registers;
        }

        /// <summary>FC16: data written from startAddress; the slave echoes address and quantity.</summary>
        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            if (data == null) throw new ArgumentNullException("data");
            byte[] pdu = new byte[6 + 2 * data.Length];
            pdu[0] = 16;
            pdu[1] = (byte)(startAddress >> 8); pdu[2] = (byte)startAddress;
            pdu[3] = (byte)(data.Length >> 8); pdu[4] = (byte)data.Length;
            pdu[5] = (byte)(2 * data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                pdu[6 + 2 * i] = (byte)(data[i] >> 8);
                pdu[7 + 2 * i] = (byte)data[i];
            }
            byte[] reply = Transport.Request(slaveAddress, pdu);
            if (((reply[1] << 8) | reply[2]) != startAddress || ((reply[3] << 8) | reply[4]) != data.Length)
                throw new IOException("Write response does not match the request's address and quantity.");
        }

        /// <summary>The port belongs to the caller, who closes it; nothing else is held.</summary>
        public void Dispose() { }
    }
}
