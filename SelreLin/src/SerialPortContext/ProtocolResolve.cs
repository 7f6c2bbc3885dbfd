/*
 * Turns the raw byte stream of a serial port into whole protocol frames, sends checksummed frames
 * back to the port, shows device status frames on the function window's power bars, and renders
 * match log records as display rows and as landscape PDF reports. The three readers share one
 * static byte buffer. Each appends what the port holds, drops bytes until a 0x5A header sits at
 * index 0, checks the length byte and XOR checksum, and passes each accepted frame to CopyList
 * under a lock on MainWindow.matchProcessContext.ls. WriteToPort builds its checksum over the same
 * byte range the readers test. On the report side, the InItLogTable overloads map SQLite parameter
 * arrays to MatchLogData rows whose string flags hold "Visible" or "Collapsed". The
 * CreateReportMatchLogPdf overloads turn such a row list into a 16-column table, so the rows must
 * be built before a report is made.
 */
using DMSkin;
using SelreLin.Device;
using SelreLin.Model.AppModel;
using SelreLin.Model.DataContext;
using SelreLin.Untiy;
using SelreLin.Untiy.ControlByDynamic;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using NPOI.XSSF.UserModel;
using System.Data;
using System.Data.SQLite;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Collections.Generic;
using System;

using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using SelreLin.Data.Core.IDataService;
using SelreLin.Data.Core.DataService;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Data.SqlTypes;

namespace SelreLin.SerialPortContext
{
    /// <summary>
    /// 通过字节缓冲区不停地收集串口中的返回数据，
    /// 当存在完整协议数据帧的时候，将协议数据帧转移到List列表中
    /// 这样，自己订制的协议数据结构就解释完成。
    /// 将List拿去使用即可
    /// </summary>
    public static class ProtocolResolve
    {
        // 通过字节缓冲区不停地收集串口中的返回数据
        static List<byte> buffer = new List<byte>();
        /// <summary>
        /// Set by GetNumberMac: false after a frame with status byte 0x00, true after any other
        /// status. On an exception it keeps its previous value.
        /// </summary>
        public static bool IsGetMac = false;
        public static string offLineMac = "";


        /// <summary>
        /// Not used in the methods shown here. CreateReportMatchLogPdf builds its own
        /// PersonalMatchResult instead.
        /// </summary>
        static IPersonalMatchResult _iPersonalMatchResult;

