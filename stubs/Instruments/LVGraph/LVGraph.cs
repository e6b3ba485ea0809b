// Stand-in for the LVGraph instrument program.
namespace RaltaLia.Instruments.LVGraph
{
    public class LVGraph : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVGraph() : base(null, RaltaLia.Instruments.StandInRole.Graph)
        {
        }
    }
}
