/*
 * Holds one wavelength's overall results for one fiber end: Length, Loss, Orl and AttnCoeff as
 * MeasParam values. An object can be built from wavelength data, from OtdrOverallResults, from
 * separate values, or empty for deserialization. An explicit cast turns it back into
 * OtdrOverallResults. PackUnpackData writes or reads the six fields in a fixed order.
 */
namespace TesterInterfaceBase
{
	public class OtdrSpanMeasurements : OtdrSerializer
	{
		private int m_wavelength;
		private FiberEnd m_end;
		private MeasParam m_length;
		private MeasParam m_loss;
		private MeasParam m_orl;
		private MeasParam m_attnCoeff;
		protected override int CurrentVersion
		{
			get{return 1;}
		}

		/// <summary>
		/// End defaults to FiberEnd.None. The wavelength stays 0 and all measurements stay null
		/// until they are set or read.
		/// </summary>
		public OtdrSpanMeasurements()
		{
			// for serialization
			m_end = FiberEnd.None;
		}

		public OtdrSpanMeasurements(OtdrWavelengthData wlData, FiberEnd end)
		{
			m_end = end;
			// A null wlData leaves the wavelength at 0 and every measurement null. A missing
			// sub-result makes only that one value null. The Measured values are stored without a
			// MeasParam.Clone call, unlike the OtdrOverallResults overload below.
			if (wlData != null)
			{
				m_wavelength = (int)wlData.Wavelength;
				m_length = (wlData.OverallLength != null) ? wlData.OverallLength.Measured : null;
				m_loss = (wlData.OverallLoss != null) ? wlData.OverallLoss.Measured : null;
				m_orl = (wlData.Orl != null) ? wlData.Orl.Measured : null;
				m_attnCoeff = (wlData.AttnCoeff != null) ? wlData.AttnCoeff.Measured : null;
			}
		}

		public OtdrSpanMeasurements(OtdrOverallResults overallMsmts, FiberEnd end)
		{
			m_end = end;
			if (overallMsmts != null)
			{
				m_wavelength = (int)overallMsmts.Wavelength;
				m_length = MeasParam.Clone(overallMsmts.Length);
				m_loss = MeasParam.Clone(overallMsmts.Loss);
				m_orl = MeasParam.Clone(overallMsmts.Orl);
				m_attnCoeff = MeasParam.Clone(overallMsmts.AttnCoeff);
			}
		}

		/// <summary>
		/// Stores the given MeasParam references as they are. Clone relies on this by passing
		/// freshly cloned values.
		/// </summary>
		public OtdrSpanMeasurements(int wavelength, FiberEnd end, MeasParam length, MeasParam loss, MeasParam orl, MeasParam attnCoeff)
		{
			m_wavelength = wavelength;
			m_end = end;
			m_length = length;
			m_loss = loss;
			m_orl = orl;
			m_attnCoeff = attnCoeff;
		}


		/// <summary>
		/// A null input gives null. Otherwise every measurement is cloned into the new
		/// OtdrOverallResults.
		/// </summary>
		public static explicit operator OtdrOverallResults(OtdrSpanMeasurements spanMsmts)
		{
			return (spanMsmts == null) ? null : new OtdrOverallResults { Wavelength = spanMsmts.Wavelength, Length = MeasParam.Clone(spanMsmts.Length), Loss = MeasParam.Clone(spanMsmts.Loss), Orl = MeasParam.Clone(spanMsmts.Orl), AttnCoeff = MeasParam.Clone(spanMsmts.AttnCoeff) };
		}


		public OtdrSpanMeasurements Clone()
		{
			MeasParam length = MeasParam.Clone(m_length);
			MeasParam loss = MeasParam.Clone(m_loss);
			MeasParam orl = MeasParam.Clone(m_orl);
			MeasParam attnCoeff = MeasParam.Clone(m_attnCoeff);
			// All values are cloned, so the copy shares no object with the original.
			return new OtdrSpanMeasurements(m_wavelength, m_end, length, loss, orl, attnCoeff);
		}

		public int Wavelength
		{
			get { return m_wavelength; }
			set { m_wavelength = value; }
		}
		public FiberEnd End
		{
			get { return m_end; }
			set { m_end = value; }
		}
		public MeasParam Length
		{
			get { return m_length; }
			set { m_length = value; }
		}
		public MeasParam Loss
		{
			get { return m_loss; }
			set { m_loss = value; }
		}
		public MeasParam Orl
		{
			get { return m_orl; }
			set { m_orl = value; }
		}
		public MeasParam AttnCoeff
		{
			get { return m_attnCoeff; }
			set { m_attnCoeff = value; }
		}

		protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter writer, System.IO.BinaryReader reader, int version)
		{
			// The order wavelength, end, length, loss, Orl, AttnCoeff is the stored layout.
			// Changing it breaks reading of data already written.
			OtdrSerializer.PackUnpack(ref m_wavelength, writer, reader);
			OtdrSerializer.PackUnpack(ref m_end, writer, reader);
			OtdrSerializer.PackUnpack(ref m_length, ref status, writer, reader);
			OtdrSerializer.PackUnpack(ref m_loss, ref status, writer, reader);
			OtdrSerializer.PackUnpack(ref m_orl, ref status, writer, reader);
			OtdrSerializer.PackUnpack(ref m_attnCoeff, ref status, writer, reader);
		}
	}
}
