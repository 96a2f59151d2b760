// Stand-in for the FluentModbus library (not served by NuGet): a Modbus RTU master over
// System.IO.Ports.SerialPort with only the members that BIV calls.
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace FluentModbus
{
    public class ModbusException : Exception
    {
        public ModbusException(string message) : base(message)
        {
        }
    }

    public class ModbusRtuClient : IDisposable
    {
        private SerialPort port;
        private int readTimeout = 1000;

        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }

        public int ReadTimeout
        {
            get { return readTimeout; }
            set
            {
                readTimeout = value;
                if (port != null)
                    port.ReadTimeout = value;
            }
        }

        public void Connect(string portName)
        {
            // The write timeout is taken from ReadTimeout once, here, and a later ReadTimeout
            // change reaches only reads. FluentModbus's own client has a separate WriteTimeout
            // property for this.
            port = new SerialPort(portName, BaudRate, Parity, 8, StopBits) { ReadTimeout = readTimeout, WriteTimeout = readTimeout };
            port.Open();
        }

        public void Close()
        {
            port?.Close();
        }

        public void Dispose()
        {
            port?.Dispose();
        }

        public Span<T> ReadHoldingRegisters<T>(int unitIdentifier, int startingAddress, int count) where T : unmanaged
        {
            return ReadRegisters<T>(unitIdentifier, 3, startingAddress, count);
        }

        public Span<T> ReadInputRegisters<T>(int unitIdentifier, int startingAddress, int count) where T : unmanaged
        {
            return ReadRegisters<T>(unitIdentifier, 4, startingAddress, count);
        }

        public void WriteMultipleRegisters(int unitIdentifier, int startingAddress, byte[] dataset)
        {
            int quantity = dataset.Length / 2;
            byte[] request = new byte[7 + dataset.Length];
            request[0] = (byte)unitIdentifier;
            request[1] = 16;
            request[2] = (byte)(startingAddress >> 8);
            request[3] = (byte)startingAddress;
            request[4] = (byte)(quantity >> 8);
            request[5] = (byte)quantity;
            request[6] = (byte)dataset.Length;
            Array.Copy(dataset, 0, request, 7, dataset.Length);
            Transceive(request, 8);
        }

        // count is in elements of T; the bytes come back in wire order (each register high byte first).
        private Span<T> ReadRegisters<T>(int unitIdentifier, byte function, int startingAddress, int count) where T : unmanaged
        {
            int quantity = (count * Marshal.SizeOf(typeof(T)) + 1) / 2;
            byte[] request =
            {
                (byte)unitIdentifier, function, (byte)(startingAddress >> 8), (byte)startingAddress,
                (byte)(quantity >> 8), (byte)quantity
            };
            byte[] reply = Transceive(request, 5 + quantity * 2);
            return MemoryMarshal.Cast<byte, T>(new Span<byte>(reply, 3, quantity * 2)).Slice(0, count);
        }

        private byte[] Transceive(byte[] request, int replyLength)
        {
            if (port == null || !port.IsOpen)
                throw new InvalidOperationException("The port is not open.");

            byte[] frame = new byte[request.Length + 2];
            request.CopyTo(frame, 0);
            ushort crc = Crc(frame, request.Length);
            frame[request.Length] = (byte)crc;
            frame[request.Length + 1] = (byte)(crc >> 8);
            port.DiscardInBuffer();
            port.Write(frame, 0, frame.Length);

            byte[] reply = new byte[replyLength];
            ReadExactly(reply, 0, 2);
            if ((reply[1] & 0x80) != 0)
            {
                ReadExactly(reply, 2, 3);
                CheckCrc(reply, 5);
                throw new ModbusException("Modbus exception code " + reply[2] + " from unit " + reply[0] + ".");
            }
            ReadExactly(reply, 2, replyLength - 2);
            CheckCrc(reply, replyLength);
            if (reply[0] != request[0] || reply[1] != request[1])
                throw new ModbusException("The reply does not match the request.");
            if ((request[1] == 3 || request[1] == 4) && reply[2] != replyLength - 5)
                throw new ModbusException("The reply has a wrong length.");
            return reply;
        }

        private void ReadExactly(byte[] buffer, int offset, int length)
        {
            while (length > 0)
            {
                int n = port.Read(buffer, offset, length);
                offset += n;
                length -= n;
            }
        }

        private static void CheckCrc(byte[] frame, int length)
        {
            ushort crc = Crc(frame, length - 2);
            if (frame[length - 2] != (byte)crc || frame[length - 1] != (byte)(crc >> 8))
                throw new ModbusException("The reply has a wrong CRC.");
        }

        private static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }
    }
}
