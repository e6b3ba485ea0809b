// Stand-in for the maker's firmware updater of the 9063 and 8960 modules.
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
        public FirmwareUpdater(int moduleType, string dfuPath)
        {
        }

        public ErrorCode LaunchUpdateProcedure()
        {
            return ErrorCode.NoError;
        }
    }

    public class DownloadNotifier
    {
        public DownloadNotifier(int moduleType, int currentVersion, int minVersion, int maxVersion)
        {
        }

        public void LaunchUpdateProcedure()
        {
        }
    }
}
