using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RaltaLia.GarmeTec
{
    /// <summary>
    /// message sent by the user to open an instrument embedded in GarmeTec
    /// </summary>
    static class GarmeTecMessageToInstrument
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// Every recognised message name starts with this prefix.
        /// </summary>
        static string PREFIX_LVDE = "GARMETEC.";
        
        /// <summary>
        /// return the instrument name that coresponds to the message (that has been 
        /// sent by user or the program)
        /// </summary>
        /// <param name="m">windows message</param>
        /// <returns></returns>
        public static string GetInstrumentFromMsg(System.Windows.Forms.Message m)
        {
            string instrument="";
            // RegisterWindowMessage returns the same id for the same string across processes, so a
            // sender registering "GARMETEC.Oscilloscope" gets the id compared here; it is cast to
            // int because Message.Msg is int.
            if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "Oscilloscope"))
            {
                instrument = "Instruments.Oscilloscope";
            }
            else if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "Phasor"))
            {
                instrument = "Instruments.Phasor";
            }
            else if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "Harmonic"))
            {
                instrument = "Instruments.Harmonic";
            }
            else if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "Metering"))
            {
                instrument = "Instruments.Metering";
            }
            else if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "DataTable"))
            {
                instrument = "Tools.DataTable";
            }
            else if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "AnalogOutput1"))
            {
                instrument = "DACI.AnalogOutput1";
            }
            else if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "AnalogOutput2"))
            {
                instrument = "DACI.AnalogOutput2";
            }
            else if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "Open"))
            {
                instrument = "File.Open";
            }
            else if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "Exit"))
            {
                instrument = "File.Exit";
            }
            else if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "VirtualSetting"))
            {
                instrument = "VirtualSetting";
            }
            else
            {
                // Any message not matched above falls through here, and the empty string is the
                // result when nothing matches.
                instrument = GetvirtualSettingOptionsMsg(m);
            }

            return instrument;
        }
        /// <summary>
        /// return a string containing the virtual setting options that is in the message
        /// </summary>
        /// <param name="m">windows message</param>
        /// <returns></returns>
        private static string GetvirtualSettingOptionsMsg(System.Windows.Forms.Message m) 
        {
            // Tries every index from 0 to MAX_INPUT_RANGE_VALUE inclusive, so a message that
            // matches none costs 729 RegisterWindowMessage calls before returning the empty
            // string.
            for(int i=0; i<=MAX_INPUT_RANGE_VALUE; i++)
                if (m.Msg == (int)RegisterWindowMessage(PREFIX_LVDE + "VirtualSettingInputRange."+i))
                    return "VirtualSetting.InputRange."+toBase3(i);
            return "";
        }
        /// <summary>
        /// return the base three representation of given number in a string
        /// </summary>
        /// <param name="n">number</param>
        /// <returns></returns>
        private static string toBase3(int n)
        {
            string s = "";
            // Builds the digits from least to most significant by prepending each remainder, e.g.
            // 14 -> 2, then 4 -> 1, then 1 -> 1, giving "112"; n = 0 leaves s empty until padding.
            for (; n>0; n/=3)
                s=(n%3)+s;
            // Left-pads with zeros to NB_INPUT_RANGE digits, so the code always has six digits for
            // 0..728, e.g. 5 -> "12" -> "000012"; a value above 728 would give seven digits.
            for(; s.Length < NB_INPUT_RANGE; s="0"+s);
            return s;
        }

        /// <summary>
        /// number of input range is 6
        /// </summary>
        static int NB_INPUT_RANGE = 6;
        /// <summary>
        /// 728 = 222222 in base 3 --> the maximum value of the possible input ranges of the DACI
        /// </summary>
        static int MAX_INPUT_RANGE_VALUE = 728;
    }
}
