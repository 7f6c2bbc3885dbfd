/*
 * Converts between hex text, byte arrays and integers, and computes checksums over them.
 * GetCrc16Code parses hex text with HexString2Bytes and parse, feeds the bytes to a CRC16Util
 * instance, and returns the value as upper-case hex of at least four digits. The XorCheack
 * overloads fold bytes with exclusive-or, ByteToInt2 packs bytes big-endian into an int, and the
 * remaining methods render characters or bytes as hex text.
 */
using System;
using System.Text;

namespace SelreLin.Untiy.UtilsExt
{

    public class CRC
    {

        /// <summary>
        /// 获取CRC16校验码
        /// </summary>
        /// <param name="crcString">待校验的十六进制字符串</param>
        /// <returns></returns>
        public static string GetCrc16Code(string crcString)
        {
            byte[] ar1 = HexString2Bytes(crcString);
            CRC16Util crcClass = new CRC16Util();
            crcClass.reset();
            crcClass.update(ar1);
            int crcValue = crcClass.getCrcValue();
            string ret = Convert.ToString(crcValue, 16).ToUpper();
            // Short results are left-padded, so a value of 0x1A2 comes back as "01A2" rather than
            // "1A2".
            if (ret.Length < 4)
            {
                ret = ret.PadLeft(4, '0');
            }
            return ret;
        }

        /// <summary>
        /// 两个字节以上的字符串转换成16进制时要用到
        /// </summary>
        /// <param name="str">要转换的字符串</param>
        /// <returns></returns>
        public static string RealHexToStr(string str)
        {
            string strHexCollection = "0123456789ABCDEF";//16进制数字字符集 
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                // Each character code is split into its high and low nibble; 'A' (65) gives 65 /
                // 16 = 4 and 65 % 16 = 1, appending "41 " with a trailing space.
                hex.Append(strHexCollection[str[i] / 16]);
                hex.Append(strHexCollection[str[i] % 16]);
                hex.Append(' ');
            }
            return hex.ToString();
        }

        /// <summary>
        /// 16进制字符串转换为16进制数组
        /// </summary>
        /// <param name="hexstr"></param>
        /// <returns></returns>
        public static byte[] HexString2Bytes(string hexstr)
        {
            // The length is halved with integer division, so an odd-length string drops its last
            // character: "ABC" yields one byte, 0xAB.
            byte[] b = new byte[hexstr.Length / 2];
            int j = 0;
            for (int i = 0; i < b.Length; i++)
            {
                char c0 = hexstr[j++];
                char c1 = hexstr[j++];
                b[i] = (byte)((parse(c0) << 4) | parse(c1));
            }
            return b;
        }

        public static int parse(char c)
        {
            // Characters outside the hex digits are not rejected; each branch masks its result to
            // 4 bits, so any input maps to 0 to 15, and 'f', 'F' and '7' give 15, 15 and 7.
            if (c >= 'a') return (c - 'a' + 10) & 0x0f;
            if (c >= 'A') return (c - 'A' + 10) & 0x0f;
            return (c - '0') & 0x0f;
        }

        /// <summary>
        /// byte数组转化字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ByteArrayToHexString(byte[] data)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(data.Length * 3);
            foreach (byte b in data)
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 异或校验函数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string XorCheack(string str)
        {
            //加载字符
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(str);
            // The string is taken as ASCII, so character codes are XORed, not hex pairs; the first
            // byte seeds the result, so an empty string throws, and the result is written without
            // padding, e.g. 0x05 as "5".
            byte result = bytes[0];
            for (int i = 1; i < bytes.Length; i++)
            {
                result ^= bytes[i];
            }
            return result.ToString("X");//返回字符串
        }

        /// <summary>
        /// 异或校验函数
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        public static byte XorCheack(byte[] bt)
        {
            // Same fold over raw bytes: {0x01, 0x02, 0x04} gives 0x07; an empty array throws
            // IndexOutOfRangeException.
            byte result = bt[0];
            for (int i = 1; i < bt.Length; i++)
            {
                result ^= bt[i];
            }
            return result;
        }


        /// <summary>
        /// 字节转整型
        /// </summary>
        /// <param name="b">大端格式的字节数组，高字节在前，低字节在后</param>
        /// <returns></returns>
        public static int ByteToInt2(Byte[] b)
        {
            //大端格式的字节数组，高字节在前，低字节在后
            int iOutcome = 0;
            int bLoop = 0xff;
            int intNum = 0;
            for (int i = 0; i < b.Length; i++)
            {
                // Each step shifts the total one byte left and ORs in the next byte, so {0x01,
                // 0x02} gives 0x0102 = 258; past four bytes the earliest bytes are shifted out of
                // the 32-bit int.
                iOutcome <<= 8;
                intNum = b[i] & bLoop;
                iOutcome |= intNum;
            }
            return iOutcome;

        }


        /// <summary>  
        /// 字节数组转16进制字符串  
        /// </summary>  
        /// <param name="bytes"></param>  
        /// <returns></returns>  
        public static string ByteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            // A null array yields an empty string instead of throwing.
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }
    }
}
