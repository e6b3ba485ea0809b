using System;
using System.Collections.Generic;
using System.Threading;
using LVModules;
using RaltaLia.Acq;
using RaltaLia.AcqInterfaces;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.Instruments;

namespace RaltaLia.GarmeTec.Acq
{
    /// <summary>
    /// Controller of one 9063 slot and, on instance 0, of the 8960 and the 8540. In STANDALONE
    /// and VIRTUAL modes it simulates its module and keeps what it is given. In REAL mode it binds
    /// the modules at its positions in the driver's lists and polls their state: the state words
    /// "noanswer" and "overload=PPPU|TPO|WLOG|W3POLE4|DFIG" of a 9063, "lost", "thermistor" and
    /// "overload" of the 8960 are reported as LVEmsGlobal.ErrorType when they come (and, for the
    /// 9063 overloads, when they go).
    /// </summary>
    public class LVEmsDaiController : IEmsDaiController, IBasicAcqDataProvider
    {
        private const int POLLING_PERIOD = 100;
        private static readonly string[] OVERLOADS = { "overload=pppu", "overload=tpo", "overload=wlog", "overload=w3pole4", "overload=dfig" };
        private static readonly LVEmsGlobal.ErrorType[] OVERLOADS_ON = { LVEmsGlobal.ErrorType.PppuOverloadSignalOn, LVEmsGlobal.ErrorType.TpoOverloadSignalOn,
            LVEmsGlobal.ErrorType.WlogOverloadOn, LVEmsGlobal.ErrorType.W3Pole4SignalOn, LVEmsGlobal.ErrorType.DfigSignalOn };
        private static readonly LVEmsGlobal.ErrorType[] OVERLOADS_OFF = { LVEmsGlobal.ErrorType.PppuOverloadSignalOff, LVEmsGlobal.ErrorType.TpoOverloadSignalOff,
            LVEmsGlobal.ErrorType.WlogOverloadOff, LVEmsGlobal.ErrorType.W3Pole4SignalOff, LVEmsGlobal.ErrorType.DfigSignalOff };

        private volatile ModuleConnectionMode connectionMode = ModuleConnectionMode.STANDALONE;
        private int module9063Index = -1;
        private int module8960Index = -1;
        private volatile LVEmsGlobal.ErrorType errorType9063 = LVEmsGlobal.ErrorType.NoError;
        private volatile LVEmsGlobal.ErrorType errorType8960 = LVEmsGlobal.ErrorType.NoError;
        private volatile int nb9063Deconnection;
        private volatile int nb8960Deconnection;
        private object polling = new object();
        private string serialNumber9063;
        private string serialNumber8960;
        private string state9063;
        private string state8960;
        private bool answering9063;
        private bool answering8960;
        internal volatile Thread thread9063;
        internal volatile Thread thread8960;

        /// <summary>
        /// Set by Dispose, cleared when the controller is given a module again: the factory
        /// counts only the controllers in use.
        /// </summary>
        internal bool disposed;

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
            disposed = false;
        }

        public void SetModule8960Index(int index)
        {
            module8960Index = index;
            disposed = false;
        }

        /// <summary>
        /// The 8540 is neither polled nor simulated: its index and port are not kept.
        /// </summary>
        public void SetModule8540Index(int index)
        {
        }

        public void SetPortCom8540(int comNumber)
        {
        }

        /// <summary>
        /// In REAL mode, opens the modules at the bound positions of the driver's lists; false when
        /// one of them is no longer plugged in. One that is there but does not answer is reported
        /// (NoAnswer, LostModule) for GarmeTecFunctionality.Initialize.
        /// </summary>
        public bool InitModules()
        {
            lock (polling)
            {
                serialNumber9063 = null;
                serialNumber8960 = null;
                if (connectionMode != ModuleConnectionMode.REAL)
                    return true;
                LVModuleInfo module9063 = Open(9063, module9063Index);
                LVModuleInfo module8960 = Open(8960, module8960Index);
                if ((module9063 == null && module9063Index != -1) || (module8960 == null && module8960Index != -1))
                    return false;
                if (module9063 != null)
                {
                    serialNumber9063 = module9063.SerialNumber;
                    state9063 = module9063.State;
                    answering9063 = !HasWord(state9063, "noanswer");
                    errorType9063 = answering9063 ? LVEmsGlobal.ErrorType.NoError : LVEmsGlobal.ErrorType.NoAnswer;
                }
                if (module8960 != null)
                {
                    serialNumber8960 = module8960.SerialNumber;
                    state8960 = module8960.State;
                    answering8960 = !HasWord(state8960, "lost");
                    errorType8960 = answering8960 ? LVEmsGlobal.ErrorType.NoError : LVEmsGlobal.ErrorType.LostModule;
                }
                return true;
            }
        }

        /// <summary>
        /// The module at that position of the driver's list, which the program takes (back from
        /// the firmware updater); null when there is none.
        /// </summary>
        private static LVModuleInfo Open(int model, int index)
        {
            List<LVModuleInfo> modules = LVModuleDriver.GetModules(model);
            if (index < 0 || index >= modules.Count)
                return null;
            LVModuleDriver.Open(modules[index].SerialNumber);
            return modules[index];
        }

        private static bool HasWord(string state, string word)
        {
            return Array.IndexOf(state.Split(' '), word) >= 0;
        }

