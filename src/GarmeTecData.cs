using System;
using RaltaLia.Acq;
using RaltaLia.Acq.Property;

namespace RaltaLia.GarmeTec
{
    [Serializable]
    public class GarmeTecData : LVAcqData
    {
        /// <summary>
        /// Passed to the base constructor as the packet size, so every instance reserves eight
        /// bytes.
        /// </summary>
        private const int NB_BYTES = 8;   // Defines the number of bytes to send

        /// <summary>
        /// Constructor
        /// </summary>
        public GarmeTecData()
            : base(LVAcqDataType.AcqDataGarmeTec, NB_BYTES)
        {
        }

        public override object Clone()
        {
            return null;
        }

    }
}
