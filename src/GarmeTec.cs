using System;
using System.IO;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.Acq;
using RaltaLia.AcqInterfaces;
using RaltaLia.Localization;
using RaltaLia.Settings;
using RaltaLia.SoftwareUpdater;
using RaltaLia.Windows.Forms;
using RaltaLia.Windows.GuiComponents;
using RaltaLia.GarmeTec.LVEmsCommon;
using System.Management;
using System.Linq;
using System.IO.Ports;
using RaltaLia.GarmeTec.Acq;
using RaltaLia.GarmeTecHardwareUpdater;
using RaltaLia.GarmeTec.Resources.Translation;

namespace RaltaLia.GarmeTec
{
    /// <summary>
    /// The base class supplies mSettings, mModules, mCurrentModule, mMainForm and
    /// ApplicationContext. The current module is cast both to GarmeTecModule and to IGarmeTec
    /// throughout, so the module type created in DoFunctSelection must be both.
    /// </summary>
    class GarmeTec : LVModularApp
    {

        #region Fields

        /// <summary>
        /// Holds one entry per 9063 slot, with the module index chosen in the selector, or -1 when
        /// the slot is unused. DoConnection counts any entry other than -1 as a connected 9063. In
        /// standalone and virtual modes the array is replaced by {0, 1, 2}.
        /// </summary>
        private int[] module9063Selected;
        /// <summary>
        /// DoConnection clears all three flags and recomputes them from the selections on every
        /// call. It clears them again in standalone and virtual modes, so only real hardware leaves
        /// them set.
        /// </summary>
        private bool module9063Connected = false;
        private bool module8960Connected = false;
        private bool module8540Connected = false;
        /// <summary>
        /// Holds one entry per 9063 slot, with the functionalities activated for that slot in the
        /// selector. Slots whose selection is -1 stay null.
        /// </summary>
        private System.Collections.ArrayList[] selectedModuleFunctionalityList;
        /// <summary>
        /// Set from the selector, or from the integer in args[1] when Main gets four arguments.
        /// DoConnection maps it to one of four selector indexes.
        /// </summary>
        private LVEmsGlobal.ACNetwork acNetwork;
        /// <summary>
        /// Set only by Main, when there are four arguments and the first is "virtual". It skips the
        /// selector dialog and the splash, and forces VIRTUAL mode in DoConnection.
        /// </summary>
        private bool isVirtual = false;
        /// <summary>
        /// A WinForms timer, so ticks run on the UI thread. OnTimerCheckError stops it on entry and
        /// restarts it at the end, so a message box shown during a tick does not let a second tick
        /// begin.
        /// </summary>
        System.Windows.Forms.Timer errorTimer;

        /// <summary>
        /// Holds one package value per 9063 slot. It stays null until CreateLV9063Packages sizes
        /// it, so SetLV9063Packages and GetLV9063Packages depend on that call coming first.
        /// </summary>
        int[] LV9063Packages;
        int LV8960Packages;

        /// <summary>
        /// ShowModuleSelection refreshes these lists from the module. Get9063SerialNumber and
        /// Get9063IndexFromSerialNumber index into the list order, not into the slot numbers in
        /// module9063Selected.
        /// </summary>
        private List<LVEmsFunctionality> module9063Functionality;
        private List<LVEmsFunctionality> module8960Functionality;

        /// <summary>
        /// -1 means no 8960 or 8540 was chosen. DoConnection also resets both to -1 in standalone
        /// and virtual modes.
        /// </summary>
        private int module8960Selected = -1;
        private int module8540Selected = -1;

        /// <summary>
        /// Serials found on USB at the end of the last DoConnection. CheckModuleSelection counts a
        /// module as added only when it is absent from these baselines.
        /// </summary>
        ArrayList origin9063 = new ArrayList();
        ArrayList origin8960 = new ArrayList();

        /// <summary>
        /// Serials found on the previous timer tick. They are the reference for removed and
        /// reconnected modules, and each tick replaces them with its own scan.
        /// </summary>
        ArrayList connected9063 = new ArrayList();
        ArrayList connected8960 = new ArrayList();

        /// <summary>
        /// A 1-based position in SerialPort.GetPortNames, as returned by the selector. Values below
        /// 1 select no port, because DoConnection subtracts one before checking the bounds.
        /// </summary>
        private int port8540Index = -1;

        #endregion

        #region Enum

        /// <summary>
        /// The outcome of one firmware check. AutomaticUpdate makes DoConnection return true, so
        /// StartApp shows the selector again. StandAlone stops further 9063 checks. Error makes
        /// DoConnection retry the same slot.
        /// </summary>
        private enum FirmwareCompatibility
        {
            OK = 0,
            AutomaticUpdate = 1,
            StandAlone = 2,
            Error = 3
        }

        #endregion
        
        #region Constructor destructor
        /// <summary>
        /// Loads the settings through the XML persistor and registers the single module type that
        /// DoFunctSelection later instantiates. The timer is created and wired here but starts only
        /// at the end of DoConnection.
        /// </summary>
        public GarmeTec()
        {
            mSettings = new GarmeTecSettings();
            mSettings.Load(new LVXmlSettingsPersistor());

            mModules.Add(LVModule.GetModuleInfo(typeof(GarmeTecModule)));

            errorTimer = new System.Windows.Forms.Timer();
            errorTimer.Tick += new EventHandler(this.OnTimerCheckError);
            errorTimer.Interval = 1000;
        }

