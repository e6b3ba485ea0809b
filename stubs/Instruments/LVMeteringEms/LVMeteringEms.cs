// Stand-in for the LVMeteringEms instrument program.
namespace RaltaLia.GarmeTec.LVMeteringEms
{
    public class LVMeteringEms : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVMeteringEms() : base(typeof(RaltaLia.Instruments.LVMeteringEmsSerializable), RaltaLia.Instruments.StandInRole.Data)
        {
        }
    }
}
