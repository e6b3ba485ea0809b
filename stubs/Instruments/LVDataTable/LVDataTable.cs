// Stand-in for the LVDataTable instrument program.
namespace RaltaLia.Instruments.LVDataTable
{
    public class LVDataTable : RaltaLia.Instruments.LVInstrumentStandIn
    {
        public LVDataTable() : base(typeof(global::LVDataTable.LVDataTableSerializable), RaltaLia.Instruments.StandInRole.DataTable)
        {
        }
    }
}
