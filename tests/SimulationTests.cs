/*
 * Drives the simulation parameters form as the main window does, then checks what reaches the
 * controllers and a started chopper instrument. The tests cover the network taken from the command
 * line, Apply, Cancel and Default, and the offsets dialog. Each test leaves the shared fixture's
 * network and window state as it found it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RaltaLia.GarmeTec;
using RaltaLia.GarmeTec.Acq;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.Instruments;
using RaltaLia.Windows.Forms;
using Xunit;

namespace GarmeTec.Tests
{
    [Collection("App")]
    public class SimulationTests
    {
        private readonly AppFixture fixture;

        public SimulationTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        private LVSimulationParametersForm Form
        {
            get { return fixture.Form.SimParamForm; }
        }

        private T Control<T>(string name)
        {
            return (T)AppFixture.Get(Form, name);
        }

        /// <summary>
        /// Clicks a button of the form, opened as the main window's menu opens it.
        /// </summary>
        private void Click(string button)
        {
            // The private menu handler is invoked by reflection with null sender and arguments
            // before every click, so each button acts on the form as the menu opens it.
            typeof(GarmeTecModuleFrm).GetMethod("OnSimulationParameters", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(fixture.Form, new object[] { null, null });
            Control<LVButton>(button).PerformClick();
        }

        private LVEmsDaiController Controller(int instance)
        {
            return (LVEmsDaiController)fixture.Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), instance);
        }

        [Fact]
        public void TheCommandLineNetworkIsTheOneTheFormShowsAfterConnection()
        {
            Assert.Equal(LVEmsGlobal.ACNetwork.Freq_50Hz_220V, Form.NetworkFreq);
            // The command-line network Freq_50Hz_220V is expected at combo index 1.
            Assert.Equal(1, fixture.Ui(() => Form.ACNetwork.SelectedIndex));
            Assert.Equal(LVEmsGlobal.ACNetwork.Freq_50Hz_220V, Controller(0).acNetwork);
        }

        [Fact]
        public void ApplySendsTheNetworkAndTheChannelsToTheControllersAndTheInstruments()
        {
            // The chopper type is loaded by assembly-qualified name; the window search further
            // down matches this exact type.
            Type chopper = Type.GetType("RaltaLia.Instruments.LVChopperCTRL.LVChopperCTRL, LVChopperCTRL");
            // The selected index is kept so the network can be set back at the end.
            int network = fixture.Ui(() => Form.ACNetwork.SelectedIndex);
            fixture.Ui(() => fixture.Module.StartInstrumentIfAvailable(chopper, 0, 0));
            fixture.Ui(delegate
            {
                // Index 2 is expected to give Freq_50Hz_240V on both controllers after Apply.
                Form.ACNetwork.SelectedIndex = 2;
                Control<LVNumericTextBox>("E1RmsText").Text = "100";
                Control<LVNumericTextBox>("E1FreqText").Text = "50";
                Click("applyButton");
            });

            Assert.Equal(LVEmsGlobal.ACNetwork.Freq_50Hz_240V, Controller(0).acNetwork);
            Assert.Equal(LVEmsGlobal.ACNetwork.Freq_50Hz_240V, Controller(1).acNetwork);
            Assert.Equal(100, Controller(0).simulationParameters[0].amplitude);
            Assert.Equal(50, Controller(0).simulationParameters[0].frequency);
            LVInstrumentStandIn window = fixture.Ui(() => Application.OpenForms.OfType<LVInstrumentStandIn>().First(f => f.GetType() == chopper));
            // The instrument is polled because it may receive the network after Apply has
            // returned.
            AppFixture.Until(() => window.Pushed("AC network") == "Freq_50Hz_240V", "the chopper to be told the network");
            fixture.Ui(() => fixture.Module.CloseInstrument("LVChopperCTRL"));

            // The saved network is selected again and OK is pressed, so later tests see the
            // original network.
            fixture.Ui(delegate
            {
                Form.ACNetwork.SelectedIndex = network;
                Click("okButton");
            });
        }

        [Fact]
        public void CancelPutsBackTheLastAppliedValuesAndDefaultTheNetworksDefaults()
        {
            // 70 is applied, 90 is typed, then Cancel: the box is expected to show 70, the last
            // applied value, not 90.
            float applied = fixture.Ui(delegate
            {
                Control<LVNumericTextBox>("E1RmsText").Text = "70";
                Click("applyButton");
                Control<LVNumericTextBox>("E1RmsText").Text = "90";
                Click("cancelButton");
                return Control<LVNumericTextBox>("E1RmsText").NumericValue;
            });
            // Default then OK is expected to give 220 in the first RMS box.
            float defaults = fixture.Ui(delegate
            {
                Click("defaultButton");
                Click("okButton");
                return Control<LVNumericTextBox>("E1RmsText").NumericValue;
            });

            Assert.Equal(70f, applied);
            Assert.Equal(220f, defaults);
        }

        [Fact]
        public void TheOffsetsDialogOpensFromTheMenuAndCloses()
        {
            // The handler is posted rather than run through fixture.Ui, so the test thread does
            // not wait for it to return and can look for the dialog it opens.
            fixture.Form.BeginInvoke(new MethodInvoker(delegate
            {
                typeof(GarmeTecModuleFrm).GetMethod("OnOffsets", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(fixture.Form, new object[] { null, null });
            }));
            LVOffsetsForm offsets = fixture.WaitFor<LVOffsetsForm>(form => true, "the offsets dialog");
            fixture.Ui(delegate { ((LVButton)AppFixture.Get(offsets, "cancelButton")).PerformClick(); });
            // Disposal is checked on the window's thread and polled until the dialog has closed.
            AppFixture.Until(() => fixture.Ui(() => offsets.IsDisposed), "the offsets dialog to close");
        }
    }
}
