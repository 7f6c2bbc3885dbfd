/*
 * Checks that CRC.GetCrc16Code, given its input as hex text, returns the expected uppercase
 * four-digit CRC-16 for two fixed inputs.
 */
using SelreLin.Untiy.UtilsExt;
using Xunit;

namespace SelreLin.Tests
{
    public class CrcTests
    {
        [Fact]
        public void Crc16IsModbus()
        {
            Assert.Equal("4B37", CRC.GetCrc16Code("313233343536373839"));
            Assert.Equal("0A84", CRC.GetCrc16Code("010300000001"));
        }
    }
}
