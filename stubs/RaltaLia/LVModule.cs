// Stand-in for the maker's module framework (RaltaLia): a module owns its functionality, its
// acquisition factory, its form and the instruments it hosts. An instrument is started by type;
// its factory is published over .NET Remoting (an IPC channel of this process) and the module
// takes its remote objects through InitRemotingRelationship, their events reaching the module's
// On... methods through an event sink.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using RaltaLia.AcqInterfaces;
using RaltaLia.Instruments;
using RaltaLia.Settings;
using RaltaLia.Windows.Forms;

namespace RaltaLia
{
    public enum ModuleConnectionMode
    {
        REAL,
        STANDALONE,
        VIRTUAL
    }

    public enum ConnectState
    {
        Disconnected
    }

    public interface IInitializable
    {
        int Initialize();
    }

    /// <summary>
    /// What a module does with its hardware: started and stopped with the acquisition.
    /// </summary>
    public class LVFunctionality
    {
        public virtual void Start()
        {
        }

        public virtual void Stop()
        {
        }
    }

    public class LVModule : IInitializable, IDisposable
    {
        public class ModuleInfo
        {
            private Type mType;

            public ModuleInfo(Type type)
            {
                mType = type;
            }

            public Type Type
            {
                get { return mType; }
            }
        }

        /// <summary>
        /// An instrument type the module can start, with the remote objects of its open
        /// instances. The type is null when its assembly could not be loaded.
        /// </summary>
        public class KnownInstrumentType
        {
            private Type mType;
            private ArrayList mRemoteObjects = new ArrayList();

            public KnownInstrumentType(Type type)
            {
                mType = type;
            }

            public string Name
            {
                get { return mType == null ? null : mType.Name; }
            }

            public ArrayList RemoteObjects
            {
                get { return mRemoteObjects; }
            }
        }

