// Stand-in for the LVSvc instrument program.
namespace RaltaLia.Instruments.LVSvc
{
    public class LVSvc : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVSvc() : base(typeof(RaltaLia.Instruments.LVSvcSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
