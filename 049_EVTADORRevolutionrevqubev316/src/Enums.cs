/*
 * Byte-valued selectors for boards and auto-transmit comm ports; every member's value lies between
 * 0x80 and 0x8F.
 */
namespace EVTADOR.Revolution.revqube.v316
{
    /// <summary>
    /// This is used for all board reset commands.
    /// </summary>
    public enum CoreBoardResetSelector : byte
    {
        Master = 0x80,
        SlaveOne = 0x81,
        SlaveTwo = 0x82,
        SlaveThree = 0x83,
        SlaveFour = 0x84,
        AllBoards = 0x8F,
    }

    /// <summary>
    /// Same board values as the reset selector, but without AllBoards.
    /// </summary>
    public enum CoreBoardSelector : byte
    {
        Master = 0x80,
        SlaveOne = 0x81,
        SlaveTwo = 0x82,
        SlaveThree = 0x83,
        SlaveFour = 0x84,
    }

    public enum CoreAutoTransmitCommPort : byte
    {
        Comm0 = 0x80,
        Comm1 = 0x81,
    }
}