        /// <summary>
        ///  获取串口中的数据
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="ls"></param>
        /// <param name="IsWriteToPort">从串口中读写返回消息给串口</param>
        public static void GetPortData(this SerialPort sp, List<List<byte>> ls, bool IsWriteToPort = false)
                {
            // Frame layout used by every reader here: [0]=0x5A header, [1]=message type, [2]=total
            // frame length counting header and tail, [len-2]=XOR checksum, [len-1]=tail. The
            // buffer is a static field shared by all three readers, so only one of them should
            // drain the port at a time.
            try
            {
                // A closed port makes the call return at once. Bytes already in the shared buffer
                // are left for a later call or for another reader.
                if (sp.IsOpen)
                {
                    // Parsing happens only when new bytes have arrived, and one call handles at
                    // most one frame or drops at most one byte. A burst that holds two frames
                    // therefore leaves the second one in the buffer until the port delivers more
                    // data and this method is called again.
                    if (sp.BytesToRead != 0)
                    {
                        
                        // Reads only what is waiting now. A partial frame stays in the buffer and
                        // is completed on a later call.
                        Byte[] ReceivedData = new Byte[sp.BytesToRead];
                        sp.Read(ReceivedData, 0, sp.BytesToRead);
                        // 累加，而不是覆盖
                        buffer.AddRange(ReceivedData);

                        //查询是否有数据头，防止帧丢失，没有则移除
                        if (buffer[0] == 0x5A)
                        {
                            // Byte [2] is needed before the frame length is known, so fewer than
                            // three bytes means waiting for more data.
                            if (buffer.Count() >= 3)
                            {
                                // Example: 5A 41 06 01 cs 55 has length 6. The checksum sits at
                                // index 4 and the tail at index 5.
                                int frameLength = buffer[2];
                                // A length byte of 0, 1 or 2 cannot even cover the header, type
                                // and length bytes, and frameLength - 3 below would be negative.
                                // Dropping the header treats that 0x5A as noise, and the next call
                                // searches again from the byte after it.
                                if (frameLength < 3)
                                {
                                    // Example: for 5A 41 02 ..., the 5A is dropped here, and the
                                    // next calls drop 41 and 02 one at a time as non-header bytes
                                    // until another 0x5A is in front. When fewer than frameLength
                                    // bytes are buffered, neither branch runs and nothing is
                                    // removed, so the partial frame waits for more data.
                                    buffer.RemoveAt(0);
                                }
                                else if (buffer.Count() >= frameLength)
                                {
                                    // The array is sized to the whole frame but only frameLength-3
                                    // bytes are filled. The unused bytes stay zero, and XOR with
                                    // zero leaves the checksum unchanged.
                                    byte[] copyArray = new byte[(int)buffer[2]];
                                    // The checksum covers bytes 1 through frameLength-3, that is
                                    // type, length and payload, but not the header, checksum or
                                    // tail. For the 6-byte example that is 41 ^ 06 ^ 01.
                                    buffer.CopyTo(1, copyArray, 0, (int)frameLength - 3);
                                    // The received checksum is compared with the XOR of the
                                    // covered range. For 5A 41 06 01 46 55, 41 XOR 06 is 47 and 47
                                    // XOR 01 is 46, which matches byte [4], so the frame is
                                    // accepted.
                                    byte checksum = buffer[frameLength - 2];
                                    // Unlike the looping readers, this one does not check the 0x55
                                    // tail byte.
                                    if (copyArray.XorCheack() == checksum)
                                    {
                                        // The full frame, header and tail included, is copied into
                                        // its own array before the buffer is trimmed. The queued
                                        // list therefore keeps the frame after RemoveRange shifts
                                        // the buffer.
                                        byte[] TXBytes = new byte[frameLength];
                                        // CopyTo takes exactly frameLength bytes from index 0. Any
                                        // bytes after them, such as the start of a second frame
                                        // from the same read, stay in the buffer.
                                        buffer.CopyTo(0, TXBytes, 0, frameLength);
                                        // ToList gives a new List<byte> with the header at [0],
                                        // the type at [1] and the length at [2]. IsAliveReceiver
                                        // and GetNumberMac read their fields by these same
                                        // positions.
                                        List<byte> Rx_Data_Lst = TXBytes.ToList();

                                        // While match data is being acquired outside match play,
                                        // type 0x21 and type 0x11 frames are left out of the
                                        // queue. In every other state all frames are queued.
                                        if (MainWindow.matchProcessContext.receiveMatchDataEnum != ReceiveMatchDataEnum.IsNotAcquisition && MainWindow.matchProcessContext.testStateEnum != TestStateEnum.MatchPlay)
                                        {
                                            // Frames of these two types are consumed without any
                                            // other handling in this state. They are still removed
                                            // from the buffer below, so they are dropped, not
                                            // delayed until acquisition ends.
                                            if (Rx_Data_Lst[1] != 0x21 && Rx_Data_Lst[1] != 0x11) // 附加计分--33  112 查车--17 
                                            {
                                                // The lock is taken on
                                                // MainWindow.matchProcessContext.ls, while the frame
                                                // is handed over together with the ls argument. The
                                                // lock guards that hand-over only when the caller
                                                // passes that same list.
                                                lock (MainWindow.matchProcessContext.ls) {
                                                    // CopyList receives the new list built from TXBytes.
                                                    // The buffer itself is never passed out, so later
                                                    // trimming of the buffer cannot change a queued
                                                    // frame.
                                                    Rx_Data_Lst.CopyList(ls);
                                                }
                                            }
                                        }
                                        // 没有赛程处在比赛状态可以直接赋值
                                        else if (MainWindow.matchProcessContext.receiveMatchDataEnum == ReceiveMatchDataEnum.IsNotAcquisition || MainWindow.matchProcessContext.testStateEnum == TestStateEnum.MatchPlay)
                                        {
                                            // 从串口返回写入到容器中
                                            lock (MainWindow.matchProcessContext.ls)
                                            {
                                                {
                                                // This condition is the exact negation of the first
                                                // test, so whenever this branch is reached the frame
                                                // is queued, whatever its type.
                                                Rx_Data_Lst.CopyList(ls);

                                                }
                                            }

                                        }

                                        // The consumed frame is removed only after it has been
                                        // queued. Any bytes that follow stay in place as the start
                                        // of the next frame.
                                        buffer.RemoveRange(0, frameLength);

                                        // 收到返回是否给予返回，通知回传给串口信息
                                        if (IsWriteToPort)
                                        {
                                            // This hex string already holds a whole 6-byte frame.
                                            // WriteToPort writes only as many bytes as its length
                                            // byte says.
                                            sp.WriteToPort($"5a4106014655");
                                        }
                                    }
                                    else
                                    {
                                        // When the checksum fails, only the header byte is
                                        // dropped. The next call then looks for a fresh 0x5A one
                                        // byte later, so the reader can resync on a stream that
                                        // has shifted.
                                        buffer.RemoveAt(0);
                                        // Here the header byte is removed before the log call,
                                        // which is the reverse of the order in the looping
                                        // readers. The logged buffer already starts one byte
                                        // later.
                                        Log.Error($"数据包不正确:{buffer.ToArray().ToString()}");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A leading byte that is not 0x5A is dropped one at a time until a
                            // header lines up at index 0.
                            buffer.RemoveAt(0);
                        }
                    }
                }
            }
            catch (Exception ok)
            {

                // Any exception thrown inside, from the read or from the list operations, is
                // logged and swallowed. Bytes already appended stay in the buffer, so the next
                // call continues from them.
                Log.Error(ok.GetError());
            }
        }

        /// <summary>
		/// 获取返回的数据
		/// </summary>
		/// <param name="sp"></param>
		/// <param name="ls"></param>
		/// <param name="IsWriteToPort"></param>
        public static void   GetSerialPortDataNo(this SerialPort sp, List<List<byte>> ls, bool IsWriteToPort = false)
        {
            // Blocks in a loop while MainWindow.bl_getMessage is false, so it must run on a worker
            // thread. GetSerialPortData is the counterpart that runs while the flag is true.
            try
            {
                // The open check is made once on entry. Inside the loop, the port state is tested
                // only as part of the data condition.
                if (sp.IsOpen)
                {
                    // The loop ends when MainWindow.bl_getMessage becomes true. The buffer is not
                    // cleared on exit, so a partial frame left here is completed by whichever
                    // reader runs next on the same static list.
                    while (!MainWindow.bl_getMessage)
                    {
                        // The loop keeps going while bytes are still buffered, even when the port
                        // is empty. Frames already received are parsed without waiting for new
                        // input.
                        if (sp.IsOpen && sp.BytesToRead != 0 || buffer.Count() > 0)
                        {
                            // BytesToRead may be 0 here, which gives an empty read. The loop then
                            // only processes what is already buffered.
                            Byte[] ReceivedData = new Byte[sp.BytesToRead];

                            // The read size is the length of the array allocated one line above.
                            // Bytes that arrive after that allocation wait for the next pass.
                            sp.Read(ReceivedData, 0, ReceivedData.Count());
                            // 累加，而不是覆盖
                            buffer.AddRange(ReceivedData);

                            //查询是否有数据头，防止帧丢失，没有则移除
                            if (buffer[0] == 0x5A)
                            {
                                // With one or two bytes buffered, nothing is removed. Because the
                                // buffer is not empty, the loop goes straight back to reading,
                                // without the 20 ms pause, until byte [2] arrives.
                                if (buffer.Count() >= 3)
                                {
                                    // The length is read as an unsigned byte, so a frame can be at
                                    // most 255 bytes long, header and tail included.
                                    int frameLength = buffer[2];
                                    if (frameLength < 3)
                                    {
                                        // Only the header is dropped and the following bytes are
                                        // kept. If one of them is 0x5A, it becomes the next
                                        // candidate frame start.
                                        buffer.RemoveAt(0);
                                    }
                                    else if (buffer.Count() >= frameLength)
                                    {
                                        byte[] copyArray = new byte[(int)buffer[2]];
                                        // A start index of 1 skips the header, and the count
                                        // frameLength - 3 stops before the checksum and tail. For
                                        // length 8 this copies indexes 1 to 5, and the checksum is
                                        // at 6 and the tail at 7.
                                        buffer.CopyTo(1, copyArray, 0, (int)frameLength - 3);
                                        byte checksum = buffer[frameLength - 2];

                                        // This reader accepts a frame only when both the XOR
                                        // checksum matches and the tail byte is 0x55.
                                        if (copyArray.XorCheack() == checksum && buffer[frameLength - 1] == 0x55)
                                        {
                                            byte[] TXBytes = new byte[frameLength];
                                            buffer.CopyTo(0, TXBytes, 0, frameLength);
                                            List<byte> Rx_Data_Lst = TXBytes.ToList();

                                            // The log call is taken under _lock_bAcceptAtMatching.
                                            // The same lock is used by the other readers and by
                                            // WriteToPort.
                                            lock (MainWindow._lock_bAcceptAtMatching) {
                                                // Every accepted frame is logged in hex before the
                                                // queueing decision, so frames that are held back
                                                // below still appear in the log.
                                                Log.Info("实时数据获取-->下位机-->上位机" + CRC.ByteArrayToHexString(Rx_Data_Lst.ToArray()));
                                            }

                                            // Uses the same queueing rule as GetPortData: types
                                            // 0x21 and 0x11 are held back only during acquisition
                                            // outside match play.
                                            if (MainWindow.matchProcessContext.receiveMatchDataEnum != ReceiveMatchDataEnum.IsNotAcquisition
                                                && MainWindow.matchProcessContext.testStateEnum != TestStateEnum.MatchPlay)
                                            {
                                                if (Rx_Data_Lst[1] != 0x21 && Rx_Data_Lst[1] != 0x11) // 附加计分--33  112 查车--17 
                                                {
                                                    // This is the same lock object that GetPortData and
                                                    // GetSerialPortData use. Appends from any of the
                                                    // readers are therefore made one at a time.
                                                    lock (MainWindow.matchProcessContext.ls)
                                                    {
                                                        Rx_Data_Lst.CopyList(ls);
                                                    }
                                                }
                                            }
                                            // 没有赛程处在比赛状态可以直接赋值
                                            else if (MainWindow.matchProcessContext.receiveMatchDataEnum == ReceiveMatchDataEnum.IsNotAcquisition || MainWindow.matchProcessContext.testStateEnum == TestStateEnum.MatchPlay)
                                            {
                                            
                                                lock (MainWindow.matchProcessContext.ls)
                                                {
                                                    {
                                                        Rx_Data_Lst.CopyList(ls);
                                                    }
                                                }

                                            }
                                            // The whole frame is removed only after it was
                                            // accepted. A rejected frame loses just its first
                                            // byte.
                                            buffer.RemoveRange(0, frameLength);

                                            // 收到返回是否给予返回，通知回传给串口信息
                                            if (IsWriteToPort)
                                            {
                                                // One reply is written for each accepted frame,
                                                // whether or not that frame was queued. Rejected
                                                // bytes and dropped non-header bytes get no reply.
                                                sp.WriteToPort($"5a4106014655");
                                            }

                                        }
                                        else
                                        {
                                            Log.Error($"数据包不正确:{buffer.ToArray().ToString()}");
                                            // The error is logged before the byte is removed, so
                                            // the log text is taken from the buffer while it still
                                            // starts with the rejected header.
                                            buffer.RemoveAt(0);

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Non-header bytes are dropped one per pass. Because the buffer
                                // stays non-empty, the loop keeps dropping without pausing until a
                                // 0x5A leads or the buffer is empty.
                                buffer.RemoveAt(0);
                            }
                        }
                        else
                        {
                            // The 20 ms pause keeps this loop from spinning when neither the port
                            // nor the buffer has data.
                            Thread.Sleep(20);
                        }

                    }

                }
            }
            catch (Exception ok)
            {

                // An exception ends the loop for good. The method returns and does not restart, so
                // reading resumes only when a caller starts one of the readers again.
                Log.Error(ok.GetError());
            }

        }

        /// <summary>
        /// This is the loop reader that runs while MainWindow.bl_getMessage is true. Any exception
        /// ends the loop, and the method returns after logging it.
        /// </summary>
        public static void GetSerialPortData(this SerialPort sp, List<List<byte>> ls, bool IsWriteToPort = false) {
            try {
                if (sp.IsOpen) {
                    // The flag is read on each pass, so clearing it elsewhere stops this loop
                    // after the current frame.
                    while (MainWindow.bl_getMessage) {
                        if ((sp.IsOpen && sp.BytesToRead != 0 || buffer.Count() > 0)) {
                            Byte[] ReceivedData = new Byte[sp.BytesToRead];
                            sp.Read(ReceivedData, 0, ReceivedData.Count());
                            // 累加，而不是覆盖
                            buffer.AddRange(ReceivedData);

                            //查询是否有数据头，防止帧丢失，没有则移除
                            if (buffer[0] == 0x5A) {
                                if (buffer.Count() >= 3) {
                                    // Example: a length byte of 10 means ten bytes, header through
                                    // tail, must be buffered before the checksum is tested. With
                                    // only seven buffered, the pass ends and those bytes wait for
                                    // the rest.
                                    int frameLength = buffer[2];
                                    // Length bytes 0, 1 and 2 are treated as a false header, and
                                    // only the 0x5A is removed.
                                    if (frameLength < 3) {
                                        buffer.RemoveAt(0);
                                    }
                                    else if (buffer.Count() >= frameLength) {
                                        byte[] copyArray = new byte[(int)buffer[2]];
                                        buffer.CopyTo(1, copyArray, 0, (int)frameLength - 3);
                                        byte checksum = buffer[frameLength - 2];

                                        // A frame whose checksum matches but whose last byte is
                                        // not 0x55 is treated like a bad checksum. Only its first
                                        // byte is removed, and the rest is scanned again.
                                        if (copyArray.XorCheack() == checksum && buffer[frameLength - 1] == 0x55) {
                                            byte[] TXBytes = new byte[frameLength];
                                            buffer.CopyTo(0, TXBytes, 0, frameLength);
                                            List<byte> Rx_Data_Lst = TXBytes.ToList();

                                            lock (MainWindow._lock_bAcceptAtMatching) {
                                                Log.Info("实时数据获取-->下位机-->上位机" + CRC.ByteArrayToHexString(Rx_Data_Lst.ToArray()));
                                            }


                                            // 监录模式收到的数据----有赛程情况--比赛状态下监听这些数据
                                            if (MainWindow.matchProcessContext.receiveMatchDataEnum != ReceiveMatchDataEnum.IsNotAcquisition
                                                && MainWindow.matchProcessContext.testStateEnum != TestStateEnum.MatchPlay) // 获取数据赛程状态下，不是测试状态下
                                            {
                                                // During acquisition outside match play, type 0x21
                                                // and type 0x11 frames are not queued. A type 0x11
                                                // frame may still sound the alarm.
                                                if (Rx_Data_Lst[1] != 0x21 && Rx_Data_Lst[1] != 0x11) // 附加计分--33  112 查车--17 
                                                {
                                                    lock (MainWindow.matchProcessContext.ls) {
                                                        Rx_Data_Lst.CopyList(ls);
                                                    }
                                                }
                                                else {
                                                    // For type 0x11, byte [7] is a status code. Only the
                                                    // values 0x08 and 0x04 play the alarm.
                                                    if (Rx_Data_Lst[1] == 0x11) {
                                                        // 报警声
                                                        if (Rx_Data_Lst[7] == 0x08 || Rx_Data_Lst[7] == 0x04) {
                                                            // Reaching this point needs a type 0x11 frame of at
                                                            // least eight bytes, because a shorter one makes
                                                            // Rx_Data_Lst[7] throw and the catch below ends the
                                                            // whole loop. The alarm call runs on this reader's
                                                            // thread before the frame is removed, so the next
                                                            // frame is parsed only after PlayAlarm returns.
                                                            if (MainWindow.matchProcessContext.testStateEnum != TestStateEnum.MatchPlay) {
                                                                //撞柱子/撞界外设备报警
                                                                DeviceUtils.PlayAlarm();
                                                            }
                                                        }
                                                       
                                                    }
                                                }
                                            }
                                            // 没有赛程处在比赛状态可以直接赋值
                                            else if (MainWindow.matchProcessContext.receiveMatchDataEnum == ReceiveMatchDataEnum.IsNotAcquisition || MainWindow.matchProcessContext.testStateEnum == TestStateEnum.MatchPlay) {
                                                // 从串口返回写入到容器中
                                                lock (MainWindow.matchProcessContext.ls) {
                                                    {
                                                        Rx_Data_Lst.CopyList(ls);

                                                    }
                                                }

                                            }
                                            // Frames that set off the alarm are removed here as
                                            // well, without being queued.
                                            buffer.RemoveRange(0, frameLength);

                                            // 收到返回是否给予返回，通知回传给串口信息
                                            if (IsWriteToPort) {
                                                sp.WriteToPort($"5a4106014655");
                                            }

                                        }
                                        else {
                                            Log.Error($"数据包不正确:{buffer.ToArray().ToString()}");
                                            // Dropping one byte, not the whole rejected length,
                                            // means that a real frame whose 0x5A lies inside the
                                            // rejected bytes is still found on a later pass.
                                            buffer.RemoveAt(0);

                                        }
                                    }
                                }
                            }
                            else {
                                buffer.RemoveAt(0);
                            }
                        }
                        else {
                            // Same 20 ms idle pause as in GetSerialPortDataNo.
                            Thread.Sleep(20);
                        }

                    }

                }
            }
            catch (Exception ok) {

                // As in the other loop reader, the exception ends the loop.
                // MainWindow.bl_getMessage is left unchanged, so the flag alone does not show that
                // reading has stopped.
                Log.Error(ok.GetError());
            }
        }

        /// <summary>
        /// 判断地址是否可用
        /// </summary>
        /// <param name="ls"></param>
        /// <returns></returns>
        public static bool IsAliveReceiver(List<byte> ls)
        {

            // Compares bytes 1 to 3 of the frame, as hex text, with the code from
            // PssEnum.GetPortReturnCode. The list must hold at least four bytes.
            byte[] verMac = new byte[3] { ls[1], ls[2], ls[3] };
            // Both sides are turned into hex text before they are compared, so the type, length
            // and first payload byte of the frame must equal the return code byte for byte. A code
            // that does not have exactly three bytes gives text of a different length and a false
            // result.
            if (CRC.ByteToHexStr(verMac) == CRC.ByteToHexStr(PssEnum.GetPortReturnCode()))
            {
                // 设备正在使用
                return true;
            }

            // There is no try here. A list shorter than four bytes throws an
            // ArgumentOutOfRangeException to the caller instead of returning false.
            return false;
        }

        /// <summary>
        ///  把数据写入到使用串口中去
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="str"></param>
        public static void WriteToPort(this SerialPort sp, string str)
        {
            // Expects a hex string that begins with a header, so that byte [2] is the total frame
            // length. A length below 3 makes the array size negative, and the exception is logged.
            try
            {
                // A closed port makes the call do nothing: no bytes are written and no log line is
                // made.
                if (sp.IsOpen)
                {
                    //计算CRC校验码
                    byte[] sendBuf = CRC.HexString2Bytes(str);
                    // The XOR is taken over byte 1 up to, but not including, the last two frame
                    // bytes. This is the same range the readers check.
                    byte[] ctrlCode = new byte[sendBuf[2] - 3];
                    // Example: for input 5a410601, sendBuf[2] is 6, so the three bytes 41 06 01
                    // are copied into ctrlCode.
                    Array.Copy(sendBuf, 1, ctrlCode, 0, sendBuf[2] - 3); //传入除去包头和校验和包尾所有数据
                    // For that example, 41 XOR 06 XOR 01 gives 46, which is the checksum byte
                    // joined on below.
                    byte crc = CRC.XorCheack(ctrlCode);
                    // The checksum is wrapped in a one-byte array so that the same array-to-hex
                    // helper can format it for the log and for the joined frame text.
                    byte[] ctrlCrc = new byte[1];
                    ctrlCrc[0] = crc;
                    // For input 5a410601, the joined text becomes 5a 41 06 01 46 55, six bytes,
                    // and all six are written. For a full frame such as 5a4106014655, the joined
                    // text is eight bytes long and only the first six, the caller's own bytes, go
                    // out.
                    string crcTemp = CRC.ByteArrayToHexString(ctrlCrc);

                    // Logging happens under the lock shared with the readers, so outgoing and
                    // incoming log lines do not interleave.
                    lock (MainWindow._lock_bAcceptAtMatching)
                    {

                        // The log line shows the caller's string followed by the computed checksum
                        // in hex. It does not show the tail or the exact bytes that are written.
                        Log.Info($"上位机-->下位机{str}" + CRC.ByteArrayToHexString(ctrlCrc));
                    }

                    // Only sendBuf[2] bytes are written from the joined hex string, so the frame
                    // length byte decides how much goes out on the port.
                    sp.Write(CRC.HexString2Bytes(str + CRC.ByteArrayToHexString(ctrlCrc) + "55"), 0, (int)sendBuf[2]);

                }

            }
            catch (Exception ok)
            {

                // A length byte below 3 fails at the array allocation, and a length byte larger
                // than the joined frame fails when Write checks its arguments. In both cases the
                // exception is logged and nothing is written.
                Log.Error(ok.GetError());
            }

        }

        /// <summary>
        /// 把所有设备mac地址发送到串口
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="str"></param>
        public static void SendAllDeviceMacAddressToPort(this SerialPort sp, string str)
        {
            // Writes the string exactly as given, with no checksum or tail added. The caller must
            // supply the whole frame.
            try
            {
                // Nothing is written when the port is closed, and no log line is made then.
                if (sp.IsOpen)
                {
                    // The string is converted as it is given, so any header, length, checksum and
                    // tail must already be part of it.
                    byte[] sendBuf = CRC.HexString2Bytes(str);

                    // The whole converted array is written. WriteToPort, by contrast, trims its
                    // output to the frame's length byte.
                    sp.Write(sendBuf, 0, sendBuf.Length);
                    // The same hex text is written to the console and then to the log.
                    Console.WriteLine(CRC.ByteArrayToHexString(sendBuf));
                    Log.Info($"发送所有的设备Mac地址给串口:" + CRC.ByteArrayToHexString(sendBuf));
                }
            }
            catch (Exception ok)
            {

                // A failed conversion or write is logged and swallowed. The caller cannot tell
                // from this method whether the bytes were sent.
                Log.Error(ok.GetError());
            }

        }

        /// <summary>
        /// 获取Mac地址
        /// </summary>
        public static bool GetNumberMac(List<byte> ls)
        {
            try
            {
                // Bytes 3 to 6 are the device name, compared as hex text with each device's
                // getDeviceName. Byte 7 is the online status. The list needs at least eight bytes,
                // or the exception is logged and the old IsGetMac is returned.
                byte[] equName = new byte[4] { ls[3], ls[4], ls[5], ls[6] };
                // Status 0x00 means the device is online. Its bar turns yellow-green and
                // IsLauncherOffLine is cleared.
                if (ls[7] == 0x00)
                {
                    // Without a function window no bar is updated, but IsGetMac is still set to
                    // false after this block.
                    if (MainWindow.functionWindow != null)
                    {
                        // Dispatcher.Invoke runs on the UI thread and waits for it to finish, so
                        // this method must not be called from the UI thread while that thread is
                        // waiting on this one.
                        MainWindow.functionWindow?.Dispatcher.Invoke(() =>
                        {
                           
                            // The checks run in order and stop at the first match. A name that
                            // matches no device changes no bar but still sets IsGetMac.
                            if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.judge1Device.getDeviceName())
                            {
                               
                                // IsLauncherOffLine is cleared only when the name matches one of
                                // the eleven devices checked here. An unknown name leaves it
                                // unchanged.
                                MainWindow.IsLauncherOffLine = false;
                                // Each match recolours the bar and sets its Value to 0. The online
                                // and offline paths differ only in the brush and in the launcher
                                // flag.
                                MainWindow.functionWindow.judge1PowerProgressBar_.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.judge1PowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.judge2Device.getDeviceName())
                            {
                                MainWindow.IsLauncherOffLine = false;
                                MainWindow.functionWindow.judge2PowerProgressBar_.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.judge2PowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.judge3Device.getDeviceName())
                            {
                                MainWindow.IsLauncherOffLine = false;
                                MainWindow.functionWindow.judge3PowerProgressBar_.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.judge3PowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.blueBodyDevice1.getDeviceName())
                            {
                                MainWindow.IsLauncherOffLine = false;
                                MainWindow.functionWindow.blueBodyPowerProgressBar_.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.blueBodyPowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.blueBodyDevice2.getDeviceName())
                            {
                                MainWindow.IsLauncherOffLine = false;
                                // Device 2 of a body or head group updates that group's Group2
                                // bar. Device 1 updates the bar whose name ends in an underscore.
                                MainWindow.functionWindow.blueBodyPowerGroup2ProgressBar.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.blueBodyPowerGroup2ProgressBar.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.redBodyDevice1.getDeviceName())
                            {
                                MainWindow.IsLauncherOffLine = false;
                                MainWindow.functionWindow.redBodyPowerProgressBar_.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.redBodyPowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.redBodyDevice2.getDeviceName())
                            {
                                MainWindow.IsLauncherOffLine = false;
                                MainWindow.functionWindow.redBodyPowerGroup2ProgressBar.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.redBodyPowerGroup2ProgressBar.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.blueHeadDevice1.getDeviceName())
                            {
                                MainWindow.IsLauncherOffLine = false;
                                MainWindow.functionWindow.blueHeadPowerProgressBar_.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.blueHeadPowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.blueHeadDevice2.getDeviceName())
                            {
                                MainWindow.IsLauncherOffLine = false;
                                MainWindow.functionWindow.blueHeadPowerGroup2ProgressBar.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.blueHeadPowerGroup2ProgressBar.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.redHeadDevice1.getDeviceName())
                            {
                                MainWindow.IsLauncherOffLine = false;
                                MainWindow.functionWindow.redHeadPowerProgressBar_.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.redHeadPowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.redHeadDevice2.getDeviceName())
                            {
                                MainWindow.IsLauncherOffLine = false;
                                MainWindow.functionWindow.redHeadPowerGroup2ProgressBar.Background = CColor.YellowGreenLinearGradientBrush();
                                MainWindow.functionWindow.redHeadPowerGroup2ProgressBar.Value = 0d;
                            }
                        });
                    }

                    // This runs after Dispatcher.Invoke has returned, so the bars are already
                    // updated when IsGetMac changes.
                    IsGetMac = false;
                }
                else
                {
                    // Any status other than 0x00 turns the matching bar red. IsLauncherOffLine is
                    // not changed on this path.
                    if (MainWindow.functionWindow != null)
                    {
                        // The offline path compares the name against the same eleven devices, in
                        // the same order as the online path.
                        MainWindow.functionWindow?.Dispatcher.Invoke(() =>
                        {
                            if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.judge1Device.getDeviceName())
                            {
                                MainWindow.functionWindow.judge1PowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.judge1PowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.judge2Device.getDeviceName())
                            {
                                MainWindow.functionWindow.judge2PowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.judge2PowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.judge3Device.getDeviceName())
                            {
                                MainWindow.functionWindow.judge3PowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.judge3PowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.blueBodyDevice1.getDeviceName())
                            {
                               
                                MainWindow.functionWindow.blueBodyPowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.blueBodyPowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.blueBodyDevice2.getDeviceName())
                            {
                                MainWindow.functionWindow.blueBodyPowerGroup2ProgressBar.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.blueBodyPowerGroup2ProgressBar.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.redBodyDevice1.getDeviceName())
                            {
                                MainWindow.functionWindow.redBodyPowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.redBodyPowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.redBodyDevice2.getDeviceName())
                            {
                                MainWindow.functionWindow.redBodyPowerGroup2ProgressBar.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.redBodyPowerGroup2ProgressBar.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.blueHeadDevice1.getDeviceName())
                            {
                                MainWindow.functionWindow.blueHeadPowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.blueHeadPowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.blueHeadDevice2.getDeviceName())
                            {
                                MainWindow.functionWindow.blueHeadPowerGroup2ProgressBar.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.blueHeadPowerGroup2ProgressBar.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.redHeadDevice1.getDeviceName())
                            {
                                MainWindow.functionWindow.redHeadPowerProgressBar_.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.redHeadPowerProgressBar_.Value = 0d;
                            }
                            else if (CRC.ByteToHexStr(equName) == MainWindow.pMainWindow.redHeadDevice2.getDeviceName())
                            {
                                MainWindow.functionWindow.redHeadPowerGroup2ProgressBar.Background = CColor.RedLinearGradientBrush();
                                MainWindow.functionWindow.redHeadPowerGroup2ProgressBar.Value = 0d;
                            }
                        });
                    }

                    // This is set even when no device name matched, so a status frame from an
                    // unknown device still makes the method return true.
                    IsGetMac = true;
                }
            }
            catch (Exception ok)
            {

                // Exceptions from the device lookups inside the Invoke delegate also arrive here,
                // because Dispatcher.Invoke rethrows them on the calling thread.
                Log.Error(ok.GetError());
            }

            // Returns true for an offline status and false for an online one.
            return IsGetMac;
        }

        #region  生成pdf格式成绩单


        /// <summary>
        /// Paths are joined directly to Environment.CurrentDirectory, so they must start with a
        /// separator. The image is always scaled to fit 12×12 points.
        /// </summary>
        private static PdfPCell CreateCellImage(string imagePath, float fitHeigth = 8f, float fitWidth = 8F)
        {
            PdfPCell cell = null;
            try
            {
                // Image.GetInstance reads the file at this point, so a missing file throws here
                // and the catch supplies the empty cell. Callers pass paths such as
                // //Images//punch.png, which are appended to the current directory as written.
                Image tpic = Image.GetInstance(Environment.CurrentDirectory + imagePath);
                // ScaleToFit keeps the aspect ratio. An image twice as wide as it is tall ends up
                // 12 by 6 points.
                tpic.ScaleToFit(12F, 12F);
                tpic.Alignment = Image.ALIGN_CENTER;
                // Border 3 is TOP_BORDER (1) plus BOTTOM_BORDER (2), so only horizontal lines are
                // drawn and there are no vertical rules between columns.
                cell = new PdfPCell(tpic)
                {
                    Border = 3
                };
                // HorizontalAlignment 1 is Element.ALIGN_CENTER and VerticalAlignment 5 is
                // Element.ALIGN_MIDDLE, so the icon sits in the centre of a row whose height is
                // set by the other cells in it.
                cell.HorizontalAlignment = 1;
                cell.VerticalAlignment = 5;

            }
            catch (Exception ok)
            {

                // A failed image load still returns a bordered empty cell. The 16-column table
                // therefore keeps its column count and its rows do not shift.
                cell = new PdfPCell(new Phrase(""))
                {
                    Border = 3
                };
                Log.Error(ok.GetError());
            }

            // This never returns null: the result is either the image cell or the empty fallback.
            return cell;


        }

        /// <summary>
        /// Always returns the bordered, centred empty cell created first. The phrase built below is
        /// not put into it.
        /// </summary>
        private static PdfPCell CreateCellImageWithNumber(string imagePath, float fitHeigth = 8f, float fitWidth = 8f)
        {
            PdfPCell cell = null;
            try
            {
                // The cell that is returned is created here, before anything that can fail, with
                // top and bottom borders and centred content.
                cell = new PdfPCell() { Border = 3, HorizontalAlignment = 1, VerticalAlignment = 5 };

                // A missing image still throws here. The catch then replaces the centred cell with
                // a plain one that has only Border 3.
                Image tpic = Image.GetInstance(Environment.CurrentDirectory + imagePath);
                tpic.ScaleToFit(12f, 12f);
                tpic.Alignment = Image.ALIGN_CENTER;

                PdfPCell image = new PdfPCell(tpic) { Border = 3, HorizontalAlignment = 1, VerticalAlignment = 5 };




                Phrase phrase = new Phrase();
                phrase.Add(0, CreateCellText("1", System.Drawing.Color.Black));
                phrase.Add(1, tpic);

            }
            catch (Exception ok)
            {

                cell = new PdfPCell(new Phrase(""))
                {
                    Border = 3
                };
                Log.Error(ok.GetError());
            }

            return cell;


        }
        /// <summary>
        /// Uses face index 1 of simsun.ttc from the Windows fonts folder, not embedded, so the PDF
        /// needs that font on the machine that views it. On failure it returns an empty cell, which
        /// keeps the row width.
        /// </summary>
        private static PdfPCell CreateCellText(string text, System.Drawing.Color color)
        {
            PdfPCell cell = null;
            try
            {
                // IDENTITY_H is needed so that Chinese text can be encoded with this font.
                BaseFont bfSong = BaseFont.CreateFont(@"C:\WINDOWS\Fonts\simsun.ttc,1", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                // The font is size 9 and bold. The System.Drawing.Color is converted through the
                // BaseColor constructor, so a value such as Color.Red keeps its RGB components in
                // the PDF.
                Font font = new Font(bfSong, 9, Font.BOLD, new BaseColor(color));
                // Border 3 again means top and bottom lines only, and HorizontalAlignment 1
                // centres the text across the cell.
                cell = new PdfPCell(new Phrase(text, font))
                {
                    Border = 3,
                    HorizontalAlignment = 1,
                    VerticalAlignment = 1
                };

            }
            catch (Exception ok)
            {

                // The fallback cell carries no text and no alignment, only the same top and bottom
                // borders.
                cell = new PdfPCell(new Phrase(""))
                {
                    Border = 3
                };
                Log.Error(ok.GetError());
            }

            // The font file is opened on every call, so each text cell depends on that file being
            // readable when it is built.
            return cell;


        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        public static List<MatchLogData> InItLogTable()
        {
            // Reads MainWindow.matchProcessContext.listLogParameters. Each entry is a parameter
            // array laid out like the one the other overload takes.
            List<MatchLogData> tables = null;

            // One int.Parse failure ends the whole loop. The rows built before it are returned,
            // and the rest are lost.
            try
            {
                // If reading listLogParameters throws here, tables is still null and null is
                // returned. If the list itself is null, the foreach throws after tables has been
                // created, and an empty list is returned.
                var qLites = MainWindow.matchProcessContext.listLogParameters;

                // Rows are added in the order of listLogParameters, one row for each parameter
                // array.
                tables = new List<MatchLogData>();
                // Each item must hold at least 14 parameters, indexes 0 to 13, with non-null
                // values. A shorter array or a null Value throws and ends the loop, and the rows
                // already added are kept.
                foreach (var item in qLites)
                {


                    // Parameter positions used: 2 system time, 3 round, 4 round time, 5 event
                    // type, 6 judge number, 9 hit, 11 blue points, 12 red points, 13 score.
                    // "Visible" and "Collapsed" are WPF Visibility names for bindings, and the PDF
                    // export also tests for them.
                    MatchLogData table = new MatchLogData()
                    {
                        SystemTime = item[2].Value.ToString()
                        ,
                        Round = item[3].Value.ToString(),
                        RoundTime = item[4].Value.ToString()
                        ,
                        TYPE = item[5].Value.ToString()
                        ,
                        BJ1 = "Collapsed",
                        BJ2 = "Collapsed",
                        BJ3 = "Collapsed",
                        BHit = "Collapsed",
                        Bp = "Collapsed",
                        BluePoint = item[11].Value.ToString()

                        ,
                        RJ1 = "Collapsed",
                        RJ2 = "Collapsed",
                        RJ3 = "Collapsed",
                        RedPoint = item[12].Value.ToString()
                        ,
                        RHit = "Collapsed",
                        Rp = "Collapsed",
                        Score = item[13].Value.ToString()

                        ,
                        Hit = item[9].Value.ToString(),
                        JudgeCornerRadius = "27",
                        JudgeBackground = "Yellow",
                        RedHitImagePath = "/Images/NewImages/trunklogo.png",
                        BlueHitImagePath = "/Images/NewImages/trunklogobl.png",
                        BGJ = "Collapsed",
                        RGJ = "Collapsed",
                        BlueGameJeomVal = "+",
                        RedGameJeomVal = "+"
                    };

                    // Each judge event shows a marker only in the slot of judge 1, 2 or 3 given by
                    // parameter 6. Any other judge number leaves all three slots collapsed.
                    switch (table.TYPE)
                    {
                        case "BLUE_JUDGE_PUNCH":
                            // Parameter 6 is compared as text, so "1", "2" and "3" match, but "01"
                            // or " 1" match nothing and leave every judge slot collapsed.
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.BJ1 = "Visible";
                                    break;
                                case "2":
                                    table.BJ2 = "Visible";
                                    break;
                                case "3":
                                    table.BJ3 = "Visible";
                                    break;
                            }
                            break;
                        case "RED_JUDGE_PUNCH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.RJ1 = "Visible";
                                    break;
                                case "2":
                                    table.RJ2 = "Visible";
                                    break;
                                case "3":
                                    table.RJ3 = "Visible";
                                    break;
                            }
                            break;
                        case "BLUE_JUDGE_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.BJ1 = "Visible";
                                    break;
                                case "2":
                                    table.BJ2 = "Visible";
                                    break;
                                case "3":
                                    table.BJ3 = "Visible";
                                    break;
                            }
                            // Technical judge events get square green markers, and _S_/_T_ events
                            // get purple ones. Punch judge events keep the round yellow default
                            // with radius 27.
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "RED_JUDGE_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.RJ1 = "Visible";
                                    break;
                                case "2":
                                    table.RJ2 = "Visible";
                                    break;
                                case "3":
                                    table.RJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "BLUE_JUDGE_BODY_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.BJ1 = "Visible";
                                    break;
                                case "2":
                                    table.BJ2 = "Visible";
                                    break;
                                case "3":
                                    table.BJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "RED_JUDGE_BODY_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.RJ1 = "Visible";
                                    break;
                                case "2":
                                    table.RJ2 = "Visible";
                                    break;
                                case "3":
                                    table.RJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "RED_JUDGE_HEAD_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.RJ1 = "Visible";
                                    break;
                                case "2":
                                    table.RJ2 = "Visible";
                                    break;
                                case "3":
                                    table.RJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "BLUE_JUDGE_HEAD_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.BJ1 = "Visible";
                                    break;
                                case "2":
                                    table.BJ2 = "Visible";
                                    break;
                                case "3":
                                    table.BJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "BLUE_JUDGE_BODY_S_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.BJ1 = "Visible";
                                    break;
                                case "2":
                                    table.BJ2 = "Visible";
                                    break;
                                case "3":
                                    table.BJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Purple";
                            break;
                        case "BLUE_JUDGE_BODY_T_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.BJ1 = "Visible";
                                    break;
                                case "2":
                                    table.BJ2 = "Visible";
                                    break;
                                case "3":
                                    table.BJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Purple";
                            break;
                        case "RED_JUDGE_BODY_S_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.RJ1 = "Visible";
                                    break;
                                case "2":
                                    table.RJ2 = "Visible";
                                    break;
                                case "3":
                                    table.RJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Purple";
                            break;
                        case "RED_JUDGE_BODY_T_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.RJ1 = "Visible";
                                    break;
                                case "2":
                                    table.RJ2 = "Visible";
                                    break;
                                case "3":
                                    table.RJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Purple";
                            break;
                        // Body hits reveal the side's hit slot and keep the default trunk image
                        // that the initializer set.
                        case "RED_BODY_HIT":
                            table.RHit = "Visible";
                            break;
                        case "BLUE_BODY_HIT":
                            table.BHit = "Visible";
                            break;
                        // Head hits replace the default trunk image with the side's helmet image.
                        case "RED_HEAD_HIT":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/NewImages/Helmetlogored.png";
                            break;
                        case "BLUE_HEAD_HIT":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/NewImages/Helmetlogo.png";
                            break;
                        // Add events keep the "+" value from the initializer. Only the remove
                        // events below set "-".
                        case "BLUE_ADD_GAME_JEON":
                            table.BGJ = "Visible";
                            break;
                        case "RED_ADD_GAME_JEON":
                            table.RGJ = "Visible";
                            break;
                        // Remove events reveal the same slot as add events, and only the sign
                        // value changes, to "-".
                        case "BLUE_REMOVE_GAME_JEON":
                            table.BGJ = "Visible";
                            table.BlueGameJeomVal = "-";
                            break;
                        case "RED_REMOVE_GAME_JEON":
                            table.RGJ = "Visible";
                            table.RedGameJeomVal = "-";
                            break;
                        // Double gam jeom rows differ from single ones only in TYPE. The PDF
                        // export reads TYPE to print 2 instead of 1 in the count column.
                        case "BLUE_ADD_DOUBLE_GAM_JEOM":
                            table.BGJ = "Visible";
                            break;
                        case "RED_ADD_DOUBLE_GAM_JEOM":
                            table.RGJ = "Visible";
                            break;
                        case "BLUE_REMOVE_DOUBLE_GAM_JEOM":
                            table.BGJ = "Visible";
                            table.BlueGameJeomVal = "-";
                            break;
                        case "RED_REMOVE_DOUBLE_GAM_JEOM":
                            table.RGJ = "Visible";
                            table.RedGameJeomVal = "-";
                            break;
                        case "BLUE_VIDEO_REQUEST":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/NewImages/shenyi.png";
                            // Video events clear Hit, so only the icon shows in that row.
                            table.Hit = "";
                            break;
                        case "RED_VIDEO_REQUEST":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/NewImages/shenyi.png";
                            table.Hit = "";
                            break;
                        case "RED_VIDEO_REQUEST_OUT":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/NewImages/cha.png";
                            table.Hit = "";
                            break;
                        case "BLUE_VIDEO_REQUEST_OUT":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/NewImages/cha.png";
                            table.Hit = "";
                            break;
                        case "BLUE_VIDEO_QUOTA_CHANGED":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/NewImages/yuan.png";
                            table.Hit = "";
                            break;
                        case "RED_VIDEO_QUOTA_CHANGED":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/NewImages/yuan.png";
                            table.Hit = "";
                            break;
                        // Foot body hits reveal the hit slot and keep the trunk image from the
                        // initializer.
                        case "RED_LEFTFOOT_BODY_HIT":
                            table.RHit = "Visible";
                            break;
                        case "RED_RIGHTFOOT_BODY_HIT":
                            table.RHit = "Visible";
                            break;
                        case "BLUE_LEFTFOOT_BODY_HIT":
                            table.BHit = "Visible";
                            break;
                        case "BLUE_RIGHTFOOT_BODY_HIT":
                            table.BHit = "Visible";
                            break;
                        // Of the foot head hits, only the left-foot ones change the image, both to
                        // Helmetlogored.png. The right-foot ones keep the trunk image.
                        case "RED_LEFTFOOT_HEAD_HIT":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/NewImages/Helmetlogored.png";

                            break;
                        case "RED_RIGHTFOOT_HEAD_HIT":
                            table.RHit = "Visible";
                            break;
                        case "BLUE_LEFTFOOT_HEAD_HIT":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/NewImages/Helmetlogored.png";
                            break;
                        case "BLUE_RIGHTFOOT_HEAD_HIT":
                            table.BHit = "Visible";
                            break;
                        // Punch hits here use the grey punch image from the root of the Images
                        // folder, not from NewImages.
                        case "BLUE_PUNCH_HIT":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/grey_punch_show_hit_level.png";
                            break;
                        case "RED_PUNCH_HIT":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/grey_punch_show_hit_level.png";
                            break;
                    }

                    // The point badge is shown only for a positive value. The value must be an
                    // integer string, or the exception ends the loop.
                    if (int.Parse(table.BluePoint) > 0)
                    {
                        // Example: BluePoint "3" parses to 3 and shows the badge. "0" or "-1"
                        // leaves the badge collapsed. "" or "2.5" throws a FormatException, which
                        // ends the loop.
                        table.Bp = "Visible";
                    }

                    if (int.Parse(table.RedPoint) > 0)
                    {
                        table.Rp = "Visible";
                    }

                    // A row is added only after both parses succeed, so the row that caused an
                    // exception is never in the result.
                    tables.Add(table);

                }
            }
            catch (Exception ok)
            {

                Log.Error(ok.GetError());
            }


            return tables;
        }


        /// <summary>
        /// 根据日志参数初始化表格
        /// </summary>
        /// <param name="qLites"></param>
        /// <returns></returns>
        public static List<MatchLogData> InItLogTable(List<SQLiteParameter[]> qLites)
        {
            // Same mapping as the parameterless overload, but built from the given list. There are
            // differences: body hits set their images again, punch hits use /Images/punch.png, and
            // _S_/_T_ judge events fall through without a judge marker.
            List<MatchLogData> tables = null;

            try
            {
                // tables is created before anything that can throw. Any failure, including a null
                // qLites that makes the foreach throw, therefore still returns a list, empty or
                // partial, never null.
                tables = new List<MatchLogData>();
                foreach (var item in qLites)
                {


                    // Items need the same parameter positions, 2 to 13, as the parameterless
                    // overload, with non-null values at each of them.
                    MatchLogData table = new MatchLogData()
                    {
                        SystemTime = item[2].Value.ToString()
                        ,
                        Round = item[3].Value.ToString(),
                        RoundTime = item[4].Value.ToString()
                        ,
                        TYPE = item[5].Value.ToString()
                        ,
                        BJ1 = "Collapsed",
                        BJ2 = "Collapsed",
                        BJ3 = "Collapsed",
                        BHit = "Collapsed",
                        Bp = "Collapsed",
                        BluePoint = item[11].Value.ToString()

                        ,
                        RJ1 = "Collapsed",
                        RJ2 = "Collapsed",
                        RJ3 = "Collapsed",
                        RedPoint = item[12].Value.ToString()
                        ,
                        RHit = "Collapsed",
                        Rp = "Collapsed",
                        Score = item[13].Value.ToString()

                        ,
                        Hit = item[9].Value.ToString(),
                        JudgeCornerRadius = "27",
                        JudgeBackground = "Yellow",
                        RedHitImagePath = "/Images/NewImages/trunklogo.png",
                        BlueHitImagePath = "/Images/NewImages/trunklogobl.png",
                        BGJ = "Collapsed",
                        RGJ = "Collapsed",
                        BlueGameJeomVal = "+",
                        RedGameJeomVal = "+"
                    };

                    switch (table.TYPE)
                    {
                        case "BLUE_JUDGE_PUNCH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.BJ1 = "Visible";
                                    break;
                                case "2":
                                    table.BJ2 = "Visible";
                                    break;
                                case "3":
                                    table.BJ3 = "Visible";
                                    break;
                            }
                            break;
                        case "RED_JUDGE_PUNCH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.RJ1 = "Visible";
                                    break;
                                case "2":
                                    table.RJ2 = "Visible";
                                    break;
                                case "3":
                                    table.RJ3 = "Visible";
                                    break;
                            }
                            break;
                        case "BLUE_JUDGE_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.BJ1 = "Visible";
                                    break;
                                case "2":
                                    table.BJ2 = "Visible";
                                    break;
                                case "3":
                                    table.BJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "RED_JUDGE_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.RJ1 = "Visible";
                                    break;
                                case "2":
                                    table.RJ2 = "Visible";
                                    break;
                                case "3":
                                    table.RJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "BLUE_JUDGE_BODY_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.BJ1 = "Visible";
                                    break;
                                case "2":
                                    table.BJ2 = "Visible";
                                    break;
                                case "3":
                                    table.BJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "RED_JUDGE_BODY_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.RJ1 = "Visible";
                                    break;
                                case "2":
                                    table.RJ2 = "Visible";
                                    break;
                                case "3":
                                    table.RJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "RED_JUDGE_HEAD_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.RJ1 = "Visible";
                                    break;
                                case "2":
                                    table.RJ2 = "Visible";
                                    break;
                                case "3":
                                    table.RJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "BLUE_JUDGE_HEAD_TECH":
                            switch (item[6].Value.ToString())
                            {
                                case "1":
                                    table.BJ1 = "Visible";
                                    break;
                                case "2":
                                    table.BJ2 = "Visible";
                                    break;
                                case "3":
                                    table.BJ3 = "Visible";
                                    break;
                            }
                            table.JudgeCornerRadius = "0";
                            table.JudgeBackground = "Green";
                            break;
                        case "RED_BODY_HIT":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/NewImages/trunklogo.png";
                            break;
                        case "BLUE_BODY_HIT":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/NewImages/trunklogobl.png";
                            break;
                        case "RED_HEAD_HIT":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/NewImages/Helmetlogored.png";
                            break;
                        case "BLUE_HEAD_HIT":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/NewImages/Helmetlogo.png";
                            break;
                        // Punch hits here use /Images/punch.png, the same file that the PDF
                        // exports place in punch hit cells.
                        case "RED_PUNCH_HIT":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/punch.png";
                            break;
                        case "BLUE_PUNCH_HIT":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/punch.png";
                            break;
                        case "BLUE_ADD_GAME_JEON":
                            table.BGJ = "Visible";
                            break;
                        case "RED_ADD_GAME_JEON":
                            table.RGJ = "Visible";
                            break;
                        case "BLUE_REMOVE_GAME_JEON":
                            table.BGJ = "Visible";
                            table.BlueGameJeomVal = "-";
                            break;
                        case "RED_REMOVE_GAME_JEON":
                            table.RGJ = "Visible";
                            table.RedGameJeomVal = "-";
                            break;
                        case "BLUE_ADD_DOUBLE_GAM_JEOM":
                            table.BGJ = "Visible";
                            break;
                        case "RED_ADD_DOUBLE_GAM_JEOM":
                            table.RGJ = "Visible";
                            break;
                        case "BLUE_REMOVE_DOUBLE_GAM_JEOM":
                            table.BGJ = "Visible";
                            table.BlueGameJeomVal = "-";
                            break;
                        case "RED_REMOVE_DOUBLE_GAM_JEOM":
                            table.RGJ = "Visible";
                            table.RedGameJeomVal = "-";
                            break;
                        case "BLUE_VIDEO_REQUEST":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/NewImages/shenyi.png";
                            table.Hit = "";
                            break;
                        case "RED_VIDEO_REQUEST":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/NewImages/shenyi.png";
                            table.Hit = "";
                            break;
                        case "RED_VIDEO_REQUEST_OUT":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/NewImages/cha.png";
                            table.Hit = "";
                            break;
                        case "BLUE_VIDEO_REQUEST_OUT":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/NewImages/cha.png";
                            table.Hit = "";
                            break;
                        case "BLUE_VIDEO_QUOTA_CHANGED":
                            table.BHit = "Visible";
                            table.BlueHitImagePath = "/Images/NewImages/yuan.png";
                            table.Hit = "";
                            break;
                        case "RED_VIDEO_QUOTA_CHANGED":
                            table.RHit = "Visible";
                            table.RedHitImagePath = "/Images/NewImages/yuan.png";
                            table.Hit = "";
                            break;
                        case "RED_LEFTFOOT_BODY_HIT":
                            table.RHit = "Visible";
                            break;
                        case "RED_RIGHTFOOT_BODY_HIT":
                            table.RHit = "Visible";
                            break;
                        case "BLUE_LEFTFOOT_BODY_HIT":
                            table.BHit = "Visible";
                            break;
                        case "BLUE_RIGHTFOOT_BODY_HIT":
                            table.BHit = "Visible";
                            break;
                        // All four foot head hits keep the trunk image in this overload. Only the
                        // plain head hits switch to a helmet image.
                        case "RED_LEFTFOOT_HEAD_HIT":
                            table.RHit = "Visible";
                            break;
                        case "RED_RIGHTFOOT_HEAD_HIT":
                            table.RHit = "Visible";
                            break;
                        case "BLUE_LEFTFOOT_HEAD_HIT":
                            table.BHit = "Visible";
                            break;
                        case "BLUE_RIGHTFOOT_HEAD_HIT":
                            table.BHit = "Visible";
                            break;
                    }

                    // The same badge rule applies: a positive integer shows the badge, zero or a
                    // negative value hides it, and text that is not an integer throws.
                    if (int.Parse(table.BluePoint) > 0)
                    {
                        table.Bp = "Visible";
                    }

                    if (int.Parse(table.RedPoint) > 0)
                    {
                        table.Rp = "Visible";
                    }

                    tables.Add(table);

                }
            }
            catch (Exception ok)
            {

                // The catch leaves tables as it was built so far. The caller cannot tell a partial
                // list from a complete one.
                Log.Error(ok.GetError());
            }


            return tables;
        }
        /// <summary>
        /// 生成pdf格式日志文件
        /// </summary>
        /// <param name="qLites"></param>
        public static string CreateReportMatchLogPdf(int pid, string savePath, List<SQLiteParameter[]> qLites, List<MatchLogData> matchLogDataList)
        {
            // Report header for one match. The fields are taken from the last row returned for
            // pid.
            IPersonalMatchResult iPersonalMatchResult = new PersonalMatchResult();
            
            // The table for pid supplies only the header block. The event rows of the report come
            // from matchLogDataList.
            DataTable dt = iPersonalMatchResult.GetPersonalMatchResultwhere(pid);

            List<LogMatch> list = null;
            // When pid has no rows, list stays null and list.Last() below throws a
            // NullReferenceException outside the try. The caller receives that exception.
            if (dt.Rows.Count > 0)
            {
                list = new List<LogMatch>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // id, BodyLevel, HeadLevel and PunchHitLevel go through int.Parse outside any
                    // try. An empty or non-numeric value, including a DBNull that prints as "",
                    // throws a FormatException to the caller before any file is created.
                    LogMatch log = new LogMatch()
                    {
                         matchStartTime = dt.Rows[i]["MatchStartTime"].ToString(),
                        matchEndTime = dt.Rows[i]["MatchEndTime"].ToString(),
                        phase = dt.Rows[i]["Phase"].ToString(),
                        gender = dt.Rows[i]["Gender"].ToString(),
                        contest = dt.Rows[i]["Contest"].ToString(),
                        weight = dt.Rows[i]["Weight"].ToString(),
                        blueAthleteFlag = dt.Rows[i]["BlueAthleteFlag"].ToString(),
                        blueVideoQuota = dt.Rows[i]["BlueVideoQuota"].ToString(),
                        redAthleteFlag = dt.Rows[i]["RedAthleteFlag"].ToString(),
                        redVideoQuota =dt.Rows[i]["RedVideoQuota"].ToString(),
                        maxGamJeom = dt.Rows[i]["MaxGamJeom"].ToString(),
                        blueAthleteName = dt.Rows[i]["BlueAthleteName"].ToString(),
                        matchNumber = dt.Rows[i]["MatchNumber"].ToString(),
                        pid = int.Parse(dt.Rows[i]["id"].ToString()),
                        redAthleteName = dt.Rows[i]["RedAthleteName"].ToString(),
                        bodyLevel= int.Parse(dt.Rows[i]["BodyLevel"].ToString()),
                        headLevel = int.Parse(dt.Rows[i]["HeadLevel"].ToString()),
                        punchHitLevel = int.Parse(dt.Rows[i]["PunchHitLevel"].ToString()),
                    
                    };

                    list.Add(log);
                }
               
            }

            var logMatch = list.Last();
            ///pdf文档页面尺寸设置为A4
            Rectangle pageSize = new Rectangle(PageSize.A4);

            // Rotate turns A4 into landscape, which gives room for the 16 columns.
            pageSize = pageSize.Rotate();
            Document doc = null;

            /// 最终生成pdf 保存位置定义
            string path = string.Empty;
            // The 3-digit random suffix keeps repeated exports of one match number from
            // overwriting each other. FileMode.Create still replaces the file if a suffix happens
            // to repeat.
            string strRandom = Utils.GenerateRandomNumber(3);
            // This runs before the try. A null savePath is not equal to "", so Path.Combine
            // receives null and throws an ArgumentNullException straight to the caller.
            path = Path.Combine(savePath == "" ? System.Environment.CurrentDirectory + @"\MatchLog\" : savePath,
                                logMatch.matchNumber + "_"+ strRandom + ".pdf");
            // Everything from creating the document to closing it is inside one try. A failure
            // part way through is logged, and the path is still returned.
            try
            {
                /// PdfPTable创建表格准备好，列数16 宽度正好是A4纸比较合适的页面宽度数字
                doc = new Document(pageSize, 10, 10, 10, 10);

                // The folder (savePath, or \MatchLog under the current directory when savePath is
                // empty) must already exist, or opening the stream throws and the error is logged.
                PdfWriter.GetInstance(doc, new FileStream(path, FileMode.Create));

                // Add calls need an open document, so Open has to come after PdfWriter.GetInstance
                // and before the first Add.
                doc.Open();

                ///字体选用系统自带的宋体
                BaseFont bfSong = BaseFont.CreateFont(@"C:\WINDOWS\Fonts\simsun.ttc,1", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                ///定义标题字体为黑色，不加粗
                Font fontTitle = new Font(bfSong, 15, Font.NORMAL, new BaseColor(0, 0, 0));
                ///定义标题字体为黑色，加粗，字号加大
                Font fontTitle1 = new Font(bfSong, 20, Font.BOLD, new BaseColor(0, 0, 0));
                ///定义内容字体为黑色，不加粗
                Font fontContent = new Font(bfSong, 13, Font.NORMAL, new BaseColor(0, 0, 0));

                // Blue (0, 96, 255) and red (255, 0, 102) at size 16 colour the hit and point
                // text, so each side reads in its own colour.
                Font blueTitle = new Font(bfSong, 16, Font.NORMAL, new BaseColor(0, 96, 255));
                Font redTitle = new Font(bfSong, 16, Font.NORMAL, new BaseColor(255, 0, 102));
                // The logo is read from Images under the current directory. A missing file throws
                // into the catch, and no table rows are written.
                Image tpic = Image.GetInstance(System.Environment.CurrentDirectory + "//Images//golden-logo.png");

                //指定图像的高度和宽在PDF
                tpic.ScaleToFit(300F, 150F);
                // ScaleToFit(300, 150) keeps the aspect ratio inside a 300 by 150 point box.
                tpic.Alignment = Image.ALIGN_CENTER;

                // Both the logo cell and the title cell have border width 0, so the title row has
                // no lines. HorizontalAlignment 0 is Element.ALIGN_LEFT.
                PdfPCell imageCell = new PdfPCell(tpic) { BorderWidth = 0f };
                imageCell.HorizontalAlignment = 0;
                imageCell.VerticalAlignment = 1;
                // The title text is fixed English and uses the 20-point bold font.
                PdfPCell title = new PdfPCell(new Phrase("Match Log", fontTitle1)) { BorderWidth = 0f };

                title.HorizontalAlignment = 0;

                title.VerticalAlignment = 5;
                title.FixedHeight = 30f;
                // With no widths set, the two columns are equal, so the logo fills the left half
                // and the title the right half.
                var titleTable = new PdfPTable(2)
                {
                    WidthPercentage = 100f //把表格画为文档宽度
                };

                titleTable.DefaultCell.BorderWidth = 0f;
                titleTable.AddCell(imageCell);
                titleTable.AddCell(title);
                doc.Add(titleTable);


                // Header1 is a Paragraph and Header2 to Header4 are Phrases. All four become rows
                // of the one-column table below.
                Paragraph Header1 = new Paragraph(" Match Number: ", fontTitle);
                Header1.Add(new Phrase(logMatch.matchNumber, fontTitle));
                Header1.Add(new Phrase("      "));
                Header1.Add(new Phrase(" Phase: ", fontTitle));
                Header1.Add(new Phrase(logMatch.phase, fontTitle));
                Header1.Add(new Phrase("      "));
                Header1.Add(new Phrase(" Body Level: ", fontTitle));
                Header1.Add(new Phrase( logMatch.bodyLevel.ToString(), fontTitle));
                Header1.Add(new Phrase("      "));
                Header1.Add(new Phrase(" Head Level: ", fontTitle));
                Header1.Add(new Phrase(logMatch.headLevel.ToString(), fontTitle));
                Header1.Add(new Phrase("      "));
                Header1.Add(new Phrase(" Punch Level: ", fontTitle));
                Header1.Add(new Phrase(logMatch.punchHitLevel.ToString(), fontTitle));

                Header1.SpacingAfter = 12f;

                Phrase Header2 = new Phrase(" Weight division: ", fontTitle);
                Header2.Add(new Phrase(logMatch.weight, fontTitle));

                Header2.Add(new Phrase("      "));
                Header2.Add(new Phrase(" Max Gam-Jeom: ", fontTitle));
                Header2.Add(new Phrase(logMatch.maxGamJeom, fontTitle));

                Phrase Header3 = new Phrase(" Blue Player: ", fontTitle);
                Header3.Add(new Phrase(logMatch.blueAthleteName + " (" + logMatch.blueAthleteFlag + ")", fontTitle));
                Header3.Add(new Phrase("      "));
                Header3.Add(new Phrase(" Red Player: ", fontTitle));
                Header3.Add(new Phrase(logMatch.redAthleteName + " (" + logMatch.redAthleteFlag + ")", fontTitle));


                Phrase Header4 = new Phrase(" Start time: ", fontTitle);
                Header4.Add(new Phrase(logMatch.matchStartTime, fontTitle));
                Header4.Add(new Phrase("      "));
                Header4.Add(new Phrase(" End time: ", fontTitle));
                Header4.Add(new Phrase(logMatch.matchEndTime, fontTitle));


                var HeaderTable = new PdfPTable(1)
                {
                    WidthPercentage = 100f //把表格画为文档宽度
                };

                // AddCell with a Phrase builds its cell from DefaultCell, so the zero border width
                // set here applies to all four header rows.
                HeaderTable.DefaultCell.BorderWidth = 0f;
                HeaderTable.AddCell(Header1);
                HeaderTable.AddCell(Header2);
                HeaderTable.AddCell(Header3);
                HeaderTable.AddCell(Header4);
                // The header block is added before the main table, so it appears once, at the top
                // of the first page.
                doc.Add(HeaderTable);

                PdfPTable table = new PdfPTable(16)
                {

                    WidthPercentage = 98f //把表格画为文档宽度
                };

                //定义每一列的宽度
                int[] widths = new int[] { 130, 130, 315, 130, 130, 130, 130, 130, 130, 130, 130, 130, 130, 130, 130, 130 };
                // The widths are relative. They sum to 15 × 130 + 315 = 2265. Landscape A4 is 842
                // points wide, 822 after the 10-point margins, and 98% of that is about 805.6, so
                // a 130 column is about 46 points and the 315 column about 112.
                table.SetWidths(widths);


                // DefaultCell padding and border apply to cells the table builds itself, such as
                // the nested tables added below. PdfPCell objects passed to AddCell keep their own
                // settings.
                table.DefaultCell.Padding = 1;
                table.DefaultCell.BorderWidth = 1;
                var logMatch1 = Utils.ListToDataTable(matchLogDataList);

                // Two copies are made. dataList loses columns for display, while logMatch1 keeps
                // every column, so the indexes 18, 19 and 20 below refer to the full column order.
                var dataList = Utils.ListToDataTable(matchLogDataList); //QLite类转为DataTable
                // These names must match the column names that ListToDataTable produces from
                // MatchLogData's members. A renamed member needs the same change here.
                string[] del_Column_name = { "SystemTime" /*系统时间*/, "JudgeCornerRadius" /*获胜圈变量圆角设置值*/, "JudgeBackground" /*获胜圈变量背景设置值*/
                                             , "RedHitImagePath" /*红色图标项数据*/, "BlueHitImagePath" /*蓝色图标项数据*/, "RedGameJeomVal" /*红方犯规扣分值*/
                                             , "BlueGameJeomVal" /*蓝方犯规扣分值*/, "BluePoint" /*蓝方技术分*/, "RedPoint" /*红方技术分*/
                                             , "Hit" /*击打描述项数据*/, "Value"/*数据状态*/ };  //不需要显示的列
                // 11 columns are removed. What remains must be exactly 16 to fit PdfPTable(16).
                // Remove throws if a named column is missing from MatchLogData.
                for (int i = 0; i < del_Column_name.Length; i++)
                {
                    dataList.Columns.Remove(del_Column_name[i]);
                }

                ///列表头字段
                table.DefaultCell.BackgroundColor = BaseColor.LightGray;
                PdfPCell cell = null;
                // Header cells print the raw column names, such as Round and TYPE, in the 15-point
                // title font with top and bottom borders.
                foreach (DataColumn row in dataList.Columns)
                {
                    cell = new PdfPCell(new Phrase(row.ColumnName, fontTitle))
                    {
                        Border = 3
                    };
                    table.AddCell(cell);
                }


                // HeaderRows is not set, so when the table runs onto later pages the column names
                // appear only at the top of the first one.
                for (int i = 0; i < dataList.Rows.Count; i++)
                {
                    // After removal, column 2 holds the event type: SystemTime is gone, leaving
                    // Round at 0, RoundTime at 1 and TYPE at 2.
                    string state = dataList.Rows[i][2].ToString();
                    // Exactly one cell must be added for each j, sixteen per row. Otherwise every
                    // later cell moves into the wrong column.
                    for (int j = 0; j < dataList.Columns.Count; j++)
                    {
                        // Only cells holding "Visible" get an icon or mark. Other cells print
                        // their text, with "Collapsed" shown as blank.
                        if (dataList.Rows[i][j].ToString() == "Visible")
                        {
                            // A Visible cell renders by the row's TYPE, not by its column, so a
                            // row with two Visible columns, such as a hit slot and a point badge,
                            // shows the same content twice. Every TYPE that can make a column
                            // Visible needs a case here. A Visible cell with no matching case adds
                            // nothing, and the rest of the table shifts left by one column.
                            switch (state)
                            {
                                case "BLUE_JUDGE_HEAD_TECH":
                                case "BLUE_JUDGE_TECH":
                                case "BLUE_JUDGE_BODY_TECH":
                                case "BLUE_JUDGE_BODY_S_TECH":
                                case "BLUE_JUDGE_BODY_T_TECH":
                                    table.AddCell(CreateCellImage("//Images//NewImages//bluejishu.png", 8f, 8f));
                                    break;
                                case "RED_JUDGE_HEAD_TECH":
                                case "RED_JUDGE_TECH":
                                case "RED_JUDGE_BODY_TECH":
                                case "RED_JUDGE_BODY_S_TECH":
                                case "RED_JUDGE_BODY_T_TECH":
                                    table.AddCell(CreateCellImage("//Images//NewImages//redjishu.png", 8f, 8f));
                                    break;
                                case "BLUE_JUDGE_PUNCH":
                                    table.AddCell(CreateCellImage("//Images//NewImages//BluePunch.png", 8f, 8f));
                                    break;
                                case "RED_JUDGE_PUNCH":
                                    table.AddCell(CreateCellImage("//Images//NewImages//redquan.png", 8f, 8f));
                                    break;
                                case "BLUE_RIGHTFOOT_HEAD_HIT":
                                case "BLUE_LEFTFOOT_HEAD_HIT":
                                case "BLUE_HEAD_HIT":
                                    // Hit rows put a two-column nested table into the cell, with
                                    // the icon on the left and, on the right, column 20 of the
                                    // full table in the side's colour.
                                    PdfPCell blueHeadImageCell = CreateCellImage("//Images//NewImages//Helmetlogo.png", 8f, 8f);
                                    blueHeadImageCell.BorderColor = BaseColor.Blue;
                                    blueHeadImageCell.VerticalAlignment = 5;
                                    blueHeadImageCell.BorderWidth = 0f;
                                    blueHeadImageCell.Padding = 0f;
                                    PdfPCell blueHeadTextCell = new PdfPCell(new Phrase(logMatch1.Rows[i][20].ToString(), blueTitle));
                                    blueHeadTextCell.BorderColor = BaseColor.Blue;
                                    blueHeadTextCell.VerticalAlignment = 5;
                                    blueHeadTextCell.BorderWidth = 0f;
                                    blueHeadTextCell.Padding = 0f;
                                    // PdfPTable(2) with no widths splits the cell evenly between
                                    // the icon and the text.
                                    PdfPTable blueHeadTable = new PdfPTable(2);
                                    blueHeadTable.DefaultCell.BorderWidth = 1f;
                                    blueHeadTable.DefaultCell.BorderColor = BaseColor.Blue;
                                    blueHeadTable.HorizontalAlignment = 1;
                                    blueHeadTable.DefaultCell.Border = 0;
                                    blueHeadTable.AddCell(blueHeadImageCell);
                                    blueHeadTable.AddCell(blueHeadTextCell);
                                    // The nested table fills exactly one of the sixteen cells in
                                    // the row, so the column count stays intact.
                                    table.AddCell(blueHeadTable);
                                    break;

                                case "BLUE_RIGHTFOOT_BODY_HIT":
                                case "BLUE_LEFTFOOT_BODY_HIT":
                                case "BLUE_BODY_HIT":
                                    PdfPCell blueBodyImageCell = CreateCellImage("//Images//NewImages//trunklogobl.png", 8f, 8f);
                                    blueBodyImageCell.BorderColor = BaseColor.Blue;
                                    blueBodyImageCell.VerticalAlignment = 5;
                                    blueBodyImageCell.PaddingTop = 4f;
                                    blueBodyImageCell.BorderWidth = 0f;
                                    PdfPCell blueBodyTextCell = new PdfPCell(new Phrase(logMatch1.Rows[i][20].ToString(), blueTitle));
                                    blueBodyTextCell.BorderColor = BaseColor.Blue;
                                    blueBodyTextCell.VerticalAlignment = 5;
                                    blueBodyTextCell.BorderWidth = 0f;
                                    PdfPTable blueBodyTable = new PdfPTable(2);
                                    blueBodyTable.DefaultCell.BorderWidth = 0f;
                                    blueBodyTable.HorizontalAlignment = 1;
                                    blueBodyTable.AddCell(blueBodyImageCell);
                                    blueBodyTable.AddCell(blueBodyTextCell);
                                    table.AddCell(blueBodyTable);
                                    break;
                                case "BLUE_PUNCH_HIT":
                                    // Punch hits use /Images/punch.png for both sides, so only the
                                    // text colour tells blue from red.
                                    PdfPCell bluePunchImageCell = CreateCellImage("//Images//punch.png", 8f, 8f);
                                    bluePunchImageCell.BorderColor = BaseColor.Blue;
                                    bluePunchImageCell.VerticalAlignment = 5;
                                    bluePunchImageCell.PaddingTop = 4f;
                                    bluePunchImageCell.BorderWidth = 0f;
                                    PdfPCell bluePunchTextCell = new PdfPCell(new Phrase(logMatch1.Rows[i][20].ToString(), blueTitle));
                                    bluePunchTextCell.BorderColor = BaseColor.Blue;
                                    bluePunchTextCell.VerticalAlignment = 5;
                                    bluePunchTextCell.PaddingTop = 4f;
                                    PdfPTable bluePunchTable = new PdfPTable(2);
                                    bluePunchTable.DefaultCell.BorderWidth = 0f;
                                    bluePunchTable.HorizontalAlignment = 1;
                                    bluePunchTable.AddCell(bluePunchImageCell);
                                    bluePunchTable.AddCell(bluePunchTextCell);
                                    table.AddCell(bluePunchTable);
                                    break;
                                case "RED_RIGHTFOOT_HEAD_HIT":
                                case "RED_LEFTFOOT_HEAD_HIT":
                                case "RED_HEAD_HIT":
                                    PdfPCell redHeadImageCell = CreateCellImage("//Images//NewImages//Helmetlogored.png", 8f, 8f);
                                    redHeadImageCell.BorderColor = BaseColor.Red;
                                    redHeadImageCell.VerticalAlignment = 5;
                                    redHeadImageCell.BorderWidth = 0f;
                                    PdfPCell redHeadTextCell = new PdfPCell(new Phrase(logMatch1.Rows[i][20].ToString(), redTitle));
                                    redHeadTextCell.BorderColor = BaseColor.Red;
                                    redHeadTextCell.VerticalAlignment = 5;
                                    redHeadTextCell.BorderWidth = 0f;
                                    PdfPTable redHeadTable = new PdfPTable(2);
                                    redHeadTable.DefaultCell.BorderWidth = 0f;
                                    redHeadTable.HorizontalAlignment = 1;
                                    redHeadTable.AddCell(redHeadImageCell);
                                    redHeadTable.AddCell(redHeadTextCell);
                                    table.AddCell(redHeadTable);
                                    break;
                                case "RED_RIGHTFOOT_BODY_HIT":
                                case "RED_LEFTFOOT_BODY_HIT":
                                case "RED_BODY_HIT":
                                    PdfPCell redBodyImageCell = CreateCellImage("//Images//NewImages//trunklogo.png", 8f, 8f);
                                    redBodyImageCell.BorderColor = BaseColor.Red;
                                    redBodyImageCell.PaddingTop = 4f;
                                    redBodyImageCell.VerticalAlignment = 5;
                                    redBodyImageCell.BorderWidth = 0f;
                                    PdfPCell redBodyTextCell = new PdfPCell(new Phrase(logMatch1.Rows[i][20].ToString(), redTitle));
                                    redBodyTextCell.BorderColor = BaseColor.Red;
                                    redBodyTextCell.VerticalAlignment = 5;
                                    redBodyTextCell.BorderWidth = 0f;
                                    PdfPTable redBodyTable = new PdfPTable(2);
                                    redBodyTable.DefaultCell.BorderWidth = 0f;
                                    redBodyTable.HorizontalAlignment = 1;
                                    redBodyTable.AddCell(redBodyImageCell);
                                    redBodyTable.AddCell(redBodyTextCell);
                                    table.AddCell(redBodyTable);
                                    break;
                                case "RED_PUNCH_HIT":
                                    PdfPCell redPunchImageCell = CreateCellImage("//Images//punch.png", 8f, 8f);
                                    redPunchImageCell.BorderColor = BaseColor.Red;
                                    redPunchImageCell.PaddingTop = 4f;
                                    redPunchImageCell.VerticalAlignment = 5;
                                    redPunchImageCell.BorderWidth = 0f;
                                    PdfPCell redPunchTextCell = new PdfPCell(new Phrase(logMatch1.Rows[i][20].ToString(), redTitle));
                                    redPunchTextCell.BorderColor = BaseColor.Red;
                                    redPunchTextCell.VerticalAlignment = 5;
                                    PdfPTable redPunchTable = new PdfPTable(2);
                                    redPunchTable.DefaultCell.BorderWidth = 0f;
                                    redPunchTable.HorizontalAlignment = 1;
                                    redPunchTable.AddCell(redPunchImageCell);
                                    redPunchTable.AddCell(redPunchTextCell);
                                    table.AddCell(redPunchTable);
                                    break;
                                case "RED_VIDEO_REQUEST":
                                case "BLUE_VIDEO_REQUEST":
                                    // Video events show only an icon, shared by both sides, with
                                    // no text beside it.
                                    table.AddCell(CreateCellImage("//Images//NewImages//shenyi.png", 8f, 8f));
                                    break;
                                case "RED_VIDEO_REQUEST_OUT":
                                case "BLUE_VIDEO_REQUEST_OUT":
                                    table.AddCell(CreateCellImage("//Images//NewImages//cha.png", 8f, 8f));
                                    break;
                                case "RED_VIDEO_QUOTA_CHANGED":
                                case "BLUE_VIDEO_QUOTA_CHANGED":
                                    table.AddCell(CreateCellImage("//Images//NewImages//yuan.png", 8f, 8f));
                                    break;
                                case "BLUE_ADD_GAME_JEON":
                                    // In column 14, a blue game-jeom row shows the count "1" in
                                    // red. In every other visible column it shows a blue "+".
                                    if (j == 14)
                                    {
                                        // The "1" here, and the "2" for a double gam jeom, are
                                        // fixed strings and are not read from the row.
                                        cell = new PdfPCell(new Phrase("1", redTitle));
                                        cell.BorderColor = BaseColor.Red;
                                        cell.BorderWidthLeft = 1f;
                                        cell.BorderWidthRight = 1f;
                                        cell.BorderWidthTop = 1f;
                                        cell.HorizontalAlignment = 1;
                                        cell.BorderWidthBottom = 1f;
                                        cell.BorderWidth = 0f;
                                        cell.Padding = 10f;
                                        table.AddCell(cell);
                                    }
                                    else
                                    {
                                        // The other visible columns of an add row get "+" in the
                                        // acting side's own colour, with padding 10 on every side.
                                        cell = new PdfPCell(new Phrase("+", blueTitle));
                                        cell.BorderColor = BaseColor.Blue;
                                        cell.BorderWidthLeft = 1f;
                                        cell.BorderWidthRight = 1f;
                                        cell.BorderWidthTop = 1f;
                                        cell.BorderWidthBottom = 1f;
                                        cell.BorderWidth = 0f;
                                        cell.VerticalAlignment = 5;
                                        cell.HorizontalAlignment = 1;
                                        cell.Padding = 10f;
                                        table.AddCell(cell);
                                    }
                                    break;

                                case "RED_ADD_GAME_JEON":
                                    // Column 8 is the mirror case: a red game-jeom row shows "1"
                                    // in blue there.
                                    if (j == 8)
                                    {
                                        cell = new PdfPCell(new Phrase("1", blueTitle));
                                        cell.BorderColor = BaseColor.Blue;
                                        cell.BorderWidthLeft = 1f;
                                        cell.BorderWidthRight = 1f;
                                        cell.BorderWidthTop = 1f;
                                        cell.BorderWidthBottom = 1f;
                                        cell.HorizontalAlignment = 1;
                                        cell.Padding = 10f;
                                        table.AddCell(cell);
                                    }
                                    else
                                    {
                                        cell = new PdfPCell(new Phrase("+", redTitle));
                                        cell.BorderColor = BaseColor.Red;
                                        cell.BorderWidthLeft = 1f;
                                        cell.BorderWidthRight = 1f;
                                        cell.BorderWidthTop = 1f;
                                        cell.BorderWidthBottom = 1f;
                                        cell.VerticalAlignment = 5;
                                        cell.HorizontalAlignment = 1;
                                        cell.Padding = 10f;
                                        table.AddCell(cell);
                                    }
                                    break;

                                case "BLUE_REMOVE_GAME_JEON":
                                    // Remove events print "-" in every visible column of the row.
                                    // There is no count column for them.
                                    cell = new PdfPCell(new Phrase("-", blueTitle));
                                    cell.BorderColor = BaseColor.Blue;
                                    cell.BorderWidthLeft = 1f;
                                    cell.BorderWidthRight = 1f;
                                    cell.BorderWidthTop = 1f;
                                    cell.BorderWidthBottom = 1f;
                                    cell.VerticalAlignment = 5;
                                    cell.HorizontalAlignment = 1;
                                    cell.Padding = 10f;
                                    table.AddCell(cell);
                                    break;

                                case "RED_REMOVE_GAME_JEON":
                                    cell = new PdfPCell(new Phrase("-", redTitle));
                                    cell.BorderColor = BaseColor.Red;
                                    cell.BorderWidthLeft = 1f;
                                    cell.BorderWidthRight = 1f;
                                    cell.BorderWidthTop = 1f;
                                    cell.BorderWidthBottom = 1f;
                                    cell.VerticalAlignment = 5;
                                    cell.HorizontalAlignment = 1;
                                    cell.Padding = 10f;
                                    table.AddCell(cell);
                                    break;

                                case "BLUE_ADD_DOUBLE_GAM_JEOM":
                                    if (j == 14)
                                    {
                                        cell = new PdfPCell(new Phrase("2", redTitle));
                                        cell.BorderColor = BaseColor.Red;
                                        cell.BorderWidthLeft = 1f;
                                        cell.BorderWidthRight = 1f;
                                        cell.BorderWidthTop = 1f;
                                        cell.HorizontalAlignment = 1;
                                        cell.BorderWidthBottom = 1f;
                                        cell.BorderWidth = 0f;
                                        cell.Padding = 10f;
                                        table.AddCell(cell);
                                    }
                                    else
                                    {
                                        cell = new PdfPCell(new Phrase("+", blueTitle));
                                        cell.BorderColor = BaseColor.Blue;
                                        cell.BorderWidthLeft = 1f;
                                        cell.BorderWidthRight = 1f;
                                        cell.BorderWidthTop = 1f;
                                        cell.BorderWidthBottom = 1f;
                                        cell.BorderWidth = 0f;
                                        cell.VerticalAlignment = 5;
                                        cell.HorizontalAlignment = 1;
                                        cell.Padding = 10f;
                                        table.AddCell(cell);
                                    }
                                    break;

                                case "RED_ADD_DOUBLE_GAM_JEOM":
                                    if (j == 8)
                                    {
                                        cell = new PdfPCell(new Phrase("2", blueTitle));
                                        cell.BorderColor = BaseColor.Blue;
                                        cell.BorderWidthLeft = 1f;
                                        cell.BorderWidthRight = 1f;
                                        cell.BorderWidthTop = 1f;
                                        cell.BorderWidthBottom = 1f;
                                        cell.HorizontalAlignment = 1;
                                        cell.Padding = 10f;
                                        table.AddCell(cell);
                                    }
                                    else
                                    {
                                        cell = new PdfPCell(new Phrase("+", redTitle));
                                        cell.BorderColor = BaseColor.Red;
                                        cell.BorderWidthLeft = 1f;
                                        cell.BorderWidthRight = 1f;
                                        cell.BorderWidthTop = 1f;
                                        cell.BorderWidthBottom = 1f;
                                        cell.VerticalAlignment = 5;
                                        cell.HorizontalAlignment = 1;
                                        cell.Padding = 10f;
                                        table.AddCell(cell);
                                    }
                                    break;

                                case "BLUE_REMOVE_DOUBLE_GAM_JEOM":
                                    cell = new PdfPCell(new Phrase("-", blueTitle));
                                    cell.BorderColor = BaseColor.Blue;
                                    cell.BorderWidthLeft = 1f;
                                    cell.BorderWidthRight = 1f;
                                    cell.BorderWidthTop = 1f;
                                    cell.BorderWidthBottom = 1f;
                                    cell.VerticalAlignment = 5;
                                    cell.HorizontalAlignment = 1;
                                    cell.Padding = 10f;
                                    table.AddCell(cell);
                                    break;

                                case "RED_REMOVE_DOUBLE_GAM_JEOM":
                                    cell = new PdfPCell(new Phrase("-", redTitle));
                                    cell.BorderColor = BaseColor.Red;
                                    cell.BorderWidthLeft = 1f;
                                    cell.BorderWidthRight = 1f;
                                    cell.BorderWidthTop = 1f;
                                    cell.BorderWidthBottom = 1f;
                                    cell.VerticalAlignment = 5;
                                    cell.HorizontalAlignment = 1;
                                    cell.Padding = 10f;
                                    table.AddCell(cell);
                                    break;

                                case "BLUE_HEAD_POINT":
                                case "BLUE_BODY_POINT":
                                case "BLUE_BODY_TECH_POINT":
                                case "BLUE_HEAD_TECH_POINT":
                                case "BLUE_PUNCH_POINT":
                                case "BLUE_BODY_T_TECH_POINT":
                                case "BLUE_BODY_S_TECH_POINT":
                                    // Point events print the value from column 18 (blue) or 19
                                    // (red) of the unreduced table.
                                    cell = new PdfPCell(new Phrase(logMatch1.Rows[i][18].ToString(), blueTitle));
                                    cell.BorderColor = BaseColor.Blue;
                                    cell.BorderWidthLeft = 1f;
                                    cell.HorizontalAlignment = 1;
                                    cell.BorderWidthRight = 1f;
                                    cell.BorderWidthTop = 1f;
                                    cell.BorderWidthBottom = 1f;
                                    cell.Padding = 10f;
                                    table.AddCell(cell);
                                    break;

                                case "RED_BODY_POINT":
                                case "RED_HEAD_POINT":
                                case "RED_BODY_TECH_POINT":
                                case "RED_HEAD_TECH_POINT":
                                case "RED_PUNCH_POINT":
                                case "RED_BODY_T_TECH_POINT":
                                case "RED_BODY_S_TECH_POINT":
                                    cell = new PdfPCell(new Phrase(logMatch1.Rows[i][19].ToString(), redTitle));
                                    cell.BorderColor = BaseColor.Red;
                                    cell.BorderWidthLeft = 1f;
                                    cell.HorizontalAlignment = 1;
                                    cell.BorderWidthRight = 1f;
                                    cell.BorderWidthTop = 1f;
                                    cell.BorderWidthBottom = 1f;
                                    cell.Padding = 10f;
                                    table.AddCell(cell);
                                    break;
                            }
                        }
                        else
                        {
                            // Empty cells in columns 3 to 8 are given blue borders and columns 9
                            // to 14 red ones, so each side reads as a block. Cells outside those
                            // ranges print plain text.
                            if (j >= 3 && j <= 8)
                            {
                                // Blank blue-side cells have a fixed height of 40 and no text.
                                cell = new PdfPCell();
                                cell.FixedHeight = 40f;
                                cell.BorderColor = BaseColor.Blue;
                                cell.BorderWidthLeft = 1f;
                                cell.BorderWidthRight = 1f;
                                cell.BorderWidthTop = 1f;
                                cell.BorderWidthBottom = 1f;
                                cell.BorderWidth = 0f;
                                table.AddCell(cell);
                            }
                            else if (j >= 9 && j <= 14)
                            {
                                // Blank red-side cells mirror the blue ones, with red borders.
                                cell = new PdfPCell();
                                cell.FixedHeight = 40f;
                                cell.BorderColor = BaseColor.Red;
                                cell.BorderWidthLeft = 1f;
                                cell.BorderWidthRight = 1f;
                                cell.BorderWidthTop = 1f;
                                cell.BorderWidthBottom = 1f;
                                cell.BorderWidth = 0f;
                                table.AddCell(cell);
                            }
                            else
                            {
                                // FixedHeight 40 gives every text row the same height whatever its
                                // content.
                                cell = new PdfPCell(new Phrase(dataList.Rows[i][j].ToString() == "Collapsed" ? "" : dataList.Rows[i][j].ToString(), fontContent))
                                {
                                    Border = 3

                                };
                                // Columns 0 to 2 and 15 print their text, and only "Collapsed" is
                                // blanked, so Round, RoundTime and TYPE appear as stored.
                                cell.FixedHeight = 40f;
                                table.AddCell(cell);
                            }
                        }
                    }
                }



                // The table is added in one go after every row has been built. A failure in any
                // row leaves the document without the table.
                doc.Add(table);
                // Close finishes the PDF and writes it out through the FileStream. The file is not
                // a complete PDF until this has run.
                doc.Close();
            }
            catch (Exception ok)
            {
                // Errors from file access, fonts, images or table building are logged here and are
                // not rethrown.
                Log.Error(ok.GetError());
            }

            // The path is built before the try, so it is returned whether or not the file was
            // written.
            return path;
        }

        /// <summary>
        /// Builds the report from the live match config instead of a stored match record, and
        /// returns the path of the file it wrote.
        /// </summary>
        public static string CreateReportMatchLogPdf( string savePath, List<SQLiteParameter[]> qLites, List<MatchLogData> matchLogDataList)
        {
            // A null newMatchConfig makes the file name line below, which runs before the try,
            // throw straight to the caller, before config is used inside the try.
            var config = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            ///pdf文档页面尺寸设置为A4
            Rectangle pageSize = new Rectangle(PageSize.A4);

            // 横向展示
            pageSize = pageSize.Rotate();
            Document doc = null;

            /// 最终生成pdf 保存位置定义
            string path = string.Empty;
            string strRandom = Utils.GenerateRandomNumber(3);
            // The file name is the match number, an underscore, a 3-digit random number and .pdf.
            // The folder (savePath, or MatchLog when empty) must already exist.
            path = Path.Combine(savePath == "" ? System.Environment.CurrentDirectory + @"\MatchLog\" : savePath,
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.MatchNumber + "_" + strRandom + ".pdf");
            try
            {
                /// PdfPTable创建表格准备好，列数16 宽度正好是A4纸比较合适的页面宽度数字
                doc = new Document(pageSize, 10, 10, 10, 10);

                PdfWriter.GetInstance(doc, new FileStream(path, FileMode.Create));

                doc.Open();

                ///字体选用系统自带的宋体
                BaseFont bfSong = BaseFont.CreateFont(@"C:\WINDOWS\Fonts\simsun.ttc,1", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                ///定义标题字体为黑色，不加粗
                Font fontTitle = new Font(bfSong, 15, Font.NORMAL, new BaseColor(0, 0, 0));
                // Only two fonts are needed here, because the hit, game-jeom and point cells come
                // from CreateCellText with its own 9-point font.
                Font fontContent = new Font(bfSong, 13, Font.NORMAL, new BaseColor(0, 0, 0));

                // The logo is added directly to the document at its natural size, with no scaling
                // or alignment. The other overload puts its logo in a two-column title row
                // instead.
                Image tpic = Image.GetInstance(System.Environment.CurrentDirectory + @"//Images//logo3.png");

                //添加图像 
                doc.Add(tpic);

                /// 对应页面的表头数据获取
                Paragraph Header1 = new Paragraph(" Match Number: ", fontTitle);
                Header1.Add(new Phrase(config.MatchNumber, fontTitle));
                Header1.Add(new Phrase("      "));
                Header1.Add(new Phrase(" Phase: ", fontTitle));
                Header1.Add(new Phrase(config.Phase, fontTitle));
                Header1.Add(new Phrase("      "));
                Header1.Add(new Phrase(" Body Hit Level: ", fontTitle));
                Header1.Add(new Phrase(config.BodyLevel.ToString(), fontTitle));
                Header1.Add(new Phrase("      "));
                Header1.Add(new Phrase(" Head Hit Level: ", fontTitle));
                Header1.Add(new Phrase(config.HeadLevel.ToString(), fontTitle));
                Header1.Add(new Phrase("      "));
                Header1.Add(new Phrase(" Punch Hit Level: ", fontTitle));
                Header1.Add(new Phrase(config.PunchHitLevel.ToString(), fontTitle));

                Header1.SpacingAfter = 12f;

                Phrase Header2 = new Phrase(" Weight division: ", fontTitle);
                Header2.Add(new Phrase(config.WeightDivision, fontTitle));

                Header2.Add(new Phrase("      "));
                Header2.Add(new Phrase(" Max Gam-Jeom: ", fontTitle));
                // Max Gam-Jeom comes from the rules points, not from the match config.
                Header2.Add(new Phrase(MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom.ToString(), fontTitle));


                Phrase Header3 = new Phrase(" Blue Player: ", fontTitle);
                Header3.Add(new Phrase(config.BlueAthletes.AthletesName + " (" + config.BlueAthletes.FlagName + ")", fontTitle));
                Header3.Add(new Phrase("      "));
                Header3.Add(new Phrase(" Red Player: ", fontTitle));
                Header3.Add(new Phrase(config.RedAthletes.AthletesName + " (" + config.RedAthletes.FlagName + ")", fontTitle));


                Phrase Header4 = new Phrase(" Start time: ", fontTitle);
                Header4.Add(new Phrase(config.MatchStartTime.ToString(), fontTitle));
                Header4.Add(new Phrase("      "));
                Header4.Add(new Phrase(" End time: ", fontTitle));
                Header4.Add(new Phrase(config.MatchEndTime.ToString(), fontTitle));


                var HeaderTable = new PdfPTable(1)
                {
                    WidthPercentage = 100f //把表格画为文档宽度
                };

                // When IsTotalScore is true, no result line is added and the header table has four
                // rows. Otherwise the result line becomes its first row.
                HeaderTable.DefaultCell.BorderWidth = 0f;
                ///规则
                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore == false)
                {
                    string resultHeadText = "";
                    // Both the English value "Blue" and the Chinese value "青方" count as a blue
                    // win. Anything else is reported as a red win.
                    if (MainWindow.Winner == "Blue" || MainWindow.Winner == "青方")
                    {
                        // SUP gets the detailed score line. Any other MatchWinBy value is printed
                        // alone inside the brackets after the winner.
                        if (MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinBy == "SUP")
                        {
                            // The winner's numbers come first in each pair. Fouls are listed as
                            // the loser's GamJeomCount first, because fouls are counted against
                            // the side that committed them. Example: blue wins 2-1 in rounds while
                            // red has 3 gam-jeom and blue has 1, which gives 犯规 3-1.
                            resultHeadText = $" 获胜方青方（SUP）" +
                                     $"获胜局数 {MainWindow.blueWinRoundCount}-{MainWindow.redWinRoundCount}/" +
                                     $"总分 {MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.ToInt())}-" +
                                     $"{MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.ToInt())}/技术得分 {MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints)}-" +
                                     $"{MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints)}/犯规 {MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.GamJeomCount)}-{MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.GamJeomCount)}";
                        }
                        else
                        {
                            resultHeadText = $"获胜方青方（{MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinBy}）";
                        }
                    }
                    else
                    {
                        if (MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinBy == "SUP")
                        {
                            // The red text mirrors the blue one with each pair reversed, so the
                            // winner's figures come first. The foul pair here lists blue's
                            // GamJeomCount first.
                            resultHeadText = $" 获胜方红方（SUP）" +
                                     $"获胜局数 {MainWindow.redWinRoundCount}-{MainWindow.blueWinRoundCount}/" +
                                     $"总分 {MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.ToInt())}-" +
                                     $"{MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.ToInt())}/技术得分 {MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints)}-" +
                                     $"{MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.BodyTechSocres + r.HeadTechScores + r.techPoints)}/犯规 {MatchRoundRuleDetermineContext.Instance.blueList.Sum(r => r.GamJeomCount)}-{MatchRoundRuleDetermineContext.Instance.redList.Sum(r => r.GamJeomCount)}";
                        }
                        else
                        {
                            resultHeadText = $"获胜方红方（{MatchRoundRuleDetermineContext.Instance.matchResult.MatchWinBy}）";
                        }
                    }



                    // The result paragraph uses the same 15-point title font as the other header
                    // rows.
                    var resultHeader = new Paragraph(resultHeadText, fontTitle);
                    HeaderTable.AddCell(resultHeader);
                }
                // The four header rows follow the optional result line in a fixed order: match
                // number and levels, weight and gam-jeom, players, and then times.
                HeaderTable.AddCell(Header1);
                HeaderTable.AddCell(Header2);
                HeaderTable.AddCell(Header3);
                HeaderTable.AddCell(Header4);
                doc.Add(HeaderTable);
                //设置表格
                PdfPTable table = new PdfPTable(16)
                {

                    WidthPercentage = 98f //把表格画为文档宽度
                };

                //定义每一列的宽度
                int[] widths = new int[] { 130, 130, 315, 130, 130, 130, 130, 130, 130, 130, 130, 130, 130, 130, 130, 160 };
                // The relative widths sum to 14 × 130 + 315 + 160 = 2295, so the last column gets
                // about 7% of the table width, against about 5.7% for each 130 column.
                table.SetWidths(widths);


                table.DefaultCell.Padding = 1;
                table.DefaultCell.BorderWidth = 1;
                var logMatch1 = Utils.ListToDataTable(matchLogDataList);

                // The same reduction to 16 columns as the other overload. This copy sets the last
                // column wider, at 160.
                var dataList = Utils.ListToDataTable(matchLogDataList); //QLite类转为DataTable
                string[] del_Column_name = { "SystemTime" /*系统时间*/, "JudgeCornerRadius" /*获胜圈变量圆角设置值*/, "JudgeBackground" /*获胜圈变量背景设置值*/
                                             , "RedHitImagePath" /*红色图标项数据*/, "BlueHitImagePath" /*蓝色图标项数据*/, "RedGameJeomVal" /*红方犯规扣分值*/
                                             , "BlueGameJeomVal" /*蓝方犯规扣分值*/, "BluePoint" /*蓝方技术分*/, "RedPoint" /*红方技术分*/
                                             , "Hit" /*击打描述项数据*/, "Value"/*数据状态*/ };  //不需要显示的列
                for (int i = 0; i < del_Column_name.Length; i++)
                {
                    dataList.Columns.Remove(del_Column_name[i]);
                }
                ///列表头字段
                table.DefaultCell.BackgroundColor = BaseColor.LightGray;
                PdfPCell emptyCell = null;
                foreach (DataColumn row in dataList.Columns)
                {
                    emptyCell = new PdfPCell(new Phrase(row.ColumnName, fontTitle))
                    {
                        Border = 3
                    };
                    table.AddCell(emptyCell);
                }


                // As in the other overload, HeaderRows is not set, so the column names are not
                // repeated on later pages.
                for (int i = 0; i < dataList.Rows.Count; i++)
                {
                    // After the columns are removed, column 2 is the event type.
                    string state = dataList.Rows[i][2].ToString();
                    for (int j = 0; j < dataList.Columns.Count; j++)
                    {
                        // As in the other overload, a Visible cell renders by the row's TYPE. A
                        // TYPE without a case below adds no cell and shifts the rest of the table
                        // by one column.
                        if (dataList.Rows[i][j].ToString() == "Visible")
                        {
                            switch (state)
                            {
                                case "BLUE_JUDGE_HEAD_TECH":
                                case "BLUE_JUDGE_TECH":
                                case "BLUE_JUDGE_BODY_TECH":
                                case "RED_JUDGE_HEAD_TECH":
                                case "RED_JUDGE_TECH":
                                case "RED_JUDGE_BODY_TECH":
                                    // In this layout, the technical judge events of both sides
                                    // share one image, and so do both punch judge events.
                                    table.AddCell(CreateCellImage("//Images//NewImages//timg.jpg", 8f, 8f));
                                    break;
                                case "BLUE_JUDGE_PUNCH":
                                case "RED_JUDGE_PUNCH":
                                    table.AddCell(CreateCellImage("//Images//NewImages//timgh.jpg", 8f, 8f));
                                    break;
                                case "BLUE_RIGHTFOOT_HEAD_HIT":
                                case "BLUE_LEFTFOOT_HEAD_HIT":
                                case "BLUE_HEAD_HIT":
                                    // Hit cells in this layout are plain icons, with no value text
                                    // beside them.
                                    table.AddCell(CreateCellImage("//Images//NewImages//Helmetlogo.png", 8f, 8f));
                                    break;

                                case "BLUE_RIGHTFOOT_BODY_HIT":
                                case "BLUE_LEFTFOOT_BODY_HIT":
                                case "BLUE_BODY_HIT":
                                    table.AddCell(CreateCellImage("//Images//NewImages//trunklogobl.png", 8f, 8f));
                                    break;
                                case "RED_RIGHTFOOT_HEAD_HIT":
                                case "RED_LEFTFOOT_HEAD_HIT":
                                case "RED_HEAD_HIT":
                                    table.AddCell(CreateCellImage("//Images//NewImages//Helmetlogored.png", 8f, 8f));
                                    break;
                                case "RED_RIGHTFOOT_BODY_HIT":
                                case "RED_LEFTFOOT_BODY_HIT":
                                case "RED_BODY_HIT":
                                    table.AddCell(CreateCellImage("//Images//NewImages//trunklogo.png", 8f, 8f));
                                    break;
                                case "BLUE_PUNCH_HIT":
                                    table.AddCell(CreateCellImage("//Images//punch.png", 8f, 8f));
                                    break;
                                case "RED_PUNCH_HIT":
                                    table.AddCell(CreateCellImage("//Images//punch.png", 8f, 8f));
                                    break;
                                case "RED_VIDEO_REQUEST":
                                case "BLUE_VIDEO_REQUEST":
                                    table.AddCell(CreateCellImage("//Images//NewImages//shenyi.png", 8f, 8f));
                                    break;
                                case "RED_VIDEO_REQUEST_OUT":
                                case "BLUE_VIDEO_REQUEST_OUT":
                                    table.AddCell(CreateCellImage("//Images//NewImages//cha.png", 8f, 8f));
                                    break;
                                case "RED_VIDEO_QUOTA_CHANGED":
                                case "BLUE_VIDEO_QUOTA_CHANGED":
                                    table.AddCell(CreateCellImage("//Images//NewImages//yuan.png", 8f, 8f));
                                    break;
                                case "BLUE_ADD_GAME_JEON":
                                    // Column 14 shows the count for a blue game jeom, and column 8
                                    // for a red one. Other visible columns show "+" or "-" in the
                                    // side's own colour.
                                    if (j == 14)
                                    {
                                        // CreateCellText gives 9-point bold text. The count is
                                        // drawn in the other side's colour, as in the other
                                        // overload.
                                        table.AddCell(CreateCellText("1", System.Drawing.Color.Red));
                                    }
                                    else
                                    {
                                        // The other visible columns of an add row show "+" in the
                                        // acting side's colour.
                                        table.AddCell(CreateCellText("+", System.Drawing.Color.Blue));
                                    }
                                    break;

                                case "RED_ADD_GAME_JEON":
                                    if (j == 8)
                                    {
                                        table.AddCell(CreateCellText("1", System.Drawing.Color.Blue));
                                    }
                                    else
                                    {
                                        table.AddCell(CreateCellText("+", System.Drawing.Color.Red));
                                    }
                                    break;

                                case "BLUE_REMOVE_GAME_JEON":
                                    // Remove rows print "-" in every visible column, with no
                                    // count.
                                    table.AddCell(CreateCellText("-", System.Drawing.Color.Blue));
                                    break;

                                case "RED_REMOVE_GAME_JEON":
                                    table.AddCell(CreateCellText("-", System.Drawing.Color.Red));
                                    break;

                                case "BLUE_ADD_DOUBLE_GAM_JEOM":
                                    if (j == 14)
                                    {
                                        table.AddCell(CreateCellText("2", System.Drawing.Color.Red));
                                    }
                                    else
                                    {
                                        table.AddCell(CreateCellText("+", System.Drawing.Color.Blue));
                                    }
                                    break;

                                case "RED_ADD_DOUBLE_GAM_JEOM":
                                    if (j == 8)
                                    {
                                        table.AddCell(CreateCellText("2", System.Drawing.Color.Blue));
                                    }
                                    else
                                    {
                                        table.AddCell(CreateCellText("+", System.Drawing.Color.Red));
                                    }
                                    break;

                                case "BLUE_REMOVE_DOUBLE_GAM_JEOM":
                                    table.AddCell(CreateCellText("-", System.Drawing.Color.Blue));
                                    break;

                                case "RED_REMOVE_DOUBLE_GAM_JEOM":
                                    table.AddCell(CreateCellText("-", System.Drawing.Color.Red));
                                    break;



                                case "BLUE_HEAD_POINT":
                                    // BLUE_HEAD_POINT and RED_HEAD_POINT have their own cases, but
                                    // they produce the same cell as the grouped point types below.
                                    table.AddCell(CreateCellText(logMatch1.Rows[i][18].ToString(), System.Drawing.Color.Blue));
                                    break;

                                case "RED_HEAD_POINT":
                                    table.AddCell(CreateCellText(logMatch1.Rows[i][19].ToString(), System.Drawing.Color.Red));
                                    break;

                                case "BLUE_BODY_POINT":
                                case "BLUE_BODY_TECH_POINT":
                                case "BLUE_HEAD_TECH_POINT":
                                case "BLUE_PUNCH_POINT":
                                case "BLUE_BODY_T_TECH_POINT":
                                case "BLUE_BODY_S_TECH_POINT":
                                // In this layout, _S_/_T_ judge events print the side's points,
                                // taken from column 18 (blue) or 19 (red).
                                case "BLUE_JUDGE_BODY_T_TECH":
                                case "BLUE_JUDGE_BODY_S_TECH":
                                    table.AddCell(CreateCellText(logMatch1.Rows[i][18].ToString(), System.Drawing.Color.Blue));
                                    break;

                                case "RED_BODY_POINT":
                                case "RED_BODY_TECH_POINT":
                                case "RED_HEAD_TECH_POINT":
                                case "RED_PUNCH_POINT":
                                case "RED_BODY_T_TECH_POINT":
                                case "RED_BODY_S_TECH_POINT":
                                case "RED_JUDGE_BODY_T_TECH":
                                case "RED_JUDGE_BODY_S_TECH":
                                    table.AddCell(CreateCellText(logMatch1.Rows[i][19].ToString(), System.Drawing.Color.Red));
                                    break;
                            }
                        }
                        else
                        {
                            // All cells without "Visible" are drawn the same way on both sides,
                            // with "Collapsed" printed as blank.
                            emptyCell = new PdfPCell(new Phrase(dataList.Rows[i][j].ToString() == "Collapsed" ? "" : dataList.Rows[i][j].ToString(), fontContent))
                            {
                                Border = 3

                            };
                            
                            
                            emptyCell.FixedHeight = 40f;
                            table.AddCell(emptyCell);

                        }
                    }
                }

                doc.Add(table);
                // Close writes out the finished PDF. An exception before this point means it is
                // not reached.
                doc.Close();
                 
            }
            catch (Exception ok)
            {

                Log.Error(ok.GetError());
            }

            // Returns the generated path, not savePath. A failure inside the try is logged and
            // still returns the path, even when no file was written.
            return path;
        }
        #endregion

    }

}
