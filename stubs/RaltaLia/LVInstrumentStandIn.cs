// Stand-in for the maker's instrument programs: a plain window that shows what its module pushes
// to it.
using System;
using System.Windows.Forms;

namespace RaltaLia.Instruments
{
    public class LVInstrumentStandIn : Form, IInstrumentProgram
    {
        private Type stateType;

        public LVInstrumentStandIn(Type stateType)
        {
            this.stateType = stateType;
        }

        public MarshalByRefObject Start(int instance, int indexInModule, string arguments)
        {
            throw new NotImplementedException();
        }
    }
}
