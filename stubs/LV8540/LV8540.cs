// Stand-in for the LV-8540 control unit's interface DLL: the unit answers on the port that the
// modules file (LVModuleDriver) lists for it, e.g. "8540 COM3" or "8540 /dev/ttyS3" for port 3.
using LVModules;

namespace LV8540
{
    public class LV8540
    {
        private int port = -1;

        /// <summary>
        /// Opens the link on that port number; true when the unit is there.
        /// </summary>
        public bool Initialize(int comPortNumber)
        {
            port = comPortNumber;
            return Get_IsControlAvailable();
        }

        public bool Get_IsControlAvailable()
        {
            return port != -1 && LVModuleDriver.GetModules(8540).Exists(unit => unit.PortNumber == port);
        }

        public void Close()
        {
            port = -1;
        }
    }
}
