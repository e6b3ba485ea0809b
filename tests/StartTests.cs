/*
 * Checks the state the fixture's virtual start leaves: a main window titled GARMETEC, VIRTUAL
 * connection mode, three connected 9063 units and three controller instances in the acquisition
 * factory.
 */
using RaltaLia;
using RaltaLia.GarmeTec;
using RaltaLia.GarmeTec.LVEmsCommon;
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
            Assert.Equal(ModuleConnectionMode.VIRTUAL, fixture.Module.ConnectionMode);
            Assert.Equal(3, fixture.App.Nb9063Connected);
            Assert.Equal(3, fixture.Module.AcqFactory.GetNbInstance(typeof(IEmsDaiController)));
        }
    }
}
