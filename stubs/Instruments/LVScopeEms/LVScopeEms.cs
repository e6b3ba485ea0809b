// Stand-in for the LVScopeEms instrument program.
namespace RaltaLia.GarmeTec.LVScopeEms
{
    public class LVScopeEms : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVScopeEms() : base(typeof(RaltaLia.Instruments.LVScopeEmsSerializable), RaltaLia.Instruments.StandInRole.Data)
        {
        }
    }
}
