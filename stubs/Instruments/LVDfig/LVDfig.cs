// Stand-in for the LVDfig instrument program.
namespace RaltaLia.Instruments.LVDfig
{
    public class LVDfig : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVDfig() : base(typeof(RaltaLia.Instruments.LVDfigSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