        /// <summary>
        /// The known instruments, also found by name.
        /// </summary>
        protected class KnownInstrumentCollection : ArrayList
        {
            public object this[string name]
            {
                get
                {
                    foreach (KnownInstrumentType known in this)
                    {
                        if (known.Name == name)
                            return known;
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Receives the events of the remote instruments and hands them to the module.
        /// </summary>
        protected class InstrumentEventSink : MarshalByRefObject
        {
            private LVModule mModule;

            public InstrumentEventSink(LVModule module)
            {
                mModule = module;
            }

            public override object InitializeLifetimeService()
            {
                return null;
            }

            public void OnInstrumentClosing(LVInstrumentEventArgs e) { mModule.OnInstrumentClosing(e); }
            public void OnInstrumentLoaded(LVInstrumentEventArgs e) { mModule.OnInstrumentLoaded(e); }
            public void OnInstrumentSavingState(LVSavedStateEventArgs e) { mModule.OnInstrumentSavingState(e); }
            public void OnDataTableAskingData(LVInstrumentEventArgs e) { mModule.OnDataTableAskingData(e); }
            public void OnSettingsForDataTableChanged() { mModule.OnSettingsForDataTableChanged(); }
            public void On8960CtrlOpModeChanged() { mModule.On8960CtrlOpModeChanged(); }
            public void OnAskingAI(LVInstrumentEventArgs e) { mModule.OnAskingAI(e); }
            public void OnRangeUpdateNeeded(int value, int index) { mModule.OnRangeUpdateNeeded(value, index); }
        }

        private static string mChannelName;

        protected KnownInstrumentCollection mKnownInstruments = new KnownInstrumentCollection();
        protected LVFunctionality mFunctionality;
        protected IFactory mAcqFactory;
        protected ArrayList mControls = new ArrayList();
        protected ModuleConnectionMode mConnectionMode = ModuleConnectionMode.STANDALONE;
        protected InstrumentEventSink mInstrumentEventSink;
        protected bool mRemotingInitializationInProgress;
        protected IComponentSettings mSettings;
        private Form mModuleForm;

        public LVModule()
        {
            mInstrumentEventSink = new InstrumentEventSink(this);
        }

        public static ModuleInfo GetModuleInfo(Type type)
        {
            return new ModuleInfo(type);
        }

        /// <summary>
        /// Port of the acquisition client; the acquisition runs in this process.
        /// </summary>
        public int ClientPort
        {
            get { return 0; }
        }

        public Form ModuleForm
        {
            get { return mModuleForm; }
        }

        public IFactory AcqFactory
        {
            get { return mAcqFactory; }
        }

        public IComponentSettings Settings
        {
            get { return mSettings; }
        }

        public IEnumerable Controls
        {
            get { return mControls; }
        }

        /// <summary>
        /// Takes the module form among the controls and starts the acquisition.
        /// </summary>
        public virtual int Initialize()
        {
            foreach (Control control in mControls)
            {
                if (control is LVModuleForm)
                {
                    mModuleForm = (Form)control;
                    break;
                }
            }
            return 0;
        }

        public virtual void Dispose()
        {
            foreach (Control control in mControls)
                control.Dispose();
            mControls.Clear();
            mModuleForm = null;
        }

        public virtual void StartInstrument(Type type)
        {
        }

        public void StartInstrument(Type type, int instance, int indexInModule)
        {
            StartInstrument(type, instance, indexInModule, "");
        }

        /// <summary>
        /// Starts an instrument program, publishes its factory and takes its remote objects (the
        /// instrument, then its proxy), then shows it. The arguments are handed to the program.
        /// </summary>
        public void StartInstrument(Type type, int instance, int indexInModule, string arguments)
        {
            if (type == null)
                return;
            IInstrumentProgram program = (IInstrumentProgram)Activator.CreateInstance(type);
            MarshalByRefObject factory = program.Start(instance, indexInModule, arguments);
            string uri = "ipc://" + ChannelName() + "/" + RemotingServices.Marshal(factory, Guid.NewGuid().ToString("N")).URI.TrimStart('/');
            mRemotingInitializationInProgress = true;
            InitRemotingRelationship(new Type[] { typeof(IInstrument), typeof(IWindowsFormProxy) }, type.Name, uri);
            program.Show();
        }

        private static string ChannelName()
        {
            lock (typeof(LVModule))
            {
                if (mChannelName == null)
                {
                    mChannelName = "RaltaLia-" + System.Diagnostics.Process.GetCurrentProcess().Id;
                    Hashtable properties = new Hashtable();
                    properties["portName"] = mChannelName;
                    BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider();
                    server.TypeFilterLevel = TypeFilterLevel.Full;
                    ChannelServices.RegisterChannel(new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), server), false);
                }
                return mChannelName;
            }
        }

        public virtual void ResetInstrumentsSettings()
        {
        }

        protected virtual void InitializeAcq()
        {
        }

        /// <summary>
        /// The module connects to the instrument factory at channelUri and takes the objects it
        /// creates for types.
        /// </summary>
        protected virtual void InitRemotingRelationship(Type[] types, string knownInstrumentName, string channelUri)
        {
        }

        protected virtual void OnInstrumentClosing(LVInstrumentEventArgs e)
        {
        }

        protected virtual void OnInstrumentLoaded(LVInstrumentEventArgs e)
        {
        }

        protected virtual void OnInstrumentSavingState(LVSavedStateEventArgs e)
        {
        }

        protected virtual void OnDataTableAskingData(LVInstrumentEventArgs e)
        {
        }

        protected virtual void OnSettingsForDataTableChanged()
        {
        }

        protected virtual void On8960CtrlOpModeChanged()
        {
        }

        protected virtual void OnAskingAI(LVInstrumentEventArgs e)
        {
        }

        protected virtual void OnRangeUpdateNeeded(int value, int index)
        {
        }
    }

    /// <summary>
    /// A module whose state is kept in experiment files.
    /// </summary>
    public class LVFileModule : LVModule
    {
    }
}

namespace RaltaLia.Settings
{
    /// <summary>
    /// The settings of a component.
    /// </summary>
    public interface IComponentSettings
    {
    }
}

namespace RaltaLia.Instruments
{
    /// <summary>
    /// An instrument program a module starts: Start returns the factory (IFactory) of its remote
    /// objects, Show shows its window.
    /// </summary>
    public interface IInstrumentProgram
    {
        MarshalByRefObject Start(int instance, int indexInModule, string arguments);
        void Show();
    }
}
