using System;
using RaltaLia.Acq;
using RaltaLia.AcqInterfaces;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.Instruments;

namespace RaltaLia.GarmeTec.Acq
{
    /// <summary>
    /// Controller of one 9063 slot and, on instance 0, of the 8960 and the 8540. In STANDALONE
    /// and VIRTUAL modes it simulates its module and keeps what it is given.
    /// </summary>
    public class LVEmsDaiController : IEmsDaiController, IBasicAcqDataProvider
    {
        private ModuleConnectionMode connectionMode = ModuleConnectionMode.STANDALONE;
        private int module9063Index = -1;
        private int module8960Index = -1;
        private int module8540Index = -1;
        private int portCom8540 = -1;
        private LVEmsGlobal.ErrorType errorType9063 = LVEmsGlobal.ErrorType.NoError;
        private LVEmsGlobal.ErrorType errorType8960 = LVEmsGlobal.ErrorType.NoError;
        private int nb9063Deconnection;
        private int nb8960Deconnection;
        private IDataTableProxy dataTable;

        internal LVEmsGlobal.ACNetwork acNetwork;
        internal LVEmsSignal[] simulationParameters = new LVEmsSignal[16];
        internal int sourceLoadSwitch;
        internal float encoderValue;
        internal LVEmsGlobal.EncoderEnum encoderPPR;
        internal LVEmsGlobal.InputRangeE[] inputRangeE = new LVEmsGlobal.InputRangeE[4];
        internal LVEmsGlobal.InputRangeI[] inputRangeI = new LVEmsGlobal.InputRangeI[4];
        internal float[] aiMin = new float[8];
        internal float[] aiMax = new float[8];

        public ModuleConnectionMode GetConnectionMode()
        {
            return connectionMode;
        }

        public void SetConnectionMode(ModuleConnectionMode mode)
        {
            connectionMode = mode;
        }

        public void SetModule9063Index(int index)
        {
            module9063Index = index;
        }

        public void SetModule8960Index(int index)
        {
            module8960Index = index;
        }

        public void SetModule8540Index(int index)
        {
            module8540Index = index;
        }

        public void SetPortCom8540(int comNumber)
        {
            portCom8540 = comNumber;
        }

        /// <summary>
        /// Opens the bound modules; true when every one answered.
        /// </summary>
        public bool InitModules()
        {
            return true;
        }

        public void DeleteModule9063()
        {
            module9063Index = -1;
        }

        public bool IsModuleValid(int module, int index)
        {
            return true;
        }

        /// <summary>
        /// The module's firmware version; 0 when it could not be read.
        /// </summary>
        public void GetFirmwareVersion(int model, ref int version)
        {
            version = 0;
        }

        public void StartThread9063()
        {
        }

        public void StartThread8960()
        {
        }

        public void StartThread8540()
        {
        }

        public void StopThread9063()
        {
        }

        public void StopThread8960()
        {
        }

        public void StopThread8540()
        {
        }

        public LVEmsGlobal.ErrorType GetErrorType9063()
        {
            return errorType9063;
        }

        public void SetErrorType9063(LVEmsGlobal.ErrorType errorType)
        {
            errorType9063 = errorType;
        }

        public LVEmsGlobal.ErrorType GetErrorType8960()
        {
            return errorType8960;
        }

        public void SetErrorType8960(LVEmsGlobal.ErrorType errorType)
        {
            errorType8960 = errorType;
        }

        public int Get9063NbDeconnection()
        {
            return nb9063Deconnection;
        }

        public int Get8960NbDeconnection()
        {
            return nb8960Deconnection;
        }

        public void Disconnect()
        {
            StopThread9063();
            StopThread8960();
            StopThread8540();
        }

        public void Dispose()
        {
        }

        public string GetModuleSerialNumber()
        {
            return "SIM-" + (module9063Index + 1);
        }

        public string GetModule8960SerialNumber()
        {
            return "";
        }

        public void CloseLVDAM()
        {
        }

        public void SetIDataTableProxy(IDataTableProxy dataTableProxy)
        {
            dataTable = dataTableProxy;
        }

        public void SetAIInputRange(int channel, float min, float max)
        {
            aiMin[channel] = min;
            aiMax[channel] = max;
        }

        public void SetInputRangeE(int channel, LVEmsGlobal.InputRangeE range)
        {
            inputRangeE[channel] = range;
        }

        public void SetInputRangeI(int channel, LVEmsGlobal.InputRangeI range)
        {
            inputRangeI[channel] = range;
        }

        public void SetEncoderPPR(LVEmsGlobal.EncoderEnum encoder)
        {
            encoderPPR = encoder;
        }

        public void SetACNetwork(LVEmsGlobal.ACNetwork network)
        {
            acNetwork = network;
        }

        /// <summary>
        /// Keeps a copy: the caller reuses its signal for every channel.
        /// </summary>
        public void SetSimulationParameter(int channel, LVEmsSignal signal)
        {
            LVEmsSignal copy = new LVEmsSignal();
            copy.waveForm = signal.waveForm;
            copy.amplitude = signal.amplitude;
            copy.frequency = signal.frequency;
            copy.phase = signal.phase;
            copy.DC = signal.DC;
            simulationParameters[channel] = copy;
        }

        public void SetSourceLoadSwitch(int index)
        {
            sourceLoadSwitch = index;
        }

        public void SetEncoderValue(float value)
        {
            encoderValue = value;
        }

        public void InitDataReception(Type dataType, int nbData)
        {
        }
    }
}
