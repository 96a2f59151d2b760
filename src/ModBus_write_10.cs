/*
 * Writes values to the holding registers of a Modbus RTU device over the port named in the main
 * form's Text_port box. Each method opens a fresh 9600-baud client, packs its input into a byte
 * array with two bytes per register, sends it in one request, pauses 200 ms and closes the port.
 * The arrays either put 0 in every high byte and a value of 0 to 255 in the low byte, or swap the
 * caller's bytes so that the high byte of each register comes first.
 */
using System;
using System.IO.Ports;
using System.Threading;
using FluentModbus;

namespace BIV
{
    internal class ModBus_write_10
    {
        /// <summary>
        /// Set to 1 around the write in command_write_multi and back to 0 after the pause; a failed
        /// write leaves it at 1.
        /// </summary>
        public int write_status;
        /// <summary>
        /// Sends 11 registers starting at register address pos. pos also picks the first element of
        /// sd, so sd needs at least pos + 11 entries.
        /// </summary>
        public void command_write_multi(string ID, short[] sd, byte pos)
        {
            var unit_id = Convert.ToInt32(ID);
            var client = new ModbusRtuClient
            {
                BaudRate = 9600,
                Parity = Parity.None,
                StopBits = StopBits.One,
            };

            string port_name; //название порта
            port_name = Program.f1.Text_port.Text;

            TimeSpan delay = TimeSpan.FromMilliseconds(200);
            client.ReadTimeout = 1000;

            // The packing loop and Connect are outside the try, so out-of-range values reach the
            // caller before the port is opened, and port errors before anything is sent.
            byte[] write = new byte[22];
            int index = pos;
            for (int i = 0; i < 22; i++)
            {


                // Even positions are high bytes and stay 0; odd positions take sd[pos], sd[pos+1]
                // and so on, so pos 3 gives [0, sd[3], 0, sd[4], ...]. Convert.ToByte throws for
                // any value outside 0 to 255.
                if (i % 2 == 0)
                {
                    write[i] = 0;
                }

                else
                {
                    write[i] = Convert.ToByte(sd[index]);
                    index++;
                }
            }
            client.Connect(port_name);
            try
            {
                this.write_status = 1;
                client.WriteMultipleRegisters(unit_id, pos, write);
                Thread.Sleep(delay);
                this.write_status = 0;
                client.Close();
            }
            catch
            {
                // A failed write is only logged, and the caller gets no exception.
                client.Close();
                Console.WriteLine("Ошибка");
            }
        }


        public void write_10_array(string ID, short[] sd, int pos, int size, int start) //Запись по указанному адресу параметров из массива
        {
            var unit_id = Convert.ToInt32(ID);
            var client = new ModbusRtuClient
            {
                BaudRate = 9600,
                Parity = Parity.None,
                StopBits = StopBits.One,
            };

            string port_name; //название порта
            port_name = Program.f1.Text_port.Text;

            TimeSpan delay = TimeSpan.FromMilliseconds(200);
            client.ReadTimeout = 1000;

            // Two bytes per register: size 3 gives 6 bytes written from address pos, taken from
            // sd[0], sd[1] and sd[2].
            byte[] write = new byte[size * 2];

            for (int i = 0; i < size; i++)
            {
                // On a little-endian host GetBytes returns the low byte first, so the two bytes
                // are swapped: 300 gives [0x2C, 0x01] and is stored as [0x01, 0x2C]. Any short
                // value fits.
                var s = BitConverter.GetBytes(sd[i]);
                write[i * 2] = s[1];
                write[i * 2 + 1] = s[0];
            }
            client.Connect(port_name);
            // Each write is followed by a 200 ms pause before the port is closed; a failed write
            // closes it too.
            try
            {
                client.WriteMultipleRegisters(unit_id, pos, write);
                Thread.Sleep(delay);
            }
            finally
            {
                client.Close();
            }

        }

        /// <summary>
        /// Writes size registers from address pos, taking values from sd starting at index start.
        /// The high byte is always 0, so each value must be 0..255; another throws before the port
        /// is opened.
        /// </summary>
        public void write_10_array_biv3(string ID, short[] sd, int pos, int size, int start) //Запись для последней версии тестера с массива начиная с определённой позиции
        {
            var unit_id = Convert.ToInt32(ID);
            var client = new ModbusRtuClient
            {
                BaudRate = 9600,
                Parity = Parity.None,
                StopBits = StopBits.One,
            };

            string port_name; //название порта
            port_name = Program.f1.Text_port.Text;

            TimeSpan delay = TimeSpan.FromMilliseconds(200);
            client.ReadTimeout = 1000;

            byte[] write = new byte[size * 2];
            int index = start;
            // With size 2 and start 5 the array becomes [0, sd[5], 0, sd[6]].
            for (int i = 0; i < size * 2; i++)
            {


                if (i % 2 == 0)
                {
                    write[i] = 0;
                }

                else
                {
                    try
                    {
                        write[i] = Convert.ToByte(sd[index]);
                    }
                    catch
                    {
                        // The conversion error is logged and then rethrown unchanged to the
                        // caller.
                        Console.WriteLine("Error - слишком большое или малое значение");
                        throw;
                    }
                    index++;
                }
            }
            client.Connect(port_name);
            try
            {
                client.WriteMultipleRegisters(unit_id, pos, write);
                Thread.Sleep(delay);
            }
            finally
            {
                client.Close();
            }
        }




        public void write_10_byte(string ID, byte[] bytes)//запись цифровых параметров в нулевой регистр
        {
            // Only bytes[0] and bytes[1] are used, in swapped order, as the single register at
            // address 0, so bytes needs at least two entries.
            byte[] b = new byte[2];
            b[1] = bytes[0];
            b[0] = bytes[1];
            var unit_id = Convert.ToInt32(ID);
            var client = new ModbusRtuClient
            {
                BaudRate = 9600,
                Parity = Parity.None,
                StopBits = StopBits.One,
            };

            string port_name; //название порта
            port_name = Program.f1.Text_port.Text;

            TimeSpan delay = TimeSpan.FromMilliseconds(200);
            client.ReadTimeout = 1000;

            // Connect sits outside the try, so if opening the port throws, nothing is written and
            // the exception reaches the caller.
            client.Connect(port_name);

            try
            {
                client.WriteMultipleRegisters(unit_id, 0, b);
                Thread.Sleep(delay);
            }
            finally
            {
                client.Close();
            }

        }

        public void write_10_float(string ID, byte[] array, int pos)//запись float в соответствующий регистр
        {
            // Swaps the bytes inside each 16-bit half but keeps the halves in order:
            // BitConverter.GetBytes(1.0f) on a little-endian host is [0x00, 0x00, 0x80, 0x3F] and
            // becomes [0x00, 0x00, 0x3F, 0x80], written as the two registers at pos and pos + 1.
            byte[] b = new byte[4];

            b[1] = array[0];
            b[0] = array[1];
            b[3] = array[2];
            b[2] = array[3];

            var unit_id = Convert.ToInt32(ID);
            var client = new ModbusRtuClient
            {
                BaudRate = 9600,
                Parity = Parity.None,
                StopBits = StopBits.One,
            };

            string port_name; //название порта
            port_name = Program.f1.Text_port.Text;


            TimeSpan delay = TimeSpan.FromMilliseconds(200);
            client.ReadTimeout = 1000;

            client.Connect(port_name);

            try
            {
                client.WriteMultipleRegisters(unit_id, pos, b);
                Thread.Sleep(delay);
            }
            finally
            {
                client.Close();
            }
        }


    }
}
