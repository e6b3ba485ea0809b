// Stand-in for the maker's firmware updater of the 9063 and 8960 modules: it "flashes" the module
// the program let go of (LVModuleDriver.Release) by writing the .dfu file's version (the number
// after the last 'v' of its name) into the modules file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LVModules;

namespace RaltaLia.GarmeTecHardwareUpdater
{
    public enum ErrorCode
    {
        NoError,
        ErrorInApplicationMode,
        ErrorTooManyDeviceInDFU,
        ErrorDuringUSBEmulation,
        FunctionSetActivationCanceled
    }

    public class FirmwareUpdater
    {
        private int moduleType;
        private string dfuPath;

        public FirmwareUpdater(int moduleType, string dfuPath)
        {
            this.moduleType = moduleType;
            this.dfuPath = dfuPath;
        }

        /// <summary>
        /// ErrorInApplicationMode when no module of the type was let go of (it is still in use),
        /// ErrorTooManyDeviceInDFU when several were.
        /// </summary>
        public ErrorCode LaunchUpdateProcedure()
        {
            List<LVModuleInfo> modules = LVModuleDriver.GetReleased(moduleType);
            if (modules.Count == 0)
                return ErrorCode.ErrorInApplicationMode;
            if (modules.Count > 1)
                return ErrorCode.ErrorTooManyDeviceInDFU;
            string name = Path.GetFileNameWithoutExtension(dfuPath);
            int version = Convert.ToInt32(name.Substring(name.ToLower().LastIndexOf('v') + 1));
            LVModuleDriver.SetVersion(moduleType, modules[0].SerialNumber, version);
            LVModuleDriver.Open(modules[0].SerialNumber);
            return ErrorCode.NoError;
        }
    }

    /// <summary>
    /// Tells the user that the module's firmware is outside the range the program works with.
    /// </summary>
    public class DownloadNotifier
    {
        private int moduleType;
        private int currentVersion;
        private int minVersion;
        private int maxVersion;

        public DownloadNotifier(int moduleType, int currentVersion, int minVersion, int maxVersion)
        {
            this.moduleType = moduleType;
            this.currentVersion = currentVersion;
            this.minVersion = minVersion;
            this.maxVersion = maxVersion;
        }

        public void LaunchUpdateProcedure()
        {
            MessageBox.Show("The firmware of the LV-" + moduleType + " module is version " + currentVersion + "; this program needs a version from "
                + minVersion + " to " + maxVersion + ". Download the firmware update for the module, then start the program again.",
                "Firmware update needed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
