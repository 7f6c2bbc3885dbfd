/*
 * Keeps one running CRC in an instance field: reset, feed arrays through update in order, then
 * read getCrcValue; updates chain between resets.
 */
namespace SelreLin.Untiy.UtilsExt
{
    /// <summary>
    /// CRC-16/MODBUS：初值 0xFFFF，反射多项式 0xA001，无结果异或
    /// </summary>
    public class CRC16Util
    {
        private int crc = 0xFFFF;

        public void reset()
        {
            crc = 0xFFFF;
        }

        public void update(byte[] data)
        {
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    // Per bit: shift right, XOR in 0xA001 when the dropped low bit was 1.
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
                }
            }
        }

        public int getCrcValue()
        {
            return crc;
        }
    }
}
