namespace RaltaLia.GarmeTec
{
    using RaltaLia;
    using RaltaLia.Instruments;
    using RaltaLia.Acq;
    using RaltaLia.AcqInterfaces;
    using RaltaLia.Settings;
    using RaltaLia.Windows.GuiComponents;

    //Windows Forms.
    using System.Windows.Forms;

    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using System.Reflection;
    using System.Resources;


    using RaltaLia.Localization;

    using System.Management;


    using RaltaLia.GarmeTec.LVEmsCommon;
    using RaltaLia.GarmeTec.Acq;
    using RaltaLia.GarmeTec.Resources.Translation;


    /// <summary>
    /// 
    /// </summary>
    public class GarmeTecModule : LVFileModule, IInitializable, IGarmeTec
    {
        /// <summary>
        /// Units applied when no other choice is stored; the active choice is read from the
        /// application's Units setting at the end of SetModule9063Index.
        /// </summary>
        public const LVEmsGlobal.UnitsEnum DEFAULT_UNITS = RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.UnitsEnum.ClassicMetric;

        /// <summary>
        /// Created by Initialize, which also makes it the application's MainForm. Connection mode,
        /// serial numbers, the settings panel, the settings grid and the AC network are all shown
        /// through it, so methods that use it need Initialize to have run first.
        /// </summary>
        public GarmeTecModuleFrm moduleForm;

        /// <summary>
        /// Built by InitializeAcq around InitializeData and UpdateData. A later InitializeAcq stops
        /// the thread of the previous client before replacing it, and Dispose calls Exit on the
        /// current client and drops it.
        /// </summary>
        private RaltaLia.Acq.IAcqClient acqClient;

        /// <summary>
        /// Backing field of UnitsType. Its int value is sent to every IEmsProxy by ChangeUnits and
        /// to each newly loaded instrument by OnInstrumentLoaded. GetAIUnits also uses it to choose
        /// between two labels for AI type codes 4 and 5.
        /// </summary>
        private LVEmsGlobal.UnitsEnum unitsType;

        /// <summary>
        /// Index that CloseInstrument reads from a proxy just before closing it. When an analog
        /// output's proxy can no longer answer GetIndex, OnInstrumentClosing uses this value
        /// instead, so the right pair is still removed.
        /// </summary>
        private int closingInstIndex = 0;

        /// <summary>
        /// Type, maximum and minimum of the eight analog inputs, one entry per channel from AI1 to
        /// AI8. All modules share these arrays. SetModule9063Index fills them from each non-null
        /// settings object in turn, so the last one wins, and ChangeSettings overwrites single
        /// entries from whichever module raised the change. Each time, the whole array is sent to
        /// every IEmsProxy.
        /// </summary>
        private int[] aiTypes = new int[8];
        private float[] aiMax = new float[8];
        private float[] aiMin = new float[8];
        /// <summary>
        /// Running flag of analog output 1 (entry 0) and analog output 2 (entry 1). It is set
        /// through SetAnalogOutputRunning and cleared by OnInstrumentClosing when that output
        /// closes.
        /// </summary>
        private bool[] analogOutputRunning = new bool[2];

        //contains 9063 module index for DAI
        //-1=not started, >=0=module serial number
        //rows=0:Metering, 1:Scope, 2:Phasor, 3:Harmonic
        //cols=0:instance0, 1:instance1, 2:instance2
        private int[][] daiModule = new int[6][];

        //-1=not started, >=0=module serial number
        private int[][] featureModule = new int[15][];
        /// <summary>
        /// Second module taken by an HVDC instrument, per instance; the first is kept in
        /// featureModule[(int)LVEmsGlobal.Features.HVDC].
        /// </summary>
        private int[] featureModuleHVDC = new int[3];

        /// <summary>
        /// Cleared outside REAL connection mode. Selection dialogs then are not shown, and
        /// dlg.ModuleSelected keeps whatever value the dialog starts with.
        /// </summary>
        private bool dlgModuleSelectionEnable = true;

        /// <summary>
        /// Availability flags tested by StartInstrumentIfAvailable before an instrument is started.
        /// UpdateAvailability sets all of them back to true and then clears the ones that the
        /// current module use rules out, so each value holds only until its next run.
        /// </summary>
        private bool chopperCTRLAvailable = true;
        private bool pmsmAvailable = true;
        private bool generatorCtrlAvailable = true;
        private bool homeEnergyAvailable = true;
        private bool thyristorCtrlAvailable = true;
        private bool svcAvailable = true;
        private bool statComAvailable = true;
        private bool hvdcAvailable = true;
        private bool meteringAvailable = true;
        private bool oscilloscopeAvailable = true;
        private bool phasorAvailable = true;
        private bool harmonicAvailable = true;
        private bool seriesCompensationAvailable = true;
        private bool pwmRectifierAvailable = true;
        private bool synchroscopeAvailable = true;
        private bool dfigAvailable = true;
        /// <summary>
        /// The two analog outputs have separate flags. StartInstrumentIfAvailable checks the first
        /// for indexInModule 0 and the second for any other value.
        /// </summary>
        private bool analogOutput1Available = true;
        private bool analogOutput2Available = true;

        /// <summary>
        /// Marks the extra module that SetModuleIndexForPMSG took for a PMSG, indexed by module
        /// position rather than by instrument instance. Each true entry counts as one used module
        /// in GetNbFreeControlModule.
        /// </summary>
        private bool[] pmsgStarted = new bool[3];
        /// <summary>
        /// Position of that same extra module, or -1. GetFreeControlModule,
        /// GetNbFreeAcqAndCtrlModule and GetFreeAcqAndCtrlModule skip it, and UpdateAvailability
        /// keeps the PMSG enabled while it is set.
        /// </summary>
        private int pmsgPwmRectifierModule = -1;//remote control AC-DC instance
        /// <summary>
        /// Same role as pmsgStarted for the extra module of a dual DFIG. SetModuleIndexForDFIGDual
        /// sets it, and it is cleared when the DFIG closes.
        /// </summary>
        private bool[] dfigDualStarted = new bool[3];
        /// <summary>
        /// Position of the dual DFIG's extra module, or -1. Every free-module search that skips the
        /// PMSG extra module skips this one too.
        /// </summary>
        private int dfigDualPwmRectifierModule = -1;//remote control AC-DC instance
        /// <summary>
        /// One settings object per 9063 module, taken from the form by SetModule9063Index. Entries
        /// may be null, and every reader here skips those. The array is null before
        /// SetModule9063Index runs and after it is called with null.
        /// </summary>
        private GarmeTecNewSettings[] newSettings;
        /// <summary>
        /// Modules handed in by SetModule9063Index. Its length is the module count used by every
        /// free-module count, every dialog loop and UpdateAvailability. It stays null until the
        /// first non-null call, and a later null call leaves it as it was.
        /// </summary>
        private int[] module9063Index = null;

        /// <summary>
        /// True while a PMSG holds its extra module. It stops SetModuleIndexForPMSG from taking a
        /// second one and adds one to GetNbControlStarted. dfigDualOpened plays the same part for
        /// the dual DFIG.
        /// </summary>
        private bool pmsgOpened = false;
        private bool dfigDualOpened = false;

        /// <summary>
        /// Set at the end of OnInstrumentLoaded and OnInstrumentClosing, and after each failed
        /// creation attempt in InitRemotingRelationship. This class never resets it.
        /// </summary>
        public ManualResetEvent waitForLoadedEvent = new ManualResetEvent(true);
        /// <summary>
        /// CloseInstrument resets it before calling Close(), and OnInstrumentClosing sets it as its
        /// very last step. This lets CloseInstrument wait until the closing handler has finished
        /// its bookkeeping.
        /// </summary>
        public ManualResetEvent waitForClosingEvent = new ManualResetEvent(true);
        /// <summary>
        /// CloseInstrument resets it before Close() and sets it again once Close() has returned or
        /// thrown. OnInstrumentClosing waits on it before doing anything, so it does not change the
        /// lists while that Close() call is still in progress. Because it starts signalled, a
        /// closing that CloseInstrument did not start passes straight through.
        /// </summary>
        public ManualResetEvent waitForClose = new ManualResetEvent(true);

        /// <summary>
        /// Auto-reset event that starts signalled, so it acts as a lock around Deserialize. The
        /// first caller passes; later callers wait until the finally block sets it again.
        /// </summary>
        public AutoResetEvent loadingDeserialize = new AutoResetEvent(true);
        /// <summary>
        /// Starts unsignalled and is set once at the end of each InitRemotingRelationship. Since it
        /// is auto-reset, each set lets one waiting OnInstrumentLoaded continue, and a set that
        /// arrives before anyone waits stays pending until one does.
        /// </summary>
        public AutoResetEvent loading = new AutoResetEvent(false);


