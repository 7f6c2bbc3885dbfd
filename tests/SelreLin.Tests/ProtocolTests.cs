using System.Collections.Generic;
using System.Data.SQLite;
using SelreLin.SerialPortContext;
using SelreLin.Untiy.UtilsExt;
using Xunit;

namespace SelreLin.Tests
{
    /// <summary>
    /// ProtocolResolve: the receiver handshake and the match-log table (needs the SelreLin project reference).
    /// </summary>
    public class ProtocolTests
    {
        // A log row in the layout of MatchPortPara.AddLogParameterToList (and FunctionWindow.LogOutPdf).
        static SQLiteParameter[] Row(string type, int judge, int hitLevel, string blueScore, string redScore) => new[]
        {
            new SQLiteParameter("@id", null),
            new SQLiteParameter("@p_id", 7),
            new SQLiteParameter("@EventTime", "2024-05-01 10:00:00:000"),
            new SQLiteParameter("@Round", 2),
            new SQLiteParameter("@RoundTime", "1:05"),
            new SQLiteParameter("@Type", type),
            new SQLiteParameter("@JudgeNumber", judge),
            new SQLiteParameter("@JudgePoints", 0),
            new SQLiteParameter("@EquHitType", 0),
            new SQLiteParameter("@EquHitLevel", hitLevel),
            new SQLiteParameter("@FootLR", 0),
            new SQLiteParameter("@BlueScore", blueScore),
            new SQLiteParameter("@RedScore", redScore),
            new SQLiteParameter("@Score", "3-0"),
            new SQLiteParameter("@NotRfid", false)
        };

        [Fact]
        public void ReceiverHandshakeReplyIsRecognised()
        {
            // The receiver's reply to the a54106014655 probe: 5A, type 41, length 6, 01, check, 55.
            var reply = new List<byte>(CRC.HexString2Bytes("5a4106014655"));
            // The check byte is the XOR of type, length and payload (bytes 1 .. length-3).
            Assert.Equal(reply[4], CRC.XorCheack(reply.GetRange(1, reply[2] - 3).ToArray()));
            Assert.True(ProtocolResolve.IsAliveReceiver(reply));

            // A sensor's battery frame (type 22) is not the receiver's answer.
            Assert.False(ProtocolResolve.IsAliveReceiver(new List<byte> { 0x5A, 0x22, 0x0A, 0x12, 0x34, 0x56, 0x78, 0x50, 0x00, 0x55 }));
        }

        [Fact]
        public void LogRowsShowJudgeHitAndPenaltyMarks()
        {
            var table = ProtocolResolve.InItLogTable(new List<SQLiteParameter[]>
            {
                Row("RED_JUDGE_TECH", 2, 0, "0", "0"),
                Row("BLUE_HEAD_HIT", 0, 35, "3", "0"),
                Row("BLUE_REMOVE_GAME_JEON", 0, 0, "0", "0"),
            });

            Assert.Equal(3, table.Count);
            // Judge 2's technical point for red: only RJ2, on a green square.
            Assert.Equal(("Collapsed", "Visible", "Collapsed"), (table[0].RJ1, table[0].RJ2, table[0].RJ3));
            Assert.Equal(("0", "Green"), (table[0].JudgeCornerRadius, table[0].JudgeBackground));
            Assert.Equal("Collapsed", table[0].Rp);
            // A blue head hit: blue helmet icon, the hit level as Hit, points shown.
            Assert.Equal(("Visible", "/Images/NewImages/Helmetlogo.png", "35", "Visible"),
                (table[1].BHit, table[1].BlueHitImagePath, table[1].Hit, table[1].Bp));
            Assert.Equal(("2", "1:05", "3-0"), (table[1].Round, table[1].RoundTime, table[1].Score));
            // A removed gam-jeom is marked with a minus.
            Assert.Equal(("Visible", "-"), (table[2].BGJ, table[2].BlueGameJeomVal));
        }

        [Fact]
        public void UnreadableRowEndsTheTableButKeepsEarlierRows()
        {
            var table = ProtocolResolve.InItLogTable(new List<SQLiteParameter[]>
            {
                Row("RED_PUNCH_HIT", 0, 20, "0", "1"),
                Row("BLUE_PUNCH_HIT", 0, 20, "", "0"),
                Row("RED_PUNCH_HIT", 0, 20, "0", "1"),
            });

            Assert.Single(table);
            Assert.Equal(("Visible", "/Images/punch.png", "Visible"), (table[0].RHit, table[0].RedHitImagePath, table[0].Rp));
        }
    }
}
