// Stand-in for the LVPmsm instrument program.
namespace RaltaLia.Instruments.LVPmsm
{
    public class LVPmsm : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVPmsm() : base(typeof(RaltaLia.Instruments.LVPmsmSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
