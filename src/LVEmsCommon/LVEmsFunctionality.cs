namespace RaltaLia.GarmeTec.LVEmsCommon
{
    /// <summary>
    /// One detected module: its device id and the functions it offers.
    /// </summary>
    public class LVEmsFunctionality
    {
        /// <summary>
        /// Function numbers first, the unused entries -1.
        /// </summary>
        public int[] functionality = new int[32];

        /// <summary>
        /// The device id, ending with the serial number after the last '\'.
        /// </summary>
        public string deviceId = "";

        public string ExtractSerialNumber()
        {
            return deviceId.Substring(deviceId.LastIndexOf('\\') + 1);
        }
    }
}
