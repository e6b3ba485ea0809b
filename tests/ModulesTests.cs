/*
 * Tests REAL mode by rewriting the modules file that the fixture's GARMETEC_MODULES variable
 * points to, then driving the program's own dialogs and private methods through reflection. Each
 * test runs on the test thread and sends UI work to the window thread through BeginInvoke or Ui,
 * then polls with Until. This is needed because the selector and message boxes are modal and would
 * block a plain Invoke. All tests share one program through the "App" collection, so Dispose must
 * close the dialogs, instruments and timer the test left behind and reconnect in VIRTUAL mode
 * before the next test runs. The constructor points Mono's reported startup path at GarmeTec.exe,
 * and Dispose restores it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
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
    /// What the module tells the instruments is read in an oscilloscope opened as the main window
    /// opens it.
    /// </summary>
    [Collection("App")]
    public class ModulesTests : IDisposable
    {
        /// <summary>
        /// Each line describes one module: its type, serial number, firmware version and one more
        /// field; tests append words such as noanswer, overload=TPO or an 8960 state to make a
        /// module misbehave. MODULE1 and MODULE2 are two 9063s, and OTHERS adds an 8960 and an 8540
        /// on a serial port.
        /// </summary>
        private const string MODULE1 = "9063 0011A2B3 1864 3FFF\n";
        private const string MODULE2 = "9063 0011C0DE 1864 00FF\n";
        private const string OTHERS = "8960 0012C4D5 645 7F\n8540 /dev/ttyS0\n";
        private readonly AppFixture fixture;
        /// <summary>
        /// Read once here so that Dispose can restore the network the fixture chose, whatever the
        /// selector saved during the test.
        /// </summary>
        private readonly object acNetwork;
        private readonly string modulesFile;
        /// <summary>
        /// Kept unchanged so that Dispose can hand the host's own arguments back to the runtime.
        /// </summary>
        private string[] hostArguments = Environment.GetCommandLineArgs();

        /// <summary>
        /// "__Internal" makes the runtime resolve the symbol in the running process itself rather
        /// than in a separate library.
        /// </summary>
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public ModulesTests(AppFixture fixture)
        {
            this.fixture = fixture;
            // Read before any test body runs, so this is the fixture's value.
            acNetwork = AppFixture.Get(fixture.App, "acNetwork");
            modulesFile = Path.Combine(fixture.ConfigFolder, "modules.txt");
            // GarmeTec.Main's language lookup makes the folder of the selector's ini file.
            LVApp.GetAppDataFolder("GARMETEC");
            // The test host runs from the SDK's folder, and Mono takes Application.StartupPath from
            // the process's first argument: it is pointed at GarmeTec.exe, next to its Firmwares.
            string[] arguments = (string[])hostArguments.Clone();
            // The array is cloned first, so only the copy gets the new first argument and
            // hostArguments still holds the original for Dispose.
            arguments[0] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GarmeTec.exe");
            mono_runtime_set_main_args(arguments.Length, arguments);
        }

        public void Dispose()
        {
            // The host's arguments are restored first, so other test classes see the usual startup
            // path.
            mono_runtime_set_main_args(hostArguments.Length, hostArguments);
            // Removes the file this test wrote; the next test's first Write then takes the Move
            // branch.
            File.Delete(modulesFile);
            // The open forms are listed on the window thread and copied with ToList, then each one
            // is closed by a separate call to that thread.
            foreach (Form form in fixture.Ui(() => Application.OpenForms.Cast<Form>().Where(f => f is LVModuleSelector || IsMessageBox(f)).ToList()))
                fixture.Ui(() => form.Close());
            fixture.Ui(delegate
            {
                // These steps run in one Invoke, so no timer tick or other window-thread work can
                // run between them; the error timer is stopped before DoConnection, as
                // BeginConnect also stops it.
                fixture.Module.CloseAllInstruments();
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
            // The first file has two 9063s and an 8540 but no 8960, so nbModule8960 must be 0.
            Write(MODULE1 + MODULE2 + "8540 /dev/ttyS0\n");
            // The connection runs on the window thread and waits there inside the modal selector
            // until OK or Cancel is pressed.
            IAsyncResult connecting = BeginConnect();
            LVModuleSelector selector = WaitFor<LVModuleSelector>();
            // The selector holds one array of function labels for each 9063 listed, in file order.
            Assert.Equal(new[] { 14, 8 }, ((LVLabel[][])AppFixture.Get(selector, "funct9063CheckBox")).Select(functions => functions.Length));
            Assert.Equal(0, AppFixture.Get(selector, "nbModule8960"));

            // The 8960 is added only now, so it appears only if Refresh reads the file again;
            // Refresh replaces the selector with a new form, which is why the wait skips the old
            // one.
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

            // EndInvoke gives BeginConnect's result; false means StartApp would not have to show
            // the selector again.
            Assert.False((bool)fixture.Form.EndInvoke(connecting));
            Assert.Equal(ModuleConnectionMode.REAL, fixture.Module.ConnectionMode);
            // Controllers are indexed by position: index 1 is the second 9063, and the 8960 serial
            // number is read through controller 0.
            Assert.Equal("0011C0DE", Controller(1).GetModuleSerialNumber());
            Assert.Equal("0012C4D5", Controller(0).GetModule8960SerialNumber());
        }

        [Fact]
        public void NetworkComesBackFromTheIniFileAndCancelEndsTheSelection()
        {
            Write(MODULE1);
            // Set here by hand because ShowModuleSelection is called without BeginConnect, to test
            // only the selection and not the connection.
            AppFixture.Set(fixture.App, "isVirtual", false);
            IAsyncResult selecting = fixture.Form.BeginInvoke(new Func<object>(() => Call("ShowModuleSelection")));
            LVModuleSelector selector = WaitFor<LVModuleSelector>();
            // The 60 Hz/120 V choice confirmed with OK must come back checked in the next
            // selector, which reads the ini file.
            fixture.Ui(() => ((RadioButton)AppFixture.Get(selector, "radioButton60Hz120V")).Checked = true);
            Ok(selector);
            Assert.Equal(DialogResult.OK, fixture.Form.EndInvoke(selecting));

            selecting = fixture.Form.BeginInvoke(new Func<object>(() => Call("ShowModuleSelection")));
            selector = WaitFor<LVModuleSelector>();
            Assert.True(fixture.Ui(() => ((RadioButton)AppFixture.Get(selector, "radioButton60Hz120V")).Checked));
            // Cancel must end ShowModuleSelection with DialogResult.Cancel.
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
            // The .dfu file the check can use, and a path beside it; when dfuOnDisk is false the
            // file is moved aside for the case and moved back in finally, even if an assertion
            // fails.
            string firmware = Path.Combine(Path.Combine(Path.Combine(Application.StartupPath, "Firmwares"), "9063-0x"), "LV9063_v1864.dfu");
            string aside = Path.Combine(Path.Combine(Application.StartupPath, "Firmwares"), "LV9063_v1864.dfu");
            if (!dfuOnDisk)
                File.Move(firmware, aside);
            try
            {
                // With 1862 and the file present, the module is updated to 1864 and the selector
                // is asked for again; 1866 is newer and is kept; 1863 with no file stays in REAL
                // mode; 1850 with no file is outside 1860 to 1869, so the mode becomes STANDALONE.
                Write("9063 0011A2B3 " + version + " 3FFF\n");
                IAsyncResult connecting = BeginConnect();
                Ok(WaitFor<LVModuleSelector>());
                if (mode == ModuleConnectionMode.STANDALONE)
                    Assert.Contains("1860 to 1869", CloseMessage());
                Assert.Equal(selectAgain, fixture.Form.EndInvoke(connecting));
                Assert.Equal(mode, fixture.Module.ConnectionMode);
                // The spaces around the number keep it from matching digits inside a serial
                // number.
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
            // The only 9063 is marked noanswer, while the 8960 and the 8540 are still present.
            Write("9063 0011A2B3 1864 3FFF noanswer\n" + OTHERS);
            IAsyncResult connecting = BeginConnect();
            Ok(WaitFor<LVModuleSelector>());
            // The resource text holds the two-character escapes \n and \t, which are turned into
            // real characters before it is compared with the box's text.
            Assert.Equal(Strings.LKEY_128.Replace(@"\n", "\n").Replace(@"\t", "\t"), CloseMessage());
            fixture.Form.EndInvoke(connecting);
            Assert.Equal(ModuleConnectionMode.STANDALONE, fixture.Module.ConnectionMode);
        }

        [Fact]
        public void AddingA9063BringsTheSelectorBack()
        {
            // After this connection, only one 9063 is known.
            Write(MODULE1);
            Connect();
            LVInstrumentStandIn scope = OpenScope();
            // No BeginConnect call follows: the program must notice the new 9063 in the file and
            // show the selector by itself.
            Write(MODULE1 + MODULE2);
            LVModuleSelector selector = WaitFor<LVModuleSelector>();
            Assert.Equal(2, ((LVLabel[][])AppFixture.Get(selector, "funct9063CheckBox")).Length);
            Ok(selector);
            // Pushed gives the last value sent to the scope under that name.
            AppFixture.Until(() => scope.Pushed("Connection") == "0011C0DE ADDED", "the scope to be told 0011C0DE is ADDED");
            Assert.Equal("0011C0DE", Controller(1).GetModuleSerialNumber());
        }

        [Fact]
        public void RemovingA9063TellsTheInstrumentsAndStopsItsThreadAndPuttingItBackReconnectsIt()
        {
            Write(MODULE1 + MODULE2 + OTHERS);
            Connect();
            LVInstrumentStandIn scope = OpenScope();
            Write(MODULE1 + OTHERS);
            // The removed module's polling thread must become null, while module 0 keeps its
            // thread.
            AppFixture.Until(() => scope.Pushed("Connection") == "0011C0DE REMOVED" && Controller(1).thread9063 == null, "the scope to be told 0011C0DE is REMOVED and its polling to stop");
            Assert.NotNull(Controller(0).thread9063);

            Write(MODULE1 + MODULE2 + OTHERS);
            // Writing the same three modules back must both tell the scope and start polling the
            // second 9063 again.
            AppFixture.Until(() => scope.Pushed("Connection") == "0011C0DE ADDED" && Controller(1).thread9063 != null, "the scope to be told 0011C0DE is ADDED and its polling to start");
        }

        /// <summary>
        /// A 9063 that stops answering, with or without an overload on, stops the control
        /// functions (StopDfig is the last of them) and is told once.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NoAnswerStopsTheControllersAndShowsTheLostMessageOnce(bool overload)
        {
            Write(MODULE1 + MODULE2 + OTHERS);
            Connect();
            LVInstrumentStandIn scope = OpenScope();
            if (overload)
            {
                // In the overload case, the overload is set first and must light the TPO indicator
                // before the module goes silent.
                Write("9063 0011A2B3 1864 3FFF overload=TPO\n" + MODULE2 + OTHERS);
                AppFixture.Until(() => IndicatorLit(LVEmsGlobal.Instrument.TPO), "the TPO indicator to light");
            }
            // The disconnection count is read before the silence, so exactly one more
            // disconnection can be checked at the end.
            int deconnections = fixture.Module.Get9063NbDeconnection();
            Write("9063 0011A2B3 1864 3FFF noanswer\n" + MODULE2 + OTHERS);
            // The lost-module message names the silent module's serial number.
            Assert.Contains("0011A2B3", CloseMessage());
            Assert.Equal("StopDfig", scope.Pushed("Command"));
            // The handler is added and removed on the window thread, where the timer raises Tick;
            // two more ticks with no new message box show that the loss is reported once.
            int ticks = 0;
            EventHandler tick = delegate { ticks++; };
            fixture.Ui(delegate { fixture.App.ErrorTimer.Tick += tick; });
            AppFixture.Until(() => ticks >= 2, "two more checks of the error timer");
            fixture.Ui(delegate { fixture.App.ErrorTimer.Tick -= tick; });
            Assert.Empty(fixture.Ui(() => Application.OpenForms.Cast<Form>().Where(IsMessageBox).ToList()));
            Assert.Equal(deconnections + 1, fixture.Module.Get9063NbDeconnection());
        }

        [Fact]
        public void OverloadWordSwitchesTheIndicator()
        {
            Write(MODULE1 + OTHERS);
            Connect();
            Write("9063 0011A2B3 1864 3FFF overload=TPO\n" + OTHERS);
            AppFixture.Until(() => IndicatorLit(LVEmsGlobal.Instrument.TPO), "the TPO indicator to light");
            Write(MODULE1 + OTHERS);
            AppFixture.Until(() => !IndicatorLit(LVEmsGlobal.Instrument.TPO), "the TPO indicator to go out");
        }

        /// <summary>
        /// What GarmeTec.Check8960Error does for each state the 8960 reports: the last Stop
        /// call the instruments get (an overload stops the PMSM, then the chopper).
        /// </summary>
        [Theory]
        [InlineData("lost", "DlgMsgLost8960Connection", "Stop8960")]
        [InlineData("thermistor", "MsgThermistor", "Stop8960")]
        [InlineData("overload", null, "StopChopper")]
        public void The8960StatesDoWhatCheck8960ErrorSays(string state, string messageKey, string stop)
        {
            Write(MODULE1 + OTHERS);
            Connect();
            LVInstrumentStandIn scope = OpenScope();
            // Only the 8960 line carries the state word; lost and thermistor show a message box
            // that is checked and closed, while overload shows none.
            Write(MODULE1 + "8960 0012C4D5 645 7F " + state + "\n");
            if (messageKey != null)
                Assert.Equal(Strings.ResourceManager.GetString(messageKey), CloseMessage());
            // Commands may arrive in sequence, so the test waits until the last one pushed is the
            // expected Stop call.
            AppFixture.Until(() => scope.Pushed("Command") == stop, "the scope to be told " + stop);
        }

        /// <summary>
        /// Tools > Function Set Upgrade on the chosen module with the .dfu file picked in the file
        /// dialog, then OK in the selector that follows; gives the message shown, if any.
        /// </summary>
        private string UpgradeFunctionSet(int module, string dfuFile, string contents)
        {
            // The file is written into the fixture's folder, which the fixture deletes with the
            // folder at the end of the run.
            string path = Path.Combine(fixture.ConfigFolder, dfuFile);
            File.WriteAllText(path, contents);
            // The menu click is sent through BeginInvoke because it opens modal dialogs that a
            // blocking Invoke would wait on.
            IAsyncResult upgrading = fixture.Form.BeginInvoke(new MethodInvoker(((ToolStripMenuItem)AppFixture.Get(fixture.Form, "functionSetUpgradeMenu")).PerformClick));
            // The module-number-th radio button in the selection dialog chooses the module to
            // upgrade.
            Form choice = WaitFor<Form>(form => form.Name == "LVModuleSelectionDlg");
            fixture.Ui(delegate
            {
                ((RadioButton)choice.Controls.Find("radioBtnModule", true)[module]).Checked = true;
                ((Button)choice.Controls.Find("btnOk", true)[0]).PerformClick();
            });
            // The open-file window is found by its caption; its owner field holds the FileDialog
            // behind it, whose private name box and open button are filled and clicked.
            Form files = WaitFor<Form>(form => form.Text == Strings.CaptionUpgradeFile);
            fixture.Ui(delegate
            {
                object dialog = files.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(files);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            });
            // A message box may or may not appear before the selector; the loop closes it at most
            // once and keeps its text, then returns when a visible selector appears.
            string message = null;
            LVModuleSelector selector = null;
            AppFixture.Until(delegate
            {
                if (message == null && fixture.Ui(() => Application.OpenForms.Cast<Form>().Any(IsMessageBox)))
                    message = CloseMessage();
                selector = fixture.Ui(() => Application.OpenForms.OfType<LVModuleSelector>().FirstOrDefault(form => form.Visible));
                return selector != null;
            }, "the module selector after the updater");
            Ok(selector);
            // The menu click counts as finished only after the selector is confirmed, so the next
            // step starts from an idle window thread.
            AppFixture.Until(() => upgrading.IsCompleted, "the Function Set Upgrade to end");
            return message;
        }

        /// <summary>
        /// A function-set file activates its functions on the chosen module, which the control-
        /// function menus show once the modules are selected again; a file the updater cannot use
        /// gives the "not compatible" message and changes nothing.
        /// </summary>
        [Fact]
        public void FunctionSetUpgradeActivatesTheFileOnTheChosenModule()
        {
            // One 9063 whose last field the function-set files change, plus the 8960 and 8540.
            Write("9063 0011A2C7 1864 0041\n" + OTHERS);
            Connect();
            // As StartApp does in REAL mode.
            fixture.Form.SetToolFunctionSetUpgrateMenu(true);
            // The SVC item of position 0 starts disabled, and the SVC file written to module 0
            // must enable it.
            ToolStripMenuItem svc = fixture.MenuItem("LVSvc", 0);
            Assert.False(fixture.Ui(() => svc.Enabled));

            Assert.Null(UpgradeFunctionSet(0, "FunctionSet_SVC.dfu", "0141"));
            Assert.True(fixture.Ui(() => svc.Enabled));

            // The PMSG file is sent to the second radio button's module; afterwards the 8960 must
            // still be listed, connected and in REAL mode.
            Assert.Contains(Strings.FileNotCompatible, UpgradeFunctionSet(1, "FunctionSet_PMSG.dfu", "PMSG"));
            Assert.Contains("8960 0012C4D5 645 7F", File.ReadAllText(modulesFile));
            Assert.Equal(ModuleConnectionMode.REAL, fixture.Module.ConnectionMode);
            Assert.Equal("0012C4D5", Controller(0).GetModule8960SerialNumber());
        }

        private void Write(string modules)
        {
            // The new contents go to a side file that is then swapped in, so the program never
            // reads a half-written modules file; File.Replace needs an existing target, which is
            // why the first write uses Move instead.
            string written = modulesFile + ".new";
            File.WriteAllText(written, modules);
            if (File.Exists(modulesFile))
                File.Replace(written, modulesFile, null);
            else
                File.Move(written, modulesFile);
        }

        private object Call(string method)
        {
            // Calls a private, parameterless instance method of GarmeTec and returns its boxed
            // result.
            return typeof(RaltaLia.GarmeTec.GarmeTec).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fixture.App, null);
        }

        /// <summary>
        /// Shows the selector and connects to what it gives, on the window thread, the timer
        /// stopped as it is when SelectModule runs; the result tells whether StartApp would show
        /// the selector again.
        /// </summary>
        private IAsyncResult BeginConnect()
        {
            // Set before the selector is shown, as in the other REAL-mode tests.
            AppFixture.Set(fixture.App, "isVirtual", false);
            return fixture.Form.BeginInvoke(new Func<bool>(delegate
            {
                fixture.App.ErrorTimer.Stop();
                // Because && stops early, Cancel skips DoConnection and the method returns false.
                bool again = (DialogResult)Call("ShowModuleSelection") == DialogResult.OK && (bool)Call("DoConnection");
                // Closes any popup the connection left, so it does not stay over later steps.
                LVMessagePopper.Close();
                return again;
            }));
        }

        private void Connect()
        {
            IAsyncResult connecting = BeginConnect();
            Ok(WaitFor<LVModuleSelector>());
            // Blocks until the connection on the window thread has ended.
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
                // OK is disabled when no network was read from the ini file; checking 50 Hz/220 V
                // enables it.
                if (!((Button)AppFixture.Get(selector, "okBtn")).Enabled)
                    ((RadioButton)AppFixture.Get(selector, "radioButton50Hz220V")).Checked = true;
                ((Button)AppFixture.Get(selector, "okBtn")).PerformClick();
            });
        }

        private LVEmsDaiController Controller(int instance)
        {
            // The instance argument is the module position, the same index the settings tests use.
            return (LVEmsDaiController)fixture.Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), instance);
        }

        private static bool IsMessageBox(Form form)
        {
            // The message box is matched by the name of its type.
            return form.GetType().Name == "MessageBoxForm";
        }

        /// <summary>
        /// Waits for a message box and closes it; returns its text.
        /// </summary>
        private string CloseMessage()
        {
            Form box = fixture.WaitFor<Form>(IsMessageBox, "a message box");
            // The text is read from the private field before the box is closed.
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            fixture.Ui(() => box.Close());
            return text;
        }

        private T WaitFor<T>(Func<T, bool> match = null) where T : Form
        {
            // A null match accepts any visible form of type T.
            return fixture.WaitFor<T>(form => match == null || match(form), "a " + typeof(T).Name);
        }

        /// <summary>
        /// Opens the oscilloscope as the main window does, on the module offered first when the
        /// user is asked, and gives its window once the module has told it its connection.
        /// </summary>
        private LVInstrumentStandIn OpenScope()
        {
            // The scope is loaded by its assembly-qualified name.
            Type scope = Type.GetType("RaltaLia.GarmeTec.LVScopeEms.LVScopeEms, LVScopeEms");
            IAsyncResult opening = fixture.Form.BeginInvoke(new Func<bool>(() => fixture.Module.StartInstrumentIfAvailable(scope, 0, 0)));
            AppFixture.Until(delegate
            {
                // The module choice appears only when the scope has more than one module to choose
                // from; OK takes the one offered first.
                Form choice = fixture.Ui(() => Application.OpenForms["LVModuleSelectionDlg"]);
                if (choice != null)
                    fixture.Ui(() => ((Button)choice.Controls.Find("btnOk", true)[0]).PerformClick());
                return opening.IsCompleted;
            }, "the scope to start");
            // The window is returned only after a Connection value has been pushed to it, so later
            // Pushed checks compare with a value that was already set.
            return fixture.WaitFor<LVInstrumentStandIn>(form => form.Text == "LVScopeEms 1" && form.Pushed("Connection") != null, "the scope's window");
        }

        /// <summary>
        /// The main window's indicator of the instrument is lit.
        /// </summary>
        private bool IndicatorLit(LVEmsGlobal.Instrument instrument)
        {
            // The map of indicators is fetched once; each label's color is read on the window
            // thread, and only LimeGreen counts as lit.
            IDictionary indicators = (IDictionary)AppFixture.Get(fixture.Form, "instrumentStates");
            return fixture.Ui(() => ((ToolStripStatusLabel)indicators[instrument]).BackColor == System.Drawing.Color.LimeGreen);
        }
    }
}
