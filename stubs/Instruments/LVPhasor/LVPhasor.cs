// Stand-in for the LVPhasor instrument program.
namespace RaltaLia.Instruments.LVPhasor
{
    public class LVPhasor : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVPhasor() : base(typeof(RaltaLia.Instruments.LVPhasorEmsSerializable), RaltaLia.Instruments.StandInRole.Data)
        {
        }
    }
}
