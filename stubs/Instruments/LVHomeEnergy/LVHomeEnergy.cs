// Stand-in for the LVHomeEnergy instrument program.
namespace RaltaLia.Instruments.LVHomeEnergy
{
    public class LVHomeEnergy : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVHomeEnergy() : base(typeof(RaltaLia.Instruments.LVHomeEnergySerializable), RaltaLia.Instruments.StandInRole.Control)
        {
        }
    }
}
