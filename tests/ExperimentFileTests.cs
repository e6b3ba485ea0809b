using System.IO;
using System.Linq;
using System.Threading;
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
        /// Waits for a window with this title, closes it and gives its text.
        /// </summary>
        private string CloseWindow(string title)
        {
            for (int i = 0; i < 100; i++)
            {
                Form found = fixture.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible));
                if (found != null)
                {
                    return fixture.Ui(delegate
                    {
                        string text = string.Join(" ", found.Controls.Cast<Control>().Select(c => c.Text));
                        found.Close();
                        return text;
                    });
                }
                Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>
        /// Opens the instrument as its main-window command does.
        /// </summary>
        private void Open(string name)
        {
            fixture.Ui(delegate
            {
                foreach (object command in (System.Collections.IList)AppFixture.Get(fixture.Form, "commands"))
                {
                    if ((string)command.GetType().GetField("Name").GetValue(command) == name)
                        ((ToolStripMenuItem)command.GetType().GetField("MenuItem").GetValue(command)).PerformClick();
                }
            });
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
            Open("LVPhasor");
            Open("LVChopperCTRL");
            fixture.Ui(delegate
            {
                settings["AI2Max"].Value = 5f;
                fixture.Module.SetInstrumentSettings("LVPhasor", new LVPhasorEmsSerializable { Note = "saved" }, "3.10");
            });
            fixture.Ui(delegate
            {
                fixture.Form.SaveFile(path);
                fixture.Module.CloseAllInstruments();
                settings["AI2Max"].Value = 10f;
            });
            Assert.False(Running("LVPhasor"));

            fixture.Ui(() => fixture.Form.OpenFile(path));

            Assert.Equal(5f, settings["AI2Max"].Value);
            Assert.True(Running("LVPhasor") && Running("LVChopperCTRL"));
            Assert.Equal("saved", fixture.Ui(() => ((LVInstrumentSerializable)fixture.Module.Serialize("LVPhasor")).Note));
            fixture.Ui(delegate
            {
                fixture.Module.CloseAllInstruments();
                settings["AI2Max"].Value = 10f;
            });
        }

        [Fact]
        public void AFileThatIsNotAnExperimentShowsTheErrorAndChangesNothing()
        {
            string path = Path.Combine(fixture.ConfigFolder, "not-an-experiment.gtx");
            File.WriteAllText(path, "<NotAnExperiment />");
            GarmeTecNewSettings settings = fixture.Ui(() => fixture.Form.GetNewSettings(0));
            object aiMax = settings["AI1Max"].Value;

            fixture.Form.BeginInvoke(new MethodInvoker(delegate { fixture.Form.OpenFile(path); }));

            Assert.NotNull(CloseWindow(fixture.Ui(() => RaltaLia.GarmeTec.Resources.Translation.Strings.MsgFileErrorTitle)));
            Assert.Equal(aiMax, settings["AI1Max"].Value);
        }
    }
}
