/*
 * Reads 88 bytes of input registers from address 0 on the port typed into the main form's
 * Text_port box, and returns them as 44 signed values, first byte high. If the read fails and
 * flag_port is 0, it stops timer_mobus, sets prep to 1, waits for the form's thread t and calls
 * message_com. Otherwise it just returns the array.
 */
using System;
using System.IO.Ports;
using System.Threading;
using FluentModbus;

namespace BIV
{
    public class ModBus_read_04
    {
        public int read_status;
        /// <summary>
        /// This is a byte count: 88 bytes make 44 registers, which matches the size of mas1.
        /// </summary>
        public int number = 88;

        public short[] command_read(string ID)
        {
            // An ID that is not a number leaves the unit id at 0.
            var unit_id = 0;

            try
            {
                unit_id = Convert.ToInt32(ID);
            }
            catch
            {
            }

            short[] mas1 = new short[44];

            var client = new ModbusRtuClient
            {
                BaudRate = 9600,
                Parity = Parity.None,
                StopBits = StopBits.One,
            };

            string port_name; //название порта
            port_name = Program.f1.Text_port.Text;

            try
            {
                client.Connect(port_name);
                this.read_status = 1;
                var registers =
                  client.ReadInputRegisters<byte>(unit_id, 0, number);
                Thread.Sleep(100 * 2);

                this.read_status = 0;
                int count = 0;
                // i takes the values 0, 2, ... 86, which fills all 44 entries; bytes 0x00, 0xFF
                // give 255.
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

                if (Program.f1.flag_port == 0)
                {
                    client.Dispose();
                    Console.WriteLine("Ошибка 04 нет коннекта");
                    Program.f1.prep = 1;
                    Program.f1.timer_mobus.Stop();
                    Program.f1.timer_mobus.Enabled = false;
                    Program.f1.t.Join();
                    Program.f1.message_com();
                }
            }

            return mas1;
        }
    }
}
