using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>
    /// This class holds the overall OTDR results in a serializable form (since this information
    /// is currently not available in the TestBrief class).  In the future, it may be appropriate
    /// to move this data into the base TestBrief class, since it would also apply directly
    /// to data received from a Sunny or Mini OLP.
    /// </summary>
    public class OtdrOverallResults : OtdrSerializer
    {
        /// <summary>
        /// Raise this whenever the field order in PackUnpackData changes, so that older readers
        /// refuse the new layout.
        /// </summary>
        private const byte version = 1;

        public float Wavelength;
        public MeasParam Loss;
        public MeasParam Length;
        public MeasParam AttnCoeff;
        public MeasParam Orl;

        protected override int CurrentVersion
        {
            get
            {
                return (int)version;
            }
        }

        // Parameterless constructor: it will be filled manually later.
        public OtdrOverallResults()
        {
        }

        /// <summary>
        /// Standard non-default constructor.
        /// </summary>
        /// <param name="wavelength"></param>
        /// <param name="length"></param>
        /// <param name="loss"></param>
        /// <param name="attnCoeff"></param>
        /// <param name="orl"></param>
        public OtdrOverallResults(float wavelength, MeasParam length, MeasParam loss,
            MeasParam attnCoeff, MeasParam orl)
        {
            Wavelength = wavelength;
            Length = length;
            Loss = loss;
            Orl = orl;
            AttnCoeff = attnCoeff;
        }

        /// <summary>
        /// Returns a copy of this object with each measurement parameter cloned.
        /// </summary>
        /// <returns></returns>
        public OtdrOverallResults Clone()
        {
            OtdrOverallResults rslt = new OtdrOverallResults();

            rslt.Wavelength = this.Wavelength;
            // MeasParam.Clone is given the field as it is, so a null field is passed straight in.
            rslt.Length = MeasParam.Clone(Length);
            rslt.Loss = MeasParam.Clone(Loss);
            rslt.AttnCoeff = MeasParam.Clone(AttnCoeff);
            rslt.Orl = MeasParam.Clone(Orl);

            return rslt;
        }

        public void ConvertLengthUnits(MeasUnits units)
        {
            Length = MeasUnitConverter.ConvertLengthUnits(Length, units);
        }

        /// <summary>
        /// Actual Pack/Unpack routine implemented in this class.  Contain explicit
        /// knowledge of the items to pack or unpack in the sequence required to correctly
        /// create or re-invent this object.  If any changes are made to this class to
        /// add/remove fields in either the base or this class, the serialize version
        /// number should be incremented, and that version should be incorporated
        /// in the if() statement.
        /// </summary>
        /// <param name="status"></param>
        /// <param name="bw"></param>
        /// <param name="br"></param>
        /// <param name="version"></param>
        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter bw, BinaryReader br, int version)
        {
            // The field order here is the wire format: wavelength, length, loss, attenuation
            // coefficient, ORL. Reading must follow the same order.
            OtdrSerializer.PackUnpack(ref Wavelength, bw, br);
            OtdrSerializer.PackUnpack(ref Length, ref status, bw, br);
            OtdrSerializer.PackUnpack(ref Loss, ref status, bw, br);
            OtdrSerializer.PackUnpack(ref AttnCoeff, ref status, bw, br);
            OtdrSerializer.PackUnpack(ref Orl, ref status, bw, br);
        }
    }
}
