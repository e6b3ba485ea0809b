/*
 * Drives instruments through the program shared by the App collection, as a user would. Menu items
 * are clicked on the window thread, and each test waits for an instrument's window to appear and
 * to receive its first values from the module. Private fields of the module and its windows are
 * read by reflection to check which of the three simulated 9063 slots were given out. Because the
 * program, its slots and its settings are shared, each test closes what it opened and puts back
 * any setting or flag it changed, or later tests would find slots taken.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using RaltaLia;
using RaltaLia.GarmeTec;
using RaltaLia.GarmeTec.Acq;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.GarmeTec.Resources.Translation;
using RaltaLia.Instruments;
using Xunit;

namespace GarmeTec.Tests
{
    [Collection("App")]
    public class InstrumentTests
    {
        private readonly AppFixture fixture;

        public InstrumentTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        private GarmeTecModule Module
        {
            get { return fixture.Module; }
        }

        /// <summary>
        /// Clicks the main window's menu item of the instrument and returns its window once the
        /// module has pushed its values to it.
        /// </summary>
        private LVInstrumentStandIn Open(string name, int indexInModule = 0)
        {
            Click(name, indexInModule);
            // The title is the name followed by the one-based instance index, so LVAnalogOutput
            // with indexInModule 1 is found as "LVAnalogOutput 2".
            return Window(name + " " + (indexInModule + 1));
        }

        private void Click(string name, int indexInModule = 0)
        {
            // BeginInvoke rather than Invoke, because a click that opens a modal dialog would not
            // return until the dialog closed, and the test could not answer it.
            fixture.Form.BeginInvoke(new MethodInvoker(fixture.MenuItem(name, indexInModule).PerformClick));
        }

        private LVInstrumentStandIn Window(string title)
        {
            // A matching title is not enough: the window counts as ready only once the module has
            // pushed its connection, so checks on pushed values do not race the load.
            return fixture.WaitFor<LVInstrumentStandIn>(form => form.Text == title && form.Pushed("Connection") != null, "the window " + title);
        }

        private void Close(params string[] names)
        {
            foreach (string name in names)
                fixture.Ui(delegate { Module.CloseInstrument(name); });
        }

        private T Control<T>(Form form, string name) where T : Control
        {
            // Nested controls are searched too, and [0] throws when no control has that name,
            // which fails the test at once.
            return fixture.Ui(() => (T)form.Controls.Find(name, true)[0]);
        }

        /// <summary>
        /// Starts the instrument and answers the message box it shows; returns the box's message.
        /// </summary>
        private string StartRefused(string typeName)
        {
            // An assembly-qualified name, so the type is loaded from the instrument's own
            // assembly.
            Type type = Type.GetType(typeName);
            // Run with BeginInvoke because the refusal is shown in a modal box, which the test
            // must find and close from its own thread.
            IAsyncResult start = fixture.Form.BeginInvoke(new Func<bool>(() => Module.StartInstrumentIfAvailable(type, 0, 0)));
            Form box = fixture.WaitFor<Form>(form => form.Text == Strings.LKEY_156, "the message box " + Strings.LKEY_156);
            string message = (string)AppFixture.Get(box, "msgbox_text");
            fixture.Ui(delegate { box.Close(); });
            // EndInvoke returns StartInstrumentIfAvailable's result, which must be false for a
            // refused start.
            Assert.False((bool)fixture.Form.EndInvoke(start));
            return message;
        }

        [Theory]
        [InlineData("LVScopeEms", 0, "0")]
        [InlineData("LVDataTable", 0, "none")]
        [InlineData("LVAnalogOutput", 0, "0")]
        [InlineData("LVAnalogOutput", 1, "0")]
        [InlineData("LVChopperCTRL", 0, "0")]
        [InlineData("LVPmsm", 0, "0")]
        [InlineData("LVHvdc", 0, "0, 1")]
        [InlineData("LVStatCom", 0, "0")]
        [InlineData("LVDfig", 0, "0")]
        [InlineData("LV8960Ctrl", 0, "2")]
        public void EachInstrumentOpensFromTheMainWindowOnTheModuleItIsGiven(string name, int indexInModule, string modules)
        {
            LVInstrumentStandIn window = Open(name, indexInModule);
            // The second Open matches the first window by its title, so it is the count of two
            // remote objects below that shows a second instance started.
            Open(name, indexInModule);

            Assert.Equal(2, ((LVModule.KnownInstrumentType)Get("mKnownInstruments", name)).RemoteObjects.Count);
            // The label ends with the slots the instrument was given: "0, 1" for LVHvdc, which
            // takes two, and "none" for the data table.
            Assert.EndsWith("9063 module: " + modules, Control<Label>(window, "title").Text);
            Close(name);
            // One CloseInstrument call must leave no instance of that name running, although two
            // were opened.
            Assert.False(Module.IsInstrumentRunning(name));
        }

        [Fact]
        public void AFreeModuleIsTakenAndNoneLeftShowsTheUnavailableMessage()
        {
            Open("LVChopperCTRL");
            Open("LVThyristorCtrl");
            // With two of the three slots taken by the chopper and the thyristor control, LVHvdc,
            // which needs two, is refused with the two-module message. LVHomeEnergy then takes
            // slot 2, and LVSvc finds no slot left.
            Assert.Equal(Strings.MsgTwoModuleUnavailable, StartRefused("RaltaLia.Instruments.LVHvdc.LVHvdc, LVHvdc"));
            Assert.EndsWith("9063 module: 2", Control<Label>(Open("LVHomeEnergy"), "title").Text);
            Assert.Equal(Strings.MsgModuleUnavailable, StartRefused("RaltaLia.Instruments.LVSvc.LVSvc, LVSvc"));
            Close("LVChopperCTRL", "LVThyristorCtrl", "LVHomeEnergy");
        }

        [Fact]
        public void WithSeveralFreeModulesTheUserChoosesOne()
        {
            // The fixture leaves the choice dialog off, so other tests never see it; this test
            // turns it on only for itself.
            AppFixture.Set(Module, "dlgModuleSelectionEnable", true);
            // Click, not Open, because the dialog comes before any window.
            Click("LVScopeEms");
            Form dialog = fixture.WaitFor<Form>(form => form.Name == "LVModuleSelectionDlg", "the module choice");
            string modules = fixture.Ui(delegate
            {
                string texts = "";
                // The buttons come in slot order, so checking the second one, SIM-2, must give
                // slot 1: slots count from 0 and simulated names from 1.
                foreach (RadioButton module in dialog.Controls.Find("radioBtnModule", true))
                    texts += module.Text + " ";
                ((RadioButton)dialog.Controls.Find("radioBtnModule", true)[1]).Checked = true;
                ((Button)dialog.Controls.Find("btnOk", true)[0]).PerformClick();
                return texts;
            });
            // Set back before any assert, so a failing assert cannot leave the dialog on for later
            // tests.
            AppFixture.Set(Module, "dlgModuleSelectionEnable", false);

            Assert.Equal("SIM-1 SIM-2 SIM-3 ", modules);
            Assert.EndsWith("9063 module: 1", Control<Label>(Window("LVScopeEms 1"), "title").Text);
            Close("LVScopeEms");
        }

        [Fact]
        public void ClosingAnotherInstrumentLeavesTheAnalogOutputOpen()
        {
            Open("LVAnalogOutput");
            Open("LVScopeEms");
            Close("LVScopeEms");
            Open("LVAnalogOutput");
            // Two entries show that the first analog output instance is still registered after the
            // scope closed.
            Assert.Equal(2, ((LVModule.KnownInstrumentType)Get("mKnownInstruments", "LVAnalogOutput")).RemoteObjects.Count);
            Close("LVAnalogOutput");
        }

        [Fact]
        public void ClosingAnInstrumentFreesItsModule()
        {
            Open("LVChopperCTRL");
            LVInstrumentStandIn thyristor = Open("LVThyristorCtrl");
            Open("LVHomeEnergy");
            // Closed from its own window rather than through the module, so the module learns of
            // it only from the window's closing, hence the wait.
            fixture.Ui(delegate { thyristor.Close(); });
            AppFixture.Until(() => !Module.IsInstrumentRunning("LVThyristorCtrl"), "the thyristor control to close");
            // LVSvc must be given the slot that the thyristor control freed while the other two
            // stay taken.
            Assert.EndsWith("9063 module: 1", Control<Label>(Open("LVSvc"), "title").Text);
            Close("LVChopperCTRL", "LVHomeEnergy", "LVSvc");
        }

        /// <summary>
        /// An instrument that is gone (its Close fails and no Closing comes) is dropped: closing
        /// it ends and the module goes on.
        /// </summary>
        [Fact]
        public void ClosingAnInstrumentThatIsGoneEnds()
        {
            LVInstrumentStandIn phasor = Open("LVPhasor");
            System.Collections.ArrayList objects = ((LVModule.KnownInstrumentType)Get("mKnownInstruments", "LVPhasor")).RemoteObjects;
            // Activator.GetObject only builds a remoting proxy and does not connect, so the
            // failure comes when the module calls Close on this instance.
            objects[1] = Activator.GetObject(typeof(IWindowsFormProxy), "ipc://garmetec-tests-gone/instrument");
            // Waited on through IsCompleted instead of EndInvoke, so a close that never returns
            // fails on WAIT_LIMIT instead of hanging the run.
            IAsyncResult closing = fixture.Form.BeginInvoke(new MethodInvoker(() => Module.CloseInstrument("LVPhasor")));
            AppFixture.Until(() => closing.IsCompleted, "the module to end closing the instrument that is gone");
            // The same ArrayList read before the close: the module removed every entry, including
            // the one that is gone.
            Assert.Empty(objects);
            // Read while the phasor's real window is still open; closing it runs its own Closing,
            // which the wait checks by entry [2][0] becoming -1.
            int[][] daiModule = (int[][])AppFixture.Get(Module, "daiModule");
            fixture.Ui(delegate { phasor.Close(); });
            AppFixture.Until(() => daiModule[2][0] == -1, "the window's own Closing to free its module");
        }

        [Fact]
        public void TheSettingsPanelShowsWhileAnAcquisitionInstrumentIsOpen()
        {
            Panel panel = fixture.Form.GetNewSettingsPanel();
            Open("LVChopperCTRL");
            // The chopper alone does not show the panel; the metering instrument opened next does.
            Assert.False(fixture.Ui(() => panel.Visible));
            Open("LVMeteringEms");
            // The panel may change after the open returns, so both the showing and the hiding are
            // waited for.
            AppFixture.Until(() => fixture.Ui(() => panel.Visible), "the settings panel to show");
            Close("LVMeteringEms");
            AppFixture.Until(() => !fixture.Ui(() => panel.Visible), "the settings panel to hide");
            Close("LVChopperCTRL");
        }

        [Fact]
        public void AnInstrumentShowsWhatTheModulePushesOnLoadAndLater()
        {
            LVEmsGlobal.UnitsEnum units = Module.UnitsType;
            // Kept so they can be restored at the end, since the module and the simulation form
            // are shared.
            LVEmsGlobal.ACNetwork network = fixture.Form.SimParamForm.NetworkFreq;
            LVInstrumentStandIn chopper = Open("LVChopperCTRL");
            Assert.Equal(units.ToString(), chopper.Pushed("Units"));
            Assert.Equal(network.ToString(), chopper.Pushed("AC network"));
            // The part after "8960:" is compared with what the program itself reports, so only the
            // three counts before it are fixed here.
            Assert.Equal("16383 16383 16383 / 8960: " + fixture.App.GetLV8960Packages(), chopper.Pushed("Packages"));
            Assert.StartsWith("SIM-1 ", chopper.Pushed("Connection"));

            fixture.Ui(delegate { Module.UnitsType = LVEmsGlobal.UnitsEnum.Imperial; });
            Module.ACNetworkChanged(LVEmsGlobal.ACNetwork.Freq_50Hz_240V);
            Module.SetConnectionState("SIM-1", LVEmsGlobal.ConnectionState.REMOVED);
            // Read back at once, with no wait, so each of the three changes above must reach the
            // window before its call returns.
            Assert.Equal("Imperial", chopper.Pushed("Units"));
            Assert.Equal("Freq_50Hz_240V", chopper.Pushed("AC network"));
            Assert.Equal("SIM-1 REMOVED", chopper.Pushed("Connection"));
            // Asked by instrument name, the module answers with the state of the connection that
            // instrument uses.
            Assert.Equal(LVEmsGlobal.ConnectionState.REMOVED, Module.GetConnectionState("LVChopperCTRL"));

            fixture.Ui(delegate { Module.UnitsType = units; });
            Module.ACNetworkChanged(network);
            Close("LVChopperCTRL");
        }

        /// <summary>
        /// Opens two data instruments and the data table, gives them values and records a row.
        /// </summary>
        private ListView RecordRow()
        {
            NumericUpDown metering = Control<NumericUpDown>(Open("LVMeteringEms"), "E1");
            NumericUpDown phasor = Control<NumericUpDown>(Open("LVPhasor"), "E1");
            LVInstrumentStandIn table = Open("LVDataTable");
            Button record = Control<Button>(table, "Record");
            // All three changes are made in one call on the window thread, so the row is recorded
            // only after both values are set.
            fixture.Ui(delegate { metering.Value = 120; phasor.Value = -5; record.PerformClick(); });
            return Control<ListView>(table, "table");
        }

        private string Shown(ListView view)
        {
            // Exactly one row is expected, and the text pairs each column's header with that row's
            // cell, for example "LVPhasor E1=-5 ".
            AppFixture.Until(() => fixture.Ui(() => view.Items.Count == 1), "a row in the table");
            return fixture.Ui(delegate
            {
                string text = "";
                foreach (ColumnHeader column in view.Columns)
                    text += column.Text + "=" + view.Items[0].SubItems[column.Index].Text + " ";
                return text;
            });
        }

        [Fact]
        public void TheDataTableRecordsARowFromEachOpenDataInstrument()
        {
            // The phasor's columns come first even though the metering instrument was opened
            // first, and the inputs that were never set show 0.
            Assert.Equal("LVPhasor E1=-5 LVPhasor I1=0 LVMeteringEms E1=120 LVMeteringEms I1=0 ", Shown(RecordRow()));
            Close("LVDataTable", "LVPhasor", "LVMeteringEms");
        }

        [Fact]
        public void TheGraphTakesTheDataTablesColumnsAndRows()
        {
            Shown(RecordRow());
            // Opened only after the table holds its row; the graph must show the same columns and
            // the same row.
            ListView graph = Control<ListView>(Open("LVGraph"), "table");
            Assert.Equal("LVPhasor E1=-5 LVPhasor I1=0 LVMeteringEms E1=120 LVMeteringEms I1=0 ", Shown(graph));
            Close("LVGraph", "LVDataTable", "LVPhasor", "LVMeteringEms");
        }

        [Fact]
        public void ARangePresetGoesToThatModulesSettingsAndController()
        {
            Open("LVChopperCTRL");
            LVInstrumentStandIn rectifier = Open("LVPwmRectifier");
            // Slot 1's settings: the chopper, opened first, takes slot 0, so the rectifier gets
            // slot 1.
            GarmeTecNewSettings settings = fixture.Form.GetNewSettings(1);
            string[] names = { "RangeE4", "RangeI3", "RangeI4", "DIEncoderValue" };
            object[] old = Array.ConvertAll(names, name => settings[name].Value);
            ComboBox range = Control<ComboBox>(rectifier, "range");
            Button preset = Control<Button>(rectifier, "Preset ranges");
            // The combo's index is the RangeSelection value, so the rectifier preset is selected
            // before the button applies it.
            fixture.Ui(delegate { range.SelectedIndex = (int)LVEmsGlobal.RangeSelection.PWMRECTIFIER; preset.PerformClick(); });

            LVEmsDaiController controller = (LVEmsDaiController)Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), 1);
            // The encoder change is awaited as the sign that the preset reached the controller;
            // the range checks then follow without further waiting.
            AppFixture.Until(() => controller.encoderPPR == LVEmsGlobal.EncoderEnum.Velocity, "the preset to reach the controller");
            Assert.Equal(LVEmsGlobal.InputRangeE.E300, settings["RangeE4"].Value);
            // The arrays count from 0, so RangeE4 is inputRangeE[3], and RangeI3 and RangeI4 are
            // inputRangeI[2] and [3].
            Assert.Equal(LVEmsGlobal.InputRangeE.E300, controller.inputRangeE[3]);
            Assert.Equal(new[] { LVEmsGlobal.InputRangeI.I5, LVEmsGlobal.InputRangeI.I5 }, new[] { controller.inputRangeI[2], controller.inputRangeI[3] });

            // Restored because the settings of slot 1 are shared with later tests.
            for (int i = 0; i < names.Length; i++)
                settings[names[i]].Value = old[i];
            Close("LVChopperCTRL", "LVPwmRectifier");
        }

        [Fact]
        public void ThePmsgDualDfigAndScadaModulesAreTakenWithTheirInstrument()
        {
            Assert.Equal("1", Open("LVPmsm").Pushed("PMSG module"));
            Assert.Equal("0", Open("LVStatCom").Pushed("SCADA STATCOM module"));
            Close("LVPmsm");
            // After the PMSG instrument is closed, the dual DFIG instrument is given module 1
            // again.
            Assert.Equal("1", Open("LVDfig").Pushed("Dual DFIG module"));
            Close("LVStatCom", "LVDfig");
        }

        [Fact]
        public void TheMainWindowKeepsTheStateAnInstrumentSaves()
        {
            TextBox note = Control<TextBox>(Open("LVChopperCTRL"), "note");
            fixture.Ui(delegate { note.Text = "load 120 ohm"; });
            GarmeTecSerializable experiment = (GarmeTecSerializable)AppFixture.Get(fixture.Form, "experiment");
            // The instrument's note reaches the main window's private experiment object some time
            // after the edit, hence the wait.
            AppFixture.Until(() => experiment.Chopper != null && experiment.Chopper.Note == "load 120 ohm", "the chopper's saved state");
            // Cleared so that this chopper state does not end up in files saved by other tests.
            experiment.Chopper = null;
            Close("LVChopperCTRL");
        }

        private static int Register(string name)
        {
            // Invoke returns the uint boxed as an object. It must be unboxed as uint before the
            // conversion to int, because unboxing it straight to int throws.
            return (int)(uint)typeof(GarmeTecMessageToInstrument).GetMethod("RegisterWindowMessage", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { name });
        }

        [Theory]
        [InlineData("GARMETEC.Oscilloscope", "Instruments.Oscilloscope")]
        [InlineData("GARMETEC.Exit", "File.Exit")]
        [InlineData("GARMETEC.VirtualSettingInputRange.14", "VirtualSetting.InputRange.000112")]
        [InlineData("GARMETEC.Unknown", "")]
        public void ARegisteredMessageNamesItsCommand(string name, string command)
        {
            // A name that maps to no command gives an empty string.
            Assert.Equal(command, GarmeTecMessageToInstrument.GetInstrumentFromMsg(Message.Create(IntPtr.Zero, Register(name), IntPtr.Zero, IntPtr.Zero)));
        }

        [Fact]
        public void TheOscilloscopeMessageOpensTheScope()
        {
            Assembly forms = typeof(Form).Assembly;
            Type msg = forms.GetType("System.Windows.Forms.Msg");
            // The platform layer's internal PostMessage is found by its parameter types, so the
            // registered message reaches the window's message loop as a posted message.
            MethodInfo post = forms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // The Msg parameter is an enum, so the registered number is converted to that enum
            // type.
            object message = Enum.ToObject(msg, Register("GARMETEC.Oscilloscope"));
            // Handle is read inside the call, on the window thread.
            fixture.Ui(delegate { post.Invoke(null, new object[] { fixture.Form.Handle, message, IntPtr.Zero, IntPtr.Zero }); });
            // Finding the scope's window, with its first values pushed, is the check.
            Window("LVScopeEms 1");
            Close("LVScopeEms");
        }

        private object Get(string field, string name)
        {
            object known = AppFixture.Get(Module, field);
            // The collection's string indexer is called through reflection as its Item property.
            return known.GetType().GetProperty("Item", new Type[] { typeof(string) }).GetValue(known, new object[] { name });
        }
    }
}
