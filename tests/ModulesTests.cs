using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using RaltaLia;
using RaltaLia.GarmeTec;
using RaltaLia.GarmeTec.Acq;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.GarmeTec.Resources.Translation;
using RaltaLia.Instruments;
using RaltaLia.Windows.Forms;
using Xunit;

namespace GarmeTec.Tests
{
    /// <summary>
    /// REAL mode on the stand-in modules: the shared app is switched from VIRTUAL to REAL as its
    /// own code does (selector, DoConnection, the 1 s timer) and put back in VIRTUAL afterwards.
    /// </summary>
    [Collection("App")]
    public class ModulesTests : IDisposable
    {
        private const string MODULE1 = "9063 0011A2B3 1864 3FFF\n";
        private const string MODULE2 = "9063 0011C0DE 1864 00FF\n";
        private const string OTHERS = "8960 0012C4D5 645 7F\n8540 /dev/ttyS0\n";
        private readonly AppFixture fixture;
        private readonly object acNetwork;
        private readonly string modulesFile;
        private Instrument instrument = new Instrument();
        private string[] hostArguments = Environment.GetCommandLineArgs();

        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public ModulesTests(AppFixture fixture)
        {
            this.fixture = fixture;
            acNetwork = AppFixture.Get(fixture.App, "acNetwork");
            modulesFile = Path.Combine(fixture.ConfigFolder, "modules.txt");
            // GarmeTec.Main's language lookup makes the folder of the selector's ini file.
            LVApp.GetAppDataFolder("GARMETEC");
            // The test host runs from the SDK's folder, and Mono takes Application.StartupPath from
            // the process's first argument: it is pointed at GarmeTec.exe, next to its Firmwares.
            string[] arguments = (string[])hostArguments.Clone();
            arguments[0] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GarmeTec.exe");
            mono_runtime_set_main_args(arguments.Length, arguments);
            lock (KnownInstruments)
                KnownInstruments.Add(instrument.Known);
        }

        public void Dispose()
        {
            mono_runtime_set_main_args(hostArguments.Length, hostArguments);
            File.Delete(modulesFile);
            foreach (Form form in fixture.Ui(() => Application.OpenForms.Cast<Form>().Where(f => f is LVModuleSelector || IsMessageBox(f)).ToList()))
                fixture.Ui(() => form.Close());
            fixture.Ui(delegate
            {
                lock (KnownInstruments)
                    KnownInstruments.Remove(instrument.Known);
                AppFixture.Set(fixture.App, "isVirtual", true);
                AppFixture.Set(fixture.App, "acNetwork", acNetwork);
                AppFixture.Set(fixture.App, "port8540Index", -1);
                fixture.App.ErrorTimer.Stop();
                Call("DoConnection");
            });
        }

        [Fact]
        public void SelectorListsTheModulesRefreshRereadsThemAndOkConnectsInRealMode()
        {
            Write(MODULE1 + MODULE2 + "8540 /dev/ttyS0\n");
            IAsyncResult connecting = BeginConnect();
            LVModuleSelector selector = WaitFor<LVModuleSelector>();
            Assert.Equal(new[] { 14, 8 }, ((LVLabel[][])AppFixture.Get(selector, "funct9063CheckBox")).Select(functions => functions.Length));
            Assert.Equal(0, AppFixture.Get(selector, "nbModule8960"));

            Write(MODULE1 + MODULE2 + OTHERS);
            fixture.Ui(delegate
            {
                ((ComboBox)AppFixture.Get(selector, "portComboBox")).SelectedIndex = 1;
                ((Button)AppFixture.Get(selector, "refreshBtn")).PerformClick();
            });
            selector = WaitFor<LVModuleSelector>(form => form != selector);
            Assert.Equal(7, ((LVLabel[][])AppFixture.Get(selector, "funct8960CheckBox"))[0].Length);
            Assert.Equal(1, AppFixture.Get(selector, "nbModule8540"));
            Ok(selector);

            Assert.False((bool)fixture.Form.EndInvoke(connecting));
            Assert.Equal(ModuleConnectionMode.REAL, fixture.Module.ConnectionMode);
            Assert.Equal("0011C0DE", Controller(1).GetModuleSerialNumber());
            Assert.Equal("0012C4D5", Controller(0).GetModule8960SerialNumber());
        }

        [Fact]
        public void NetworkComesBackFromTheIniFileAndCancelEndsTheSelection()
        {
            Write(MODULE1);
            AppFixture.Set(fixture.App, "isVirtual", false);
            IAsyncResult selecting = fixture.Form.BeginInvoke(new Func<object>(() => Call("ShowModuleSelection")));
            LVModuleSelector selector = WaitFor<LVModuleSelector>();
            fixture.Ui(() => ((RadioButton)AppFixture.Get(selector, "radioButton60Hz120V")).Checked = true);
            Ok(selector);
            Assert.Equal(DialogResult.OK, fixture.Form.EndInvoke(selecting));

            selecting = fixture.Form.BeginInvoke(new Func<object>(() => Call("ShowModuleSelection")));
            selector = WaitFor<LVModuleSelector>();
            Assert.True(fixture.Ui(() => ((RadioButton)AppFixture.Get(selector, "radioButton60Hz120V")).Checked));
            fixture.Ui(() => ((Button)AppFixture.Get(selector, "cancelBtn")).PerformClick());
            Assert.Equal(DialogResult.Cancel, fixture.Form.EndInvoke(selecting));
        }

