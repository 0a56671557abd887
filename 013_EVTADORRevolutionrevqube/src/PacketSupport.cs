/*
 * Turns device responses into readable negative-acknowledgment messages. ExtractNAKreason converts
 * the response string with Packet.ConvertTo and asks Packet.IsNakPacket whether it is a NAK and
 * what its response code is. It then passes that code as a byte to TranslateNAK. TranslateNAK maps
 * the codes 0x80 to 0x9e to fixed text and appends the code in hex. The class holds no state, and
 * its private constructor stops instances from being created.
 */
using System;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube {
  /// <summary>PacketSupport static class</summary>
  public class PacketSupport {
    /* *****************************************************************************
       CONSTRUCTOR
       **************************************************************************/
    /// <summary>Default Constructor</summary>
    private PacketSupport () { }
    /* *****************************************************************************
       PUBLIC METHODS
       **************************************************************************/
    /// <summary>Extract the Negative Acknowledgment</summary>
    public static string ExtractNAKreason (string response) {
       // Stays empty when the response is not a NAK, so callers get an empty string rather than
       // null for ordinary replies.
       string NAKreason = "";
       PacketNakResponseCode code;
       // The out code is only used when IsNakPacket returns true.
       if (Packet.IsNakPacket (out code, Packet.ConvertTo (response))) {
          // The enum code is cast to a byte because TranslateNAK switches on byte values.
          NAKreason = TranslateNAK ((byte) code);
       }
       return NAKreason;
    }
    /// <summary>Formatting the NAK responses.</summary>
    public static string TranslateNAK ( Byte NAKcode ) {
       // Every branch, including default, assigns reason, so it is always set before the return.
       string reason;
       switch ( NAKcode ) {
          case    0x80:
             reason = "Bad command";
             break;
          case    0x81:
             reason = "Parameter out of range";
             break;
          case    0x82:
             reason = "cyleDex internal error";
             break;
          case    0x83:
             reason = "Communications timeout";
             break;
          case    0x84:
             reason = "Bad parameter received";
             break;
          case    0x85:
             reason = "Data out of expected range";
             break;
          case    0x86:
             reason = "cyleDex busy - request ignored";
             break;
          case    0x87:
             reason = "Calibration not available";
             break;
          case    0x88:
             reason = "Calibration failed";
             break;
          case    0x89:
             reason = "CRC error";
             break;
          case    0x8a:
             reason = "Cell not attacked to platform.";
             break;
          case    0x8b:
             reason = "Calibration out of sequence.";
             break;
          case    0x8c:
             reason = "Calibration type not defined.";
             break;
          case    0x8d:
             reason = "Setup Not Enabled.";
             break;
          case    0x8e:
             reason = "CalMatch data not big enough.";
             break;
          case    0x8f:
             reason = "Data in the matrix was too similiar to process.";
             break;
          case 0x90:
             reason = "Cannot change Digital I/O data";
             break;
          case 0x91:
             reason = "Data value expected";
             break;
          case 0x92:
             reason = "EOC not found";
             break;
          case 0x93:
             reason = "Invalud sub-command";
             break;
          case 0x94:
             reason = "Wrong memory access indexes";
             break;
          case 0x95:
             reason = "No data was received";
             break;
          case 0x96:
             reason = "Invalid calibration type";
             break;
          case 0x97:
             reason = "Calibration type is 'None'";
             break;
          case 0x98:
             reason = "Calibration is missing a value.";
             break;
          case 0x99:
             reason = "Temperature changed too much";
             break;
          case 0x9a:
             reason = "Calibration terminated by cyleDex";
             break;
          case 0x9b:
             reason = "Bad pass number entered";
             break;
          case 0x9c:
             reason = "Internal Calibration Switch Error.";
             break;
          case 0x9d:
             reason = "CRC error";
             break;
          case 0x9e:
             reason = "No Cells Assigned to the Platform.";
             break;
          // Any value outside 0x80 to 0x9e, for example 0x7F, lands here.
          default:
             reason = "Unknown error";
             break;
       }
       // The hex code is always appended, so codes that share the same text can still be told
       // apart. For example, 0x83 gives "Communications timeout (x83)" and 0x7F gives "Unknown
       // error (x7F)". X2 pads the code to two uppercase hex digits, so 0x0A prints as "x0A".
       return reason + String.Format (" (x{0:X2})", NAKcode);
    }
  }
}
