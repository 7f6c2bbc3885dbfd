/*
 * Holds fixed values for a byte-level frame format, the command codes, and two helpers that copy
 * fixed slices out of a received byte list. The helpers read fixed positions and assume the list
 * is long enough to reach them.
 */
using System.Collections.Generic;
using System.Windows;

namespace SelreLin.Untiy.UtilsExt
{

    public class AgreementContext
    {



        public const byte FirstFramehead = 0x5A;
        public const byte SecondFramehead = 0xA5;
        public const string FrameMessage = "a54106014655";
        public const string ResponseMessage = "5a4106014655";
        public const string FrameHead = "5a";
        public const int FrameLength = 22;
        /// <summary>
        /// In a 22-byte frame, index 21 is the last byte, and FrameLengthWithoBcc counts the 21
        /// bytes before it.
        /// </summary>
        public const int BCCByte = 21;
        public const int CmdLoacl = 8;
        public const int JudgeCmdLocal = 9;

        public const int FrameLengthWithoBcc = 21;

        public const int OnlineDataLength = 37;

        public const int Judge_time_interval = 1;

        public const int JudgeEffictiveCount = 2;

        public const int Eleccoe = 10;


        public static byte[] GetSNNumber(List<byte> ls)
        {
            // Reads indexes 4 to 7, so a list with fewer than 8 items throws
            // ArgumentOutOfRangeException.
            return new byte[] { ls[4], ls[5], ls[6], ls[7] };
        }

        public static byte[] GetRfid(List<byte> ls)
        {
            // Needs at least 15 items; indexes 11 to 14 are copied in order.
            return new byte[] { ls[11], ls[12], ls[13], ls[14] };
        }



        public enum CmdEnum
        {
            ConnectDev = 0X23,
            DevStatus = 0X24,
            Sensors = 0X21,
            Judge = 0X11,
            SelectSerialPort = 0x41,
            EleTest = 0x22,
            Online = 0x43,
            LauncherStatus = 0X25,
            HeartBeat = 0X51,

        }


    }
}
