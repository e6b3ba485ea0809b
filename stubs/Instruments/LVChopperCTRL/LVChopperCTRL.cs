// Stand-in for the LVChopperCTRL instrument program.
namespace RaltaLia.Instruments.LVChopperCTRL
{
    public class LVChopperCTRL : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVChopperCTRL() : base(typeof(RaltaLia.Instruments.LVChopperCtrlSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
