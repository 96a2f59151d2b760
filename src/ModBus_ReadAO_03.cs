/*
 * Reads a run of holding registers from address 0 of one device over Modbus RTU at 9600 baud, and
 * returns them as signed 16-bit values.
 */
using System;
using System.IO.Ports;

namespace BIV
{
    internal class ModBus_ReadAO_03
    {
        /// <summary>
        /// Set to 1 while the request is outstanding and to 0 after a successful read; a read that
        /// throws leaves it at 1.
        /// </summary>
        public int read_status_03;
        private string port_name = "";

        public short[] command_read_AO(string ID, int number, string name)
        {
            short[] mas1 = new short[number];
            var unit_id = Convert.ToInt32(ID);

            var client = new FluentModbus.ModbusRtuClient
            {
                BaudRate = 9600,
                Parity = Parity.None,
                StopBits = StopBits.One,
            };

            port_name = name;

            try
            {
                client.Connect(port_name);
                read_status_03 = 1;
                var registers =
                client.ReadHoldingRegisters<byte>(unit_id, 0, number * 2);
                read_status_03 = 0;
                int count = 0;
                // Each byte pair becomes one value, first byte high, so 0x01, 0x2C gives 300. If
                // the read fails, the returned array stays all zeros.
                for (int i = 0; i < number * 2 - 1; i += 2)
                {
                    count += 1;
                    mas1[count - 1] = (short)((registers[i] << 8) | (registers[i + 1]));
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
