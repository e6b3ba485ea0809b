using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.GarmeTec;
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
