// Stand-in for the LVHarmonic instrument program.
namespace RaltaLia.Instruments.LVHarmonic
{
    public class LVHarmonic : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVHarmonic() : base(typeof(RaltaLia.Instruments.LVHarmonicEmsSerializable), RaltaLia.Instruments.StandInRole.Data)
        {
        }
    }
}
