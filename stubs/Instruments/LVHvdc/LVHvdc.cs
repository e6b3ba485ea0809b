// Stand-in for the LVHvdc instrument program.
namespace RaltaLia.Instruments.LVHvdc
{
    public class LVHvdc : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVHvdc() : base(typeof(RaltaLia.Instruments.LVHvdcSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