        /// <summary>
        /// True when the word is in the state now and was not before.
        /// </summary>
        private static bool Comes(string before, string now, string word)
        {
            return HasWord(now, word) && !HasWord(before, word);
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
        /// The firmware version of the bound 9063 or 8960; 0 when it could not be read (simulated,
        /// not plugged in or not answering).
        /// </summary>
        public void GetFirmwareVersion(int model, ref int version)
        {
            LVModuleInfo module = LVModuleDriver.Find(model, model == 9063 ? serialNumber9063 : serialNumber8960);
            bool answers = module != null && !HasWord(module.State, model == 9063 ? "noanswer" : "lost");
            version = connectionMode == ModuleConnectionMode.REAL && answers ? module.Version : 0;
        }

        public void StartThread9063()
        {
            lock (polling)
            {
                if (thread9063 == null)
                    thread9063 = StartPolling(Poll9063);
            }
        }

        public void StartThread8960()
        {
            lock (polling)
            {
                if (thread8960 == null)
                    thread8960 = StartPolling(Poll8960);
            }
        }

        /// <summary>
        /// The 8540 reports no error state: there is nothing to poll.
        /// </summary>
        public void StartThread8540()
        {
        }

        public void StopThread9063()
        {
            Thread thread = thread9063;
            thread9063 = null;
            if (thread != null)
                thread.Join();
        }

        public void StopThread8960()
        {
            Thread thread = thread8960;
            thread8960 = null;
            if (thread != null)
                thread.Join();
        }

        public void StopThread8540()
        {
        }

        /// <summary>
        /// Runs poll every POLLING_PERIOD ms until the thread is no longer this controller's.
        /// </summary>
        private Thread StartPolling(ThreadStart poll)
        {
            Thread thread = new Thread(delegate ()
            {
                while (true)
                {
                    lock (polling)
                    {
                        if (Thread.CurrentThread != thread9063 && Thread.CurrentThread != thread8960)
                            return;
                        poll();
                    }
                    Thread.Sleep(POLLING_PERIOD);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Counts the 9063 going from answering to silent or unplugged, and reports "noanswer" and,
        /// while it answers, the overloads as they come and go.
        /// </summary>
        private void Poll9063()
        {
            if (connectionMode != ModuleConnectionMode.REAL || serialNumber9063 == null)
                return;
            LVModuleInfo module = LVModuleDriver.Find(9063, serialNumber9063);
            bool answers = module != null && !HasWord(module.State, "noanswer");
            if (answering9063 && !answers)
                nb9063Deconnection++;
            answering9063 = answers;
            if (module == null)
                return;
            if (Comes(state9063, module.State, "noanswer"))
                errorType9063 = LVEmsGlobal.ErrorType.NoAnswer;
            for (int i = 0; i < OVERLOADS.Length && answers; i++)
            {
                if (Comes(state9063, module.State, OVERLOADS[i]))
                    errorType9063 = OVERLOADS_ON[i];
                else if (Comes(module.State, state9063, OVERLOADS[i]))
                    errorType9063 = OVERLOADS_OFF[i];
            }
            state9063 = module.State;
        }

        /// <summary>
        /// Counts the 8960 going from answering to lost or unplugged, and reports "lost",
        /// "thermistor" and "overload" as they come.
        /// </summary>
        private void Poll8960()
        {
            if (connectionMode != ModuleConnectionMode.REAL || serialNumber8960 == null)
                return;
            LVModuleInfo module = LVModuleDriver.Find(8960, serialNumber8960);
            bool answers = module != null && !HasWord(module.State, "lost");
            if (answering8960 && !answers)
                nb8960Deconnection++;
            answering8960 = answers;
            if (module == null)
                return;
            if (Comes(state8960, module.State, "lost"))
                errorType8960 = LVEmsGlobal.ErrorType.LostModule;
            else if (Comes(state8960, module.State, "thermistor"))
                errorType8960 = LVEmsGlobal.ErrorType.ThermistanceOverloadOn;
            else if (Comes(state8960, module.State, "overload"))
                errorType8960 = LVEmsGlobal.ErrorType.ApowOverloadOn;
            state8960 = module.State;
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

        /// <summary>
        /// Lets go of the modules; the controller may be bound again.
        /// </summary>
        public void Dispose()
        {
            lock (polling)
            {
                serialNumber9063 = null;
                serialNumber8960 = null;
            }
            disposed = true;
        }

        public string GetModuleSerialNumber()
        {
            if (connectionMode != ModuleConnectionMode.REAL)
                return "SIM-" + (module9063Index + 1);
            if (serialNumber9063 == null)
                return "";
            return serialNumber9063;
        }

        public string GetModule8960SerialNumber()
        {
            if (connectionMode != ModuleConnectionMode.REAL || serialNumber8960 == null)
                return "";
            return serialNumber8960;
        }

        /// <summary>
        /// Lets the firmware updater take the bound modules.
        /// </summary>
        public void CloseLVDAM()
        {
            if (serialNumber9063 != null)
                LVModuleDriver.Release(serialNumber9063);
            if (serialNumber8960 != null)
                LVModuleDriver.Release(serialNumber8960);
        }

        /// <summary>
        /// The controller sends no data to the data table.
        /// </summary>
        public void SetIDataTableProxy(IDataTableProxy dataTableProxy)
        {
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