        /// <summary>
        /// Stops the timer first so that no tick reaches the module during teardown. It then saves
        /// the settings, disposes the base class and exits the whole message loop.
        /// </summary>
        public override void Dispose()
        {
            errorTimer.Stop();
            mSettings.Save(new LVXmlSettingsPersistor());
            base.Dispose();
            GC.WaitForPendingFinalizers();
            Application.Exit();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Windows Forms and the COM-based dialogs need a single-threaded apartment on the main
        /// thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string s_name = "";
            Process cur_process = Process.GetCurrentProcess();
            ArrayList pid_matches = new ArrayList();
            IntPtr hSnapshot = IntPtr.Zero;
            Win32.PROCESSENTRY32 pe32 = new Win32.PROCESSENTRY32();
            // Toolhelp requires dwSize to be set before Process32First, or the enumeration fails.
            pe32.dwSize = (uint)Marshal.SizeOf(typeof(Win32.PROCESSENTRY32));
            string file_path = "";
            bool isArgumentForAutoConnection = (args.Length == 4);

            // CodeBase is a URI with forward slashes, so the text after the last slash is the
            // executable's file name.
            s_name = Assembly.GetExecutingAssembly().CodeBase;
            s_name = s_name.Substring(s_name.LastIndexOf("/")+1);
            // Flag 2 asks for a snapshot of all running processes; the second argument is ignored
            // for that flag.
            hSnapshot = Win32.CreateToolhelp32Snapshot(2, 0);
            
            // The first process entry is compared case-sensitively with the executable name. The
            // loop below walks the remaining entries and compares without regard to case.
            Win32.Process32First(hSnapshot, ref pe32);
            if (pe32.szExeFile == s_name)
            {
                pid_matches.Add(pe32.th32ProcessID);
            }

            while (Win32.Process32Next(hSnapshot, ref pe32) != 0)
            {
                // The IDE hosting process counts as an instance too, as does any process with this
                // executable's name.
                if (pe32.szExeFile.ToLower() == "GarmeTec.vshost.exe".ToLower())
                    pid_matches.Add(pe32.th32ProcessID);
                else if (pe32.szExeFile.ToLower() == s_name.ToLower())
                    pid_matches.Add(pe32.th32ProcessID);
            }

            Win32.CloseHandle(hSnapshot);

            // One match means only this process is running. Two matches mean another instance
            // exists and is brought forward. Any other count falls through and the process ends
            // without starting.
            if (pid_matches.Count == 1)
            {
                // The splash bitmap is read from the embedded resource stream only when the app is
                // not virtual.
                Stream stream =
                      typeof(GarmeTec).Assembly.GetManifestResourceStream
                         ("RaltaLia.GarmeTec.Resources.Splasher.bmp");

                GarmeTec app = new GarmeTec();

                // The four-argument form is: args[0] is the mode ("virtual" or anything else),
                // args[1] is the AC network as an integer, and args[2] is a language. args[3] is
                // not read here.
                if (isArgumentForAutoConnection)
                {
                    app.isVirtual = (args[0] == "virtual");
                }

                // A single argument is either the QC mode switch, matched without regard to case,
                // or a file path that is opened once the main form exists.
                if (args.Length == 1)
                {
                    if (args[0].ToLower() == "-lvqcmode")
                    {
                        app.ProgramMode = ExecutingMode.LVQC;
                    }
                    else
                    {
                        file_path = args[0];
                    }

                }

                if (isArgumentForAutoConnection)
                {
                    // The language from the command line is written to the file before it is read
                    // back below, so it takes effect in this run.
                    setLanguageToFile("GARMETEC", args[2]);
                }

                // A null or empty stored language leaves the default language in place.
                if ((getLanguageFromFile("GARMETEC") != null) && (getLanguageFromFile("GARMETEC") != ""))
                {
                    LVLanguage.SetLanguage(getLanguageFromFile("GARMETEC"));
                }

                if (!app.isVirtual)
                {
                    Bitmap image = (Bitmap)Image.FromStream(stream);
                    String[] parts = Convert.ToString((app.Settings[(int)GarmeTecSettings.Setting.Version]).Value).Split('.');
                    GarmeTecSplasher.Show(parts[0] + "." + parts[1], Strings.LKEY_123 , image);
                    // Sets the minimum time the splash stays up to 3000 ms.
                    GarmeTecSplasher.SetMinimumTime(3000);
                }

                // Example: Suppressing the splasher.            
                GarmeTecSplasher.Close();

                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                // Passes the product name and version from the executable's file version resource
                // to the update check.
                LVSoftwareUpdater.CheckForUpdate(false, fileVersionInfo.ProductName, fileVersionInfo.ProductVersion);
                
                
                Application.EnableVisualStyles();
                Application.DoEvents();

                LVLanguage.InitializeResourceManager();

                Form mainForm = null;

                if (isArgumentForAutoConnection)
                {
                    // args[1] must parse as an integer or Convert throws. Values that match none
                    // of the known networks end up as 60 Hz/220 V in DoConnection.
                    app.acNetwork = (LVEmsGlobal.ACNetwork)Convert.ToInt32(args[1]);
                }
                // StartApp returns null when the user cancels the selector. Application.Run is
                // then skipped and Main only collects garbage before returning.
                mainForm = app.StartApp();

                if (mainForm != null)
                {                  
                    LVMessagePopper.SetMessage(LVLanguage.GetText("LKEY_132", System.Reflection.Assembly.GetExecutingAssembly()));
                    LVMessagePopper.Close();
                    // The file is opened before the message loop starts. The cast requires the
                    // main form to be a GarmeTecModuleFrm.
                    if (file_path != "")
                        ((GarmeTecModuleFrm)mainForm).OpenFile(file_path);
                    Application.Run(app.ApplicationContext);
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            else if (pid_matches.Count == 2)
            {
                // Finds the process that is not this one and brings the window titled "GARMETEC"
                // to the front; 5 is the show command. This process then ends.
                for (int i = 0; i < pid_matches.Count; ++i)
                {
                    if ((UInt32)pid_matches[i] != cur_process.Id)
                    {
                        int hWnd = Win32.FindWindow(null, "GARMETEC");
                        Win32.ShowWindow((uint)hWnd, 5);
                        Win32.SetForegroundWindow((uint)hWnd);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Hides the base GetApp and casts the instance registered for this type. The casts used
        /// throughout DoConnection rely on it.
        /// </summary>
        public static new GarmeTec GetApp()
        {
            return (GarmeTec)LVModularApp.GetApp(typeof(GarmeTec));
        }
        #endregion

        #region LV-9063 module management

        /// <summary>
        /// Replaces the array, so any earlier package values are lost. Each entry starts at 0.
        /// </summary>
        public void CreateLV9063Packages(int nb)
        {
            this.LV9063Packages = new int[nb];

            for (int i = 0; i < nb; ++i)
            {
                this.LV9063Packages[i] = 0;
            }
        }

        public int[] GetLV9063Packages()
        {
            return this.LV9063Packages;
        }

        /// <summary>
        /// Function used to set the packages of the LV-9063 module at the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="packages"></param>
        public void SetLV9063Packages(int index, int packages)
        {
            // The index must be less than the count given to the last CreateLV9063Packages.
            this.LV9063Packages[index] = packages;
        }
        #endregion

        #region LV-8960 module management
        public int GetLV8960Packages()
        {
            return this.LV8960Packages;
        }

        public void SetLV8960Packages(int packages)
        {
            this.LV8960Packages = packages;
        }
        #endregion


        #region Get Serial Number management
        /// <summary>
        /// The index is a position in the functionality list that ShowModuleSelection last fetched,
        /// not a slot number.
        /// </summary>
        public String Get9063SerialNumber(int index)
        {
            return module9063Functionality[index].ExtractSerialNumber();
        }

        public String Get8960SerialNumber(int index)
        {
            return module8960Functionality[index].ExtractSerialNumber();
        }
        #endregion

        #region Load XML Settings
        void LoadXMLSettings()
        {
        }
        #endregion

        #region IChilldApp methods implementation
        /// <summary>
        /// Repeats selection and connection while DoConnection returns true, which happens when
        /// module initialisation fails or a firmware update starts. For example, if the first pass
        /// launches an automatic update, it returns true and the selector shows again; if the next
        /// pass finds matching firmware, it returns false and the loop ends. A cancelled selector
        /// ends StartApp with null.
        /// </summary>
        public override Form StartApp()
        {
            Boolean go_out = false;

            do
            {
                if (DoFunctSelection() == true)
                {
                    go_out = DoConnection();
                }
                else
                {
                    return null;
                }

            } while (go_out);

            // The firmware and function set upgrade menu is enabled only when real hardware is
            // connected.
            if (((GarmeTecModule)mCurrentModule).ConnectionMode == ModuleConnectionMode.REAL)
            {
                ((GarmeTecModuleFrm)((LVModule)CurrentModule).ModuleForm).SetToolFunctionSetUpgrateMenu(true);
            }

            // The main form is the first LVModuleForm among the module's controls. When StartApp
            // runs again and an ApplicationContext already exists, that context is reused and the
            // new form is shown in it.
            foreach (Control ctl in ((LVModule)CurrentModule).Controls)
            {
                if (ctl is LVModuleForm)
                {
                    mMainForm = (Form)ctl;
                    
                    if (ApplicationContext != null)
                    {
                        ApplicationContext.MainForm = mMainForm;
                        ApplicationContext.MainForm.Show();
                    }
                    else
                    {
                        ApplicationContext = new System.Windows.Forms.ApplicationContext(mMainForm);
                    }

                    break;
                }
            }

            return mMainForm;
        }

        /// <summary>
        /// Uses the first registered module info, disposes any module from an earlier pass, and
        /// creates a fresh instance. The selector is shown only when that instance is
        /// IInitializable. Returns false when there is no module info or the dialog result is not
        /// OK.
        /// </summary>
        public override bool DoFunctSelection()
        {
            LVModule.ModuleInfo[] modules = (LVModule.ModuleInfo[])this.mModules.ToArray(typeof(LVModule.ModuleInfo));

            LVModule.ModuleInfo moduleInfo = modules[0];

            // Both lists are reset to empty before each selection. ShowModuleSelection replaces
            // them with the module's lists, and Create9063FunctionalityInStandAlone may replace
            // the 9063 list.
            module9063Functionality = new List<LVEmsFunctionality>();
            module8960Functionality = new List<LVEmsFunctionality>();

            if (moduleInfo != null)
            {
                if (this.mCurrentModule != null)
                {
                    ((LVModule)this.mCurrentModule).Dispose();

                    // Forces a collection and waits for finalizers after disposing the old module,
                    // before a new one is created.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                // The module is created by reflection from the registered type, so it must have a
                // public parameterless constructor.
                this.mCurrentModule = Activator.CreateInstance(moduleInfo.Type);

                if (this.mCurrentModule is IInitializable)
                {
                    ((IInitializable)this.mCurrentModule).Initialize();

                    DialogResult result = ShowModuleSelection();
                    if (result != DialogResult.OK)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns true when the caller must repeat selection, either because InitModules failed or
        /// because a firmware update was launched. All controllers are removed and set up again
        /// from the current selections, and the baselines and timer are set afresh on every
        /// successful pass.
        /// </summary>
        private bool DoConnection()
        {
            FirmwareCompatibility result = FirmwareCompatibility.OK;
            this.module9063Connected = false;
            this.module8960Connected = false;
            this.module8540Connected = false;

            // Any 9063 slot holding an index other than -1 counts as a connected 9063.
            for (int i = 0; i < module9063Selected.GetLength(0); i++)
            {
                if (this.module9063Selected[i] != -1)
                {
                    this.module9063Connected = true;
                }
            }

            if (this.module8960Selected != -1)
            {
                this.module8960Connected = true;
            }

            if (this.module8540Selected != -1)
            {
                this.module8540Connected = true;
            }

            // Outside virtual mode, any selected module means REAL and no selection means
            // STANDALONE. Virtual mode always uses VIRTUAL. Both non-real modes use three
            // simulated 9063 slots.
            if (isVirtual == false)
            {
                if (this.module9063Connected == true || this.module8960Connected == true || this.module8540Connected == true)
                {
                    ((GarmeTecModule)this.mCurrentModule).ConnectionMode = ModuleConnectionMode.REAL;
                }
                else
                {
                    ((GarmeTecModule)this.mCurrentModule).ConnectionMode = ModuleConnectionMode.STANDALONE;

                    this.module9063Selected = new int[3];

                    for (int i = 0; i < 3; i++)
                    {
                        this.module9063Selected[i] = i;
                    }
                }
            }
            else
            {
                ((GarmeTecModule)this.mCurrentModule).ConnectionMode = ModuleConnectionMode.VIRTUAL;

                this.module9063Selected = new int[3];

                for (int i = 0; i < 3; i++)
                {
                    this.module9063Selected[i] = i;
                }
            }

            ((IGarmeTec)this.mCurrentModule).RemoveControllers();

            ((IGarmeTec)this.mCurrentModule).SetModule9063Index(module9063Selected);
            ((IGarmeTec)this.mCurrentModule).SetModule8960Index(module8960Selected);
            ((IGarmeTec)this.mCurrentModule).SetModule8540Index(module8540Selected);

            // A failed initialisation returns true, so StartApp shows the selector again instead
            // of going on with broken controllers.
            if (((IGarmeTec)this.mCurrentModule).InitModules() == false)
            {
                return true;
            }

            ((IGarmeTec)this.mCurrentModule).Reconnect8960();
            ((IGarmeTec)this.mCurrentModule).ReconnectChopper();
            ((IGarmeTec)this.mCurrentModule).ReconnectThyristor();
            ((IGarmeTec)this.mCurrentModule).ReconnectHomeEnergy();
            ((IGarmeTec)this.mCurrentModule).ReconnectPWMRectifier();
            ((IGarmeTec)this.mCurrentModule).ReconnectPmsm();
            ((IGarmeTec)this.mCurrentModule).ReconnectGeneratorCtrl();
            ((IGarmeTec)this.mCurrentModule).ReconnectHvdc();
            ((IGarmeTec)this.mCurrentModule).ReconnectSvc();
            ((IGarmeTec)this.mCurrentModule).ReconnectStatCom();
            ((IGarmeTec)this.mCurrentModule).ReconnectDfig();

            // The 8540 port number is taken from the port name's trailing digits. For example,
            // with port8540Index 2 and ports {"COM1", "COM7"}, the name is "COM7"; trimming digits
            // leaves "COM", whose length 3 marks where "7" starts, so the result is 7.
            if (((GarmeTecModule)this.mCurrentModule).ConnectionMode == ModuleConnectionMode.REAL)
            {
                String[] devices = System.IO.Ports.SerialPort.GetPortNames();
                if (this.port8540Index - 1 >= 0 && this.port8540Index - 1 < devices.GetLength(0))
                {
                    string portName = devices[this.port8540Index - 1];
                    int portNumber = Convert.ToInt32(portName.Substring(portName.TrimEnd("0123456789".ToCharArray()).Length));
                    ((IGarmeTec)this.mCurrentModule).SetPortCom8540(portNumber);
                }
            }

            // Simulated modes clear all hardware flags and selections, and give each of the three
            // slots full packages.
            if (((GarmeTecModule)this.mCurrentModule).ConnectionMode == ModuleConnectionMode.STANDALONE || ((GarmeTecModule)this.mCurrentModule).ConnectionMode == ModuleConnectionMode.VIRTUAL)
            {
                this.module9063Connected = false;
                this.module8960Connected = false;
                this.module8540Connected = false;
                this.module8960Selected = -1;
                this.module8540Selected = -1;
                // Each simulated slot has every function (bits 0 to 13).
                CreateLV9063Packages(3);
                for (int i = 0; i < 3; i++)
                {
                    SetLV9063Packages(i, 16383);
                }
            }

            // Each selected slot is checked up to five times while the check reports Error, for
            // example while the device reports firmware 0. A StandAlone result for one slot skips
            // the remaining slots. An AutomaticUpdate result returns at once so that StartApp
            // redoes selection.
            if (this.module9063Connected)
            {
                for (int i = 0; i < this.module9063Selected.GetLength(0); i++)
                {
                    if (result == FirmwareCompatibility.StandAlone)
                    {
                        break;
                    }

                    int retryCount = 5;
                    do
                    {
                        result = VerifyFirmwareCompatibility(9063, this.module9063Selected[i]);
                        retryCount--;
                    }
                    while(retryCount > 0 && result == FirmwareCompatibility.Error);

                    if (result == FirmwareCompatibility.AutomaticUpdate)
                    {
                        return true;
                    }
                }
            }

            if (this.module8960Connected)
            {
                // The 8960 check always uses device index 0, whatever index was selected.
                result = VerifyFirmwareCompatibility(8960, 0);
                if (result == FirmwareCompatibility.AutomaticUpdate)
                {
                    return true;
                }
            }

            // This runs only when nothing is connected, which includes every standalone and
            // virtual pass, since those clear the flags above.
            if (this.module9063Connected == false && this.module8960Connected == false && this.module8540Connected == false)
            {
                Create9063FunctionalityInStandAlone();
            }

            ((IGarmeTec)this.mCurrentModule).Set9063Module(module9063Functionality, selectedModuleFunctionalityList);

            // The 8960 entry is taken from the functionality list at the selected index. With no
            // 8960, null is passed.
            if (!this.module8960Connected)
                ((IGarmeTec)this.mCurrentModule).Set8960Module(null);
            else
                ((IGarmeTec)this.mCurrentModule).Set8960Module(module8960Functionality[module8960Selected]);

            if (this.module8540Selected == -1)
                ((IGarmeTec)this.mCurrentModule).Set8540Module(false);
            else
                ((IGarmeTec)this.mCurrentModule).Set8540Module(true);

            // The selector indexes 0 to 3 follow the order 60 Hz/120 V, 50 Hz/220 V, 50 Hz/240 V,
            // 60 Hz/220 V. Any other value falls through to 60 Hz/220 V.
            if (GetApp().acNetwork == LVEmsGlobal.ACNetwork.Freq_60Hz_120V)
            {
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.ACNetwork.SelectedIndex = 0;
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.NetworkFreq = LVEmsGlobal.ACNetwork.Freq_60Hz_120V;
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.WriteParameters();
            }
            else if (GetApp().acNetwork == LVEmsGlobal.ACNetwork.Freq_50Hz_220V)
            {
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.ACNetwork.SelectedIndex = 1;
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.NetworkFreq = LVEmsGlobal.ACNetwork.Freq_50Hz_220V;
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.WriteParameters();
            }
            else if (GetApp().acNetwork == LVEmsGlobal.ACNetwork.Freq_50Hz_240V)
            {
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.ACNetwork.SelectedIndex = 2;
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.NetworkFreq = LVEmsGlobal.ACNetwork.Freq_50Hz_240V;
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.WriteParameters();
            }
            else
            {
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.ACNetwork.SelectedIndex = 3;
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.NetworkFreq = LVEmsGlobal.ACNetwork.Freq_60Hz_220V;
                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.SimParamForm.WriteParameters();
            }

            // Takes the USB snapshot both as the added baseline and as the previous-tick list. The
            // timer starts only after both are set, so the first tick compares against this pass.
            BuidConnectedModuleList(ref origin9063, ref origin8960);
            this.connected9063 = (ArrayList)origin9063.Clone();
            this.connected8960 = (ArrayList)origin8960.Clone();
            this.errorTimer.Start();
            // Both update paths have already returned, so a pass that gets this far returns false
            // and ends the StartApp loop.
            return (result == FirmwareCompatibility.AutomaticUpdate);
        }

        /// <summary>
        /// Builds a warning from a base message chosen by whether the update was automatic or a
        /// manual function set activation, then adds paragraphs, separated by "\r\r", for the
        /// specific error code. Codes not listed, including NoError, show nothing.
        /// </summary>
        public void ValidateErrorCode(ErrorCode errorCode, int moduleType, bool automaticUpgrade)
        {
            string errorMsg;
            string caption;
            if (automaticUpgrade)
            {
                errorMsg = Strings.UpdateAbortedMsg;
                caption = Strings.UpdateAbortedCaption;
            }
            else
            {
                errorMsg = Strings.UpdateFunctionAbortedMsg;
                caption = Strings.UpdateFunctionAbortedCaption;
            }
                
            switch (errorCode)
            {	
                case ErrorCode.ErrorInApplicationMode:
                    errorMsg += " " + Strings.FileNotCompatible;
                    // All branches that add the still-in-DFU text also add the restart advice, but
                    // only for automatic updates.
                    errorMsg += "\r\r" + Strings.StillInDFUMode;
                    if (automaticUpgrade)
                    {
                        errorMsg += "\r\r" + Strings.LvdacRestart;
                    }
                    MessageBox.Show(errorMsg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case ErrorCode.ErrorTooManyDeviceInDFU:
                    if (automaticUpgrade)
                    {
                        errorMsg += " " + Strings.TooManyDeviceUpdate;
                        errorMsg += "\r\r" + Strings.StillInDFUMode;
                        errorMsg += "\r\r" + Strings.LvdacRestart;
                    }
                    else
                    {
                        // For a manual activation, this replaces the base message entirely instead
                        // of adding to it.
                        errorMsg = Strings.TooManyDeviceRestartLVDAC;
                        errorMsg += "\r\r" + Strings.StillInDFUMode;
                    }
                    
                    MessageBox.Show(errorMsg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case ErrorCode.ErrorDuringUSBEmulation:    
                    if (automaticUpgrade)
                    {
                        errorMsg += "\r\r" + Strings.LvdacRestart;
                    }
                    MessageBox.Show(errorMsg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;           
                // A cancel during an automatic update opens a form with a link to the procedure
                // PDF for that module type. A cancelled manual activation shows only a plain
                // warning.
                case ErrorCode.FunctionSetActivationCanceled:
                    string path = GetProcedurePath(moduleType);
                    if (automaticUpgrade)
                    {
                        errorMsg = Strings.CancelUserLVDFUFirmwareUpdate;
                        LVLinkMessageForm newForm = new LVLinkMessageForm(caption, errorMsg, Strings.MsgHere, path, 1);
                        newForm.ShowDialog();
                    }
                    else
                    {
                        errorMsg = Strings.CancelUserLVDFUFunctionSetActivation;
                        MessageBox.Show(errorMsg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Searches the serial lists from the last timer tick, 9063 first and then 8960. Strings
        /// are compared exactly, with case counted.
        /// </summary>
        public bool IsModuleConnected(string sn)
        {
            for (int i = 0; i < connected9063.Count; i++)
            {
                if ((string)this.connected9063[i] == sn)
                {
                    return true;
                }
            }
            
            for (int i = 0; i < connected8960.Count; i++)
            {
                if ((string)this.connected8960[i] == sn)
                {
                    return true;
                }
            }
            return false;
        }

        // The following method shows the Function selector form
        protected DialogResult ShowFunctSelector(List<LVEmsFunctionality> module9063Functionality,
                                                        List<LVEmsFunctionality> module8960Functionality)
        {
            // Shows the selector until it returns anything but Retry. Each Retry rebuilds the
            // selector from functionality lists freshly fetched from the module, keeping the
            // chosen 8540 port. In virtual mode the dialog never appears, and the result is OK
            // with the selector's default selections.
            DialogResult dlgResult = DialogResult.Retry;
            LVModuleSelector selForm = new LVModuleSelector(module9063Functionality, module8960Functionality,  port8540Index);
            selForm.HelpNamespace = this.helpNamespace;
            selForm.HelpFileName = this.helpFileName;
            selForm.HelpKeyword = this.helpKeyword;
            selForm.HelpNavigator = this.helpNavigator;

            do
            {
                if (isVirtual)
                {
                    dlgResult = DialogResult.OK;
                }
                else
                {
                    dlgResult = selForm.ShowDialog();
                    // The port is read after every showing, so a Retry rebuilds the selector with
                    // the port the user just picked.
                    port8540Index = selForm.GetPort8540Index();
                }
                if (dlgResult == DialogResult.Retry)
                {
                    List<LVEmsFunctionality> savedModule9063Functionality = ((IGarmeTec)this.mCurrentModule).GetModuleFunctionality(LVEmsGlobal.Module.LV9063);
                    List<LVEmsFunctionality> savedModule8960Functionality = ((IGarmeTec)this.mCurrentModule).GetModuleFunctionality(LVEmsGlobal.Module.LV8960);
                    selForm.Dispose();
                    selForm = new LVModuleSelector(savedModule9063Functionality, savedModule8960Functionality, port8540Index);
                    selForm.HelpNamespace = this.helpNamespace;
                    selForm.HelpFileName = this.helpFileName;
                    selForm.HelpKeyword = this.helpKeyword;
                    selForm.HelpNavigator = this.helpNavigator;

                    if (this.icon != null)
                        selForm.Icon = this.icon;
                    // Brings the rebuilt selector forward before it is shown again on the next
                    // pass.
                    Win32.SetForegroundWindow((uint)selForm.Handle);
                }

            } while (dlgResult == DialogResult.Retry);

            #region Set return values

            // All results are read before the selector is disposed at the end of this block.
            module9063Selected = selForm.GetModule9063Selected();
            module8960Selected = selForm.GetModule8960Selected();
            module8540Selected = selForm.GetModule8540Selected();

            // In virtual mode the selector is not shown, so the command line's network stands.
            if (!isVirtual)
            {
                acNetwork = selForm.GetACNetwork();
            }
            // The array has as many entries as the selector has 9063 slots, matching
            // module9063Selected index for index.
            selectedModuleFunctionalityList = new System.Collections.ArrayList[module9063Selected.GetLength(0)];

            for (int i = 0; i < module9063Selected.GetLength(0); i++)
            {
                if (module9063Selected[i] != -1)
                {
                    selectedModuleFunctionalityList[i] = selForm.GetActivatedFunctionalities(module9063Selected[i]);
                }
            }

            selForm.Dispose();

            #endregion

            return dlgResult;
        }

        /// <summary>
        /// USB add and remove detection runs only with real hardware, while module error polling
        /// runs in every mode. Each disconnection count is read from the module and written
        /// straight back.
        /// </summary>
        private void OnTimerCheckError(object source, EventArgs e)
        {
            errorTimer.Stop();
            if (((GarmeTecModule)this.mCurrentModule).ConnectionMode == ModuleConnectionMode.REAL)
            {
                CheckModuleSelection();
            }
            ((IGarmeTec)this.mCurrentModule).Set8960NbDeconnection(((IGarmeTec)this.mCurrentModule).Get8960NbDeconnection());
            ((IGarmeTec)this.mCurrentModule).Set9063NbDeconnection(((IGarmeTec)this.mCurrentModule).Get9063NbDeconnection());
           
            Check9063Error();
            Check8960Error();
            errorTimer.Start();
        }

        /// <summary>
        /// Clears both lists and fills them from a WMI query over USB hubs. Each DeviceID is split
        /// after its first 22 characters. The head is matched against two fixed prefixes, and the
        /// tail is stored as that module's serial, which is later compared with ExtractSerialNumber
        /// results. Devices with other prefixes are ignored.
        /// </summary>
        private void BuidConnectedModuleList(ref ArrayList module9063, ref ArrayList module8960)
        {
            module9063.Clear();
            module8960.Clear();
            string id;
            ManagementObjectCollection hubs;
            using (ManagementObjectSearcher hubSearcher = new ManagementObjectSearcher("Select * From Win32_USBHub")) //Searches all USB Devices.
            {
                hubs = hubSearcher.Get();
            }
            foreach (ManagementObject currentHub in hubs)
            {
                id = (string)currentHub.GetPropertyValue("DeviceID");
                string beginID = id.Substring(0, 22);
                string endID = id.Substring(22, id.Length - 22);
                if (beginID == "USB\\VID_0BAD&PID_0011\\")
                    module9063.Add(endID);
                if (beginID == "USB\\VID_0BAD&PID_0012\\")
                    module8960.Add(endID);
            }
            // The collection is disposed only after enumeration, since enumerating reads from it.
            hubs.Dispose();
        }

        /// <summary>
        /// Polls the error type for each selected 9063 slot. A lost answer stops every controller,
        /// reports the serial and resets the slot to IDLE. Overload and signal codes update an
        /// instrument indicator on the form and reset the slot to OK, so each change is acted on
        /// once.
        /// </summary>
        private void Check9063Error()
        {
            LVEmsGlobal.ErrorType[] errorTypes = new LVEmsGlobal.ErrorType[module9063Selected.GetLength(0)];
            for (int i = 0; i < module9063Selected.GetLength(0); i++)
            {
                if (module9063Selected[i] != -1)
                {
                    errorTypes[i] = ((IGarmeTec)this.mCurrentModule).GetErrorType9063(module9063Selected[i]);
                  
                    switch (errorTypes[i])
                    {
                        case LVEmsGlobal.ErrorType.NoAnswer:
                            {
                                ((IGarmeTec)this.mCurrentModule).StopChopper();
                                ((IGarmeTec)this.mCurrentModule).StopPmsm();
                                ((IGarmeTec)this.mCurrentModule).StopVelo();
                                ((IGarmeTec)this.mCurrentModule).StopGeneratorCtrl();
                                ((IGarmeTec)this.mCurrentModule).StopHomeEnergy();
                                ((IGarmeTec)this.mCurrentModule).StopThyristor();
                                ((IGarmeTec)this.mCurrentModule).StopSvc();
                                ((IGarmeTec)this.mCurrentModule).StopHvdc();
                                ((IGarmeTec)this.mCurrentModule).StopPWMRectifier();
                                ((IGarmeTec)this.mCurrentModule).StopSynchroscope();
                                ((IGarmeTec)this.mCurrentModule).StopStatCom();
                                ((IGarmeTec)this.mCurrentModule).StopDfig();
                                // The serial is read from the functionality list at the slot
                                // position i.
                                string sn = module9063Functionality[i].ExtractSerialNumber();
                                System.Windows.Forms.MessageBox.Show(Strings.DlgMsgLost9063ConnectionBegin + sn + 
                                                                     Strings.DlgMsgLost9063ConnectionEnd);
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.IDLE);
                                break;
                            }
                        case LVEmsGlobal.ErrorType.SameModule:
                            {
                                System.Windows.Forms.MessageBox.Show(Strings.SameModuleMsg);
                                break;
                            }
                        // PPPU and Wlog overloads share the PPPU indicator, with On showing it as
                        // false and Off as true. TPO, W3Pole4 and DFIG use the other polarity,
                        // with On as true.
                        case LVEmsGlobal.ErrorType.PppuOverloadSignalOn:
                            {
                                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.UpdateInstrumentState(LVEmsGlobal.Instrument.PPPU, false);
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.OK);
                                break;
                            }
                        case LVEmsGlobal.ErrorType.PppuOverloadSignalOff:
                            {
                                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.UpdateInstrumentState(LVEmsGlobal.Instrument.PPPU, true);
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.OK);
                                break;
                            }
                        case LVEmsGlobal.ErrorType.TpoOverloadSignalOn:
                            {
                                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.UpdateInstrumentState(LVEmsGlobal.Instrument.TPO, true);
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.OK);
                                break;
                            }
                        case LVEmsGlobal.ErrorType.TpoOverloadSignalOff:
                            {
                                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.UpdateInstrumentState(LVEmsGlobal.Instrument.TPO, false);
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.OK);
                                break;
                            }   
                        case LVEmsGlobal.ErrorType.WlogOverloadOn:
                            {
                                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.UpdateInstrumentState(LVEmsGlobal.Instrument.PPPU, false);
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.OK);
                                break;
                            }
                        case LVEmsGlobal.ErrorType.WlogOverloadOff:
                            {
                                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.UpdateInstrumentState(LVEmsGlobal.Instrument.PPPU, true);
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.OK);
                                break;
                            }
                         case LVEmsGlobal.ErrorType.W3Pole4SignalOn:
                            {
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.OK);
                                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.UpdateInstrumentState(LVEmsGlobal.Instrument.W3Pole4, true);
                                break;
                            }
                        case LVEmsGlobal.ErrorType.W3Pole4SignalOff:
                            {
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.OK);
                                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.UpdateInstrumentState(LVEmsGlobal.Instrument.W3Pole4, false);
                                break;
                            }
                        case LVEmsGlobal.ErrorType.DfigSignalOn:
                            {
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.OK);
                                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.UpdateInstrumentState(LVEmsGlobal.Instrument.DFIG, true);
                                break;
                            }
                        case LVEmsGlobal.ErrorType.DfigSignalOff:
                            {
                                ((IGarmeTec)this.mCurrentModule).SetErrorType9063(module9063Selected[i], LVEmsGlobal.ErrorType.OK);
                                ((GarmeTecModule)GetApp().CurrentModule).moduleForm.UpdateInstrumentState(LVEmsGlobal.Instrument.DFIG, false);
                                break;
                            }
                         default:
                            {
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Polls the single 8960 error type. A lost module stops the 8960 and sets IDLE. A
        /// thermistor overload stops the 8960 and shows a topmost warning. An apow overload stops
        /// the PMSM and chopper controllers without a message.
        /// </summary>
        private void Check8960Error()
        {
            LVEmsGlobal.ErrorType errorType = ((IGarmeTec)this.mCurrentModule).GetErrorType8960();

            switch (errorType)
            {
                case LVEmsGlobal.ErrorType.LostModule:
                    {
                        ((IGarmeTec)this.mCurrentModule).Stop8960();
                        System.Windows.Forms.MessageBox.Show(Strings.DlgMsgLost8960Connection);
                        ((IGarmeTec)this.mCurrentModule).SetErrorType8960(LVEmsGlobal.ErrorType.IDLE);
                        break;
                    }
                // The error is reset to OK before the stop and the warning, so the next tick does
                // not react to it again while the box is open.
                case LVEmsGlobal.ErrorType.ThermistanceOverloadOn:
                    {
                        ((IGarmeTec)this.mCurrentModule).SetErrorType8960(LVEmsGlobal.ErrorType.OK);
                        ((IGarmeTec)this.mCurrentModule).Stop8960();
                        TopMostMessageBox.Show(Strings.MsgThermistor,
                            Strings.MsgThermistorTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                        break;
                    }
                case LVEmsGlobal.ErrorType.ApowOverloadOn:
                    {
                        ((IGarmeTec)this.mCurrentModule).SetErrorType8960(LVEmsGlobal.ErrorType.OK);
                        ((IGarmeTec)this.mCurrentModule).StopPmsm();
                        ((IGarmeTec)this.mCurrentModule).StopChopper();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Compares a fresh USB scan with two references: the baselines from DoConnection decide
        /// "added", and the previous tick's lists decide "removed" and "reconnected". An added
        /// module triggers a full reselection. Otherwise removed modules have their threads stopped
        /// and reconnected ones have them restarted.
        /// </summary>
        private void CheckModuleSelection()
        {
            ArrayList module9063 = new ArrayList();
            ArrayList module8960 = new ArrayList();

            bool is9063Added = false;
            bool is8960Added = false;
            bool is9063Removed = false;
            bool is8960Removed = false;
            bool is9063Reconnected = false;
            bool is8960Reconnected = false;

            string serialNumber = "";
            string addedSerialNumber = "";
            ArrayList removed9063 = new ArrayList();
            ArrayList reconnected9063 = new ArrayList();
            BuidConnectedModuleList(ref module9063, ref module8960);
            is9063Added = IsModule9063Added(module9063, ref addedSerialNumber);
            is8960Added = IsModule8960Added(module8960, ref addedSerialNumber);
            is9063Removed = IsModule9063Removed(module9063, ref removed9063);
            is8960Removed = IsModule8960Removed(module8960, ref serialNumber);
            is9063Reconnected = IsModule9063Reconnected(module9063, ref reconnected9063);
            is8960Reconnected = IsModule8960Reconnected(module8960, ref serialNumber);

            // The previous-tick lists are replaced only after all comparisons, so the next tick
            // compares against this scan.
            connected9063 = (ArrayList)module9063.Clone();
            connected8960 = (ArrayList)module8960.Clone();

            // When both a 9063 and an 8960 are new, addedSerialNumber holds the 8960's serial,
            // since that check runs second. The Removed and Reconnected checks keep theirs apart.
            if (is9063Added || is8960Added)
            {
                // SelectModule reruns DoConnection, which resets both baselines and restarts the
                // timer.
                SelectModule();
                ((GarmeTecModule)this.mCurrentModule).SetConnectionState(addedSerialNumber, LVEmsGlobal.ConnectionState.ADDED);
            }
            else 
            {
                // For example, if the previous tick saw {A, B} and this one sees {A}, B is
                // removed. If the next tick sees {A, B} again, B is reconnected, and because B is
                // in the baseline it does not count as added.
                if (is9063Removed)
                {
                    for(int i = 0; i < removed9063.Count; i++)
                    {
                        ((GarmeTecModule)this.mCurrentModule).SetConnectionState((string)removed9063[i], LVEmsGlobal.ConnectionState.REMOVED);
                        ((GarmeTecModule)this.mCurrentModule).StopThread9063(Get9063IndexFromSerialNumber((string)removed9063[i]));
                    }
                }
                if (is8960Removed)
                {
                    ((GarmeTecModule)this.mCurrentModule).SetConnectionState(serialNumber, LVEmsGlobal.ConnectionState.REMOVED);
                    ((GarmeTecModule)this.mCurrentModule).StopThread8960();
                }
                if (is9063Reconnected)
                {
                    for (int i = 0; i < reconnected9063.Count; i++)
                    {
                        ((GarmeTecModule)this.mCurrentModule).SetConnectionState((string)reconnected9063[i], LVEmsGlobal.ConnectionState.ADDED);
                        ((GarmeTecModule)this.mCurrentModule).StartThread9063(Get9063IndexFromSerialNumber((string)reconnected9063[i]));
                    }
                }
                if (is8960Reconnected)
                {
                    ((GarmeTecModule)this.mCurrentModule).SetConnectionState(serialNumber, LVEmsGlobal.ConnectionState.ADDED);
                    ((GarmeTecModule)this.mCurrentModule).StartThread8960();
                }
            }
        }

        /// <summary>
        /// Returns the first serial in the scan that is missing from the baseline. The ref value is
        /// left alone when nothing is new.
        /// </summary>
        private bool IsModule9063Added(ArrayList module9063, ref string serialNumber)
        {
            bool found = false;

            for (int i = 0; i < module9063.Count; i++)
            {
                found = false;
                for (int j = 0; j < origin9063.Count; j++)
                {
                    if ((String)module9063[i] == (string)origin9063[j])
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    serialNumber = (string)module9063[i];
                    return true;
                }
            }
            return false;
        }

        private bool IsModule8960Added(ArrayList module8960, ref string serialNumber)
        {
            bool found = false;

            for (int i = 0; i < module8960.Count; i++)
            {
                found = false;
                for (int j = 0; j < origin8960.Count; j++)
                {
                    if ((String)module8960[i] == (string)origin8960[j])
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    serialNumber = (string)module8960[i];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds every serial that was connected on the last tick but is absent now.
        /// </summary>
        private bool IsModule9063Removed(ArrayList module9063, ref ArrayList serialNumber)
        {
            var found = false;

            // Appends to the caller's list rather than replacing it, so the result reflects only
            // this scan when the list starts empty.
            for (int i = 0; i < this.connected9063.Count; i++)
            {
                found = false;
                for (int j = 0; j < module9063.Count; j++)
                {
                    if ((String)this.connected9063[i] == (string)module9063[j])
                    {
                        found = true;
                    }
                }

                if (!found)
                {
                    serialNumber.Add((string)this.connected9063[i]);
                }
            }
            return (serialNumber.Count > 0);
        }

        /// <summary>
        /// Unlike the 9063 version, this reports only the first missing 8960 serial.
        /// </summary>
        private bool IsModule8960Removed(ArrayList module8960, ref string serialNumber)
        {
            var found = false;

            for (int i = 0; i < this.connected8960.Count; i++)
            {
                found = false;
                for (int j = 0; j < module8960.Count; j++)
                {
                    if ((String)this.connected8960[i] == (string)module8960[j])
                    {
                        found = true;
                    }
                }

                if (!found)
                {
                    serialNumber = (string)this.connected8960[i];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reports every serial in the scan that was absent on the previous tick. New modules would
        /// match here too, but CheckModuleSelection handles added modules first.
        /// </summary>
        private bool IsModule9063Reconnected(ArrayList module9063, ref ArrayList serialNumber)
        {
            var found = false;
            for (int i = 0; i < module9063.Count; i++)
            {
                found = false;
                for (int j = 0; j < this.connected9063.Count; j++)
                {
                    if ((String)module9063[i] == (string)this.connected9063[j])
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    serialNumber.Add((string)module9063[i]);
                }
            }
            return (serialNumber.Count > 0);
        }

        /// <summary>
        /// Reports only the first 8960 serial that was absent on the previous tick.
        /// </summary>
        private bool IsModule8960Reconnected(ArrayList module8960, ref string serialNumber)
        {
            var found = false;
            for (int i = 0; i < module8960.Count; i++)
            {
                found = false;
                for (int j = 0; j < this.connected8960.Count; j++)
                {
                    if ((String)module8960[i] == (string)this.connected8960[j])
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    serialNumber = (string)module8960[i];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the position of the serial in the functionality list, or -1 when no entry
        /// matches.
        /// </summary>
        private int Get9063IndexFromSerialNumber(string sn)
        {
            for (int i = 0; i < module9063Functionality.Count; i++)
            {
                if (module9063Functionality[i].ExtractSerialNumber() == sn)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Resets to standalone and reinitialises the modules, then waits 3.5 s on the UI thread
        /// before showing the selector and reconnecting. The dialog result is ignored, so
        /// DoConnection runs with whatever the selector returns.
        /// </summary>
        internal void SelectModule()
        {
            ((GarmeTecModule)this.mCurrentModule).ConnectionMode = ModuleConnectionMode.STANDALONE;
            ((IGarmeTec)this.mCurrentModule).InitModules();
            System.Threading.Thread.Sleep(3500);
            ShowModuleSelection();
            DoConnection();

            if (((GarmeTecModule)this.mCurrentModule).ConnectionMode == ModuleConnectionMode.REAL)
            {
                ((GarmeTecModuleFrm)((LVModule)CurrentModule).ModuleForm).SetToolFunctionSetUpgrateMenu(true);
            }
            LVMessagePopper.Close();
        }

        /// <summary>
        /// The functionality lists are fetched both before and after the dialog, so the fields hold
        /// the module's lists as they stand after any Retry.
        /// </summary>
        private DialogResult ShowModuleSelection()
        {
            module9063Functionality = ((IGarmeTec)this.mCurrentModule).GetModuleFunctionality(LVEmsGlobal.Module.LV9063);
            module8960Functionality = ((IGarmeTec)this.mCurrentModule).GetModuleFunctionality(LVEmsGlobal.Module.LV8960);
            DialogResult result = ShowFunctSelector(module9063Functionality, module8960Functionality);
            module9063Functionality = ((IGarmeTec)this.mCurrentModule).GetModuleFunctionality(LVEmsGlobal.Module.LV9063);
            module8960Functionality = ((IGarmeTec)this.mCurrentModule).GetModuleFunctionality(LVEmsGlobal.Module.LV8960);
            return result;
        }

        /// <summary>
        /// Scans the module's firmware folder for .dfu files whose path contains the module number,
        /// and takes each version from the text between the last 'v' and the next dot. The highest
        /// version inside the module's range wins. Returns null when no file qualifies.
        /// </summary>
        private LVFirmwareInfo GetBestAvailableFirmware(int module)
        {
            LVFirmwareInfo firmware = null;
            List<int> version = new List<int>();
            List<string> path = new List<string>();
            string directory;
            int minBorder, maxBorder;
            int currentVersion = -1;
            

            if (module == 9063)
            {
                minBorder = 1860;
                maxBorder = 1869;
                directory = System.Windows.Forms.Application.StartupPath + @"\Firmwares\9063-0x";

            }
            else
            {
                minBorder = 640;
                maxBorder = 649;
                directory = System.Windows.Forms.Application.StartupPath + @"\Firmwares\8960-2x";

            }

            var firmwareFiles = (from file in Directory.EnumerateFiles(@directory, "*.dfu")
                            where file.ToLower().Contains(module.ToString())
                            select file);



            foreach (string s in firmwareFiles)
            {
                // For example, a file ending "_v1865.dfu" gives "1865.dfu" after the last 'v', and
                // then 1865 before the dot.
                int index = s.ToLower().LastIndexOf("v");
                string remain = s.Substring(index+1);
                index = remain.IndexOf(".");
                int nbr = Convert.ToInt32(remain.Substring(0, index));

                version.Add(nbr);
                path.Add(s);
            }

            
            for (int i = 0; i < version.Count; i++)
            {
                // Only versions inside the range count. Among those, a later file replaces the
                // pick only when its version is strictly higher.
                if (version[i] >= minBorder && version[i] <= maxBorder && version[i] > currentVersion)
                {
                    currentVersion = version[i];
                    firmware = new LVFirmwareInfo(module, currentVersion, path[i]);
                }
            }

            return firmware;
        }

        /// <summary>
        /// Reads the device's firmware version and returns Error when the device reports 0. For
        /// example, device 1863 with a best file of 1866 gives an update to 1866 (AutomaticUpdate).
        /// Device 1868 with file 1866 keeps 1868 (OK). Device 1850 with no file leaves no update,
        /// but being out of range gives StandAlone.
        /// </summary>
        private FirmwareCompatibility VerifyFirmwareCompatibility(int moduleType, int index)
        {
            LVFirmwareInfo bestFirmware = null;
            int pciFirmware = -1, minBorder, maxBorder, bestAvailableVersion;
            FirmwareCompatibility result = FirmwareCompatibility.OK;

            if (moduleType == 9063)
            {
                minBorder = 1860;
                maxBorder = 1869;
            }
            else
            {
                minBorder = 640;
                maxBorder = 649;
            }

            ((IGarmeTec)this.mCurrentModule).GetFirmwareVersion(moduleType, index, ref pciFirmware);

            if (pciFirmware == 0)
            {
                return FirmwareCompatibility.Error;
            }

            bestFirmware = GetBestAvailableFirmware(moduleType);
            
            // With no usable file, the device's own version becomes the target, so no update is
            // started.
            if (bestFirmware == null)
            {
                bestFirmware = new LVFirmwareInfo(moduleType, pciFirmware, "");
            }

            bool isFunctionSetBetweenBorders = false;
            if (pciFirmware >= minBorder && pciFirmware <= maxBorder)
            {
                isFunctionSetBetweenBorders = true;
            }

            // A device version inside the range and newer than the best file is never downgraded.
            if (isFunctionSetBetweenBorders && pciFirmware > bestFirmware.Version)
            {
                bestAvailableVersion = pciFirmware;
            }
            else
            {
                bestAvailableVersion = bestFirmware.Version;
            }

            if (pciFirmware != bestAvailableVersion)
            {
                LVMessagePopper.Close();
                GarmeTecModule module = (GarmeTecModule)GetApp().CurrentModule;
                ErrorCode errorCode = ErrorCode.NoError;

                IFactory acqFactory = module.AcqFactory;
                // The device's acquisition link is closed before the updater or notifier takes
                // over.
                LVEmsCommon.IEmsDaiController emsInterface = (IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), index);
                emsInterface.CloseLVDAM();

                result = FirmwareCompatibility.AutomaticUpdate;
                FirmwareUpdater updater = new FirmwareUpdater(moduleType, bestFirmware.FilePath);
                errorCode = updater.LaunchUpdateProcedure();
                ValidateErrorCode(errorCode, moduleType, true);
            }
            else if (pciFirmware < minBorder || pciFirmware > maxBorder)
            {
                LVMessagePopper.Close();            
                GarmeTecModule module = (GarmeTecModule)GetApp().CurrentModule;
                IFactory acqFactory = module.AcqFactory;
                LVEmsCommon.IEmsDaiController emsInterface = (IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), index);
                emsInterface.CloseLVDAM();

                result = FirmwareCompatibility.StandAlone;
                DownloadNotifier notifier = new DownloadNotifier(moduleType, pciFirmware, minBorder, maxBorder);
                notifier.LaunchUpdateProcedure();
            }

            // StandAlone resets the selection to three simulated slots, removes and reinitialises
            // the controllers without any 8960 or 8540, and switches the module to STANDALONE.
            if (result == FirmwareCompatibility.StandAlone)
            {
                module9063Selected = new int[3];

                for (int i = 0; i < module9063Selected.Length; i++)
                {
                    module9063Selected[i] = i;
                }

                ((IGarmeTec)this.mCurrentModule).RemoveControllers();
                ((IGarmeTec)this.mCurrentModule).SetModule9063Index(module9063Selected);
                ((IGarmeTec)this.mCurrentModule).SetModule8960Index(-1);
                ((IGarmeTec)this.mCurrentModule).SetModule8540Index(-1);
                ((GarmeTecModule)this.mCurrentModule).ConnectionMode = ModuleConnectionMode.STANDALONE;
                ((IGarmeTec)this.mCurrentModule).InitModules();
            }

            return result;
        }

        /// <summary>
        /// Builds three functionality entries. Positions 0 to 14 each hold their own index and
        /// positions 15 to 31 hold -1, so the functionality array must have at least 32 entries.
        /// </summary>
        private void Create9063FunctionalityInStandAlone()
        {
            this.module9063Functionality = new List<LVEmsFunctionality>();

            for (int i = 0; i < 3; i++)
            {
                LVEmsFunctionality funct = new LVEmsFunctionality();
                for (int j = 0; j < 32; j++)
                {
                    funct.functionality[j] = -1;
                }

                for (int k = 0; k < 15; k++)
                {
                    funct.functionality[k] = k;
                }
                this.module9063Functionality.Add(funct);
            }
        }


        #endregion

        #region Properties

        public bool IsVirtual
        {
            get { return isVirtual; }
        }

        public bool Module9063Connected 
        {
            get { return module9063Connected; }
        }

        public bool Module8960Connected
        {
            get { return module8960Connected; }
        }

        /// <summary>
        /// Returns the number of 9063 slots, including slots whose selection is -1.
        /// </summary>
        public int Nb9063Connected
        {
            get { return module9063Selected.Length; }
        }

        /// <summary>
        /// Exposed so that other code can stop and restart the error polling.
        /// </summary>
        public System.Windows.Forms.Timer ErrorTimer
        {
            get { return errorTimer; }
            set { errorTimer = value; }
        }

        /// <summary>
        /// Any module type other than 9063 gets the 8960 procedure document.
        /// </summary>
        private string GetProcedurePath(int moduleType)
        {
            string path = System.Windows.Forms.Application.StartupPath + @"\Firmwares\";

            if (moduleType == 9063)
            {
                path += "9063 Advanced Firmware Update and Function Set Activation Procedure.pdf";
            }
            else
            {
                path += "8960-2x Advanced Firmware Update and Function Set Activation Procedure.pdf";
            }
            return path;
        }
        #endregion
    }
}
