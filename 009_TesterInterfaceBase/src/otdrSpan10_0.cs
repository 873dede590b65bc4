/*
 * Reads the older 10.0 span layout. OtdrSpan10_0 holds one OtdrSpanForEnd10_0 per fiber end, and
 * each of those holds an OtdrSpanLocation10_0 made of two OtdrSpanMarker10_0 markers plus a list
 * of OtdrSpanMeasurements10_0 that wrap OtdrOverallResults. Every class overrides PackUnpackData,
 * which serves both directions: it writes when given a writer and reads when given a reader.
 * Nested objects come from the factory lambdas passed to OtdrSerializer.PackUnpack. The order of
 * the PackUnpack calls fixes the byte layout, so reordering them stops existing data from being
 * read.
 */
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
	public class OtdrSpan10_0 : OtdrSerializer
	{
		/*
		 * Used only to deserialize LinkWare 10.0 OtdrSpan objects - to provide backware
		 * compatility
		 */

		public OtdrSpanForEnd10_0 SpanEnd1;
		public OtdrSpanForEnd10_0 SpanEnd2;

		protected override int CurrentVersion
		{
			get { return 1; }
		}

		protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
		{
			// A field of a derived type cannot be passed by ref as OtdrSerializer, so each end is
			// copied into a base-typed local. It is cast back only after a read.
			OtdrSerializer serializeEnd1 = SpanEnd1;
			OtdrSerializer serializeEnd2 = SpanEnd2;
			OtdrSerializer.PackUnpack(ref serializeEnd1, ref status, () => new OtdrSpanForEnd10_0(), writer, reader, "OtdrSpanForEnd10_0 End1");
			OtdrSerializer.PackUnpack(ref serializeEnd2, ref status, () => new OtdrSpanForEnd10_0(), writer, reader, "OtdrSpanForEnd10_0 End2");

			// Only when reading do the locals hold new objects. The as casts leave a field null if
			// the object read is of another type.
			if (reader != null)
			{
				SpanEnd1 = serializeEnd1 as OtdrSpanForEnd10_0;
				SpanEnd2 = serializeEnd2 as OtdrSpanForEnd10_0;
			}
		}
	}

	public class OtdrSpanForEnd10_0 : OtdrSerializer
	{
		/*
		 * Used only to deserialize LinkWare 10.0 OtdrSpanForEnd objects - to provide backware
		 * compatility
		 */
		public OtdrSpanLocation10_0 Location;
		public List<OtdrSpanMeasurements10_0> SpanMeasurementsByWavelength;

		protected override int CurrentVersion
		{
			get { return 1; }
		}

		protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter writer, System.IO.BinaryReader reader, int version)
		{
			OtdrSerializer serializeLocation = Location;
			OtdrSerializer.PackUnpack(ref serializeLocation, ref status, () => new OtdrSpanLocation10_0(), writer, reader, "OtdrSpanLocation10_0");

			if (reader != null)
			{
				Location = serializeLocation as OtdrSpanLocation10_0;
			}

			// Now do the list of measurements
			List<OtdrSerializer> wlList = new List<OtdrSerializer>();
			// A null list is replaced by an empty one because List.AddRange throws on null. On a
			// write this means an empty list is packed.
			if (SpanMeasurementsByWavelength == null)
			{
				SpanMeasurementsByWavelength = new List<OtdrSpanMeasurements10_0>();
			}
			// The typed list is copied into a list of the base type, since the list overload of
			// PackUnpack works on OtdrSerializer elements.
			wlList.AddRange(SpanMeasurementsByWavelength);
			OtdrSerializer.PackUnpack(wlList, ref status, () => new OtdrSpanMeasurements10_0(), writer, reader, "Span measurements 10.0");
			// After a read the typed list is rebuilt from scratch. Any element that is not an
			// OtdrSpanMeasurements10_0 becomes a null entry.
			if (reader != null)
			{
				SpanMeasurementsByWavelength = new List<OtdrSpanMeasurements10_0>();
				foreach (var serializable in wlList)
				{
					SpanMeasurementsByWavelength.Add(serializable as OtdrSpanMeasurements10_0);
				}
			}
		}
	}

	public class OtdrSpanMeasurements10_0 : OtdrSerializer
	{
		/*
		 * Used only to deserialize LinkWare 10.0 OtdrWavelengthData lists to provide backware
		 * compatility
		 */
		public OtdrOverallResults SpanMeasurements;

		public OtdrSpanMeasurements10_0()
		{
		}
		protected override int CurrentVersion
		{
			get { return 1; }
		}

		protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter writer, System.IO.BinaryReader reader, int version)
		{
			// For data carrying a version above 1, the method sets InternalError, logs it and
			// reads nothing more, so SpanMeasurements keeps its previous value.
			if (version > 1)
			{
				status = SerializeStatus.InternalError;
				Log.ErrMsg("Trying to unpack a span of version newer than 1 with version 1 unpacking code");
				return;
			}

			OtdrSerializer serializer = SpanMeasurements;
			OtdrSerializer.PackUnpack(ref serializer, ref status, () => new OtdrOverallResults(), writer, reader, "Wavelength Measurements");
			if (reader != null)
			{
				SpanMeasurements = serializer as OtdrOverallResults;
			}
		}
	}

	public class OtdrSpanLocation10_0 : OtdrSerializer
	{

		/*
		 * Used only to deserialize LinkWare 10.0 OtdrLocation objects - to provide backware
		 * compatility
		 */
		public OtdrSpanMarker10_0 StartLocation;
		public OtdrSpanMarker10_0 StopLocation;

		public OtdrSpanLocation10_0()
		{
		}

		protected override int CurrentVersion
		{
			get { return 1; }
		}

		protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter writer, System.IO.BinaryReader reader, int version)
		{
			OtdrSerializer serializeStart = StartLocation;
			OtdrSerializer.PackUnpack(ref serializeStart, ref status, () => new OtdrSpanMarker10_0(), writer, reader, "Otdr Start Span Marker 10.0");

			OtdrSerializer serializeStop = StopLocation;
			OtdrSerializer.PackUnpack(ref serializeStop, ref status, () => new OtdrSpanMarker10_0(), writer, reader, "Otdr Start Span Marker 10.0");

			if (reader != null)
			{
				StartLocation = serializeStart as OtdrSpanMarker10_0;
				StopLocation = serializeStop as OtdrSpanMarker10_0;
			}
		}
	}

	public class OtdrSpanMarker10_0 : OtdrSerializer
	{

		/*
		 * Used only to deserialize LinkWare 10.0 OtdrLocation objects - to provide backware
		 * compatility
		 */

		public MeasParam Location;
		public int EventIndex;
		public int EventType;

		public OtdrSpanMarker10_0()
		{
		}

		protected override int CurrentVersion
		{
			get { return 1; }
		}

		protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter writer, System.IO.BinaryReader reader, int version)
		{
			// Location, then EventIndex, then EventType is the stored layout of a marker.
			OtdrSerializer.PackUnpack(ref Location, ref status, writer, reader);
			OtdrSerializer.PackUnpack(ref EventIndex, writer, reader);
			OtdrSerializer.PackUnpack(ref EventType, writer, reader);
		}
	}
}
