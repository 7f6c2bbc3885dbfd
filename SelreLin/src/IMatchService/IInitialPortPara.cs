/*
 * Declares building a SerialPort from baud rate, data bits, stop bits and parity.
 */
using System.IO.Ports;

namespace SelreLin.IMatchService
{
    /// <summary>
    /// 串口参数初始化(InitialPortPara)
    /// </summary>
    public interface IInitialPortPara
    {
        SerialPort InitPortPara(int baurate, int databits, StopBits stopbits, Parity parity);
    }
}
