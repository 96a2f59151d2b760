using System;
using System.Globalization;

namespace BIV
{
    /// <summary>
    /// Converts decimal text to the register pair or byte form of an IEEE single-precision float
    /// and back, low word first.
    /// </summary>
    class convertacion
    {
        // integer преобразование в array integer из 2 елементов
        public short[] string_to_arrayint16(string str)
        {
            var array_int16 = new short[2];
            // Commas become dots and the text is parsed with the invariant culture, so a comma
            // or a dot is the decimal point under any culture.
            str = str.Replace(",", ".");
            var array_float_byte = BitConverter.GetBytes((float)Convert.ToDouble(str, CultureInfo.InvariantCulture));
            // Register 0 holds the low two bytes, register 1 the high two, each in BitConverter's
            // byte order.
            array_int16[0] = (short)((array_float_byte[1] << 8) | array_float_byte[0]);
            array_int16[1] = (short)((array_float_byte[3] << 8) | array_float_byte[2]);

            return array_int16;


        }
        //  //Массив из двух чисел integer в 1 число типа Float        
        public string arrayInt16_to_string(short[] shortArray)
        {
            // Rebuilds the four bytes in the same low-word-first order string_to_arrayint16
            // produced; shortArray needs at least two elements.
            byte[] c = new byte[4] { 0, (byte)(shortArray[0] >> 8), 0, 0 };
            c[0] = (byte)(shortArray[0] & 0xff);
            c[3] = (byte)(shortArray[1] >> 8);
            c[2] = (byte)(shortArray[1] & 0xff);

            return Convert.ToString(BitConverter.ToSingle(c, 0));
        }

        public byte[] string_to_arrayByte(string str)
        {
            str = str.Replace(",", ".");
            return BitConverter.GetBytes((float)Convert.ToDouble(str, CultureInfo.InvariantCulture));
        }

    }
}
