// Stand-in for the LVSynchroscope instrument program.
namespace RaltaLia.Instruments.LVSynchroscope
{
    public class LVSynchroscope : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVSynchroscope() : base(typeof(RaltaLia.Instruments.LVSynchroscopeSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
