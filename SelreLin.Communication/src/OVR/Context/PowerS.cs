/*
 * Holds three double arrays, blue, red and time; nothing here ties their lengths together.
 */
namespace SelreLin.Communication.OVR.Context
{
    public class PowerS
    {
        public double[] blue { get; set; }
        public double[] red { get; set; }
        public double[] time { get; set; }
    }
}
