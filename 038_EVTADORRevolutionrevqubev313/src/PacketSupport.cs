/*
 * Turns a device's negative-acknowledgement reply into readable text. ExtractNAKreason converts
 * the raw response with Packet.ConvertTo and asks Packet.IsNakPacket whether it is a NAK and, if
 * so, for its code. TranslateNAK then maps that code byte to a message with a hex suffix. A
 * response that is not a NAK yields an empty string rather than a message.
 */
using System;

namespace EVTADOR.Revolution.revqube.v313
{
    public class PacketSupport
    {
        /// <summary>
        /// The private constructor keeps the class from being created, so its members are used only
        /// as static helpers.
        /// </summary>
        private PacketSupport() { }

        public static string ExtractNAKreason(string response) {
            // Stays empty unless the response is recognised as a NAK, so callers can test for an
            // empty result to tell "no NAK" from a failure reason.
            string reason = "";
            PacketNakResponseCode nakCode;
            if (Packet.IsNakPacket(out nakCode, Packet.ConvertTo(response))) {
                // The NAK code is cast to a byte to fit TranslateNAK, so any enum value outside
                // the table falls through to "Unknown error".
                reason = PacketSupport.TranslateNAK((byte)nakCode);
            }
            return reason;
        }

        public static string TranslateNAK(byte NAKcode) {

            string errString;
            // Codes 0x80 through 0xA1 each map to their own message, and every other byte takes
            // the default branch.
            switch (NAKcode)
            {

                case 0x80: errString = "Bad command."; break;
                case 0x81: errString = "Parameter out of range."; break;
                case 0x82: errString = "cyleDex internal error."; break;
                case 0x83: errString = "Communications timeout."; break;
                case 0x84: errString = "Bad parameter received."; break;
                case 0x85: errString = "Data out of expected range."; break;
                case 0x86: errString = "cyleDex busy - request ignored."; break;
                case 0x87: errString = "Calibration not available."; break;
                case 0x88: errString = "Calibration failed."; break;
                case 0x89: errString = "Unrecognized Sub Command."; break;
                case 0x8A: errString = "Cell not attacked to platform."; break;
                case 0x8B: errString = "Calibration out of sequence."; break;
                case 0x8C: errString = "Calibration type not defined."; break;
                case 0x8D: errString = "Setup Not Enabled."; break;
                case 0x8E: errString = "CalMatch data not big enough."; break;
                case 0x8F: errString = "Data in the matrix was too similiar to process."; break;

                case 0x90: errString = "Cannot change Digital I/O data."; break;
                case 0x91: errString = "Data value expected."; break;
                case 0x92: errString = "EOC not found."; break;
                case 0x93: errString = "Invalid Sub Command."; break;
                case 0x94: errString = "Wrong memory access indexes."; break;
                case 0x95: errString = "No data was received."; break;

                case 0x96: errString = "Invalid calibration type."; break;
                case 0x97: errString = "Calibration type is 'None'."; break;
                case 0x98: errString = "Calibration is missing a value."; break;
                case 0x99: errString = "Temperature changed too much during calibration."; break;
                case 0x9A: errString = "Calibration terminated by cyleDex"; break;
                case 0x9B: errString = "Bad pass number entered."; break;
                case 0x9C: errString = "Internal Calibration Switch Error."; break;
                case 0x9D: errString = "CRC error."; break;
                case 0x9E: errString = "No Cells Assigned to the Platform."; break;
                case 0x9F: errString = "Wrong Dead Load Cell Type."; break;
                case 0xA0: errString = "Stability Never Achieved During Calibration."; break;
                case 0xA1: errString = "Cell Error Found During Calibration."; break;

                default:
                    errString = "Unknown error";
                    break;
            }

            // The code is appended as two uppercase hex digits, so 0x9D gives "CRC error. (x9D)"
            // and 0x05 gives "Unknown error (x05)".
            return errString + string.Format(" (x{0:X2})", NAKcode);

        }
    }
}
