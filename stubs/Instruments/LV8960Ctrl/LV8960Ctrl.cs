// Stand-in for the LV8960Ctrl instrument program.
namespace RaltaLia.Instruments.LV8960Ctrl
{
    public class LV8960Ctrl : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LV8960Ctrl() : base(typeof(RaltaLia.Instruments.LV8960CtrlSerializable), RaltaLia.Instruments.StandInRole.Plain)
        {
        }
    }
}
