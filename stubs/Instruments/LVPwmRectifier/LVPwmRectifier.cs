// Stand-in for the LVPwmRectifier instrument program.
namespace RaltaLia.Instruments.LVPwmRectifier
{
    public class LVPwmRectifier : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVPwmRectifier() : base(typeof(RaltaLia.Instruments.LVPwmRectifierSerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
