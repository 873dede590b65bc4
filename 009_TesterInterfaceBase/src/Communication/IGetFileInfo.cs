/*
 * Serial-link settings: SerialPort gives ports 1 to 8 their own number, with 0 as none, so a
 * default SerialPort is none.
 */
namespace TesterInterfaceBase.Communication
{
    public enum SerialPort
    {
        none = 0,           // invalid
        com1 = 1,           // icp comm 
        com2 = 2,
        com3 = 3,
        com4 = 4,
        com5 = 5,
        com6 = 6,
        com7 = 7,
        com8 = 8
    };

    public enum SerialSpeed
    {
        fast,               // 19200
        medium,             // 9600
        slow                // 4800
    }
}