        /// <summary>
        /// The module is updated to the best .dfu when they differ (and the selection comes back),
        /// kept when it is newer, and sent to stand-alone with the notice when it is out of range
        /// with nothing on disk.
        /// </summary>
        [Theory]
        [InlineData(1862, true, true, ModuleConnectionMode.REAL, 1864)]
        [InlineData(1866, true, false, ModuleConnectionMode.REAL, 1866)]
        [InlineData(1863, false, false, ModuleConnectionMode.REAL, 1863)]
        [InlineData(1850, false, false, ModuleConnectionMode.STANDALONE, 1850)]
        public void FirmwareIsCheckedAtConnection(int version, bool dfuOnDisk, bool selectAgain, ModuleConnectionMode mode, int versionAfter)
        {
            string firmware = Path.Combine(Path.Combine(Path.Combine(Application.StartupPath, "Firmwares"), "9063-0x"), "LV9063_v1864.dfu");
            string aside = Path.Combine(Path.Combine(Application.StartupPath, "Firmwares"), "LV9063_v1864.dfu");
            if (!dfuOnDisk)
                File.Move(firmware, aside);
            try
            {
                Write("9063 0011A2B3 " + version + " 3FFF\n");
                IAsyncResult connecting = BeginConnect();
                Ok(WaitFor<LVModuleSelector>());
                if (mode == ModuleConnectionMode.STANDALONE)
                    Assert.Contains("1860 to 1869", CloseMessage());
                Assert.Equal(selectAgain, fixture.Form.EndInvoke(connecting));
                Assert.Equal(mode, fixture.Module.ConnectionMode);
                Assert.Contains(" " + versionAfter + " ", File.ReadAllText(modulesFile));
            }
            finally
            {
                if (!dfuOnDisk)
                    File.Move(aside, firmware);
            }
        }

        [Fact]
        public void SilentModuleAtConnectionFallsBackToStandAlone()
        {
            Write("9063 0011A2B3 1864 3FFF noanswer\n" + OTHERS);
            IAsyncResult connecting = BeginConnect();
            Ok(WaitFor<LVModuleSelector>());
            Assert.Equal(Strings.LKEY_128.Replace(@"\n", "\n").Replace(@"\t", "\t"), CloseMessage());
            fixture.Form.EndInvoke(connecting);
            Assert.Equal(ModuleConnectionMode.STANDALONE, fixture.Module.ConnectionMode);
        }

        [Fact]
        public void AddingA9063BringsTheSelectorBack()
        {
            Write(MODULE1);
            Connect();
            Write(MODULE1 + MODULE2);
            LVModuleSelector selector = WaitFor<LVModuleSelector>();
            Assert.Equal(2, ((LVLabel[][])AppFixture.Get(selector, "funct9063CheckBox")).Length);
            Ok(selector);
            Until(() => instrument.Told("SetConnectionState 0011C0DE ADDED"));
            Assert.Equal("0011C0DE", Controller(1).GetModuleSerialNumber());
        }

        [Fact]
        public void RemovingA9063TellsTheInstrumentsAndStopsItsThreadAndPuttingItBackReconnectsIt()
        {
            Write(MODULE1 + MODULE2 + OTHERS);
            Connect();
            Write(MODULE1 + OTHERS);
            Until(() => instrument.Told("SetConnectionState 0011C0DE REMOVED"));
            Assert.Null(Controller(1).thread9063);
            Assert.NotNull(Controller(0).thread9063);

            Write(MODULE1 + MODULE2 + OTHERS);
            Until(() => instrument.Told("SetConnectionState 0011C0DE ADDED"));
            Assert.NotNull(Controller(1).thread9063);
        }

        [Fact]
        public void NoAnswerStopsTheControllersAndShowsTheLostMessageOnce()
        {
            Write(MODULE1 + MODULE2 + OTHERS);
            Connect();
            Write("9063 0011A2B3 1864 3FFF noanswer\n" + MODULE2 + OTHERS);
            Assert.Contains("0011A2B3", CloseMessage());
            Assert.True(instrument.Told("StopChopper") && instrument.Told("StopDfig"));
            Thread.Sleep(2500);
            Assert.Empty(fixture.Ui(() => Application.OpenForms.Cast<Form>().Where(IsMessageBox).ToList()));
            Assert.Equal(1, fixture.Module.Get9063NbDeconnection());
        }

        [Fact]
        public void OverloadWordSwitchesTheIndicator()
        {
            Write(MODULE1 + OTHERS);
            Connect();
            Write("9063 0011A2B3 1864 3FFF overload=TPO\n" + OTHERS);
            Until(() => IndicatorLit(LVEmsGlobal.Instrument.TPO));
            Write(MODULE1 + OTHERS);
            Until(() => !IndicatorLit(LVEmsGlobal.Instrument.TPO));
        }

