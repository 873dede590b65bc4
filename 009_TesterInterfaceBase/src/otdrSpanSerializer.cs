/*
 * Turns a span into bytes and back. Pack writes the whole OtdrSpan through
 * OtdrSerializer.PackUnpack into a memory stream, and returns null if the status is not OK or an
 * exception is caught. Unpack picks a format from a version byte and deserializes into the class
 * for that format. For the 10.0 and 10.1/10.2 formats it then rebuilds a current OtdrSpan by
 * calling SetLocation, Save and SetSpanMeasurements. Failed reads are logged through LogError and
 * give null.
 */
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
	public class OtdrSpanSerializer
	{
		public static byte[] Pack(OtdrSpan span)
		{
			/*
			 * Packs the span into an array of byte
			 */

			byte[] data = null;
			using (MemoryStream stream = new MemoryStream())
			{
				using (var writer = new BinaryWriter(stream))
				{
					try
					{
						var status = SerializeStatus.OK;
						OtdrSerializer serializeThis = span;

						// Only the writer is passed, so this call writes the span, and no factory
						// is needed because the object already exists.
						OtdrSerializer.PackUnpack(ref serializeThis, ref status, null, writer, null, "OtdrSpan");
						// Flush comes before ToArray so that any bytes still buffered in the
						// BinaryWriter reach the stream.
						writer.Flush();
						if (status == SerializeStatus.OK)
						{
							data = stream.ToArray();
						}
					}
					catch (System.Exception e)
					{
						Log.ErrMsg("Exception while packing OtdrSpan: " + e.ToString());
					}
				}
			}
			return data;
		}


		public static OtdrSpan Unpack(byte[] serializedData)
		{
			/*
			 * A Span can be unpacked from a few different major versions. The difference may be in the
			 * version of the containing class object (exists for >= 10.1) and/or the contained 
			 * elements.
			 * 
			 * The version byte of the serialized data selects the matching version classes:
			 * 1 is 10.0, 2 and 3 are 10.1 or 10.2, anything else is 10.3 or later. Older versions
			 * are converted to the current span.
			 */

			if (serializedData == null)
			{
				return null;
			}

			var status = SerializeStatus.OK;
			OtdrSpan containerSpan = null;

			// The byte is only peeked here. The chosen Unpack overload reads the whole array again
			// from its start, version byte included.
			var serializeVersion = serializedData[1];  // see if there is a version number
			switch (serializeVersion)
			{
				case 1:
					containerSpan = ConvertSpan10_0(Unpack(serializedData, () => new OtdrSpan10_0(), ref status, "10.0"));
					break;
				case 2:
				case 3:
					containerSpan = ConvertSpan10_1(Unpack(serializedData, () => new OtdrSpan10_1(), ref status, "10.1 or 10.2"));
					break;
				default:
					// The current format needs only a cast; an object of another type would become
					// null.
					containerSpan = Unpack(serializedData, () => new OtdrSpan(), ref status, "10.3 or later") as OtdrSpan;
					break;
			}

			// The status is shared by ref with the helper, so a failed read there makes this
			// method return null.
			if (status != SerializeStatus.OK)
			{
				return null;
			}
			
			return containerSpan;
		}


		private static OtdrSerializer Unpack(byte[] serializedData, OtdrSerializer.CreateSerializerObject createSpan, ref SerializeStatus status, string linkwareVersion)
		{
			/*
			 * helper function to attempt to unpack data from specific version OtdrSpan obejcts
			 */

			if (serializedData == null)
			{
				return null;
			}

			using (MemoryStream stream = new MemoryStream(serializedData))
			{
				using (var reader = new BinaryReader(stream))
				{
					try
					{
						OtdrSerializer serializer = null;

						// The object starts as null and is filled from the stream, with createSpan
						// passed as the factory for the version-specific class.
						OtdrSerializer.PackUnpack(ref serializer, ref status, createSpan, null, reader, "Otdr Span");
						if (status == SerializeStatus.OK)
						{
							return serializer;
						}
						// A non-OK status without an exception is logged here. In the catch below,
						// the status at that moment is logged together with the exception.
						LogError(status, null, linkwareVersion);
						return null;
					}
					catch (System.Exception e)
					{
						LogError(status, e, linkwareVersion);
						return null;
					}
				}
			}
		}


		/// <summary>
		/// End1 is handled before End2. For each end that is present, its location is set and then
		/// saved, and only then are its measurements attached.
		/// </summary>
		private static OtdrSpan ConvertSpan10_0(OtdrSerializer serializedSpan)
		{
			/*
			 * version 10.0 span - need to convert from O1 and O2 per span to combined
			 */

			var versionSpan = serializedSpan as OtdrSpan10_0;
			if (versionSpan != null)
			{
				OtdrSpan span = new OtdrSpan();

				if (versionSpan.SpanEnd1 != null)
				{
					var location = ConvertSpanLocation10_0(versionSpan.SpanEnd1.Location, FiberEnd.End1);
					span.SetLocation(location);

					span.Save();	// version before 10.2 did not have rehouse, so always "saved"

					if (versionSpan.SpanEnd1.SpanMeasurementsByWavelength != null)
					{
						var measurements = ConvertMeasurments10_0(versionSpan.SpanEnd1.SpanMeasurementsByWavelength, FiberEnd.End1);
						span.SetSpanMeasurements(measurements, FiberEnd.End1);
					}
				}

				if (versionSpan.SpanEnd2 != null)
				{
					var location = ConvertSpanLocation10_0(versionSpan.SpanEnd2.Location, FiberEnd.End2);
					span.SetLocation(location);

					span.Save();	// version before 10.2 did not have rehouse, so always "saved"

					if (versionSpan.SpanEnd2.SpanMeasurementsByWavelength != null)
					{
						var measurements = ConvertMeasurments10_0(versionSpan.SpanEnd2.SpanMeasurementsByWavelength, FiberEnd.End2);
						span.SetSpanMeasurements(measurements, FiberEnd.End2);
					}
				}
				return span;
			}
			return null;
		}


		private static OtdrSpan ConvertSpan10_1(OtdrSerializer spanSerialized)
		{
			/*
			 * version 10.1 span - convert from O1 and O2 measurmenmts to combined
			 */
			var span10_1 = spanSerialized as OtdrSpan10_1;
			if (span10_1 == null)
			{
				return null;
			}

			OtdrSpan span = new OtdrSpan();

			if (span10_1.Location != null)
			{
				span.SetLocation(span10_1.Location.Clone());
				span.Save();  // prior to 10.2 all spans were saved anyway
			}

			// The 10.1 format keeps one measurement list tagged by end. It is split into an End1
			// list and an End2 list, and an end with no matching entries gets no
			// SetSpanMeasurements call.
			if (span10_1.WavelengthMsmts != null)
			{
				var measEnd1 = ConvertMeasurments10_1(span10_1.WavelengthMsmts, FiberEnd.End1);
				var measEnd2 = ConvertMeasurments10_1(span10_1.WavelengthMsmts, FiberEnd.End2);
				if (measEnd1 != null && measEnd1.Count > 0)
				{
					span.SetSpanMeasurements(measEnd1, FiberEnd.End1);
				}
				if (measEnd2 != null && measEnd2.Count > 0)
				{
					span.SetSpanMeasurements(measEnd2, FiberEnd.End2);
				}
			}

			return span;
		}

		/// <summary>
		/// Builds one log line from the version label, a text for the status and, if present, the
		/// exception.
		/// </summary>
		private static void LogError(SerializeStatus status, System.Exception e, string linkwareVersion)
		{
			string message = string.Format("Error while deserializing a LinkWare version {0} OtdrSpan: ", linkwareVersion);
			string serrStatus = "";
			switch (status)
			{
				case SerializeStatus.BadResult:
					serrStatus = "Invalid Serialized Span";  break;
				case SerializeStatus.InternalError:
					serrStatus = "Internal Error"; break;
				case SerializeStatus.StreamError:
					serrStatus = "Stream Error"; break;
				case SerializeStatus.UnrecognizedVersion:
					serrStatus = "Unrecognized Error"; break;
			}
			// An OK status, or any status not listed above, with no exception logs nothing.
			if (serrStatus == "" && e == null)
			{
				return;  // No errors
			}
			if (e != null)
			{
				serrStatus += string.Format(" [Exception: {0}]", e.ToString());
			}
			message += serrStatus;
			Log.ErrMsg(message);
		}


		private static OtdrSpanLocation ConvertSpanLocation10_0(OtdrSpanLocation10_0 loc10_0, FiberEnd end)
		{
			/*
			 * for 10.0 version
			 */
			if (loc10_0 == null)
			{
				return null;
			}
			// A missing start or stop marker leaves that bound null. The MeasParam objects are
			// taken from the markers by plain assignment, without cloning.
			OtdrSpanLocation location = new OtdrSpanLocation();
			location.End = end;
			if (loc10_0.StartLocation != null)
			{
				location.Start = loc10_0.StartLocation.Location;
			}
			if (loc10_0.StopLocation != null)
			{
				location.Stop = loc10_0.StopLocation.Location;
			}
			return location;
		}

		private static List<OtdrSpanMeasurements> ConvertMeasurments10_0(List<OtdrSpanMeasurements10_0> measurements10_0, FiberEnd end)
		{
			/*
			 * For 10.0 versions -- all measurements get the given end
			 */

			if (measurements10_0 == null || measurements10_0.Count == 0)
			{
				// Null or empty input gives null rather than an empty list.
				return null;
			}

			var measurements = new List<OtdrSpanMeasurements>();

			foreach (var spanMeasurement in measurements10_0)
			{
				// Entries whose SpanMeasurements is null are skipped, so the result can be shorter
				// than the input.
				if (spanMeasurement.SpanMeasurements != null)
				{
					OtdrSpanMeasurements onewave = new OtdrSpanMeasurements();
					onewave.End = end;
					// In the 10.0 format the wavelength sits inside OtdrOverallResults and is cast
					// to int here. Every measurement value is cloned.
					onewave.Wavelength = (int)spanMeasurement.SpanMeasurements.Wavelength;
					onewave.Length = MeasParam.Clone(spanMeasurement.SpanMeasurements.Length);
					onewave.Loss = MeasParam.Clone(spanMeasurement.SpanMeasurements.Loss);
					onewave.Orl = MeasParam.Clone(spanMeasurement.SpanMeasurements.Orl);
					onewave.AttnCoeff = MeasParam.Clone(spanMeasurement.SpanMeasurements.AttnCoeff);
					measurements.Add(onewave);
				}
			}
			return measurements;
		}

		private static List<OtdrSpanMeasurements> ConvertMeasurments10_1(List<OtdrSpanMeasurements10_1> measurements10_1, FiberEnd end)
		{
			/*
			 * For 10.1 versions -- only the measurements of the given end are taken
			 */
			if (measurements10_1 == null || measurements10_1.Count == 0)
			{
				return null;
			}

			var measurements = new List<OtdrSpanMeasurements>();

			foreach (var spanMeasurement10_1 in measurements10_1)
			{
				// Entries for the other end, or with no SpanMeasurements, are skipped. This is why
				// the result can be an empty list, which ConvertSpan10_1 checks with Count.
				if (spanMeasurement10_1.SpanMeasurements != null && spanMeasurement10_1.End == end)
				{
					OtdrSpanMeasurements onewave = new OtdrSpanMeasurements();
					onewave.End = end;
					onewave.Wavelength = spanMeasurement10_1.Wavelength;
					onewave.Length = MeasParam.Clone(spanMeasurement10_1.SpanMeasurements.Length);
					onewave.Loss = MeasParam.Clone(spanMeasurement10_1.SpanMeasurements.Loss);
					onewave.Orl = MeasParam.Clone(spanMeasurement10_1.SpanMeasurements.Orl);
					onewave.AttnCoeff = MeasParam.Clone(spanMeasurement10_1.SpanMeasurements.AttnCoeff);
					measurements.Add(onewave);
				}
			}
			return measurements;
		}
	}
}
