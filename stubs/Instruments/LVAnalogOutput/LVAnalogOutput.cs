// Stand-in for the LVAnalogOutput instrument program.
namespace RaltaLia.Instruments.LVAnalogOutput
{
    public class LVAnalogOutput : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVAnalogOutput() : base(typeof(RaltaLia.Instruments.LVAnalogOutputSerializable), RaltaLia.Instruments.StandInRole.Plain)
        {
        }
    }
}
