// Stand-in for the LV8540Ctrl instrument program.
namespace RaltaLia.Instruments.LV8540Ctrl
{
    public class LV8540Ctrl : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LV8540Ctrl() : base(typeof(RaltaLia.Instruments.LV8540CtrlSerializable), RaltaLia.Instruments.StandInRole.Plain)
        {
        }
    }
}
