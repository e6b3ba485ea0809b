// Stand-in for the LVGeneratorCtrl instrument program.
namespace RaltaLia.Instruments.LVGeneratorCtrl
{
    public class LVGeneratorCtrl : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVGeneratorCtrl() : base(typeof(RaltaLia.Instruments.LVGeneratorCtrlSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
