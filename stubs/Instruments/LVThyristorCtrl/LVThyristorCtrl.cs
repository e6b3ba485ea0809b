// Stand-in for the LVThyristorCtrl instrument program.
namespace RaltaLia.Instruments.LVThyristorCtrl
{
    public class LVThyristorCtrl : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVThyristorCtrl() : base(typeof(RaltaLia.Instruments.LVThyristorCtrlSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
