using RaltaLia;
using RaltaLia.GarmeTec;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.Settings;
using Xunit;

namespace GarmeTec.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture fixture;

        public StartTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void VirtualStartGivesTheMainWindowAndThreeSimulatedSlots()
        {
            Assert.Equal("GARMETEC", fixture.Ui(() => fixture.Form.Text));
            Assert.Same(fixture.Form, fixture.Module.ModuleForm);
            Assert.Equal(ModuleConnectionMode.VIRTUAL, fixture.Module.ConnectionMode);
            Assert.Equal(3, fixture.App.Nb9063Connected);
            Assert.Equal(3, fixture.Module.AcqFactory.GetNbInstance(typeof(IEmsDaiController)));
        }

        [Fact]
        public void ApplicationSettingsComeBackFromTheirFile()
        {
            GarmeTecSettings saved = new GarmeTecSettings();
            saved[GarmeTecSettings.Setting.Units].Value = LVEmsGlobal.UnitsEnum.Imperial;
            saved[GarmeTecSettings.Setting.FromYear].Value = 2001;
            saved.Save(new LVXmlSettingsPersistor());

            GarmeTecSettings loaded = new GarmeTecSettings();
            loaded.Load(new LVXmlSettingsPersistor());

            Assert.Equal(LVEmsGlobal.UnitsEnum.Imperial, loaded[GarmeTecSettings.Setting.Units].Value);
            Assert.Equal(2001, loaded[(int)GarmeTecSettings.Setting.FromYear].Value);
        }
    }
}
