/*
 * Reads input registers from address 0 of the given unit on the given port, and returns them as
 * signed 16-bit values, first byte high.
 */
using System.IO.Ports;

using FluentModbus;

namespace BIV
{
    public class ModBus_read_byte_04
    {
        /// <summary>
        /// This array is kept between calls, so entries past number, and all entries after a failed
        /// read, hold what earlier calls stored.
        /// </summary>
        short[] mas1 = new short[100];
        public short[] command_read_byte(short ID, string port_name, int number)
        {

            // number comes in as a register count and is turned into bytes, so 3 registers request
            // 6 bytes.
            number *= 2;

            var client = new ModbusRtuClient
            {
                BaudRate = 9600,
                Parity = Parity.None,
                StopBits = StopBits.One,
            };
            try
            {
                client.Connect(port_name);
                var registers = client.ReadInputRegisters<byte>(ID, 0, number);
                int count = 0;
                for (int i = 0; i < number - 1; i += 2)
                {
                    count += 1;
                    mas1[count - 1] = (short)(registers[i] << 8 | registers[i + 1]);
                }
                client.Close();
            }
            catch
            {
                client.Close();
            }

            return mas1;



        }

    }
}