        /// <summary>
        /// What GarmeTec.Check8960Error does for each state the 8960 reports.
        /// </summary>
        [Theory]
        [InlineData("lost", "DlgMsgLost8960Connection", "Stop8960")]
        [InlineData("thermistor", "MsgThermistor", "Stop8960")]
        [InlineData("overload", null, "StopChopper")]
        public void The8960StatesDoWhatCheck8960ErrorSays(string state, string messageKey, string stop)
        {
            Write(MODULE1 + OTHERS);
            Connect();
            Write(MODULE1 + "8960 0012C4D5 645 7F " + state + "\n");
            if (messageKey != null)
                Assert.Equal(Strings.ResourceManager.GetString(messageKey), CloseMessage());
            Until(() => instrument.Told(stop));
            Assert.Equal(messageKey == null, instrument.Told("StopPmsm"));
        }

        private ArrayList KnownInstruments
        {
            get { return (ArrayList)typeof(LVModule).GetField("mKnownInstruments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fixture.Module); }
        }

        private void Write(string modules)
        {
            string written = modulesFile + ".new";
            File.WriteAllText(written, modules);
            if (File.Exists(modulesFile))
                File.Replace(written, modulesFile, null);
            else
                File.Move(written, modulesFile);
        }

        private object Call(string method)
        {
            return typeof(RaltaLia.GarmeTec.GarmeTec).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fixture.App, null);
        }

        /// <summary>
        /// Shows the selector and connects to what it gives, on the window thread, the timer
        /// stopped as it is when SelectModule runs; the result tells whether StartApp would show
        /// the selector again.
        /// </summary>
        private IAsyncResult BeginConnect()
        {
            AppFixture.Set(fixture.App, "isVirtual", false);
            return fixture.Form.BeginInvoke(new Func<bool>(delegate
            {
                fixture.App.ErrorTimer.Stop();
                bool again = (DialogResult)Call("ShowModuleSelection") == DialogResult.OK && (bool)Call("DoConnection");
                LVMessagePopper.Close();
                return again;
            }));
        }

        private void Connect()
        {
            IAsyncResult connecting = BeginConnect();
            Ok(WaitFor<LVModuleSelector>());
            fixture.Form.EndInvoke(connecting);
            Assert.Equal(ModuleConnectionMode.REAL, fixture.Module.ConnectionMode);
        }

        /// <summary>
        /// OK, with a network chosen when none came from the ini file.
        /// </summary>
        private void Ok(LVModuleSelector selector)
        {
            fixture.Ui(delegate
            {
                if (!((Button)AppFixture.Get(selector, "okBtn")).Enabled)
                    ((RadioButton)AppFixture.Get(selector, "radioButton50Hz220V")).Checked = true;
                ((Button)AppFixture.Get(selector, "okBtn")).PerformClick();
            });
        }

        private LVEmsDaiController Controller(int instance)
        {
            return (LVEmsDaiController)fixture.Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), instance);
        }

        private static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        /// <summary>
        /// Waits for a message box and closes it; returns its text.
        /// </summary>
        private string CloseMessage()
        {
            Form box = WaitFor<Form>(IsMessageBox);
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            fixture.Ui(() => box.Close());
            return text;
        }

        private T WaitFor<T>(Func<T, bool> match = null) where T : Form
        {
            T found = null;
            Until(() => (found = fixture.Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible && (match == null || match(form))))) != null);
            return found;
        }

        /// <summary>
        /// The main window's indicator of the instrument is lit.
        /// </summary>
        private bool IndicatorLit(LVEmsGlobal.Instrument instrument)
        {
            IDictionary indicators = (IDictionary)AppFixture.Get(fixture.Form, "instrumentStates");
            return fixture.Ui(() => ((ToolStripStatusLabel)indicators[instrument]).BackColor == System.Drawing.Color.LimeGreen);
        }

        private static void Until(Func<bool> condition)
        {
            for (int i = 0; i < 150 && !condition(); i++)
                Thread.Sleep(100);
            Assert.True(condition());
        }

        /// <summary>
        /// An open instrument's proxy, recording what the module tells it.
        /// </summary>
        private class Instrument : RealProxy
        {
            public readonly LVModule.KnownInstrumentType Known = new LVModule.KnownInstrumentType(typeof(Instrument));
            private List<string> calls = new List<string>();

            public Instrument() : base(typeof(IEmsProxy))
            {
                Known.RemoteObjects.Add(GetTransparentProxy());
            }

            public bool Told(string call)
            {
                lock (calls)
                    return calls.Contains(call);
            }

            public override IMessage Invoke(IMessage message)
            {
                IMethodCallMessage call = (IMethodCallMessage)message;
                lock (calls)
                    calls.Add(string.Join(" ", new object[] { call.MethodName }.Concat(call.Args)));
                Type returned = ((MethodInfo)call.MethodBase).ReturnType;
                return new ReturnMessage(returned.IsValueType && returned != typeof(void) ? Activator.CreateInstance(returned) : null, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
