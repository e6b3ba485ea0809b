/*
 * Checks that setting the Language value from the test thread retranslates the main menu and the
 * open simulation parameters window, and that the choice is written where LVApp reads it back; the
 * texts are read on the window's thread through fixture.Ui, and English is set again before the
 * final check.
 */
using System.Windows.Forms;
using RaltaLia;
using RaltaLia.GarmeTec;
using Xunit;

namespace GarmeTec.Tests
{
    [Collection("App")]
    public class LanguageTests
    {
        private readonly AppFixture fixture;

        public LanguageTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Set from this thread, not the windows' one: each window translates itself on its own
        /// thread.
        /// </summary>
        private void SetLanguage(string language)
        {
            fixture.App.Settings[(int)GarmeTecSettings.Setting.Language].Value = language;
        }

        private string[] Texts()
        {
            return fixture.Ui(() => new string[]
            {
                ((MenuStrip)AppFixture.Get(fixture.Form, "menu")).Items[4].Text,
                fixture.Form.SimParamForm.Text
            });
        }

        [Fact]
        public void LanguageSettingRetranslatesTheOpenWindowsAndIsKept()
        {
            fixture.Ui(() => fixture.Form.SimParamForm.Show());
            // With this flag on, a control touched from a thread other than its own throws, so the
            // test fails if a window translates itself off its own thread.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                SetLanguage("fr");
                Assert.Equal(new[] { "Outils", "Paramètres de simulation" }, Texts());
                Assert.Equal("fr", LVApp.getLanguageFromFile("GARMETEC"));
            }
            finally
            {
                // The fixture is shared with the other "App" tests, so English, the flag and the
                // hidden window are put back even when an assertion fails.
                SetLanguage("en");
                Control.CheckForIllegalCrossThreadCalls = false;
                fixture.Ui(() => fixture.Form.SimParamForm.Hide());
            }
            Assert.Equal(new[] { "Tools", "Simulation Parameters" }, Texts());
        }
    }
}
