// Stand-in for the LVStatCom instrument program.
namespace RaltaLia.Instruments.LVStatCom
{
    public class LVStatCom : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVStatCom() : base(typeof(RaltaLia.Instruments.LVStatComSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
