/*
 * Checks saving and opening experiment files on the program shared by the App collection. The
 * first test saves changed settings, two open instruments and one instrument's own state, closes
 * the instruments, changes the setting again, opens the file and checks that everything comes
 * back. The second test opens a file with the wrong root element and checks that an error box
 * appears while the settings object, its values and the open windows stay as they were. Both tests
 * put back what they changed and close their instruments, because the settings and slots are
 * shared with every other test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaltaLia.GarmeTec;
using RaltaLia.Instruments;
using Xunit;

namespace GarmeTec.Tests
{
    [Collection("App")]
    public class ExperimentFileTests
    {
        private readonly AppFixture fixture;

        public ExperimentFileTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Opens the instrument as its main-window command does.
        /// </summary>
        private void Open(string name)
        {
            fixture.Ui(delegate { fixture.MenuItem(name, 0).PerformClick(); });
        }

        private bool Running(string name)
        {
            return fixture.Ui(() => fixture.Module.IsInstrumentRunning(name));
        }

        [Fact]
        public void ASavedExperimentOpensWithItsSettingsAndInstruments()
        {
            string path = Path.Combine(fixture.ConfigFolder, "experiment.gtx");
            GarmeTecNewSettings settings = fixture.Ui(() => fixture.Form.GetNewSettingsPanel().Settings);
            // Kept so they can be put back at the end, since the settings object lives as long as
            // the fixture.
            object aiMax = settings["AI2Max"].Value;
            object encoder = settings["DIEncoderValue"].Value;
            Open("LVPhasor");
            Open("LVChopperCTRL");
            fixture.Ui(delegate
            {
                settings["AI2Max"].Value = 5f;
                // The phasor's state is set through the module, so the file holds an instrument's
                // own state for the open to bring back.
                fixture.Module.SetInstrumentSettings("LVPhasor", new LVPhasorEmsSerializable { Note = "saved" }, "3.10");
            });
            fixture.Ui(delegate
            {
                fixture.Form.SaveFile(path);
                fixture.Module.CloseAllInstruments();
                // Changed after saving, so reading 5 after the open shows that the value came from
                // the file and not from memory.
                settings["AI2Max"].Value = 10f;
            });
            Assert.False(Running("LVPhasor"));

            // Called through Ui because a valid file is expected to open without showing any box.
            fixture.Ui(() => fixture.Form.OpenFile(path));

            Assert.Equal(5f, settings["AI2Max"].Value);
            Assert.True(Running("LVPhasor") && Running("LVChopperCTRL"));
            Assert.Equal("saved", fixture.Ui(() => ((LVInstrumentSerializable)fixture.Module.Serialize("LVPhasor")).Note));
            // The file keeps the encoder as a count, so opening it changed the encoder too.
            fixture.Ui(delegate
            {
                fixture.Module.CloseAllInstruments();
                settings["AI2Max"].Value = aiMax;
                settings["DIEncoderValue"].Value = encoder;
            });
        }

        /// <summary>
        /// The titles of the instruments' windows.
        /// </summary>
        private string[] OpenInstruments()
        {
            return fixture.Ui(() => Application.OpenForms.OfType<LVInstrumentStandIn>().Select(form => form.Text).OrderBy(title => title).ToArray());
        }

        [Fact]
        public void AFileThatIsNotAnExperimentShowsTheErrorAndChangesNothing()
        {
            string path = Path.Combine(fixture.ConfigFolder, "not-an-experiment.gtx");
            File.WriteAllText(path, "<NotAnExperiment />");
            Open("LVPhasor");
            // The click may start the instrument later, so the test waits before it records the
            // open windows.
            AppFixture.Until(() => Running("LVPhasor"), "the phasor to open");
            GarmeTecNewSettings settings = fixture.Ui(() => fixture.Form.GetNewSettingsPanel().Settings);
            object aiMax = settings["AI2Max"].Value;
            string[] instruments = OpenInstruments();

            // BeginInvoke rather than Ui, because OpenFile shows a modal box and does not return
            // until the box closes. The test thread stays free to find and close the box while the
            // window thread runs the box's loop.
            IAsyncResult opening = fixture.Form.BeginInvoke(new MethodInvoker(delegate { fixture.Form.OpenFile(path); }));

            string title = RaltaLia.GarmeTec.Resources.Translation.Strings.MsgFileErrorTitle;
            Form box = fixture.WaitFor<Form>(form => form.Text == title, "the message box " + title);
            fixture.Ui(delegate { box.Close(); });
            // Waits for OpenFile to return after the box is closed, and rethrows anything it
            // threw.
            fixture.Form.EndInvoke(opening);
            // The same object and not merely equal values: a failed open must not replace the
            // settings.
            Assert.Same(settings, fixture.Ui(() => fixture.Form.GetNewSettingsPanel().Settings));
            Assert.Equal(aiMax, settings["AI2Max"].Value);
            Assert.Equal(instruments, OpenInstruments());
            fixture.Ui(() => fixture.Module.CloseAllInstruments());
        }
    }
}
