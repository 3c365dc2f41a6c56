/*
 * Converts between IEEE single-precision floats and a 4-byte float layout with the exponent in the
 * top byte and the sign at bit 23. MakeFloat reads that layout from bytes given most significant
 * first, on a little-endian host, and MakeBytes produces it. Both directions move the exponent by
 * one bit position, change the exponent byte by one and move the sign between bits 23 and 31.
 */
using System;
using System.Linq;

namespace Pm1406Library
{
    static class TexasConverter
    {
        private const int ARRAY_SIZE = 4;

        private const uint MSK_TEXAS_SIGN = 0x00800000;
        private const uint MSK_IEEE_SIGN = 0x80000000;
        private const uint MSK_MANTISSA = 0x007FFFFF;

        private const uint ADD_VALUE = 0x01000000;

        public static double MakeFloat(byte[] aBytes)
        {
            try
            {
                if (ARRAY_SIZE != aBytes.Length)
                {
                    throw new Exception();
                }
                // Reversed so that the first array byte becomes the most significant on a
                // little-endian host.
                var uRet = BitConverter.ToUInt32(aBytes.Reverse().ToArray(), 0);
                // Zero stays zero; any other value has its top byte lowered by one before the
                // exponent moves.
                if (uRet > 0)
                {
                    uRet -= ADD_VALUE;
                }
                // The top byte shifts right by one into the IEEE exponent field, bits 30 to 23,
                // while the low 23 mantissa bits stay in place and bit 31 ends up clear.
                var uTmp = ((uRet >> 1) & 0xff800000) | (uRet & MSK_MANTISSA);
                if ((uRet & MSK_TEXAS_SIGN) != 0)
                {
                    uTmp |= MSK_IEEE_SIGN;
                }
                else
                {
                    uTmp &= ~MSK_IEEE_SIGN;
                }
                var dTmp = BitConverter.ToSingle(BitConverter.GetBytes(uTmp), 0);

                // Zero, magnitudes below 1e-20, NaN and a wrong array length all come back as 0.
                if (Math.Abs(dTmp) < 0.00000000000000000001 || double.IsNaN(dTmp))
                {
                    throw new Exception();
                }
                return dTmp;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static byte[] MakeBytes(float fValue)
        {
            try
            {
                var byteArr = new byte[ARRAY_SIZE];
                BitConverter.GetBytes(fValue).CopyTo(byteArr, 0);
                var uTmp = BitConverter.ToUInt32(byteArr, 0);

                // Mirror of MakeFloat: the exponent field shifts left into the top byte, and the
                // IEEE sign bit is dropped here and restored at bit 23 below.
                var uRet = ((uTmp << 1) & 0xff800000) | (uTmp & MSK_MANTISSA);

                if ((uTmp & MSK_IEEE_SIGN) != 0)
                {
                    uRet |= MSK_TEXAS_SIGN;
                }
                else
                {
                    uRet &= ~MSK_TEXAS_SIGN;
                }
                if (uRet > 0)
                {
                    uRet += ADD_VALUE;
                }
                // Reversed so that the most significant byte comes first, matching what MakeFloat
                // reads.
                return BitConverter.GetBytes(uRet).Reverse().ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
