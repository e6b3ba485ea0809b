// Stand-in for the maker's firmware updater of the 9063 and 8960 modules: it "flashes" the module
// the program let go of (LVModuleDriver.Release) through the modules file, then opens it again. A
// .dfu file that holds text is a function set: that text is the function-set mask in hex, as the
// modules file writes it, and becomes the module's mask. An empty .dfu file is a firmware: the
// number after the last 'v' of its name becomes the module's version. Any other file cannot be
// used (ErrorInApplicationMode).
using System;
using System.Collections.Generic;
using System.Globalization;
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
        /// ErrorInApplicationMode when no module of the type was let go of (it is still in use) or
        /// the file cannot be used, ErrorTooManyDeviceInDFU when several modules were let go of.
        /// </summary>
        public ErrorCode LaunchUpdateProcedure()
        {
            List<LVModuleInfo> modules = LVModuleDriver.GetReleased(moduleType);
            if (modules.Count == 0)
                return ErrorCode.ErrorInApplicationMode;
            if (modules.Count > 1)
                return ErrorCode.ErrorTooManyDeviceInDFU;
            string functionSet = File.ReadAllText(dfuPath).Trim();
            string name = Path.GetFileNameWithoutExtension(dfuPath);
            int value;
            ErrorCode result = ErrorCode.NoError;
            if (functionSet != "" && int.TryParse(functionSet, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
                LVModuleDriver.SetMask(moduleType, modules[0].SerialNumber, value);
            else if (functionSet == "" && int.TryParse(name.Substring(name.ToLower().LastIndexOf('v') + 1), out value))
                LVModuleDriver.SetVersion(moduleType, modules[0].SerialNumber, value);
            else
                result = ErrorCode.ErrorInApplicationMode;
            LVModuleDriver.Open(modules[0].SerialNumber);
            return result;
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