        /// <summary>
        /// Registers every instrument type this module can host, under the lock on
        /// mKnownInstruments. It then puts every module slot in its not-started state of -1 and
        /// subscribes to language changes.
        /// </summary>
        public GarmeTecModule()
        {
            //List all valid GarmeTec instruments.

            lock ( mKnownInstruments )
            {
                // Each type is resolved from an assembly-qualified name. Type.GetType returns null
                // rather than throwing when the assembly or type cannot be found.
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.GarmeTec.LVScopeEms.LVScopeEms, LVScopeEms")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVPhasor.LVPhasor, LVPhasor")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVDataTable.LVDataTable, LVDataTable")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVGraph.LVGraph, LVGraph")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.GarmeTec.LVMeteringEms.LVMeteringEms, LVMeteringEms")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVChopperCTRL.LVChopperCTRL, LVChopperCTRL")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVPmsm.LVPmsm, LVPmsm")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVGeneratorCtrl.LVGeneratorCtrl, LVGeneratorCtrl")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVHomeEnergy.LVHomeEnergy, LVHomeEnergy")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LV8960Ctrl.LV8960Ctrl, LV8960Ctrl")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LV8540Ctrl.LV8540Ctrl, LV8540Ctrl")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVHarmonic.LVHarmonic, LVHarmonic")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVThyristorCtrl.LVThyristorCtrl, LVThyristorCtrl")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVSvc.LVSvc, LVSvc")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVHvdc.LVHvdc, LVHvdc")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVAnalogOutput.LVAnalogOutput, LVAnalogOutput")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVSeriesCompensation.LVSeriesCompensation, LVSeriesCompensation")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVPwmRectifier.LVPwmRectifier, LVPwmRectifier")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVStatCom.LVStatCom, LVStatCom")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVSynchroscope.LVSynchroscope, LVSynchroscope")));
                mKnownInstruments.Add(new LVModule.KnownInstrumentType(Type.GetType("RaltaLia.Instruments.LVDfig.LVDfig, LVDfig")));
            }

            analogOutputRunning[0] = false;
            analogOutputRunning[1] = false;
            // daiModule gets six rows, one per DAI instrument kind: metering, scope, phasor,
            // harmonic, analog output 1 and analog output 2. Each row has three instance columns,
            // and -1 in a slot means no module is held.
            for (int i = 0; i < 6; i++)
            {
                daiModule[i] = new int[3];
                for (int j = 0; j < 3; j++)
                    daiModule[i][j] = -1;
            }
            // featureModule gets one row per feature and three instance columns. A slot holds a
            // module position within module9063Index, as returned by the free-module searches, or
            // -1.
            for (int i = 0; i < 15; i++)
            {
                featureModule[i] = new int[3];
                for (int j = 0; j < 3; j++)
                    featureModule[i][j] = -1;
            }
            // The second HVDC module and the two extra-module flag arrays are also kept per
            // column.
            for (int j = 0; j < 3; j++)
            {
                featureModuleHVDC[j] = -1;
                pmsgStarted[j] = false;
                dfigDualStarted[j] = false;
            }
            pmsgOpened = false;
            dfigDualOpened = false;

            // Dispose removes this handler. Removing a new delegate built from the same method and
            // target detaches this one, because delegates compare equal by target and method.
            LVLanguage.Translate += new EventHandler(OnTranslate);
        }

        public void SaveUnitsType()
        {
            // The application's Units setting holds the units choice; SetModule9063Index reads it
            // back.
            GarmeTec.GetApp().Settings[(int)GarmeTecSettings.Setting.Units].Value = UnitsType;
        }

        /// <summary>
        /// Tears down in this order: the language handler, then the functionality (stopped before
        /// it is disposed), then the acquisition client, then the factory, then the language table,
        /// and last the base class.
        /// </summary>
        public override void Dispose()
        {
            LVLanguage.Translate -= new EventHandler(OnTranslate);

            if (mFunctionality != null)
            {
                ((GarmeTecFunctionality)mFunctionality).Stop();

                ((GarmeTecFunctionality)mFunctionality).Dispose();
            }

            if (acqClient != null)
            {
                ((LVAcqClient)acqClient).Exit();
                acqClient = null;
            }
            if (mAcqFactory != null)
            {
                ((LVEmsDaiAcqFactory)mAcqFactory).ClearFactoryObjects();
                ((LVEmsDaiAcqFactory)mAcqFactory).Dispose();
                mAcqFactory = null;
            }

            // The table is reached through the LVLanguage type, so clearing it empties it for the
            // whole application, not only for this instance.
            LVLanguage.LanguagePropertyProviderHashtable.Clear();

            base.Dispose();
        }

        /// <summary>
        /// Builds the acquisition factory only once, using ClientPort, but creates a new
        /// GarmeTecFunctionality and a new form on every call. The form becomes the application's
        /// main form and is added to mControls before base.Initialize runs. The return value is
        /// always 0.
        /// </summary>
        public override int Initialize()
        {
            GarmeTec Garmetec = GarmeTec.GetApp();

            if (mAcqFactory == null)
            {
                mAcqFactory = new LVEmsDaiAcqFactory(new object[] { ClientPort });
            }

            mFunctionality = new GarmeTecFunctionality(mAcqFactory);

            moduleForm = new GarmeTecModuleFrm();
            Garmetec.MainForm = moduleForm;
            mControls.Add(moduleForm);

            base.Initialize();

            return 0;
        }

        public List<LVEmsFunctionality> GetModuleFunctionality(LVEmsGlobal.Module module)
        {
            return ((GarmeTecFunctionality)mFunctionality).GetModuleFunctionality(module);
        }

        public bool IsModuleValid(int module, int index)
        {
            return ((GarmeTecFunctionality)mFunctionality).IsModuleValid(module, index);
        }

        public void GetFirmwareVersion(int model, int index, ref int version)
        {
            ((GarmeTecFunctionality)mFunctionality).GetFirmwareVersion(model, index, ref version);
        }

        /// <summary>
        /// Left empty, so starting an instrument by type alone does nothing here. Instruments are
        /// started through StartInstrumentIfAvailable or Deserialize, which pass an instance and an
        /// index.
        /// </summary>
        public override void StartInstrument(Type instrument)
        {
        }

        /// <summary>
        /// Shows a message and returns false when the availability flags rule the instrument out.
        /// Otherwise it chooses the module or modules the instrument runs on, starts it with those
        /// as arguments, takes any extra module it needs and returns true. Names without a flag,
        /// such as LVDataTable and LVGraph, are always started, with no module argument.
        /// </summary>
        public bool StartInstrumentIfAvailable(Type instrument, int instance, int indexInModule)
        {
            if ((instrument.Name == "LVScopeEms" && !oscilloscopeAvailable)
                || (instrument.Name == "LVPhasor" && !phasorAvailable)
                || (instrument.Name == "LVMeteringEms" && !meteringAvailable)
                || (instrument.Name == "LVAnalogOutput" && indexInModule == 0 && !analogOutput1Available)
                || (instrument.Name == "LVAnalogOutput" && indexInModule != 0 && !analogOutput2Available)
                || (instrument.Name == "LVChopperCTRL" && !chopperCTRLAvailable)
                || (instrument.Name == "LVPmsm" && !pmsmAvailable)
                || (instrument.Name == "LVGeneratorCtrl" && !generatorCtrlAvailable)
                || (instrument.Name == "LVHomeEnergy" && !homeEnergyAvailable)
                || (instrument.Name == "LVHarmonic" && !harmonicAvailable)
                || (instrument.Name == "LVThyristorCtrl" && !thyristorCtrlAvailable)
                || (instrument.Name == "LVSvc" && !svcAvailable)
                || (instrument.Name == "LVSeriesCompensation" && !seriesCompensationAvailable)
                || (instrument.Name == "LVPwmRectifier" && !pwmRectifierAvailable)
                || (instrument.Name == "LVStatCom" && !statComAvailable)
                || (instrument.Name == "LVSynchroscope" && !synchroscopeAvailable)
                || (instrument.Name == "LVDfig" && !dfigAvailable))
            {
                MessageBox.Show(Strings.MsgModuleUnavailable, Strings.LKEY_156);
                return false;
            }

            // HVDC needs two control modules; UpdateAvailability clears hvdcAvailable as soon as
            // fewer than two are left. That is why it gets a message of its own.
            if ((instrument.Name == "LVHvdc" && !hvdcAvailable))
            {
                MessageBox.Show(Strings.MsgTwoModuleUnavailable, Strings.LKEY_156);
                return false;
            }

            // The instrument is given the 9063 module(s) it runs on as " n" arguments.
            string arguments = "";
            string secondModule = "";
            // IndexOf returns -1 for names not in FEATURE_INSTRUMENTS, such as the analog output,
            // data table, graph and the 8960 and 8540 controls. Those names take one of the other
            // branches below, or none.
            int feature = Array.IndexOf(FEATURE_INSTRUMENTS, instrument.Name);
            if (instrument.Name == "LVAnalogOutput")
            {
                // Both analog outputs use column 0 of the ScopeEms row whatever the instance;
                // indexInModule tells output 1 (0) from output 2.
                arguments = GetModuleAOIndex(indexInModule, 0);
            }
            else if (feature == (int)LVEmsGlobal.Features.HVDC)
            {
                // HVDC receives two module arguments, which are joined into one argument string
                // before the start.
                GetHVDCIndexes(ref arguments, ref secondModule, instance);
            }
            else if (feature >= 0)
            {
                // Indexes above (int)LVEmsGlobal.Features.DFIG are replaced by 0, so the
                // instruments listed after LVDfig use the ScopeEms row. They therefore share that
                // row's module for this instance.
                arguments = GetModuleIndex((LVEmsGlobal.Features)(feature > (int)LVEmsGlobal.Features.DFIG ? 0 : feature), instance);
            }
            else if (instrument.Name == "LV8960Ctrl" || instrument.Name == "LV8540Ctrl")
            {
                // The 8960 and 8540 controls get a module chosen by installed package bits rather
                // than by featureModule, so no slot is recorded for them.
                arguments = Get9063IndexFor((int)Math.Pow(2, (int)LVEmsGlobal.Features.ScopeEms));
            }

            // By this point GetModuleIndex has already written the feature's own slot, so
            // GetNbControlStarted below counts it. Example: with three modules and only the PMSG
            // started, the count is 1, which is below 3, so SetModuleIndexForPMSG(true) looks for
            // a second module.
            StartInstrument(instrument, instance, indexInModule, arguments + secondModule);

            // The extra modules of PMSG, dual DFIG and SCADA STATCOM are taken with their
            // instrument, when a control module is left for them; closing it releases them.
            if (instrument.Name == "LVPmsm")
            {
                // With a single module the count equals the module count, so false is passed and
                // any earlier PMSG extra-module state is cleared instead.
                SetModuleIndexForPMSG(GetNbControlStarted() < module9063Index.GetLength(0));
            }
            if (instrument.Name == "LVDfig")
            {
                SetModuleIndexForDFIGDual(GetNbControlStarted() < module9063Index.GetLength(0));
            }
            if (instrument.Name == "LVStatCom")
            {
                // A STATCOM always asks for a SCADA module; SetModuleIndexForScadaStatCom itself
                // settles on -1 when fewer than two modules exist.
                SetModuleIndexForScadaStatCom(true);
            }
            return true;
        }

        /// <summary>
        /// The instruments by LVEmsGlobal.Features value (row of featureModule); the data
        /// instruments after them share the ScopeEms row.
        /// </summary>
        private static readonly string[] FEATURE_INSTRUMENTS = { "LVScopeEms", "LVChopperCTRL", "LVThyristorCtrl", "LVHomeEnergy", "LVSeriesCompensation", "LVPwmRectifier", "LVPmsm", "LVHvdc", "LVSvc", "", "LVGeneratorCtrl", "LVStatCom", "LVSynchroscope", "LVDfig", "LVPhasor", "LVMeteringEms", "LVHarmonic" };

        /// <summary>
        /// Brings forward every window of the named instrument. For the analog output, only the
        /// proxy whose GetIndex equals index is activated, so an index other than 0 or 1 activates
        /// nothing.
        /// </summary>
        public void ActivateInstrument(string instrument, int index)
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    if ( knownInstrument.Name == instrument )
                    {
                        foreach ( object remobj in knownInstrument.RemoteObjects )
                        {
                            if ( ! ( remobj is IWindowsFormProxy ) )
                                continue;

                            if ( instrument == "LVAnalogOutput" )
                            {
                                if ( index == 0 && remobj is IEmsProxy && ((IEmsProxy)remobj).GetIndex() == 0 )
                                    ((IWindowsFormProxy)remobj).Activate();
                                else if ( index == 1 && remobj is IEmsProxy && ((IEmsProxy)remobj).GetIndex() == 1 )
                                    ((IWindowsFormProxy)remobj).Activate();
                            }
                            else
                                ((IWindowsFormProxy)remobj).Activate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An instrument counts as running when at least one remote object is registered under its
        /// name; instance numbers are not checked.
        /// </summary>
        public bool IsInstrumentRunning(string name)
        {
            if (((LVModule.KnownInstrumentType)mKnownInstruments[name]).RemoteObjects.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// instance must be 0 or 1; any other value is outside the two-entry array and throws
        /// IndexOutOfRangeException.
        /// </summary>
        public bool IsAnalogOutputRunning(int instance)
        {
            return analogOutputRunning[instance];
        }

        public void SetAnalogOutputRunning(int instance, bool running)
        {
            analogOutputRunning[instance] = running;
        }

        public void OnSettingsChanged(object sender, SettingEventArgs args)
        {
            // The sender's own module index picks which GarmeTecNewSettings is read.
            int Index = ((GarmeTecNewSettings)sender).GetModule9063Index();
            // Subscribed by SetModule9063Index to 32 AI settings of each module. ChangeSettings
            // reads newSettings[Index], so the sender's index is used as a position in that array.
            ChangeSettings(Index, args.Setting.PropertyName);
        }

        /// <summary>
        /// Copies the changed AI value into the shared arrays, then sends each array that changed,
        /// whole, to every IEmsProxy. An Imperial type name updates the same slot from the
        /// non-Imperial key: a change of AI3TypeImperial stores newSettings[index]["AI3Type"] in
        /// aiTypes[2]. A name that matches no case changes nothing and sends nothing, but the grid
        /// is still refreshed.
        /// </summary>
        private void ChangeSettings(int index, string name)
        {
            bool changedTypes = false;
            bool changedMax = false;
            bool changedMin = false;

            switch(name)
            {
                case "AI1TypeImperial":
                case "AI1Type":
                    aiTypes[0] = (int)newSettings[index]["AI1Type"].Value;
                    changedTypes = true;
                    break;
                case "AI2TypeImperial":
                case "AI2Type":
                    aiTypes[1] = (int)newSettings[index]["AI2Type"].Value;
                    changedTypes = true;
                    break;
                case "AI3TypeImperial":
                case "AI3Type":
                    aiTypes[2] = (int)newSettings[index]["AI3Type"].Value;
                    changedTypes = true;
                    break;
                case "AI4TypeImperial":
                case "AI4Type":
                    aiTypes[3] = (int)newSettings[index]["AI4Type"].Value;
                    changedTypes = true;
                    break;
                case "AI5TypeImperial":
                case "AI5Type":
                    aiTypes[4] = (int)newSettings[index]["AI5Type"].Value;
                    changedTypes = true;
                    break;
                case "AI6TypeImperial":
                case "AI6Type":
                    aiTypes[5] = (int)newSettings[index]["AI6Type"].Value;
                    changedTypes = true;
                    break;
                case "AI7TypeImperial":
                case "AI7Type":
                    aiTypes[6] = (int)newSettings[index]["AI7Type"].Value;
                    changedTypes = true;
                    break;
                case "AI8TypeImperial":
                case "AI8Type":
                    aiTypes[7] = (int)newSettings[index]["AI8Type"].Value;
                    changedTypes = true;
                    break;
                case "AI1Max":
                    aiMax[0] = (float)newSettings[index]["AI1Max"].Value;
                    changedMax = true;
                    break;
                case "AI2Max":
                    aiMax[1] = (float)newSettings[index]["AI2Max"].Value;
                    changedMax = true;
                    break;
                case "AI3Max":
                    aiMax[2] = (float)newSettings[index]["AI3Max"].Value;
                    changedMax = true;
                    break;
                case "AI4Max":
                    aiMax[3] = (float)newSettings[index]["AI4Max"].Value;
                    changedMax = true;
                    break;
                case "AI5Max":
                    aiMax[4] = (float)newSettings[index]["AI5Max"].Value;
                    changedMax = true;
                    break;
                case "AI6Max":
                    aiMax[5] = (float)newSettings[index]["AI6Max"].Value;
                    changedMax = true;
                    break;
                case "AI7Max":
                    aiMax[6] = (float)newSettings[index]["AI7Max"].Value;
                    changedMax = true;
                    break;
                case "AI8Max":
                    aiMax[7] = (float)newSettings[index]["AI8Max"].Value;
                    changedMax = true;
                    break;
                case "AI1Min":
                    aiMin[0] = (float)newSettings[index]["AI1Min"].Value;
                    changedMin = true;
                    break;
                case "AI2Min":
                    aiMin[1] = (float)newSettings[index]["AI2Min"].Value;
                    changedMin = true;
                    break;
                case "AI3Min":
                    aiMin[2] = (float)newSettings[index]["AI3Min"].Value;
                    changedMin = true;
                    break;
                case "AI4Min":
                    aiMin[3] = (float)newSettings[index]["AI4Min"].Value;
                    changedMin = true;
                    break;
                case "AI5Min":
                    aiMin[4] = (float)newSettings[index]["AI5Min"].Value;
                    changedMin = true;
                    break;
                case "AI6Min":
                    aiMin[5] = (float)newSettings[index]["AI6Min"].Value;
                    changedMin = true;
                    break;
                case "AI7Min":
                    aiMin[6] = (float)newSettings[index]["AI7Min"].Value;
                    changedMin = true;
                    break;
                case "AI8Min":
                    aiMin[7] = (float)newSettings[index]["AI8Min"].Value;
                    changedMin = true;
                    break;
            }

            // Proxies always receive whole arrays rather than single channels, so each one ends up
            // holding the current value of all eight channels.
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                        {
                            if( changedTypes )
                                ((IEmsProxy)remobj).AIChanged( aiTypes );

                            if( changedMax )
                                ((IEmsProxy)remobj).AIMaxChanged( aiMax );

                            if( changedMin )
                                ((IEmsProxy)remobj).AIMinChanged( aiMin );
                        }
                    }
                }
            }

            // This handler is only subscribed by SetModule9063Index after module9063Index has been
            // set, so GetLength has an array to work on. The refresh is skipped when that array is
            // empty.
            if (ModuleForm != null && module9063Index.GetLength(0) > 0)
            {
                ((GarmeTecModuleFrm)ModuleForm).GetNewSettingsPanel().RefreshGrid();
            }
        }

        /// <summary>
        /// Updates the form first and then every IEmsProxy of every known instrument, under the
        /// lock on mKnownInstruments.
        /// </summary>
        public void ACNetworkChanged(LVEmsGlobal.ACNetwork network)
        {
            moduleForm.SetACNetwork(network);

            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).SetACNetwork( network );
                    }
                }
            }
        }

        /// <summary>
        /// Sends the current unitsType, as its int value, to every IEmsProxy. The UnitsType setter
        /// calls it after storing the new value.
        /// </summary>
        public void ChangeUnits()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).UnitsChanged((int)unitsType);
                    }
                }
            }
        }

        /// <summary>
        /// This method and each Stop and Reconnect method below send one call to every IEmsProxy of
        /// every known instrument, under the lock on mKnownInstruments. No instrument type is
        /// picked out here; the call reaches every proxy whatever instrument it belongs to.
        /// </summary>
        public void StopChopper()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopChopper();
                    }
                }
            }
        }

        /// <summary>
        /// Like StopChopper, this reaches every proxy, not only the PMSG's.
        /// </summary>
        public void StopPmsm()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopPmsm();
                    }
                }
            }
        }

        /// <summary>
        /// No instrument named after this call is registered in the constructor; the call still
        /// goes to every IEmsProxy.
        /// </summary>
        public void StopVelo()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopVelo();
                    }
                }
            }
        }

        public void StopGeneratorCtrl()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopGeneratorCtrl();
                    }
                }
            }
        }

        public void StopHomeEnergy()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopHomeEnergy();
                    }
                }
            }
        }

        public void StopThyristor()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopThyristor();
                    }
                }
            }
        }

        public void StopSvc()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopSvc();
                    }
                }
            }
        }

        public void StopHvdc()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopHvdc();
                    }
                }
            }
        }

        public void StopPWMRectifier()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopPWMRectifier();
                    }
                }
            }
        }

        public void StopSynchroscope()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopSynchroscope();
                    }
                }
            }
        }

        public void StopStatCom()
        {
            lock(mKnownInstruments)
            {
                foreach(LVModule.KnownInstrumentType knownInstrument in mKnownInstruments)
                {
                    foreach(object remobj in knownInstrument.RemoteObjects)
                    {
                        if(remobj is IEmsProxy)
                            ((IEmsProxy)remobj).StopStatCom();
                    }
                }
            }
        }

        public void StopDfig()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).StopDfig();
                    }
                }
            }
        }

        /// <summary>
        /// Sent to every proxy alike, including those of instruments that do not use the 8960.
        /// </summary>
        public void Stop8960()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).Stop8960();
                    }
                }
            }
        }

        public void Stop8540()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).Stop8540();
                    }
                }
            }
        }

        /// <summary>
        /// The reconnect calls follow the same broadcast pattern, so every proxy receives every
        /// reconnect call.
        /// </summary>
        public void Reconnect8960()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).Reconnect8960();
                    }
                }
            }
        }

        public void ReconnectChopper()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).ReconnectChopper();
                    }
                }
            }
        }

        public void ReconnectThyristor()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).ReconnectThyristor();
                    }
                }
            }
        }

        public void ReconnectHomeEnergy()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).ReconnectHomeEnergy();
                    }
                }
            }
        }

        public void ReconnectPWMRectifier()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).ReconnectPWMRectifier();
                    }
                }
            }
        }

        public void ReconnectPmsm()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).ReconnectPmsm();
                    }
                }
            }
        }

        public void ReconnectGeneratorCtrl()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).ReconnectGeneratorCtrl();
                    }
                }
            }
        }

        public void ReconnectHvdc()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).ReconnectHvdc();
                    }
                }
            }
        }

        public void ReconnectSvc()
        {
            lock (mKnownInstruments)
            {
                foreach (LVModule.KnownInstrumentType knownInstrument in mKnownInstruments)
                {
                    foreach (object remobj in knownInstrument.RemoteObjects)
                    {
                        if (remobj is IEmsProxy)
                            ((IEmsProxy)remobj).ReconnectSvc();
                    }
                }
            }
        }

        public void ReconnectStatCom()
        {
            lock (mKnownInstruments)
            {
                foreach (LVModule.KnownInstrumentType knownInstrument in mKnownInstruments)
                {
                    foreach (object remobj in knownInstrument.RemoteObjects)
                    {
                        if (remobj is IEmsProxy)
                            ((IEmsProxy)remobj).ReconnectStatCom();
                    }
                }
            }
        }

        public void ReconnectDfig()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).ReconnectDfig();
                    }
                }
            }
        }

        //SerialNumber obtain from the module where the fault can appear.
        public void SetConnectionState(string serialNumber, LVEmsGlobal.ConnectionState state)
        {
            // The serial number is passed on unchanged, so every proxy receives every state
            // change, whichever module reported it.
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                            ((IEmsProxy)remobj).SetConnectionState(serialNumber, state);
                    }
                }
            }
        }

        //Verify if the fault currently appear in other modules.
        public LVEmsGlobal.ConnectionState GetConnectionState(String instrName)
        {
            // Stays DISCONNECTED when the named instrument has no second entry or when that entry
            // is not an IEmsProxy.
            LVEmsGlobal.ConnectionState retValue = LVEmsGlobal.ConnectionState.DISCONNECTED;

            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    // Entry 1 is the second object of the first registered pair, so only the first
                    // instance is asked. If several known types carry the same name, the last
                    // match decides.
                    if ( knownInstrument.Name == instrName && knownInstrument.RemoteObjects.Count > 1 )
                    {
                        object remobj = knownInstrument.RemoteObjects[1];

                        if ( remobj is IEmsProxy )
                            retValue = ( (IEmsProxy)remobj ).GetConnectionState();
                    }
                }
            }

            return retValue;
        }

        public void StartThread9063(int index)
        {
            ((GarmeTecFunctionality)mFunctionality).StartThread9063(index);
        }

        public void StopThread9063(int index)
        {
            ((GarmeTecFunctionality)mFunctionality).StopThread9063(index);
        }

        /// <summary>
        /// The 8960 thread calls always pass index 0.
        /// </summary>
        public void StartThread8960()
        {
            ((GarmeTecFunctionality)mFunctionality).StartThread8960(0);
        }

        public void StopThread8960()
        {
            ((GarmeTecFunctionality)mFunctionality).StopThread8960(0);
        }

        /// <summary>
        /// Closes the named instruments one after another. Each CloseInstrument call waits for that
        /// instrument's closing handler before the next call starts, so the data table and the data
        /// instruments are closed before the control instruments.
        /// </summary>
        public void CloseAllInstruments()
        {
            CloseInstrument("LVDataTable");
            CloseInstrument("LVPhasor");
            CloseInstrument("LVMeteringEms");
            CloseInstrument("LV8960Ctrl");
            CloseInstrument("LV8540Ctrl");
            CloseInstrument("LVScopeEms");

            CloseInstrument("LVHarmonic");
            CloseInstrument("LVChopperCTRL");
            CloseInstrument("LVPmsm");
            CloseInstrument("LVGeneratorCtrl");
            CloseInstrument("LVHomeEnergy");
            CloseInstrument("LVThyristorCtrl");
            CloseInstrument("LVSvc");
            CloseInstrument("LVHvdc");
            CloseInstrument("LVAnalogOutput");
            CloseInstrument("LVSeriesCompensation");
            CloseInstrument("LVPwmRectifier");
            CloseInstrument("LVStatCom");
            CloseInstrument("LVSynchroscope");
            CloseInstrument("LVDfig");
        }

        /// <summary>
        /// Closes every open instance of one instrument type, one pair at a time, and waits for
        /// OnInstrumentClosing to finish each. The lock on mKnownInstruments is held throughout.
        /// OnInstrumentClosing takes no lock on it, which lets it run while this method waits; a
        /// handler that took the lock on another thread would wait for this method, which in turn
        /// waits for it.
        /// </summary>
        public void CloseInstrument(string instrName)
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    if ( knownInstrument.Name == instrName )
                    {
                        // Always takes entry 1 and loops until one object is left. The loop only
                        // ends if the closing handler, or a failed Close(), removes entries from
                        // this list.
                        while ( knownInstrument.RemoteObjects.Count > 1 )
                        {
                            // The list is kept as pairs, the layout OnInstrumentClosing reads, so
                            // entry 1 is the second object of the first pair.
                            object remobj = knownInstrument.RemoteObjects[1];

                            if ( remobj is IWindowsFormProxy )
                            {
                                try
                                {
                                    // Both events are reset before Close(). The closing handler,
                                    // which may start while Close() is still running, then blocks
                                    // on waitForClose, and this method can block on
                                    // waitForClosingEvent.
                                    waitForClosingEvent.Reset();
                                    waitForClose.Reset();
                                    if ( remobj is IEmsProxy )
                                        closingInstIndex=((IEmsProxy)remobj).GetIndex();
                                    ( (IWindowsFormProxy)remobj ).Close();
                                }
                                catch ( System.Exception exc )
                                {
                                    Trace.WriteLine( "GarmeTecModuleFrm : " + knownInstrument.Name + exc.Message );
                                    // A closing handler that did start is released and let finish.
                                    // When none comes, the pair is dropped, so the loop and the
                                    // wait below end.
                                    waitForClose.Set();
                                    // Example: if Close() threw before any closing handler
                                    // started, nothing sets waitForClosingEvent. After 5000 ms the
                                    // first pair is removed by hand, which lowers Count by two and
                                    // lets the while loop end.
                                    if ( !waitForClosingEvent.WaitOne( 5000 ) )
                                    {
                                        knownInstrument.RemoteObjects.RemoveRange( 0, 2 );
                                        waitForClosingEvent.Set();
                                    }
                                }
                                // Set even when Close() threw. WaitOne blocks until the closing
                                // handler finishes.
                                waitForClose.Set();
                                waitForClosingEvent.WaitOne();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the settings of every instrument window before the base class resets its own.
        /// </summary>
        public override void ResetInstrumentsSettings()
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IWindowsFormProxy )
                            ((IWindowsFormProxy)remobj).ResetSettings();
                    }
                }
            }

            base.ResetInstrumentsSettings();
        }

        /// <summary>
        /// Returns the settings of the last matching ISerializableProxy, or null when none is
        /// registered. LVAnalogOutput1 and LVAnalogOutput2 are not registered names; they select
        /// the analog output proxy whose GetIndex is 0 or 1.
        /// </summary>
        public IEmsSerializable Serialize(string name)
        {
            IEmsSerializable retValue = null;

            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType inst in mKnownInstruments )
                {
                    if ( name == inst.Name )
                    {
                        foreach ( object remobj in inst.RemoteObjects )
                        {
                            if ( remobj is ISerializableProxy )
                            {
                                retValue = ( (ISerializableProxy)remobj ).GetSettings();
                            }
                        }
                    }
                    else if ( name == "LVAnalogOutput1" && inst.Name == "LVAnalogOutput" )
                    {
                        foreach ( object remobj in inst.RemoteObjects )
                        {
                            if ( remobj is ISerializableProxy && remobj is IEmsProxy && ((IEmsProxy)remobj).GetIndex()==0 )
                            {
                                retValue = ( (ISerializableProxy)remobj ).GetSettings();
                            }
                        }
                    }
                    else if ( name == "LVAnalogOutput2" && inst.Name == "LVAnalogOutput" )
                    {
                        foreach ( object remobj in inst.RemoteObjects )
                        {
                            if ( remobj is ISerializableProxy && remobj is IEmsProxy && ((IEmsProxy)remobj).GetIndex()==1 )
                            {
                                retValue = ( (ISerializableProxy)remobj ).GetSettings();
                            }
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Starts instance 0 of the named instrument and then applies the saved settings to it. It
        /// calls StartInstrument directly, so neither the availability flags nor the module
        /// selection of StartInstrumentIfAvailable take part. A name with no case starts nothing,
        /// but SetInstrumentSettings still runs for it.
        /// </summary>
        public void Deserialize( string name, IEmsSerializable instrumentSerializable, string daiVersion )
        {
            // Serialises restores. The next caller waits until this one has started its instrument
            // and applied its settings, or failed.
            loadingDeserialize.WaitOne();
            try
            {
                switch ( name )
                {
                    case "LVPhasor" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVPhasor.LVPhasor, LVPhasor" ) , 0, 0 );
                    break;

                    case "LVDataTable" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVDataTable.LVDataTable, LVDataTable" ) , 0, 0 );
                    break;

                    case "LV8960Ctrl" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LV8960Ctrl.LV8960Ctrl, LV8960Ctrl" ) , 0, 0 );
                    break;

                    case "LV8540Ctrl" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LV8540Ctrl.LV8540Ctrl, LV8540Ctrl" ) , 0, 0 );
                    break;

                    case "LVChopperCTRL" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVChopperCTRL.LVChopperCTRL, LVChopperCTRL" ) , 0, 0 );
                    break;

                    case "LVPmsm":
                        StartInstrument(Type.GetType("RaltaLia.Instruments.LVPmsm.LVPmsm, LVPmsm"), 0, 0);
                    break;

                    case "LVGeneratorCtrl":
                        StartInstrument(Type.GetType("RaltaLia.Instruments.LVGeneratorCtrl.LVGeneratorCtrl, LVGeneratorCtrl"), 0, 0);
                    break;

                    case "LVHomeEnergy" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVHomeEnergy.LVHomeEnergy, LVHomeEnergy" ) , 0, 0 );
                    break;

                    case "LVScopeEms" :
                        StartInstrument( Type.GetType( "RaltaLia.GarmeTec.LVScopeEms.LVScopeEms, LVScopeEms" ) , 0, 0 );
                    break;

                    case "LVHarmonic" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVHarmonic.LVHarmonic, LVHarmonic" ) , 0, 0 );
                    break;

                    case "LVMeteringEms" :
                        StartInstrument( Type.GetType( "RaltaLia.GarmeTec.LVMeteringEms.LVMeteringEms, LVMeteringEms" ) , 0, 0 );
                    break;

                    case "LVThyristorCtrl" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVThyristorCtrl.LVThyristorCtrl, LVThyristorCtrl" ) , 0, 0 );
                    break;

                    case "LVSvc" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVSvc.LVSvc, LVSvc" ) , 0, 0 );
                        break;

                    case "LVHvdc" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVHvdc.LVHvdc, LVHvdc" ) , 0, 0 );
                        break;

                    case "LVAnalogOutput1" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVAnalogOutput.LVAnalogOutput, LVAnalogOutput" ) , 0, 0 );
                        break;

                    case "LVAnalogOutput2" :
                        // Analog output 2 is the same type as output 1, started with indexInModule
                        // 1.
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVAnalogOutput.LVAnalogOutput, LVAnalogOutput" ) , 0, 1 );
                        break;

                    case "LVSeriesCompensation" :
                        // Uses typeof rather than a lookup by name, so this type must be
                        // referenced when the project is built.
                        StartInstrument( typeof( RaltaLia.Instruments.LVSeriesCompensation.LVSeriesCompensation ) , 0, 0 );
                        break;

                    case "LVPwmRectifier":
                        StartInstrument(Type.GetType("RaltaLia.Instruments.LVPwmRectifier.LVPwmRectifier, LVPwmRectifier"), 0, 0);
                        break;

                    case "LVStatCom":
                        StartInstrument(Type.GetType("RaltaLia.Instruments.LVStatCom.LVStatCom, LVStatCom"), 0, 0);
                        break;

                    case "LVSynchroscope" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVSynchroscope.LVSynchroscope, LVSynchroscope" ) , 0, 0 );
                        break;

                    case "LVDfig" :
                        StartInstrument( Type.GetType( "RaltaLia.Instruments.LVDfig.LVDfig, LVDfig" ) , 0, 0 );
                        break;
                }

                // This call is inside the try, so the finally releases the next caller even when
                // the start or the settings step throws.
                SetInstrumentSettings( name, instrumentSerializable, daiVersion );
            }
            finally
            {
                loadingDeserialize.Set();
            }
        }


        /// <summary>
        /// Applies the same saved settings to every matching ISerializableProxy. For the two analog
        /// output names, only the proxy whose GetIndex is 0 or 1 receives them. daiVersion is
        /// passed on unchanged.
        /// </summary>
        public void SetInstrumentSettings( string name, IEmsSerializable instrumentSerializable, string daiVersion )
        {
            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType inst in mKnownInstruments )
                {
                    if ( name == inst.Name )
                    {
                        foreach ( object remobj in inst.RemoteObjects )
                        {
                            if ( remobj is ISerializableProxy )
                            {
                                ((ISerializableProxy)remobj).SetSettings(instrumentSerializable, daiVersion);
                            }
                        }
                    }
                    else if ( name == "LVAnalogOutput1" && inst.Name == "LVAnalogOutput" )
                    {
                        foreach ( object remobj in inst.RemoteObjects )
                        {
                            if ( remobj is ISerializableProxy && remobj is IEmsProxy && ((IEmsProxy)remobj).GetIndex()==0 )
                            {
                                ((ISerializableProxy)remobj).SetSettings(instrumentSerializable, daiVersion);
                            }
                        }
                    }
                    else if ( name == "LVAnalogOutput2" && inst.Name == "LVAnalogOutput" )
                    {
                        foreach ( object remobj in inst.RemoteObjects )
                        {
                            if ( remobj is ISerializableProxy && remobj is IEmsProxy && ((IEmsProxy)remobj).GetIndex()==1 )
                            {
                                ((ISerializableProxy)remobj).SetSettings(instrumentSerializable, daiVersion);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refills the data table with the table layout of every data instrument. It does nothing
        /// when no data table is registered or when none of its objects is an IDataTableProxy; with
        /// several such proxies, the last one found is used.
        /// </summary>
        public void ResetTableSettings()
        {
            String header = "";
            String footer = "";
            ArrayList record = new ArrayList();

            lock ( mKnownInstruments )
            {
                if ( ((LVModule.KnownInstrumentType)mKnownInstruments["LVDataTable"]).RemoteObjects.Count > 0 )
                {
                    IDataTableProxy dataTable = null;

                    foreach ( object remobj in ((LVModule.KnownInstrumentType)mKnownInstruments["LVDataTable"]).RemoteObjects )
                        if ( remobj is IDataTableProxy )
                            dataTable = (IDataTableProxy)remobj;

                    if ( dataTable == null )
                        return;

                    // header, footer and record are shared by all the calls below; each is passed
                    // by reference to GetTableSetting and then handed to AddTableSetting.
                    foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                    {
                        foreach ( object remobj in knownInstrument.RemoteObjects )
                        {
                            if ( remobj is IDataInstrumentProxy )
                            {
                                ((IDataInstrumentProxy)remobj).GetTableSetting(ref header, ref footer, ref record);
                                dataTable.AddTableSetting( header, footer, record );
                            }
                        }
                    }
                }
            }
        }

        public void RemoveControllers()
        {
            ((GarmeTecFunctionality)mFunctionality).RemoveControllers();
        }


        /// <summary>
        /// Stores the modules in use, passes them to the functionality and the form, and recomputes
        /// availability. Then, for each module, it takes the form's settings object, subscribes
        /// OnSettingsChanged to 32 AI settings and loads the AI arrays. A null argument only clears
        /// newSettings and returns, keeping module9063Index. Initialize must have run first, since
        /// this uses mFunctionality and moduleForm.
        /// </summary>
        public void SetModule9063Index(int[] index)
        {
            if (index == null)
            {
                newSettings = null;
                return;
            }

            module9063Index = new int[index.GetLength(0)];
            newSettings = new GarmeTecNewSettings[module9063Index.GetLength(0)];

            // From here on the field is the caller's array itself, so later changes the caller
            // makes to that array are seen here.
            module9063Index = index;
            ((GarmeTecFunctionality)mFunctionality).SetModule9063Index(index);
            moduleForm.SetModule9063Index(module9063Index);

            // Runs before the settings loop. UpdateAvailability reads only module9063Index, the
            // slot arrays and the extra-module state, never newSettings.
            UpdateAvailability();

            for (int i = 0; i < module9063Index.GetLength(0); i++)
            {
                // An entry may be null. Its handlers and AI values are then skipped, and later
                // readers such as UnitsType and InitAIInputRanges skip it as well.
                newSettings[i] = moduleForm.GetNewSettings(i);

                if (newSettings[i] != null)
                {
                    newSettings[i]["AI1Type"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI2Type"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI3Type"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI4Type"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI5Type"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI6Type"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI7Type"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI8Type"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);

                    newSettings[i]["AI1TypeImperial"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI2TypeImperial"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI3TypeImperial"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI4TypeImperial"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI5TypeImperial"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI6TypeImperial"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI7TypeImperial"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI8TypeImperial"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);

                    newSettings[i]["AI1Max"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI2Max"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI3Max"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI4Max"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI5Max"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI6Max"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI7Max"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI8Max"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);

                    newSettings[i]["AI1Min"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI2Min"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI3Min"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI4Min"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI5Min"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI6Min"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI7Min"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);
                    newSettings[i]["AI8Min"].SettingsChanged += new RaltaLia.Settings.SettingsHandler(OnSettingsChanged);

                    // Each module with settings overwrites the shared arrays, so after the loop
                    // they hold the values of the last such module. Example: with settings for
                    // modules 0 and 1, aiMax[0] ends up as module 1's AI1Max.
                    aiTypes[0] = (int)newSettings[i]["AI1Type"].Value;
                    aiTypes[1] = (int)newSettings[i]["AI2Type"].Value;
                    aiTypes[2] = (int)newSettings[i]["AI3Type"].Value;
                    aiTypes[3] = (int)newSettings[i]["AI4Type"].Value;
                    aiTypes[4] = (int)newSettings[i]["AI5Type"].Value;
                    aiTypes[5] = (int)newSettings[i]["AI6Type"].Value;
                    aiTypes[6] = (int)newSettings[i]["AI7Type"].Value;
                    aiTypes[7] = (int)newSettings[i]["AI8Type"].Value;

                    aiMax[0] = (float)newSettings[i]["AI1Max"].Value;
                    aiMax[1] = (float)newSettings[i]["AI2Max"].Value;
                    aiMax[2] = (float)newSettings[i]["AI3Max"].Value;
                    aiMax[3] = (float)newSettings[i]["AI4Max"].Value;
                    aiMax[4] = (float)newSettings[i]["AI5Max"].Value;
                    aiMax[5] = (float)newSettings[i]["AI6Max"].Value;
                    aiMax[6] = (float)newSettings[i]["AI7Max"].Value;
                    aiMax[7] = (float)newSettings[i]["AI8Max"].Value;

                    aiMin[0] = (float)newSettings[i]["AI1Min"].Value;
                    aiMin[1] = (float)newSettings[i]["AI2Min"].Value;
                    aiMin[2] = (float)newSettings[i]["AI3Min"].Value;
                    aiMin[3] = (float)newSettings[i]["AI4Min"].Value;
                    aiMin[4] = (float)newSettings[i]["AI5Min"].Value;
                    aiMin[5] = (float)newSettings[i]["AI6Min"].Value;
                    aiMin[6] = (float)newSettings[i]["AI7Min"].Value;
                    aiMin[7] = (float)newSettings[i]["AI8Min"].Value;
                }
            }

            // Reading the Units setting back goes through the UnitsType setter, which sends the
            // units to every proxy and copies them into each settings object. SaveUnitsType is
            // what writes this setting.
            UnitsType = (LVEmsGlobal.UnitsEnum) GarmeTec.GetApp().Settings[(int)GarmeTecSettings.Setting.Units].Value;
        }


        public void SetModule8960Index(int index)
        {
            ((GarmeTecFunctionality)mFunctionality).SetModule8960Index(index);
        }

        public void SetModule8540Index(int index)
        {
            ((GarmeTecFunctionality)mFunctionality).SetModule8540Index(index);
        }

        public void SetPortCom8540(int value)
        {
            ((GarmeTecFunctionality)mFunctionality).SetPortCom8540(value);
        }

        /// <summary>
        /// Error types and disconnection counts are read straight from the functionality.
        /// </summary>
        public LVEmsGlobal.ErrorType GetErrorType9063(int moduleNo)
        {
            return ((GarmeTecFunctionality)mFunctionality).GetErrorType9063(moduleNo);
        }

        public LVEmsGlobal.ErrorType GetErrorType8960()
        {
            return ((GarmeTecFunctionality)mFunctionality).GetErrorType8960();
        }

        public void SetErrorType9063(int moduleNo, LVEmsGlobal.ErrorType errorType)
        {
            ((GarmeTecFunctionality)mFunctionality).SetErrorType9063(moduleNo, errorType);
        }

        public void SetErrorType8960(LVEmsGlobal.ErrorType errorType)
        {
            ((GarmeTecFunctionality)mFunctionality).SetErrorType8960(errorType);
        }

        public int Get8960NbDeconnection()
        {
            return ((GarmeTecFunctionality)mFunctionality).Get8960NbDeconnection();
        }

        public int Get9063NbDeconnection()
        {
            return ((GarmeTecFunctionality)mFunctionality).Get9063NbDeconnection();
        }

        public ModuleConnectionMode ConnectionMode
        {
            get
            {
                return mConnectionMode;
            }
            set
            {
                mConnectionMode = value;

                // Module selection dialogs are shown only in REAL mode.
                dlgModuleSelectionEnable = (mConnectionMode == ModuleConnectionMode.REAL);
             }
        }

        /// <summary>
        /// Collects the module controllers, restarts acquisition, lets the functionality find its
        /// modules and settles the connection mode. It returns false only when the functionality's
        /// InitModules fails; a failed REAL initialisation still returns true, after the fallback.
        /// The AI input ranges are pushed last, with controller i using newSettings[i], so
        /// SetModule9063Index must already have run with a non-null array.
        /// </summary>
        public bool InitModules()
        {
            int nbDevice;
            IEmsDaiController[] myModule;

            // The controllers are read before InitializeAcq and used only at the end; null entries
            // are skipped there.
            nbDevice = mAcqFactory.GetNbInstance(typeof(IEmsDaiController));
            myModule = new IEmsDaiController[nbDevice];
            for (int i = 0; i < nbDevice; i++)
            {
                myModule[i] = (IEmsDaiController)mAcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), i);
            }

            InitializeAcq();

            ((GarmeTecFunctionality)mFunctionality).SetConnectionMode(ConnectionMode);

            // A false result here also skips settling the mode, the form reset and the AI ranges.
            if (((GarmeTecFunctionality)mFunctionality).InitModules() == false)
            {
                return false;
            }

            moduleForm.UpdateSerialNumber(0);
            // The mode is read back from the functionality after its InitModules; the setter also
            // updates dlgModuleSelectionEnable.
            ConnectionMode = ((GarmeTecFunctionality)mFunctionality).GetConnectionMode();

            if (ConnectionMode == ModuleConnectionMode.REAL)
            {
                if (((GarmeTecFunctionality)mFunctionality).Initialize() == false)
                {
                    LVMessagePopper.Close();
                    string message = Strings.LKEY_128;
                    // The localized text holds the two-character sequences \n and \t. They are
                    // replaced by a real newline and a real tab before the message is shown.
                    message = message.Replace(@"\n", "\n");
                    message = message.Replace(@"\t", "\t");
                    MessageBox.Show(message, Strings.LKEY_129, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    ConnectionMode = ModuleConnectionMode.STANDALONE;
                    // A failed hardware initialisation falls back to STANDALONE and clears the
                    // application's Connected setting. It is also cleared for any mode other than
                    // REAL.
                    GarmeTec.GetApp().Settings[(int)GarmeTecSettings.Setting.Connected].Value = false;
                }
            }
            else
            {
                GarmeTec.GetApp().Settings[(int)GarmeTecSettings.Setting.Connected].Value = false;
            }

            // The form is told the final mode, after any fallback, and then reset.
            moduleForm.SetConnectionMode(ConnectionMode);

            moduleForm.ResetSystem();

            for (int i = 0; i < nbDevice; i++)
            {
                if(myModule[i] != null)
                    InitAIInputRanges(i, myModule[i]);
            }

            return true;
        }

        /// <summary>
        /// Both disconnection counts are only shown on the form; nothing in the functionality is
        /// changed here.
        /// </summary>
        public void Set8960NbDeconnection(int nbDeconnection)
        {
            moduleForm.Set8960NbDeconnection(nbDeconnection);
        }

        public void Set9063NbDeconnection(int nbDeconnection)
        {
            moduleForm.Set9063NbDeconnection(nbDeconnection);
        }

        /// <summary>
        /// Sets the mode here, which updates dlgModuleSelectionEnable, then in the functionality,
        /// then on the form.
        /// </summary>
        public void SetConnectionMode(ModuleConnectionMode mode)
        {
            ConnectionMode = mode;
            ((GarmeTecFunctionality)mFunctionality).SetConnectionMode(ConnectionMode);
            moduleForm.SetConnectionMode(ConnectionMode);
        }

        /// <summary>
        /// Passes the module list to the form; a null list also deletes the 9063 module in the
        /// functionality.
        /// </summary>
        public void Set9063Module(List<LVEmsFunctionality> module9063, ArrayList[] selectedFunctionalityList)
        {
            moduleForm.Set9063Module(module9063, selectedFunctionalityList);
            if (module9063 == null)
            {
                ((GarmeTecFunctionality)mFunctionality).DeleteModule9063();
            }

        }

        public void Set8960Module(LVEmsFunctionality module8960)
        {
            moduleForm.Set8960Module(module8960);
        }

        public void Set8540Module(Boolean value)
        {
            moduleForm.Set8540Module(value);
        }

        /// <summary>
        /// Setting the units stores them, sends them to every IEmsProxy and copies them into each
        /// non-null settings object. The setter reads module9063Index.GetLength and indexes
        /// newSettings by the same positions, so SetModule9063Index must have run with a non-null
        /// array first.
        /// </summary>
        public LVEmsGlobal.UnitsEnum UnitsType
        {
            get
            {
                return unitsType;
            }
            set
            {
                unitsType = value;
                ChangeUnits();
                for (int i = 0; i < module9063Index.GetLength(0); i++)
                {
                    if (newSettings[i] != null)
                    {
                        newSettings[i].Units = unitsType;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the module that a SCADA STATCOM uses beside the STATCOM's own, and sends it to
        /// every IEmsProxy; -1 means none. When scada is false, or fewer than two modules exist,
        /// the value is -1.
        /// </summary>
        public void SetModuleIndexForScadaStatCom(bool scada)
        {
            IEmsDaiController myModule;
            int pos;
            int moduleIndex;
            LVModuleSelectionDlg dlg;
            int moduleSelected = -1;

            if (scada)
            {
                if (module9063Index.GetLength(0) < 2)
                {
                    moduleSelected = -1;
                }
                else if (module9063Index.GetLength(0) == 2)
                {
                    // Example: with two modules and the STATCOM of instance 0 on module 0, the
                    // SCADA side gets module 1. If that STATCOM is on module 1, or is not placed,
                    // the SCADA side gets module 0.
                    if (featureModule[(int)LVEmsGlobal.Features.StatCom][0] == 0)
                    {
                        moduleSelected = 1;
                    }
                    else
                    {
                        moduleSelected = 0;
                    }
                }
                else
                {
                    // With more than two modules, the dialog is sized one smaller than the module
                    // count and lists the modules that no STATCOM holds. The chosen row is turned
                    // back into a module position by GetNonStatComModule.
                    dlg = new LVModuleSelectionDlg(module9063Index.GetLength(0) - 1);

                    dlg.SetTitle(Strings.Feature_9069_B0);
                    dlg.SetMessage(Strings.ModuleSelectionLabel);

                    pos = 0;
                    moduleIndex = GetNonStatComModule(pos);

                    while (moduleIndex < module9063Index.GetLength(0) && moduleIndex != -1)
                    {
                        myModule = (IEmsDaiController)base.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), moduleIndex);
                        dlg.SetModuleText(pos, myModule.GetModuleSerialNumber());
                        pos++;
                        moduleIndex = GetNonStatComModule(pos);
                    }
                    if (dlgModuleSelectionEnable)
                    {
                        dlg.ShowDialog();
                    }

                    moduleSelected = GetNonStatComModule(dlg.ModuleSelected);
                }
            }
            else
            {
                moduleSelected = -1;
            }

            foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
            {
                foreach ( object remobj in knownInstrument.RemoteObjects )
                {
                    if ( remobj is IEmsProxy )
                        ((IEmsProxy)remobj).SetModuleIndexForScadaStatCom( moduleSelected );
                }
            }
        }

        /// <summary>
        /// Sends one enable flag to every IEmsProxy. UpdateAvailability calls it while a PMSG holds
        /// column 0, passing true while a control module is left or the PMSG's extra module is
        /// held.
        /// </summary>
        public void EnablePmsg(bool value)
        {
            foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
            {
                foreach ( object remobj in knownInstrument.RemoteObjects )
                {
                    if ( remobj is IEmsProxy )
                        ( (IEmsProxy)remobj ).EnablePmsg( value );
                }
            }
        }

        /// <summary>
        /// Same broadcast as EnablePmsg, for the dual DFIG.
        /// </summary>
        public void EnableDfigDual(bool value)
        {
            foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
            {
                foreach ( object remobj in knownInstrument.RemoteObjects )
                {
                    if ( remobj is IEmsProxy )
                        ( (IEmsProxy)remobj ).EnableDfigDual( value );
                }
            }
        }

        /// <summary>
        /// With opening true and no extra module yet, picks a free control module for the PMSG,
        /// marks it used and sends its position to every IEmsProxy. A second opening call while one
        /// is held does nothing. With opening false, it releases the module and sends -1 even when
        /// nothing was held. Both paths then rerun UpdateAvailability.
        /// </summary>
        public void SetModuleIndexForPMSG(Boolean opening)
        {
            IEmsDaiController myModule;
            int pos;
            int moduleIndex;
            LVModuleSelectionDlg dlg;
            int moduleSelected = -1;

            if (opening)
            {
                if (!pmsgOpened)
                {
                    // A single free module is taken without asking. Otherwise the dialog lists
                    // every free module in order, and the chosen row is mapped back to a module
                    // position by GetFreeControlModule with the same feature.
                    if (GetNbFreeControlModule(LVEmsGlobal.Features.PMSG) == 1)
                    {
                        moduleSelected = GetFreeControlModule(0, LVEmsGlobal.Features.PMSG);
                    }
                    else
                    {
                        dlg = new LVModuleSelectionDlg(GetNbFreeControlModule(LVEmsGlobal.Features.PMSG));

                        dlg.SetTitle( Strings.Feature_9069_60 );
                        dlg.SetMessage(Strings.ModuleSelectionLabel);

                        pos = 0;
                        moduleIndex = GetFreeControlModule(pos, LVEmsGlobal.Features.PMSG);

                        while (moduleIndex < module9063Index.GetLength(0) && moduleIndex != -1)
                        {
                            myModule = (IEmsDaiController)base.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), moduleIndex);
                            dlg.SetModuleText(pos, myModule.GetModuleSerialNumber());
                            pos++;
                            moduleIndex = GetFreeControlModule(pos, LVEmsGlobal.Features.PMSG);
                        }
                        if (dlgModuleSelectionEnable)
                        {
                            dlg.ShowDialog();
                        }

                        moduleSelected = GetFreeControlModule(dlg.ModuleSelected, LVEmsGlobal.Features.PMSG);
                    }
                    // With no free control module there is nothing to take.
                    if (moduleSelected == -1)
                        return;
                    // pmsgStarted is indexed by module position and feeds GetNbFreeControlModule,
                    // while pmsgOpened feeds GetNbControlStarted.
                    pmsgStarted[moduleSelected] = true;
                    pmsgOpened = true;
                    //remote control AC-DC
                    pmsgPwmRectifierModule = moduleSelected;

                    foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                    {
                        foreach ( object remobj in knownInstrument.RemoteObjects )
                        {
                            if ( remobj is IEmsProxy )
                            {
                                // A proxy that throws is ignored, so the remaining proxies still
                                // receive the module position.
                                try
                                {
                                    ( (IEmsProxy)remobj ).SetModuleIndexForPMSG( moduleSelected );
                                }
                                catch
                                { }
                            }
                        }
                    }

                    UpdateAvailability();
                }
            }
            else
            {
                // Releasing clears every entry, not only the one that was taken, and sends -1.
                moduleSelected = -1;
                for (int i = 0; i < 3; i++)
                {
                    pmsgStarted[i] = false;
                }
                pmsgOpened = false;
                pmsgPwmRectifierModule = moduleSelected;
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                        {
                            try
                            {
                                ( (IEmsProxy)remobj ).SetModuleIndexForPMSG( moduleSelected );
                            }
                            catch
                            { }
                        }
                    }
                }

                UpdateAvailability();
            }
        }

        /// <summary>
        /// Does for a dual DFIG what SetModuleIndexForPMSG does for a PMSG, using its own flags and
        /// the DFIG dialog title, and sends the module through SetModuleIndexForDFIGDual.
        /// </summary>
        public void SetModuleIndexForDFIGDual( Boolean opening )
        {
            IEmsDaiController myModule;
            int pos;
            int moduleIndex;
            LVModuleSelectionDlg dlg;
            int moduleSelected = -1;

            if ( opening )
            {
                if ( !dfigDualOpened )
                {
                    if ( GetNbFreeControlModule( LVEmsGlobal.Features.DFIG ) == 1 )
                    {
                        moduleSelected = GetFreeControlModule( 0, LVEmsGlobal.Features.DFIG );
                    }
                    else
                    {
                        dlg = new LVModuleSelectionDlg( GetNbFreeControlModule( LVEmsGlobal.Features.DFIG ) );

                        dlg.SetTitle( Strings.Feature_9069_D0 );
                        dlg.SetMessage( Strings.ModuleSelectionLabel );

                        pos = 0;
                        moduleIndex = GetFreeControlModule( pos, LVEmsGlobal.Features.DFIG );

                        while ( moduleIndex < module9063Index.GetLength( 0 ) && moduleIndex != -1 )
                        {
                            myModule = (IEmsDaiController)base.AcqFactory.GetMultiInstanceOf( typeof( IEmsDaiController ), moduleIndex );
                            dlg.SetModuleText( pos, myModule.GetModuleSerialNumber() );
                            pos++;
                            moduleIndex = GetFreeControlModule( pos, LVEmsGlobal.Features.DFIG );
                        }
                        if ( dlgModuleSelectionEnable )
                        {
                            dlg.ShowDialog();
                        }

                        moduleSelected = GetFreeControlModule( dlg.ModuleSelected, LVEmsGlobal.Features.DFIG );
                    }
                    if ( moduleSelected == -1 )
                        return;
                    dfigDualStarted[moduleSelected] = true;
                    dfigDualOpened = true;
                    //remote control AC-DC
                    dfigDualPwmRectifierModule = moduleSelected;

                    foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                    {
                        foreach ( object remobj in knownInstrument.RemoteObjects )
                        {
                            if ( remobj is IEmsProxy )
                            {
                                try
                                {
                                    ( (IEmsProxy)remobj ).SetModuleIndexForDFIGDual( moduleSelected );
                                }
                                catch
                                { }
                            }
                        }
                    }

                    UpdateAvailability();
                }
            }
            else
            {
                moduleSelected = -1;
                for ( int i = 0; i < 3; i++ )
                {
                    dfigDualStarted[i] = false;
                }
                dfigDualOpened = false;
                dfigDualPwmRectifierModule = moduleSelected;
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                        {
                            try
                            {
                                ( (IEmsProxy)remobj ).SetModuleIndexForDFIGDual( moduleSelected );
                            }
                            catch
                            { }
                        }
                    }
                }

                UpdateAvailability();
            }
        }

        /// <summary>
        /// Starts the functionality, stops the thread of any earlier acquisition client, builds a
        /// new client whose initialise and update callbacks are InitializeData and UpdateData, and
        /// lets its thread run.
        /// </summary>
        protected override void InitializeAcq()
        {
            ((GarmeTecFunctionality)mFunctionality).Start();

            if (acqClient != null)
            {
                ((LVAcqClient)acqClient).StopThread();
            }

            acqClient = new LVAcqClient(new RaltaLia.Acq.InitializeAcq(InitializeData), new RaltaLia.Acq.UpdateData(UpdateData));

            ((LVAcqClient)acqClient).ResumeThread();
        }

        /// <summary>
        /// The factory result is cast to IBasicAcqDataProvider, so the factory must return that
        /// interface for this type.
        /// </summary>
        protected IAcqDataProvider InitializeData()
        {
            IBasicAcqDataProvider retvalue = null;

            retvalue = (IBasicAcqDataProvider)AcqFactory.CreateMultiInstance(typeof(IBasicAcqDataProvider), 0, null);

            // Data providers are created for instance 0 only, with one GarmeTecData reception.
            retvalue.InitDataReception(typeof(GarmeTecData), 1);

            return retvalue;
        }

        protected void UpdateData(LVAcqData[] aData)
        {
        }

        /// <summary>
        /// Creates, through the remote factory at channelUri, one remote object per entry of types.
        /// It wires each object's events to mInstrumentEventSink, gives a new data table or graph
        /// what the other instruments already hold, and appends the object to the known
        /// instrument's list in the order of types. At the end it clears
        /// mRemotingInitializationInProgress and sets loading, which lets one waiting
        /// OnInstrumentLoaded continue.
        /// </summary>
        protected override void InitRemotingRelationship(Type[] types, string knownInstrumentName, string channelUri)
        {
            string header = "";
            string footer = "";
            ArrayList record = new ArrayList();
            ArrayList xAxisPoints = new ArrayList();
            ArrayList yAxisPoints = new ArrayList();
            ArrayList yAxisData = new ArrayList();

            int nbDevice;
            int j;
            IEmsDaiController[] myModules;

            // The controllers are gathered here so that a newly created data table can be handed
            // to each of them.
            nbDevice = mAcqFactory.GetNbInstance(typeof(IEmsDaiController));
            myModules = new IEmsDaiController[nbDevice];
            for (j = 0; j < nbDevice; j++)
            {
                myModules[j] = (IEmsDaiController)mAcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), j);
            }

            IFactory factory = (IFactory)System.Runtime.Remoting.RemotingServices.Connect(typeof(IFactory), channelUri);

            // nbTries counts attempts for the current type only and is reset after each success. A
            // null result waits 20 ms for attempts 1 to 17 and 2000 ms from attempt 18; on attempt
            // 30 the loop gives up and leaves the remaining types uncreated. Example: a type that
            // never appears costs 17 × 20 ms plus 12 × 2000 ms, about 24.3 s.
            int nbTries = 0;
            int i = 0;

            while ( i < types.Length )
            {
                try
                {
                    nbTries++;

                    if ( nbTries == 30 )
                    {
                        Trace.WriteLine( "Impossible d'obtenir une instance du type remote " + types[i].FullName );
                        break;
                    }

                    object newRemObj = factory.CreateInstance( types[i], null );

                    if ( newRemObj != null )
                    {
                        if ( newRemObj is IInstrument )
                        {
                            ( (IInstrument)newRemObj ).Closing += new InstrumentClosingHandler( mInstrumentEventSink.OnInstrumentClosing );
                            ( (IInstrument)newRemObj ).Loaded += new InstrumentLoadedHandler( mInstrumentEventSink.OnInstrumentLoaded );
                        }

                        if ( newRemObj is ISavingStateInstrument )
                            ( (ISavingStateInstrument)newRemObj ).SavingState += new InstrumentSavingStateHandler( mInstrumentEventSink.OnInstrumentSavingState );

                        if ( newRemObj is IDataTable )
                            ( (IDataTable)newRemObj ).AskingData += new InstrumentAskingHandler( mInstrumentEventSink.OnDataTableAskingData );

                        if ( newRemObj is IDataTableEms )
                            ( (IDataTableEms)newRemObj ).SettingsForDataTableChanged += new InstrumentSettingsForDataTableChangedHandler( mInstrumentEventSink.OnSettingsForDataTableChanged );

                        if ( newRemObj is I8960CtrlOperationMode )
                            ( (I8960CtrlOperationMode)newRemObj ).OpModeChanged += new Instrument8960CtrlOpModeChangedHandler( mInstrumentEventSink.On8960CtrlOpModeChanged );

                        // A new data table first receives the table layout of every data
                        // instrument already registered, then is handed to each controller.
                        if ( newRemObj is IDataTableProxy )
                        {
                            lock ( mKnownInstruments )
                            {
                                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                                {
                                    foreach ( object remobj in knownInstrument.RemoteObjects )
                                    {
                                        if ( remobj is IDataInstrumentProxy )
                                        {
                                            ( (IDataInstrumentProxy)remobj ).GetTableSetting( ref header, ref footer, ref record );
                                            ( (IDataTableProxy)newRemObj ).AddTableSetting( header, footer, record );
                                        }
                                    }
                                }
                            }

                            for (j = 0; j < nbDevice; j++)
                            {
                                if (myModules[j] != null)
                                    myModules[j].SetIDataTableProxy((IDataTableProxy)newRemObj);
                            }

                        }

                        // A new graph copies the axis settings and the current data of each
                        // registered data table.
                        if ( newRemObj is IGraphProxy )
                        {
                            lock ( mKnownInstruments )
                            {
                                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                                {
                                    foreach ( object remobj in knownInstrument.RemoteObjects )
                                    {
                                        if ( remobj is IDataTableProxy )
                                        {
                                            ( (IDataTableProxy)remobj ).GetGraphSetting( ref xAxisPoints, ref yAxisPoints );
                                            ( (IGraphProxy)newRemObj ).AddGraphSetting( xAxisPoints, yAxisPoints );

                                            ( (IDataTableProxy)remobj ).GetGraphData( ref yAxisData );
                                            ( (IGraphProxy)newRemObj ).AddGraphData( yAxisData );
                                        }
                                    }
                                }
                            }
                        }

                        if ( newRemObj is IMetering )
                            ( (IMetering)newRemObj ).AskingAI += new InstrumentAskingAI( mInstrumentEventSink.OnAskingAI );

                        if ( newRemObj is IRangeEI )
                            ( (IRangeEI)newRemObj ).RangeUpdateNeeded += new InstrumentRangeUpdateNeededHandler( mInstrumentEventSink.OnRangeUpdateNeeded );

                        // The object is registered only after its events are wired, under the
                        // lock, and in the order of types. Other methods here read each instance's
                        // objects as a pair.
                        lock ( mKnownInstruments )
                            ( (LVModule.KnownInstrumentType)mKnownInstruments[knownInstrumentName] ).RemoteObjects.Add( newRemObj );

                        i++;

                        nbTries = 0;
                    }
                    else
                    {
                        if ( nbTries < 18 )
                        {
                            Thread.Sleep( 20 );
                        }
                        else
                        {
                            Thread.Sleep( 2000 );
                        }
                    }
                }
                catch ( System.Exception ep )
                {
                    // An exception does not advance i, so the same type is tried again. The
                    // attempt counts toward the 30, but no wait is made before the next one.
                    waitForLoadedEvent.Set();
                    Trace.WriteLine( knownInstrumentName + " : échec de la tentative " + nbTries + " pour la création du type " + types[i].FullName + " : " + ep.Message );
                }
            }
            // Cleared even when creation gave up, so OnAskingAI stops ignoring requests.
            mRemotingInitializationInProgress = false;
            loading.Set();
        }

        /// <summary>
        /// Releases what a closing instrument held: its daiModule row, the ScopeEms slot once no
        /// DAI instrument of that column is left, and its feature slot and extra modules. It then
        /// notifies the dependent instruments, removes the instrument's remote objects and data
        /// table layout, recomputes availability and signals CloseInstrument. It waits on
        /// waitForClose first, so nothing here runs while CloseInstrument is inside Close().
        /// </summary>
        protected override void OnInstrumentClosing(LVInstrumentEventArgs e)
        {
            String instrumentType = e.InstrumentType.Name;
            int index = e.Instance;
            waitForClose.WaitOne();

            if (instrumentType == "LVAnalogOutput")
            {
                // Analog outputs arrive as instance 0 or 1 and both live in column 0, so 0/2 and
                // 1/2 both give 0. e.Instance itself still picks row 4 or row 5 below.
                index /= 2;
            }

            if (instrumentType == "LVMeteringEms")
            {
                daiModule[0][index] = -1;
            }

            if (instrumentType == "LVScopeEms")
            {
                daiModule[1][index] = -1;
            }

            if (instrumentType == "LVPhasor")
            {
                daiModule[2][index] = -1;
            }

            if (instrumentType == "LVHarmonic")
            {
                daiModule[3][index] = -1;
            }

            if (instrumentType == "LVAnalogOutput" && e.Instance == 0)
            {
                daiModule[4][index] = -1;
            }

            if (instrumentType == "LVAnalogOutput" && e.Instance == 1)
            {
                daiModule[5][index] = -1;
            }

            // Example: closing the scope of column 0 while the metering of column 0 stays open
            // leaves daiModule[0][0] set, so the ScopeEms module is kept. Closing the last of the
            // six frees it.
            if (daiModule[0][index] == -1 &&
                daiModule[1][index] == -1 &&
                daiModule[2][index] == -1 &&
                daiModule[3][index] == -1 &&
                daiModule[4][index] == -1 &&
                daiModule[5][index] == -1)
            {
                featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] = -1;
            }

            if (instrumentType == "LVChopperCTRL")
            {
                featureModule[(int)LVEmsGlobal.Features.ChopperCTRL][index] = -1;
            }

            if (instrumentType == "LVPmsm")
            {
                // Closing a PMSG also drops its extra-module state, without the -1 broadcast that
                // SetModuleIndexForPMSG(false) sends.
                featureModule[(int)LVEmsGlobal.Features.PMSG][index] = -1;
                for (int i = 0; i < 3; i++)
                {
                    pmsgStarted[i] = false;
                }
                pmsgOpened = false;
                pmsgPwmRectifierModule = -1;
            }

            if (instrumentType == "LVGeneratorCtrl")
            {
                featureModule[(int)LVEmsGlobal.Features.Generator][index] = -1;
            }

            if (instrumentType == "LVHomeEnergy")
            {
                featureModule[(int)LVEmsGlobal.Features.HomeEnergy][index] = -1;
            }

            if (instrumentType == "LVThyristorCtrl")
            {
                featureModule[(int)LVEmsGlobal.Features.Thyristor][index] = -1;
            }

            if (instrumentType == "LVSvc")
            {
                featureModule[(int)LVEmsGlobal.Features.SVC][index] = -1;
            }

            if (instrumentType == "LVHvdc")
            {
                // Both HVDC modules of this column are released together.
                featureModule[(int)LVEmsGlobal.Features.HVDC][index] = -1;
                featureModuleHVDC[index] = -1;
            }

            if (instrumentType == "LVSeriesCompensation")
            {
                featureModule[(int)LVEmsGlobal.Features.SeriesComp][index] = -1;
            }

            if (instrumentType == "LVPwmRectifier")
            {
                featureModule[(int)LVEmsGlobal.Features.PWMRectifier][index] = -1;
            }

            if (instrumentType == "LVStatCom")
            {
                featureModule[(int)LVEmsGlobal.Features.StatCom][index] = -1;
            }

            if (instrumentType == "LVSynchroscope")
            {
                featureModule[(int)LVEmsGlobal.Features.Synchroscope][index] = -1;
            }

            if (instrumentType == "LVDfig")
            {
                featureModule[(int)LVEmsGlobal.Features.DFIG][index] = -1;
                for (int i = 0; i < 3; i++)
                {
                    dfigDualStarted[i] = false;
                }
                dfigDualOpened = false;
                dfigDualPwmRectifierModule = -1;
            }

            // The settings panel stays visible while any DAI row of column 0 is in use or the
            // series compensation of this column is; OnInstrumentLoaded runs the same test.
            if (daiModule[0][0] != -1 || daiModule[1][0] != -1 || daiModule[2][0] != -1 || daiModule[3][0] != -1 || daiModule[4][0] != -1 || daiModule[5][0] != -1 || featureModule[(int)LVEmsGlobal.Features.SeriesComp][index] != -1)
            {
                moduleForm.SetSettingsPanelVisible(true);
            }
            else
            {
                moduleForm.SetSettingsPanelVisible(false);
            }

            // When the 8960 control closes, the generator and chopper controls are told the 8960
            // is free again; OnInstrumentLoaded sends them Set8960NotAvailable when it opens.
            if (instrumentType == "LV8960Ctrl")
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    if ( knownInstrument.Name == "LVGeneratorCtrl" || knownInstrument.Name == "LVChopperCTRL" )
                    {
                        foreach ( object remobj in knownInstrument.RemoteObjects )
                        {
                            if ( remobj is IEmsProxy )
                                ( (IEmsProxy)remobj ).Set8960Available();
                        }
                    }
                }
            }

            if (instrumentType == "LVMeteringEms" ||
                instrumentType == "LVScopeEms" ||
                instrumentType == "LVPhasor" ||
                instrumentType == "LVHarmonic" ||
                instrumentType == "LVAnalogOutput")
            {
                // The control instruments are told the DAI side is closed only once no DAI
                // instrument of the column holds the ScopeEms module.
                if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] == -1)
                {
                    foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                    {
                        if ( knownInstrument.Name == "LVGeneratorCtrl" || knownInstrument.Name == "LVChopperCTRL" || knownInstrument.Name == "LVHomeEnergy" || knownInstrument.Name == "LVPmsm" || knownInstrument.Name == "LVThyristorCtrl" || knownInstrument.Name == "LVSvc" || knownInstrument.Name == "LVHvdc" || knownInstrument.Name == "LVPwmRectifier" || knownInstrument.Name == "LVStatCom" || knownInstrument.Name == "LVSynchroscope" || knownInstrument.Name == "LVDfig" )
                        {
                            foreach ( object remobj in knownInstrument.RemoteObjects )
                            {
                                if ( remobj is IEmsProxy )
                                    ( (IEmsProxy)remobj ).SetDAIClosed();
                            }
                        }
                    }
                }
            }

            // Only an analog output's closing stops it; its instance is 0 or 1.
            if (instrumentType == "LVAnalogOutput")
                SetAnalogOutputRunning( e.Instance, false );

            if (instrumentType == "LVAnalogOutput")
            {
                // Analog output objects are read in pairs, the instrument at 2k and the proxy at
                // 2k+1. The pair whose proxy index equals e.Instance is removed by two
                // RemoveAt(2k) calls, the second taking the proxy that has moved into 2k. Example:
                // with pairs for outputs 0 and 1, closing output 1 removes entries 2 and 3.
                for (int i = 0; i < ((LVModule.KnownInstrumentType)mKnownInstruments[instrumentType]).RemoteObjects.Count / 2; i++)
                {
                    object instrument = ((LVModule.KnownInstrumentType)mKnownInstruments[instrumentType]).RemoteObjects[i * 2];
                    object proxy = ((LVModule.KnownInstrumentType)mKnownInstruments[instrumentType]).RemoteObjects[i * 2 + 1];

                    int instance;
                    try {
                        instance = ((IEmsProxy)proxy).GetIndex();
                    } catch ( Exception ) {
                        instance = closingInstIndex;
                    }

                    if ( ( instrument is IInstrument && proxy is IEmsProxy ) && instance == e.Instance )
                    {
                        ((LVModule.KnownInstrumentType)mKnownInstruments[instrumentType]).RemoteObjects.RemoveAt(i * 2);
                        ((LVModule.KnownInstrumentType)mKnownInstruments[instrumentType]).RemoteObjects.RemoveAt(i * 2);

                        break;
                    }
                }
            }
            else
            {
                // Any other type loses its whole list, all instances at once, as soon as the list
                // holds an IInstrument. The break leaves the foreach before its enumerator would
                // step past the cleared list.
                foreach ( object obj in ( (LVModule.KnownInstrumentType)mKnownInstruments[instrumentType] ).RemoteObjects )
                {
                    if ( obj is IInstrument )
                    {
                        ( (LVModule.KnownInstrumentType)mKnownInstruments[instrumentType] ).RemoteObjects.Clear();
                        break;
                    }
                }
            }

            // Data tables drop the layout registered under this instrument's type name.
            foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
            {
                if ( knownInstrument.Name == "LVDataTable" )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IDataTableProxy )
                            ( (IDataTableProxy)remobj ).RemoveTableSettings( instrumentType );
                    }
                }
            }

            UpdateAvailability();

            // Both events are set last, after all bookkeeping, so a CloseInstrument waiting on
            // waitForClosingEvent finds the lists and flags already updated.
            waitForLoadedEvent.Set();
            waitForClosingEvent.Set();
        }

        /// <summary>
        /// Brings a newly loaded instrument in line with the module. It records the DAI module,
        /// updates the settings panel and availability, and tells related instruments about the new
        /// one. It then pushes language, AI arrays, units, packages, AC network and connection
        /// state to each of the new instrument's proxies. It first waits on loading, swallows any
        /// exception, and sets waitForLoadedEvent in every case.
        /// </summary>
        protected override void OnInstrumentLoaded(LVInstrumentEventArgs e)
        {
            loading.WaitOne();

            string header = "";
            string footer = "";
            ArrayList record = new ArrayList();

            try
            {
                string instrumentType = e.InstrumentType.Name;
                int index = e.Instance;

                // The controller is fetched for e.Instance, and its serial number decides the
                // connection state sent to the proxies below.
                IEmsDaiController myModule = (IEmsDaiController)base.AcqFactory.GetMultiInstanceOf(typeof( IEmsDaiController ), index);

                string serialNumber;
                // The 8960 control uses the controller's 8960 serial number; every other
                // instrument uses its module serial number. IsModuleConnected then turns that
                // number into CONNECTED or DISCONNECTED.
                if (instrumentType == "LV8960Ctrl")
                {
                    serialNumber = myModule.GetModule8960SerialNumber();
                }
                else
                {
                    serialNumber = myModule.GetModuleSerialNumber();
                }
                LVEmsGlobal.ConnectionState connectionState;
                if (GarmeTec.GetApp().IsModuleConnected(serialNumber))
                {
                    connectionState = LVEmsGlobal.ConnectionState.CONNECTED;
                }
                else
                {
                    connectionState = LVEmsGlobal.ConnectionState.DISCONNECTED;
                }

                if (instrumentType == "LVMeteringEms")
                {
                    // A DAI instrument records the ScopeEms module of its column, which
                    // GetModuleIndex chose before the start.
                    daiModule[0][index] = featureModule[(int)LVEmsGlobal.Features.ScopeEms][index];
                }

                if (instrumentType == "LVScopeEms")
                {
                    daiModule[1][index] = featureModule[(int)LVEmsGlobal.Features.ScopeEms][index];
                }

                if (instrumentType == "LVPhasor")
                {
                    daiModule[2][index] = featureModule[(int)LVEmsGlobal.Features.ScopeEms][index];
                }

                if (instrumentType == "LVHarmonic")
                {
                    daiModule[3][index] = featureModule[(int)LVEmsGlobal.Features.ScopeEms][index];
                }

                // Analog outputs use index to tell output 1 from output 2 and always record column
                // 0, matching GetModuleAOIndex.
                if (instrumentType == "LVAnalogOutput" && index == 0)
                {
                    daiModule[4][0] = featureModule[(int)LVEmsGlobal.Features.ScopeEms][0];
                }

                if (instrumentType == "LVAnalogOutput" && index == 1)
                {
                    daiModule[5][0] = featureModule[(int)LVEmsGlobal.Features.ScopeEms][0];
                }

                if (daiModule[0][0] != -1 || daiModule[1][0] != -1 || daiModule[2][0] != -1 || daiModule[3][0] != -1 || daiModule[4][0] != -1 || daiModule[5][0] != -1 || featureModule[(int)LVEmsGlobal.Features.SeriesComp][index] != -1)
                {
                    moduleForm.SetSettingsPanelVisible(true);
                }
                else
                {
                    moduleForm.SetSettingsPanelVisible(false);
                }

                UpdateAvailability();

                if (instrumentType == "LV8960Ctrl")
                {
                    lock ( mKnownInstruments )
                    {
                        foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                        {
                            if ( knownInstrument.Name == "LVGeneratorCtrl" || knownInstrument.Name == "LVChopperCTRL" )
                            {
                                foreach ( object remobj in knownInstrument.RemoteObjects )
                                {
                                    if ( remobj is IEmsProxy )
                                        ( (IEmsProxy)remobj ).Set8960NotAvailable();
                                }
                            }
                        }
                    }
                }

                // Opening any DAI instrument tells the control instruments which module the DAI
                // side uses.
                if (instrumentType == "LVMeteringEms" ||
                    instrumentType == "LVScopeEms" ||
                    instrumentType == "LVPhasor" ||
                    instrumentType == "LVHarmonic" ||
                    instrumentType == "LVAnalogOutput")
                {
                    lock ( mKnownInstruments )
                    {
                        foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                        {
                            if ( knownInstrument.Name == "LVGeneratorCtrl" || knownInstrument.Name == "LVChopperCTRL" || knownInstrument.Name == "LVHomeEnergy" || knownInstrument.Name == "LVPmsm" || knownInstrument.Name == "LVThyristorCtrl" || knownInstrument.Name == "LVSvc" || knownInstrument.Name == "LVHvdc" || knownInstrument.Name == "LVPwmRectifier" || knownInstrument.Name == "LVStatCom" || knownInstrument.Name == "LVSynchroscope" || knownInstrument.Name == "LVDfig" )
                            {
                                foreach ( object remobj in knownInstrument.RemoteObjects )
                                {
                                    if ( remobj is IEmsProxy )
                                        ( (IEmsProxy)remobj ).SetDAIOpened( featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] );
                                }
                            }
                        }
                    }
                }

                // When a STATCOM loads, every IEmsProxy is told whether more than one module
                // exists.
                if (instrumentType == "LVStatCom")
                {
                    lock ( mKnownInstruments )
                    {
                        foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                        {
                            foreach ( object remobj in knownInstrument.RemoteObjects )
                            {
                                if ( remobj is IEmsProxy )
                                    ( (IEmsProxy)remobj ).DAISlaveAvailable( module9063Index.GetLength( 0 ) > 1 );
                            }
                        }
                    }
                }

                lock ( mKnownInstruments )
                {
                    foreach ( object newRemObj in ( (LVModule.KnownInstrumentType)mKnownInstruments[instrumentType] ).RemoteObjects )
                    {
                        if ( newRemObj is IInstrument )
                        {
                            IInstrument instrument = (IInstrument)newRemObj;
                            // The Loaded handler is removed from each object of this type, so
                            // later Loaded events from these objects no longer reach
                            // OnInstrumentLoaded.
                            instrument.Loaded -= new InstrumentLoadedHandler( mInstrumentEventSink.OnInstrumentLoaded );
                        }

                        if ( newRemObj is IWindowsFormProxy )
                        {
                            string language = LVLanguage.GetLanguage();
                            ( (IWindowsFormProxy)newRemObj ).SetLanguage( language );
                        }

                        if ( newRemObj is IEmsProxy )
                        {
                            ( (IEmsProxy)newRemObj ).AIChanged( aiTypes );
                            ( (IEmsProxy)newRemObj ).AIMaxChanged( aiMax );
                            ( (IEmsProxy)newRemObj ).AIMinChanged( aiMin );
                            ( (IEmsProxy)newRemObj ).UnitsChanged( (int)unitsType );
                            ( (IEmsProxy)newRemObj ).AvailablePackages( GarmeTec.GetApp().GetLV9063Packages(), GarmeTec.GetApp().GetLV8960Packages() );
                            // The AC network is read from the form of the application's current
                            // module, not from this instance's moduleForm.
                            LVEmsGlobal.ACNetwork network = ( (GarmeTecModule)GarmeTec.GetApp().CurrentModule).moduleForm.SimParamForm.NetworkFreq;
                            ((IEmsProxy)newRemObj).SetACNetwork( network );
                            ((IEmsProxy)newRemObj).SetConnectionState(serialNumber, connectionState);

                            // A newly loaded generator or chopper control is marked 8960 not
                            // available once per registered 8960 proxy, and also when
                            // GetLV8960Packages returns 0.
                            if ( instrumentType == "LVGeneratorCtrl" || instrumentType == "LVChopperCTRL" )
                            {
                                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                                {
                                    if ( knownInstrument.Name == "LV8960Ctrl" )
                                    {
                                        foreach ( object remobj in knownInstrument.RemoteObjects )
                                        {
                                            if ( remobj is IEmsProxy )
                                                ( (IEmsProxy)newRemObj ).Set8960NotAvailable();
                                        }
                                    }
                                }

                                if ( ( (GarmeTec)GarmeTec.GetApp() ).GetLV8960Packages() == 0 )
                                {
                                    ( (IEmsProxy)newRemObj ).Set8960NotAvailable();
                                }
                            }

                            // A newly loaded control instrument is told the column's ScopeEms
                            // module once for each registered DAI proxy, so with no DAI instrument
                            // open it is not told at all.
                            if ( instrumentType == "LVGeneratorCtrl" || instrumentType == "LVChopperCTRL" || instrumentType == "LVHomeEnergy" || instrumentType == "LVPmsm" || instrumentType == "LVThyristorCtrl" || instrumentType == "LVSvc" || instrumentType == "LVHvdc" || instrumentType == "LVPwmRectifier" || instrumentType == "LVStatCom" || instrumentType == "LVSynchroscope" || instrumentType == "LVDfig" )
                            {
                                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                                {
                                    if ( knownInstrument.Name == "LVMeteringEms" || knownInstrument.Name == "LVScopeEms" || knownInstrument.Name == "LVPhasor" || knownInstrument.Name == "LVHarmonic" || knownInstrument.Name == "LVAnalogOutput" )
                                    {
                                        foreach ( object remobj in knownInstrument.RemoteObjects )
                                        {
                                            if ( remobj is IEmsProxy )
                                                ( (IEmsProxy)newRemObj ).SetDAIOpened( featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] );
                                        }
                                    }
                                }
                            }
                        }

                        // The instrument's table layout is added to each data table only when its
                        // header is not empty.
                        if ( newRemObj is IDataInstrumentProxy )
                        {
                            ( (IDataInstrumentProxy)newRemObj ).GetTableSetting( ref header, ref footer, ref record );

                            foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                            {
                                if ( knownInstrument.Name == "LVDataTable" )
                                {
                                    foreach ( object remobj in knownInstrument.RemoteObjects )
                                    {
                                        if ( remobj is IDataTableProxy && header != "" )
                                            ( (IDataTableProxy)remobj ).AddTableSetting( header, footer, record );
                                    }
                                }
                            }
                        }
                    }   // end foreach ( object newRemObj in ...
                }   // end lock ( mKnownInstruments )
            }   // end try
            catch ( Exception )
            {
            }
            waitForLoadedEvent.Set();
        }

        /// <summary>
        /// Gathers data from every data instrument into the first IDataTableProxy of the data
        /// table's list, then calls DataAdded once. The same data list is passed by reference to
        /// each GetTableData before AddTableData.
        /// </summary>
        protected override void OnDataTableAskingData(LVInstrumentEventArgs e)
        {
             ArrayList data = new ArrayList();
            object dataTable = null;

            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    if ( knownInstrument.Name == "LVDataTable" )
                    {
                        foreach ( object remobj in knownInstrument.RemoteObjects )
                        {
                            if ( remobj is IDataTableProxy )
                            {
                                dataTable = remobj;
                                break;
                            }
                        }
                    }
                }
            }

            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IDataInstrumentProxy )
                        {
                            ( (IDataInstrumentProxy)remobj ).GetTableData( ref data );
                            ( (IDataTableProxy)dataTable ).AddTableData( data );
                        }
                    }
                }
            }

            ( (IDataTableProxy)dataTable ).DataAdded();
        }

        /// <summary>
        /// Ignored while remote objects are still being created. Afterwards every IEmsProxy, not
        /// only the metering that asked, receives all three AI arrays.
        /// </summary>
        protected override void OnAskingAI(LVInstrumentEventArgs e)
        {
            if (mRemotingInitializationInProgress)
            {
                return;
            }

            lock ( mKnownInstruments )
            {
                foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
                {
                    foreach ( object remobj in knownInstrument.RemoteObjects )
                    {
                        if ( remobj is IEmsProxy )
                        {
                            ((IEmsProxy)remobj).AIChanged(aiTypes);
                            ((IEmsProxy)remobj).AIMaxChanged(aiMax);
                            ((IEmsProxy)remobj).AIMinChanged(aiMin);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the data table's layout through ResetTableSettings.
        /// </summary>
        protected override void OnSettingsForDataTableChanged()
        {
            ResetTableSettings();
        }

        /// <summary>
        /// A change of the 8960 control's operation mode also rebuilds the data table's layout.
        /// </summary>
        protected override void On8960CtrlOpModeChanged()
        {
            ResetTableSettings();
        }

        /// <summary>
        /// Saves the state through the application's current module and its form, not through this
        /// instance directly.
        /// </summary>
        protected override void OnInstrumentSavingState(RaltaLia.Instruments.LVSavedStateEventArgs e)
        {
            GarmeTecModule dacEmsModule = (GarmeTecModule)GarmeTec.GetApp().CurrentModule;
            GarmeTecModuleFrm dacEmsForm = (GarmeTecModuleFrm)dacEmsModule.ModuleForm;
            dacEmsForm.SaveInstrumentState(e.SavedState, e.InstrumentType, e.Index);
        }

        /// <summary>
        /// Writes the input ranges an instrument's setup needs into the settings of module position
        /// index. value is read as a RangeSelection. Each case writes only the ranges it names and
        /// leaves the others as they were, and a value without a case writes nothing. Afterwards
        /// the grid is refreshed when modules exist.
        /// </summary>
        protected override void OnRangeUpdateNeeded(int value, int index)
        {
            GarmeTecNewSettings settings = moduleForm.GetNewSettings(index);

            switch ((LVEmsGlobal.RangeSelection)value)
            {
                case LVEmsGlobal.RangeSelection.LINEMETER:
                    {
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E150;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I5;
                        break;
                    }
                // Example: STANDARD writes RangeE3, RangeE4, RangeI2, RangeI3 and RangeI4, so
                // RangeE1, RangeE2 and RangeI1 keep their earlier values.
                case LVEmsGlobal.RangeSelection.STANDARD:
                    {
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E150;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI2"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I5;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.INCANDLIGHT:
                    {
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.PHASOR:
                    {
                        settings["RangeE2"].Value = LVEmsGlobal.InputRangeE.E150;
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI2"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                // PHASORRL writes RangeE4 only, and TRANSFORMER below does the same with another
                // value.
                case LVEmsGlobal.RangeSelection.PHASORRL:
                    {
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.TRANSFORMER:
                    {
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E150;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.PLOADMETER:
                    {
                        settings["RangeE1"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE2"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI2"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.CAPACITOR:
                    {
                        settings["RangeE2"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.SCADARECTIFIER:
                    {
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.SCADAINVERTER:
                    {
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.PMDGENERATOR:
                    {
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I5;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I5;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.PMDMOTOR:
                    {
                        settings["RangeE1"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE2"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI1"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI2"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.TCSR:
                    {
                        settings["RangeE1"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE2"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.HVDCRECTIFIER:
                    {
                        settings["RangeE2"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.HVDCINVERTER:
                    {
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.SERIESCOMPENSATOR:
                    {
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.SERIESCOMPENSATOR_VC:
                    {
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I5;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.SVC:
                    {
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E150;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I5;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.STATCOM:
                    {
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I5;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I5;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.PWMRECTIFIER:
                    {
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I5;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I5;
                        // The PWM rectifier case and the DFIG case also set the digital input
                        // encoder to Velocity.
                        settings["DIEncoderValue"].Value = LVEmsGlobal.EncoderEnum.Velocity;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.PWMRECTIFIERPMSG:
                    {
                        settings["RangeE1"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE2"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI1"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.PWMRECTIFIERPMSM:
                    {
                        settings["RangeE1"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.DFIGROTOR:
                    {
                        settings["RangeE1"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE2"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI1"].Value = LVEmsGlobal.InputRangeI.I5;
                        settings["RangeI2"].Value = LVEmsGlobal.InputRangeI.I5;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.DFIGTHREEPHASEROTOR:
                    {
                        settings["RangeE1"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE2"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE3"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeE4"].Value = LVEmsGlobal.InputRangeE.E300;
                        settings["RangeI1"].Value = LVEmsGlobal.InputRangeI.I5;
                        settings["RangeI2"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI3"].Value = LVEmsGlobal.InputRangeI.I01;
                        settings["RangeI4"].Value = LVEmsGlobal.InputRangeI.I01;
                        break;
                    }
                case LVEmsGlobal.RangeSelection.DFIG:
                    {
                        settings["DIEncoderValue"].Value = LVEmsGlobal.EncoderEnum.Velocity;
                        break;
                    }
            }

            // GetLength needs module9063Index to be set; an empty array skips the refresh.
            if (ModuleForm != null && module9063Index.GetLength(0) > 0)
            {
                ((GarmeTecModuleFrm)ModuleForm).GetNewSettingsPanel().RefreshGrid();
            }
        }

        private void LoadXMLSettings()
        {
        }

        /// <summary>
        /// Maps each of the eight AI type codes to a unit label. Codes 2 and 3 share one label, and
        /// codes 4 and 5 share another that switches with the units: ClassicMetric and Metric give
        /// LKEY_331, any other units LKEY_332. A code outside 0 to 8 leaves its entry null.
        /// </summary>
        private string[] GetAIUnits()
        {
            string[] types = new string[8];
            for (int i = 0; i < 8; i++)
            {
                switch (aiTypes[i])
                {
                    case 0:
                        types[i] = Strings.LKEY_327;
                        break;
                    case 1:
                        types[i] = Strings.LKEY_328;
                        break;
                    case 4:
                    case 5:
                        if ((unitsType == LVEmsGlobal.UnitsEnum.ClassicMetric) || (unitsType == LVEmsGlobal.UnitsEnum.Metric))
                            types[i] = Strings.LKEY_331;
                        else
                            types[i] = Strings.LKEY_332;
                        break;
                    case 2:
                    case 3:
                        types[i] = Strings.LKEY_334;
                        break;
                    case 6:
                        types[i] = Strings.LKEY_333;
                        break;
                    case 7:
                        types[i] = Strings.LKEY_335;
                        break;
                    case 8:
                        types[i] = Strings.LKEY_336;
                        break;
                }
            }
            return types;
        }

        /// <summary>
        /// Pushes the current language to every instrument window when LVLanguage raises Translate.
        /// An exception from one window is rethrown, and the windows after it are not updated.
        /// </summary>
        private void OnTranslate(object sender, System.EventArgs e)
        {
            string lvlanguage = LVLanguage.GetLanguage();

            foreach ( LVModule.KnownInstrumentType knownInstrument in mKnownInstruments )
            {
                foreach ( object remobj in knownInstrument.RemoteObjects )
                {
                    if ( remobj is IWindowsFormProxy )
                    {
                        try
                        {
                            ( (IWindowsFormProxy)remobj ).SetLanguage( lvlanguage );
                        }
                        catch ( System.Exception )
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the eight AI min/max pairs of module position index to its controller, channel 0
        /// for AI1 up to channel 7 for AI8. The locals aiMin and aiMax hide the fields of the same
        /// names, which stay unchanged. Nothing is sent when newSettings is empty or its entry is
        /// null; newSettings itself must not be null.
        /// </summary>
        private void InitAIInputRanges(int index, IEmsDaiController moduleEms)
        {
            if (newSettings.GetLength(0) > 0)
            {
                if (newSettings[index] != null)
                {
                    float aiMin = (float)newSettings[index]["AI1Min"].Value;
                    float aiMax = (float)newSettings[index]["AI1Max"].Value;
                    moduleEms.SetAIInputRange(0, aiMin, aiMax);

                    aiMin = (float)newSettings[index]["AI2Min"].Value;
                    aiMax = (float)newSettings[index]["AI2Max"].Value;
                    moduleEms.SetAIInputRange(1, aiMin, aiMax);

                    aiMin = (float)newSettings[index]["AI3Min"].Value;
                    aiMax = (float)newSettings[index]["AI3Max"].Value;
                    moduleEms.SetAIInputRange(2, aiMin, aiMax);

                    aiMin = (float)newSettings[index]["AI4Min"].Value;
                    aiMax = (float)newSettings[index]["AI4Max"].Value;
                    moduleEms.SetAIInputRange(3, aiMin, aiMax);

                    aiMin = (float)newSettings[index]["AI5Min"].Value;
                    aiMax = (float)newSettings[index]["AI5Max"].Value;
                    moduleEms.SetAIInputRange(4, aiMin, aiMax);

                    aiMin = (float)newSettings[index]["AI6Min"].Value;
                    aiMax = (float)newSettings[index]["AI6Max"].Value;
                    moduleEms.SetAIInputRange(5, aiMin, aiMax);

                    aiMin = (float)newSettings[index]["AI7Min"].Value;
                    aiMax = (float)newSettings[index]["AI7Max"].Value;
                    moduleEms.SetAIInputRange(6, aiMin, aiMax);

                    aiMin = (float)newSettings[index]["AI8Min"].Value;
                    aiMax = (float)newSettings[index]["AI8Max"].Value;
                    moduleEms.SetAIInputRange(7, aiMin, aiMax);
                }
            }

        }

        /// <summary>
        /// Returns, as a module argument, the module9063Index entry of the last module whose
        /// package bits match, or " 0" when none does. For pack 2^7 (128), a module matches when
        /// its bit of value 2 is clear; for any other pack, when it has any bit of pack set.
        /// Example: packages {4, 0, 6} with pack 4 match positions 0 and 2, so the result is
        /// module9063Index[2].
        /// </summary>
        private string Get9063IndexFor(int pack)
        {
            string moduleIndex = " 0";
            int i;
            int[] availablePackages = GarmeTec.GetApp().GetLV9063Packages();

            if (pack == (int)Math.Pow(2, 7))
            {
                for (i = 0; i < module9063Index.GetLength(0); i++)
                {
                    if ((availablePackages[i] & 2) == 0)
                    {
                        // Unlike GetModuleIndex, which returns a position, this returns the value
                        // stored in module9063Index.
                        moduleIndex = " " + module9063Index[i];
                    }
                }
            }
            else
            {
                for (i = 0; i < module9063Index.GetLength(0); i++)
                {
                    if ((availablePackages[i] & pack) != 0)
                    {
                        moduleIndex = " " + module9063Index[i];
                    }
                }
            }

            return moduleIndex;
        }

        /// <summary>
        /// Finds the module for an analog output in ScopeEms column index, which callers pass as 0,
        /// and returns it as " n", or " -1" when none is found. A module already held there is
        /// reused, so an output opened after a DAI instrument runs on that instrument's module.
        /// </summary>
        private string GetModuleAOIndex(int aoNumber, int index)
        {
            // First, a single free acquisition module is taken without asking.
            if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] == -1 && GetNbFreeAcqModule() == 1)
            {
                featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] = GetFreeAcqModule(0);
            }

            // Output 1 is kept off the generator's module. Example: with two modules and the
            // generator on module 0, two acquisition modules are free, so GetFreeAO1Module(0)
            // skips module 0 and returns 1 without a dialog.
            if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] == -1 && aoNumber == 0 && featureModule[(int)LVEmsGlobal.Features.Generator][0] != -1 && GetNbFreeAcqModule() == 2)
            {
                featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] = GetFreeAO1Module(0);
            }

            if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] == -1)
            {
                IEmsDaiController myModule;
                int pos;
                int moduleIndex;
                LVModuleSelectionDlg dlg;
                // With the generator running, output 1's dialog is sized one smaller, leaving out
                // the generator's module.
                if (aoNumber == 0 && featureModule[(int)LVEmsGlobal.Features.Generator][0] != -1)
                {
                    dlg = new LVModuleSelectionDlg(GetNbFreeAcqModule() - 1);
                }
                else
                {
                    dlg = new LVModuleSelectionDlg(GetNbFreeAcqModule());
                }

                dlg.SetTitle(Strings.Feature_9069_10);
                dlg.SetMessage(Strings.ModuleSelectionLabel);

                pos = 0;
                if (aoNumber == 0)
                {
                    moduleIndex = GetFreeAO1Module(pos);
                }
                else
                {
                    moduleIndex = GetFreeAcqModule(pos);
                }
                while (moduleIndex < module9063Index.GetLength(0) && moduleIndex != -1)
                {
                    myModule = (IEmsDaiController)base.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), moduleIndex);
                    dlg.SetModuleText(pos, myModule.GetModuleSerialNumber());
                    pos++;
                    if (aoNumber == 0)
                    {
                        moduleIndex = GetFreeAO1Module(pos);
                    }
                    else
                    {
                        moduleIndex = GetFreeAcqModule(pos);
                    }
                }
                if (dlgModuleSelectionEnable)
                {
                    dlg.ShowDialog();
                }

                // The chosen row is mapped back with the same search that filled the list.
                if (aoNumber == 0)
                {
                    featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] = GetFreeAO1Module(dlg.ModuleSelected);
                }
                else
                {
                    featureModule[(int)LVEmsGlobal.Features.ScopeEms][index] = GetFreeAcqModule(dlg.ModuleSelected);
                }
            }

            return " " + featureModule[(int)LVEmsGlobal.Features.ScopeEms][index];
        }

        /// <summary>
        /// Finds the module for a feature in column index, records it in featureModule and returns
        /// it as " n", or " -1" when none is found. A single free candidate is taken without
        /// asking; otherwise a dialog lists the candidates and its row is mapped back to a module
        /// position. Acquisition features choose among modules free of acquisition use, DFIG among
        /// modules with no use at all, and other control features among modules that no control
        /// feature holds.
        /// </summary>
        private string GetModuleIndex(LVEmsGlobal.Features feature, int index)
        {
            if (IsAcqFunction(feature))
            {
                // A ScopeEms module already held is kept; this is how the scope, metering, phasor
                // and harmonic of one column share a module. Series compensation takes a single
                // free module even when its slot is already set.
                if ((feature != LVEmsGlobal.Features.ScopeEms || featureModule[(int)feature][index] == -1) && GetNbFreeAcqModule() == 1)
                {
                    featureModule[(int)feature][index] = GetFreeAcqModule(0);
                    // Choosing an acquisition module also loads that module's settings into the
                    // grid and shows its serial number.
                    moduleForm.GetNewSettingsPanel().InitGrid(newSettings[featureModule[(int)feature][index]]);
                    moduleForm.UpdateSerialNumber(featureModule[(int)feature][index]);
                }
            }
            else if (IsControlFunction(feature))
            {
                if(feature == LVEmsGlobal.Features.DFIG)
                {
                    if(GetNbFreeAcqAndCtrlModule() == 1)
                    {
                        featureModule[(int)feature][index] = GetFreeAcqAndCtrlModule(0, feature);
                    }
                }
                else if (GetNbFreeControlModule(feature) == 1)
                {
                    featureModule[(int)feature][index] = GetFreeControlModule(0, feature);
                }
            }

            // No dialog appears when the slot is already set, for example a ScopeEms module held
            // by an earlier DAI instrument.
            if (featureModule[(int)feature][index] == -1)
            {
                IEmsDaiController myModule;
                int pos;
                int moduleIndex;
                LVModuleSelectionDlg dlg;
                if (IsAcqFunction(feature))
                {
                    dlg = new LVModuleSelectionDlg(GetNbFreeAcqModule());
                }
                else if(feature == LVEmsGlobal.Features.DFIG)
                {
                    dlg = new LVModuleSelectionDlg(GetNbFreeAcqAndCtrlModule());
                }
                else
                {
                    dlg = new LVModuleSelectionDlg(GetNbFreeControlModule(feature));
                }
                switch (feature)
                {
                    case LVEmsGlobal.Features.ScopeEms:
                        dlg.SetTitle(Strings.Feature_9069_10);
                        break;
                    case LVEmsGlobal.Features.ChopperCTRL:
                        dlg.SetTitle(Strings.Feature_9069_20);
                        break;
                    case LVEmsGlobal.Features.Thyristor:
                        dlg.SetTitle(Strings.Feature_9069_30);
                        break;
                    case LVEmsGlobal.Features.HomeEnergy:
                        dlg.SetTitle(Strings.Feature_9069_40);
                        break;
                    case LVEmsGlobal.Features.PWMRectifier:
                        dlg.SetTitle(Strings.Feature_9069_50);
                        break;
                    case LVEmsGlobal.Features.PMSG:
                        dlg.SetTitle(Strings.Feature_9069_60);
                        break;
                    case LVEmsGlobal.Features.SVC:
                        dlg.SetTitle(Strings.Feature_9069_80);
                        break;
                    case LVEmsGlobal.Features.Generator:
                        dlg.SetTitle(Strings.Feature_9069_A0);
                        break;
                    case LVEmsGlobal.Features.SeriesComp:
                        dlg.SetTitle(Strings.Feature_9069_S0);
                        break;
                    case LVEmsGlobal.Features.StatCom:
                        dlg.SetTitle(Strings.Feature_9069_B0);
                        break;
                    case LVEmsGlobal.Features.Synchroscope:
                        dlg.SetTitle(Strings.Feature_9069_C0);
                        break;
                    case LVEmsGlobal.Features.DFIG:
                        dlg.SetTitle(Strings.Feature_9069_D0);
                        break;
                }
                dlg.SetMessage(Strings.ModuleSelectionLabel);

                if (IsAcqFunction(feature))
                {
                    pos = 0;
                    moduleIndex = GetFreeAcqModule(pos);
                    while (moduleIndex < module9063Index.GetLength(0) && moduleIndex != -1)
                    {
                        myModule = (IEmsDaiController)base.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), moduleIndex);
                        dlg.SetModuleText(pos, myModule.GetModuleSerialNumber());
                        pos++;
                        moduleIndex = GetFreeAcqModule(pos);
                    }
                    if (dlgModuleSelectionEnable)
                    {
                        dlg.ShowDialog();
                    }

                    featureModule[(int)feature][index] = GetFreeAcqModule(dlg.ModuleSelected);
                    moduleForm.GetNewSettingsPanel().InitGrid(newSettings[featureModule[(int)feature][index]]);
                    moduleForm.UpdateSerialNumber(featureModule[(int)feature][index]);
                }
                else if (IsControlFunction(feature))
                {
                    if (feature == LVEmsGlobal.Features.DFIG)
                    {
                        pos = 0;
                        moduleIndex = GetFreeAcqAndCtrlModule(pos, feature);
                        while (moduleIndex < module9063Index.GetLength(0) && moduleIndex != -1)
                        {
                            myModule = (IEmsDaiController)base.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), moduleIndex);
                            dlg.SetModuleText(pos, myModule.GetModuleSerialNumber());
                            pos++;
                            moduleIndex = GetFreeAcqAndCtrlModule(pos, feature);
                        }
                        if (dlgModuleSelectionEnable)
                        {
                            dlg.ShowDialog();
                        }

                        featureModule[(int)feature][index] = GetFreeAcqAndCtrlModule(dlg.ModuleSelected, feature);
                    }
                    else
                    {
                        pos = 0;
                        moduleIndex = GetFreeControlModule(pos, feature);
                        while (moduleIndex < module9063Index.GetLength(0) && moduleIndex != -1)
                        {
                            myModule = (IEmsDaiController)base.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), moduleIndex);
                            dlg.SetModuleText(pos, myModule.GetModuleSerialNumber());
                            pos++;
                            moduleIndex = GetFreeControlModule(pos, feature);
                        }
                        if (dlgModuleSelectionEnable)
                        {
                            dlg.ShowDialog();
                        }

                        featureModule[(int)feature][index] = GetFreeControlModule(dlg.ModuleSelected, feature);
                    }
                }
            }

            return " " + featureModule[(int)feature][index];
        }

        /// <summary>
        /// Fills index1 and index2 with the two control modules an HVDC needs. The first is chosen
        /// through a dialog, shown when dialogs are enabled, even when only one module is free. The
        /// second is asked only when more than one module is still free; otherwise it is the first
        /// free one, or -1. Example: with three free modules the second dialog lists the two left
        /// after the first choice; with two, the remaining one is taken directly.
        /// </summary>
        public void GetHVDCIndexes(ref string index1, ref string index2, int instance)
        {
            IEmsDaiController myModule;

            // The first HVDC module always goes to featureModule[(int)LVEmsGlobal.Features.HVDC] column 0, whatever the
            // instance.
            LVModuleSelectionDlg dlg1 = new LVModuleSelectionDlg(GetNbFreeControlModule(LVEmsGlobal.Features.HVDC));
            dlg1.SetTitle(Strings.Feature_9069_70);
            dlg1.SetMessage(Strings.ModuleSelectionLabel1HVDC);

            int pos1 = 0;
            int moduleIndex1 = GetFreeControlModule(pos1, LVEmsGlobal.Features.HVDC);

            while (moduleIndex1 < module9063Index.GetLength(0) && moduleIndex1 != -1)
            {
                myModule = (IEmsDaiController)base.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), moduleIndex1);
                dlg1.SetModuleText(pos1, myModule.GetModuleSerialNumber());
                pos1++;
                moduleIndex1 = GetFreeControlModule(pos1, LVEmsGlobal.Features.HVDC);
            }
            if (dlgModuleSelectionEnable)
            {
                dlg1.ShowDialog();
            }

            featureModule[(int)LVEmsGlobal.Features.HVDC][0] = GetFreeControlModule(dlg1.ModuleSelected, LVEmsGlobal.Features.HVDC);
            index1 = " " + featureModule[(int)LVEmsGlobal.Features.HVDC][0];

            // The count is taken after the first choice has been stored, so that module is no
            // longer free.
            if (GetNbFreeControlModule(LVEmsGlobal.Features.HVDC) > 1)
            {
                LVModuleSelectionDlg dlg2 = new LVModuleSelectionDlg(GetNbFreeControlModule(LVEmsGlobal.Features.HVDC));
                dlg2.SetTitle(Strings.Feature_9069_70);
                dlg2.SetMessage(Strings.ModuleSelectionLabel2HVDC);

                int pos2 = 0;
                int moduleIndex2 = GetFreeControlModule(pos2, LVEmsGlobal.Features.HVDC);

                while (moduleIndex2 < module9063Index.GetLength(0) && moduleIndex2 != -1)
                {
                    myModule = (IEmsDaiController)base.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), moduleIndex2);
                    dlg2.SetModuleText(pos2, myModule.GetModuleSerialNumber());
                    pos2++;
                    moduleIndex2 = GetFreeControlModule(pos2, LVEmsGlobal.Features.HVDC);
                }
                if (dlgModuleSelectionEnable)
                {
                    dlg2.ShowDialog();
                }

                featureModuleHVDC[instance] = GetFreeControlModule(dlg2.ModuleSelected, LVEmsGlobal.Features.HVDC);
                index2 = " " + featureModuleHVDC[instance];
            }
            else
            {
                featureModuleHVDC[instance] = GetFreeControlModule(0, LVEmsGlobal.Features.HVDC);
                index2 = " " + featureModuleHVDC[instance];
            }
        }

        /// <summary>
        /// ScopeEms and SeriesComp are the only acquisition features here; DFIG is not one,
        /// although the acquisition counts include it.
        /// </summary>
        private bool IsAcqFunction(LVEmsGlobal.Features feature)
        {
            if (feature == LVEmsGlobal.Features.ScopeEms)
            {
                return true;
            }
            if (feature == LVEmsGlobal.Features.SeriesComp)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts the used slots of ScopeEms, SeriesComp and DFIG over all three columns and
        /// subtracts them from the module count. It counts slots, not distinct modules. Example:
        /// three modules with ScopeEms[0] = 0 and DFIG[0] = 1 give 3 - 2 = 1.
        /// </summary>
        private int GetNbFreeAcqModule()
        {
            int nbUsed = 0;

            for (int i = 0; i < 3; i++)
            {
                if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][i] != -1)
                {
                    nbUsed++;
                }
                if (featureModule[(int)LVEmsGlobal.Features.SeriesComp][i] != -1)
                {
                    nbUsed++;
                }
                if (featureModule[(int)LVEmsGlobal.Features.DFIG][i] != -1)
                {
                    nbUsed++;
                }
            }

            return (module9063Index.GetLength(0) - nbUsed);
        }

        /// <summary>
        /// Returns the position of the pos-th module, counting from 0, that no column uses for
        /// ScopeEms, SeriesComp, Generator or DFIG, or -1 when there are fewer. Example: three
        /// modules with Generator[0] = 0 give 1 for pos 0, 2 for pos 1 and -1 for pos 2.
        /// </summary>
        private int GetFreeAO1Module(int pos)
        {
            int moduleIndex = 0;
            bool moduleToPut = true;
            int i, j;

            for (i = 0; i < module9063Index.GetLength(0); i++)
            {
                moduleToPut = true;
                for (j = 0; j < 3; j++)
                {
                    if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][j] == i || featureModule[(int)LVEmsGlobal.Features.SeriesComp][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.Generator][j] == i || featureModule[(int)LVEmsGlobal.Features.DFIG][j] == i)
                    {
                        moduleToPut = false;
                    }
                }
                if (moduleToPut)
                {
                    if (pos == moduleIndex)
                    {
                        return i;
                    }
                    moduleIndex++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Same search as GetFreeAO1Module without the generator test, so the generator's module
        /// counts as free for acquisition.
        /// </summary>
        private int GetFreeAcqModule(int pos)
        {
            int moduleIndex = 0;
            bool moduleToPut = true;
            int i, j;

            for (i = 0; i < module9063Index.GetLength(0); i++)
            {
                moduleToPut = true;
                for (j = 0; j < 3; j++)
                {
                    if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][j] == i || featureModule[(int)LVEmsGlobal.Features.SeriesComp][j] == i || featureModule[(int)LVEmsGlobal.Features.DFIG][j] == i)
                    {
                        moduleToPut = false;
                    }
                }
                if (moduleToPut)
                {
                    if (pos == moduleIndex)
                    {
                        return i;
                    }
                    moduleIndex++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the pos-th module position that no STATCOM holds in any column, or -1.
        /// moduleIndex advances together with i on every pass, so the value returned equals i.
        /// Example: three modules with the STATCOM on 1 give 0 for pos 0 and 2 for pos 1.
        /// </summary>
        private int GetNonStatComModule(int pos)
        {
            int moduleIndex = 0;
            int moduleOutput = 0;
            bool moduleToPut = true;
            int j;

            for (int i = 0; i < module9063Index.GetLength(0); i++)
            {
                moduleToPut = true;
                for (j=0; j<3; j++)
                {
                    // Convert.ToInt16 yields the enum's numeric value, the same row that the (int)
                    // casts elsewhere select.
                    if (featureModule[Convert.ToInt16(LVEmsGlobal.Features.StatCom)][j] == i)
                    {
                        moduleToPut = false;
                    }
                }
                if (moduleToPut)
                {
                    if (pos == moduleOutput)
                    {
                        return moduleIndex;
                    }
                    moduleOutput++;
                }
                moduleIndex++;
            }
            return -1;
        }

        /// <summary>
        /// Same search as GetNonStatComModule, skipping modules held by a PMSG instead.
        /// </summary>
        private int GetNonPmsmModule(int pos)
        {
            int moduleIndex = 0;
            int moduleOutput = 0;
            bool moduleToPut = true;
            int j;

            for (int i = 0; i < module9063Index.GetLength(0); i++)
            {
                moduleToPut = true;
                for (j = 0; j < 3; j++)
                {
                    if (featureModule[Convert.ToInt16(LVEmsGlobal.Features.PMSG)][j] == i)
                    {
                        moduleToPut = false;
                    }
                }
                if (moduleToPut)
                {
                    if (pos == moduleOutput)
                    {
                        return moduleIndex;
                    }
                    moduleOutput++;
                }
                moduleIndex++;
            }
            return -1;
        }

        /// <summary>
        /// The ten control features; HVDC is not among them, since GetHVDCIndexes looks up its
        /// modules itself.
        /// </summary>
        private bool IsControlFunction(LVEmsGlobal.Features feature)
        {
            if (feature == LVEmsGlobal.Features.ChopperCTRL)
            {
                return true;
            }
            if (feature == LVEmsGlobal.Features.HomeEnergy)
            {
                return true;
            }
            if (feature == LVEmsGlobal.Features.PMSG)
            {
                return true;
            }
            if (feature == LVEmsGlobal.Features.Generator)
            {
                return true;
            }
            if (feature == LVEmsGlobal.Features.PWMRectifier)
            {
                return true;
            }
            if (feature == LVEmsGlobal.Features.StatCom)
            {
                return true;
            }
            if (feature == LVEmsGlobal.Features.Thyristor)
            {
                return true;
            }
            if (feature == LVEmsGlobal.Features.SVC)
            {
                return true;
            }
            if (feature == LVEmsGlobal.Features.Synchroscope)
            {
                return true;
            }
            if (feature == LVEmsGlobal.Features.DFIG)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts used control slots over all three columns, including the PMSG and dual DFIG extra
        /// modules and both HVDC slots, and subtracts them from the module count. feature matters
        /// only for the generator: a running analog output 1 then counts as one more use, since
        /// GetFreeControlModule keeps the generator off that module. Example: three modules with a
        /// chopper in column 0 and output 1 running give 2 for most features and 1 for Generator.
        /// </summary>
        private int GetNbFreeControlModule(LVEmsGlobal.Features feature)
        {
            int nbUsed = 0;

            for(int i=0; i<3; i++)
            {
                if(featureModule[(int)LVEmsGlobal.Features.ChopperCTRL][i] != -1)
                {
                    nbUsed++;
                }
                if(featureModule[(int)LVEmsGlobal.Features.HomeEnergy][i] != -1)
                {
                    nbUsed++;
                }
                if(featureModule[(int)LVEmsGlobal.Features.PMSG][i] != -1)
                {
                    nbUsed++;
                }
                if(pmsgStarted[i])
                {
                    nbUsed++;
                }
                if(featureModule[(int)LVEmsGlobal.Features.Generator][i] != -1)
                {
                    nbUsed++;
                }
                if(featureModule[(int)LVEmsGlobal.Features.PWMRectifier][i] != -1)
                {
                    nbUsed++;
                }
                if (featureModule[(int)LVEmsGlobal.Features.StatCom][i] != -1)
                {
                    nbUsed++;
                }
                if(featureModule[(int)LVEmsGlobal.Features.Thyristor][i] != -1)
                {
                    nbUsed++;
                }
                if(featureModule[(int)LVEmsGlobal.Features.SVC][i] != -1)
                {
                    nbUsed++;
                }
                if(featureModule[(int)LVEmsGlobal.Features.Synchroscope][i] != -1)
                {
                    nbUsed++;
                }
                if (featureModule[(int)LVEmsGlobal.Features.DFIG][i] != -1)
                {
                    nbUsed++;
                }
                if (dfigDualStarted[i])
                {
                    nbUsed++;
                }
                if (featureModule[(int)LVEmsGlobal.Features.HVDC][i] != -1)
                {
                    nbUsed++;
                }
                if (featureModuleHVDC[i] != -1)
                {
                    nbUsed++;
                }
            }

            if (feature == LVEmsGlobal.Features.Generator && daiModule[4][0] != -1)
            {
                nbUsed++;
            }

            return (module9063Index.GetLength(0) - nbUsed);
        }

        /// <summary>
        /// Counts the modules that nothing uses at all, whether for acquisition, control, the
        /// second HVDC module or the extra PMSG and DFIG modules. Unlike the other counts, it tests
        /// each module once, so two uses of one module count once.
        /// </summary>
        private int GetNbFreeAcqAndCtrlModule()
        {
            int nbUsed = 0;
            int i, j;
            bool moduleToPut = true;

            for (i = 0; i < module9063Index.GetLength(0); i++)
            {
                moduleToPut = true;

                for (j = 0; j < 3; j++)
                {
                    if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][j] == i || featureModule[(int)LVEmsGlobal.Features.SeriesComp][j] == i || featureModule[(int)LVEmsGlobal.Features.ChopperCTRL][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.HomeEnergy][j] == i || featureModule[(int)LVEmsGlobal.Features.PMSG][j] == i || featureModule[(int)LVEmsGlobal.Features.Generator][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.PWMRectifier][j] == i || featureModule[(int)LVEmsGlobal.Features.StatCom][j] == i || featureModule[(int)LVEmsGlobal.Features.Thyristor][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.SVC][j] == i || featureModule[(int)LVEmsGlobal.Features.Synchroscope][j] == i || featureModule[(int)LVEmsGlobal.Features.DFIG][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.HVDC][j] == i || featureModuleHVDC[j] == i)
                    {
                        moduleToPut = false;
                    }
                }
                if(pmsgPwmRectifierModule == i)
                {
                    moduleToPut = false;
                }
                if (dfigDualPwmRectifierModule == i)
                {
                    moduleToPut = false;
                }

                if(moduleToPut == false)
                {
                    nbUsed++;
                }
            }

            return (module9063Index.GetLength(0) - nbUsed);
        }

        /// <summary>
        /// Returns the pos-th module position that no column uses for a control feature, HVDC or an
        /// extra module, or -1. Acquisition use is not checked, so a control feature can share a
        /// module with the DAI instruments. Example: three modules with ScopeEms on 0 and a chopper
        /// on 1 give 0 for pos 0 and 2 for pos 1.
        /// </summary>
        private int GetFreeControlModule(int pos, LVEmsGlobal.Features feature)
        {
            int moduleIndex = 0;
            bool moduleToPut = true;
            int i, j;

            for(i=0; i<module9063Index.GetLength(0); i++)
            {
                moduleToPut = true;
                for (j = 0; j < 3; j++)
                {
                    if (featureModule[(int)LVEmsGlobal.Features.ChopperCTRL][j] == i || featureModule[(int)LVEmsGlobal.Features.HomeEnergy][j] == i || featureModule[(int)LVEmsGlobal.Features.PMSG][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.Generator][j] == i || featureModule[(int)LVEmsGlobal.Features.PWMRectifier][j] == i || featureModule[(int)LVEmsGlobal.Features.StatCom][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.Thyristor][j] == i || featureModule[(int)LVEmsGlobal.Features.SVC][j] == i || featureModule[(int)LVEmsGlobal.Features.Synchroscope][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.DFIG][j] == i || featureModule[(int)LVEmsGlobal.Features.HVDC][j] == i || featureModuleHVDC[j] == i)
                    {
                        moduleToPut = false;
                    }
                }
                // For the generator, the module of analog output 1 is skipped as well.
                if (feature == LVEmsGlobal.Features.Generator &&
                    (daiModule[4][0] == i))
                {
                    moduleToPut = false;
                }
                if(pmsgPwmRectifierModule == i)
                {
                    moduleToPut = false;
                }
                if (dfigDualPwmRectifierModule == i)
                {
                    moduleToPut = false;
                }
                if (moduleToPut)
                {
                    if(pos == moduleIndex)
                    {
                        return i;
                    }
                    moduleIndex++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the pos-th module position with no use of any kind, or -1. GetModuleIndex uses
        /// this search and GetNbFreeAcqAndCtrlModule for DFIG.
        /// </summary>
        private int GetFreeAcqAndCtrlModule(int pos, LVEmsGlobal.Features feature)
        {
            int moduleIndex = 0;
            bool moduleToPut = true;
            int i, j;

            for (i = 0; i < module9063Index.GetLength(0); i++)
            {
                moduleToPut = true;
                for (j = 0; j < 3; j++)
                {
                    if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][j] == i || featureModule[(int)LVEmsGlobal.Features.SeriesComp][j] == i || featureModule[(int)LVEmsGlobal.Features.ChopperCTRL][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.HomeEnergy][j] == i || featureModule[(int)LVEmsGlobal.Features.PMSG][j] == i || featureModule[(int)LVEmsGlobal.Features.Generator][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.PWMRectifier][j] == i || featureModule[(int)LVEmsGlobal.Features.StatCom][j] == i || featureModule[(int)LVEmsGlobal.Features.Thyristor][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.SVC][j] == i || featureModule[(int)LVEmsGlobal.Features.Synchroscope][j] == i || featureModule[(int)LVEmsGlobal.Features.DFIG][j] == i ||
                        featureModule[(int)LVEmsGlobal.Features.HVDC][j] == i || featureModuleHVDC[j] == i)
                    {
                        moduleToPut = false;
                    }
                }
                if (feature == LVEmsGlobal.Features.Generator &&
                    (daiModule[4][0] == i))
                {
                    moduleToPut = false;
                }
                if (pmsgPwmRectifierModule == i)
                {
                    moduleToPut = false;
                }
                if (dfigDualPwmRectifierModule == i)
                {
                    moduleToPut = false;
                }

                if (moduleToPut)
                {
                    if (pos == moduleIndex)
                    {
                        return i;
                    }
                    moduleIndex++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Recomputes every availability flag from the slot arrays: all flags start true, and the
        /// rules below clear some of them. It also enables or disables the PMSG and the dual DFIG
        /// through the application's current module, which may be this instance. It runs after each
        /// load, each close, each extra-module change and each SetModule9063Index.
        /// </summary>
        private void UpdateAvailability()
        {
            GarmeTec Garmetec = (GarmeTec)GarmeTec.GetApp(typeof(GarmeTec));

            chopperCTRLAvailable = true;
            pmsmAvailable = true;
            generatorCtrlAvailable = true;
            homeEnergyAvailable = true;
            thyristorCtrlAvailable = true;
            svcAvailable = true;
            statComAvailable = true;
            hvdcAvailable = true;
            meteringAvailable = true;
            oscilloscopeAvailable = true;
            phasorAvailable = true;
            harmonicAvailable = true;
            seriesCompensationAvailable = true;
            pwmRectifierAvailable = true;
            synchroscopeAvailable = true;
            dfigAvailable = true;
            analogOutput1Available = true;
            analogOutput2Available = true;

            // When the column 0 acquisition starts use up the module count, series compensation
            // and DFIG are turned off. The DAI instruments and outputs are turned off too, unless
            // a ScopeEms module is already held for them to share. Example: with one module and
            // ScopeEms held, series compensation goes off but the scope stays on.
            if (GetNbAcqStarted() >= module9063Index.GetLength(0))
            {
                seriesCompensationAvailable = false;
                if(featureModule[(int)LVEmsGlobal.Features.ScopeEms][0] == -1)
                {
                    meteringAvailable = false;
                    oscilloscopeAvailable = false;
                    phasorAvailable = false;
                    harmonicAvailable = false;
                    analogOutput1Available = false;
                    analogOutput2Available = false;
                }
                dfigAvailable = false;
            }

            // When control starts use up every module, all control instruments are off; when they
            // are one short of that, only HVDC is off, since it needs two. Example: with three
            // modules, a chopper plus a PMSG and its extra module give a count of 3, so every
            // control instrument goes off.
            if (GetNbControlStarted() >= module9063Index.GetLength(0))
            {
                chopperCTRLAvailable = false;
                pmsmAvailable = false;
                generatorCtrlAvailable = false;
                homeEnergyAvailable = false;
                thyristorCtrlAvailable = false;
                svcAvailable = false;
                statComAvailable = false;
                hvdcAvailable = false;
                pwmRectifierAvailable = false;
                synchroscopeAvailable = false;
                dfigAvailable = false;
            }
            else if (GetNbControlStarted() >= module9063Index.GetLength(0) - 1)//minimum 2 modules for HVDC
            {
                hvdcAvailable = false;
            }

            // DFIG also needs one module that nothing uses.
            if (GetNbFreeAcqAndCtrlModule() == 0)
            {
                dfigAvailable = false;
            }

            // The PMSG stays enabled while a control module is left or its extra module is already
            // held.
            if (featureModule[(int)LVEmsGlobal.Features.PMSG][0] != -1)
            {
                if (GetNbControlStarted() < module9063Index.GetLength(0) || pmsgPwmRectifierModule != -1)
                {
                    ((GarmeTecModule)Garmetec.CurrentModule).EnablePmsg( true );
                }
                else
                {
                    ((GarmeTecModule)Garmetec.CurrentModule).EnablePmsg( false );
                }
            }

            if (featureModule[(int)LVEmsGlobal.Features.DFIG][0] != -1)
            {
                if (GetNbControlStarted() < module9063Index.GetLength(0) || dfigDualPwmRectifierModule != -1)
                {
                    ((GarmeTecModule)Garmetec.CurrentModule).EnableDfigDual( true );
                }
                else
                {
                    ((GarmeTecModule)Garmetec.CurrentModule).EnableDfigDual( false );
                }
            }

            // Analog output 1 is off when column 0's generator shares the ScopeEms module, or when
            // no ScopeEms module is held and at most one acquisition module is left.
            if (featureModule[(int)LVEmsGlobal.Features.Generator][0] != -1)//generator=instance 0
            {
                if (featureModule[(int)LVEmsGlobal.Features.Generator][0] == featureModule[(int)LVEmsGlobal.Features.ScopeEms][0] ||
                    (featureModule[(int)LVEmsGlobal.Features.ScopeEms][0] == -1 && GetNbAcqStarted() >= module9063Index.GetLength(0) - 1))
                {
                    analogOutput1Available = false;
                }
            }

            if (featureModule[(int)LVEmsGlobal.Features.PMSG][0] != -1)//pmsm=instance 0
            {
                if (featureModule[(int)LVEmsGlobal.Features.PMSG][0] == featureModule[(int)LVEmsGlobal.Features.ScopeEms][0] ||
                    (featureModule[(int)LVEmsGlobal.Features.ScopeEms][0] == -1 && GetNbAcqStarted() >= module9063Index.GetLength(0) - 1))
                {
                    analogOutput1Available = false;
                }
            }

            // With output 1 running on a ScopeEms module, the generator and the PMSG are off when
            // they share that module or when at most one control module is left.
            if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][0] != -1 && daiModule[4][0] != -1)
            {
                if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][0] == featureModule[(int)LVEmsGlobal.Features.Generator][0] ||
                    GetNbControlStarted() >= module9063Index.GetLength(0) - 1)
                {
                    generatorCtrlAvailable = false;
                }
                if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][0] == featureModule[(int)LVEmsGlobal.Features.PMSG][0] ||
                    GetNbControlStarted() >= module9063Index.GetLength(0) - 1)
                {
                    pmsmAvailable = false;
                }
            }
        }

        /// <summary>
        /// Counts column 0 only, for ScopeEms, SeriesComp and DFIG, so the result is between 0 and
        /// 3.
        /// </summary>
        private int GetNbAcqStarted()
        {
            int count = 0;

            if (featureModule[(int)LVEmsGlobal.Features.ScopeEms][0] != -1)
            {
                count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.SeriesComp][0] != -1)
            {
                count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.DFIG][0] != -1)
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// Counts the column 0 control starts, one each, plus one for a held PMSG extra module, one
        /// for a held dual DFIG extra module and two for an HVDC. Example: an HVDC and a chopper
        /// give 3.
        /// </summary>
        private int GetNbControlStarted()
        {
            int count = 0;

            if (featureModule[(int)LVEmsGlobal.Features.Thyristor][0] != -1)
            {
                count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.SVC][0] != -1)
            {
                count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.ChopperCTRL][0] != -1)
            {
                count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.PMSG][0] != -1)
            {
                count++;
            }
            if(pmsgOpened)
            {
               count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.Generator][0] != -1)
            {
               count++;
            }
            if(featureModule[(int)LVEmsGlobal.Features.HomeEnergy][0] != -1)
            {
               count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.PWMRectifier][0] != -1)
            {
               count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.Synchroscope][0] != -1)
            {
               count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.StatCom][0] != -1)
            {
               count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.DFIG][0] != -1)
            {
                count++;
            }
            if (dfigDualOpened)
            {
                count++;
            }
            if (featureModule[(int)LVEmsGlobal.Features.HVDC][0] != -1)
            {
               count+=2;
            }
            return count;
        }
    }
}
