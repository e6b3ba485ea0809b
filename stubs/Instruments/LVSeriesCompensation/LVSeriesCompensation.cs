// Stand-in for the LVSeriesCompensation instrument program.
namespace RaltaLia.Instruments.LVSeriesCompensation
{
    public class LVSeriesCompensation : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVSeriesCompensation() : base(typeof(RaltaLia.Instruments.LVSeriesCompensationSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
