/*
 * Builds a binary Bellcore-format trace file, or a readable text dump of the same content, for one
 * wavelength of an OTDR test. BellcoreOutput pulls values from the plot data, test record and
 * result test into one section object per part of the file. BellcoreModel collects those sections,
 * and FinalizeData serializes them to size the map section and compute a 16-bit CRC over
 * everything. Each section derives from BellcoreBase, which holds a temporary binary writer during
 * Serialize and a text writer during OutputText, so each section only lists its fields in order.
 * The model must be finalized before Serialize or OutputText, because both read the map and
 * checksum that FinalizeData creates.
 */
namespace LinkWare
{
    using System;
    using System.IO;
    using TesterInterfaceBase;





    /// <summary>
    /// Converts one wavelength, chosen by index, of a test's plot and result data into a
    /// BellcoreModel and writes it as bytes or as text. Each public write call rebuilds the model
    /// from scratch.
    /// </summary>
    public class BellcoreOutput
    {
        
        /// <summary>
        /// Keeps references to the sources without validating them. Any of them may be null; in
        /// that case LoadData stops before any loader runs and the write methods produce nothing.
        /// </summary>
        public BellcoreOutput(OtdrPlotData plotData, TestRecord testRecord, ResultTest resTest, 
                              int waveLenIndex)
        {
            m_plotData = plotData;
            m_testRec = testRecord;
            m_resTest = resTest;
            m_wlIdx = waveLenIndex;

            // The refraction index for this wavelength is cached because LoadEvent needs it for
            // every event location. It falls back to 0 when any link in the chain is missing.
            m_ir = m_resTest?.Brief?.MetaData?.CableInfo?.GetIndexOfRefraction(m_wlIdx) ?? 0F;
        }


        /// <summary>In order to accomodate both text file output and writing out the binary content,
        /// data used is loaded into a structured format.
        /// Use with caution, doesn't check if called more than once.
        /// </summary>
        private BellcoreModel LoadData()
        {
            // Any missing source ends the build here, so WriteFile returns false and WriteTextFile
            // writes nothing.
            if (m_testRec == null || m_plotData == null || m_resTest == null) return null;

            // The loaders run in the order of this initializer. The general, fixed and event
            // loaders return null when their inputs are incomplete, and the data point loader
            // returns null when no series matches the wavelength.
            var bcModel = new BellcoreModel
            {
                generalData = LoadGeneralParams(),
                supportData = LoadSupportParams(),
                fixedData = LoadFixedParams(),
                eventData = LoadEvents(),
                linkData = LoadLinkParams(),
                dataPoints = LoadDataPoints()
            };
            // FinalizeData leaves map and checkSum null when any section is null. This is how a
            // failed loader turns into a null model here.
            bcModel.FinalizeData();
            if (bcModel.map == null || bcModel.checkSum == null) return null;

            return bcModel;
        }


        public void WriteTextFile(StreamWriter writer)
        {
            var model = LoadData();
            model?.OutputText(writer);
        }

        public bool WriteFile(FileStream fs)
        {
            // Builds a fresh model. The bytes are written at the stream's current position, and
            // the stream is neither flushed nor closed here.
            var model = LoadData();
            if (model != null)
            {
                byte[] data = model.Serialize();
                fs.Write(data, 0, data.Length);
                
                return true;
            }
            return false;
        }


        /// <summary>
        /// Fills the general section from the test record metadata, the result's cable info and the
        /// wavelength's series parameters. Returns null if any of the three is missing.
        /// </summary>
        private BellcoreGeneralParams LoadGeneralParams()
        {
            var meta = m_testRec?.GetMetaData();
            var brief = m_resTest?.Brief;
            var bMeta = brief?.MetaData;
            var series = m_plotData[m_wlIdx];
            var p = series?.Params;

            // The wavelength goes in through the constructor so that the fiber code can be derived
            // from it there.
            var data = new BellcoreGeneralParams(m_plotData?.GetWavelength(m_wlIdx) ?? 0F);
            if (meta == null || bMeta == null || p == null) return null;

            data.cableId = meta.GetCableID();
            data.end1Name = bMeta.CableInfo.End1Name;
            data.end2Name = bMeta.CableInfo.End2Name;
            data.cableType = bMeta.CableInfo.CableType;
            data.userOffset = p.GetValue(KeyUserOffset, 0);
            data.operatorName = meta.Operator;
            
            return data;
        }

        /// <summary>
        /// Always returns a section, even without tester metadata. In that case only the section
        /// name and company are set, and each remaining string serializes as a single null byte.
        /// </summary>
        private BellcoreSupportParams LoadSupportParams()
        {
            var supParams = new BellcoreSupportParams();
            if (m_resTest?.Brief?.MetaData?.Tester1 != null)
            {
                var tester = m_resTest.Brief.MetaData.Tester1;
                supParams.model = EnumString.Text(tester.ModelID);
                supParams.modelSerialNumber = tester.TesterSerialNumber;
                supParams.module = tester.ModuleName;
                supParams.moduleSerialNumber = tester.ModuleSerialNumber;
                supParams.softwareVersion = tester.TesterSoftwareVersion;
            }
            return supParams;
        }

        /// <summary>
        /// Copies acquisition settings from the series parameters into the fixed section, and
        /// returns null when brief, metadata or parameters are missing. Fields not assigned here
        /// keep their constructor values or zero.
        /// </summary>
        private BellcoreFixedParams LoadFixedParams()
        {
            var brief = m_resTest?.Brief;
            var bMeta = brief?.MetaData;
            var series = m_plotData[m_wlIdx];
            var p = series?.Params;

            if(brief == null || bMeta == null || p == null || m_plotData == null) return null;

            // groupIofR turns the index into an integer by scaling and truncating. For example, an
            // index of 1.4682 gives about 146820.
            var data = new BellcoreFixedParams(bMeta.TestTime, m_plotData.GetWavelength(m_wlIdx))
            {
                pulseWidth = (short)p.GetValue(KeyPulseWidth, 0),
                dataSpacing = p.GetValue(KeyDataSpacing, 0),
                numberPulseWidthPts = p.GetValue(KeyDataPoints, 0),
                groupIofR = (uint)(bMeta.CableInfo.GetIndexOfRefraction(m_wlIdx) * 100000),
                backscatterCoeff = (short)-p.GetValue(KeyRayleighCoeff, 0),
                averagesCount = p.GetValue(KeyAverageSamples, 0),
                acquisitionRange = p.GetValue(KeyRange, 0),
                noiseFloor = (short)p.GetValue(KeyNoiseFloor, 0),
                lossThresh = (short)p.GetValue(KeyLossThresh, 0),
                reflectThresh = (short)p.GetValue(KeyReflectThresh, 0),
                endThresh = (short)p.GetValue(KeyEndThresh, 0),

                };

            return data;
        }
        
        /// <summary>
        /// Builds the key-event section: one entry per event in the wavelength's event table, plus
        /// the end-to-end loss and ORL scaled by 1000, with markers taken from the series
        /// parameters. The cast to OtdrTest throws if the result test is a different non-null type.
        /// </summary>
        private BellcoreEvents LoadEvents()
        {
            var reader = (OtdrTest)m_resTest;
            var otdrData = reader?.GetWavelengthData(m_wlIdx);
            var series = m_plotData[m_wlIdx];
            var p = series?.Params;

            if (reader == null || otdrData == null || p == null) return null;

            // The count is a short because the section writes it as a 2-byte field. The events
            // array is sized from this count.
            short count = (short)otdrData.EventTable.Count;
            var evts = new BellcoreEvents(count)
            {
                eventCount = count
            };
            for (short i=0; i<count; i++)
            {
                // Event numbers start at 1, while the table index starts at 0.
                evts.events[i] = LoadEvent(otdrData.EventTable[i], (short)(i+1));
            }
            // Loss stays 0 when the overall loss, its measured parameter or a non-NaN value is
            // missing.
            int loss = 0;
            var overallLoss = otdrData.OverallLoss;
            MeasParam param = null; 
            if (overallLoss != null)
            { 
                param = overallLoss.Measured;
                if (param != null)
                {
                    var pVal = param.Value;
                    if (!Double.IsNaN(pVal))
                    {
                        // Scaled by 1000 and rounded by adding 0.5 before truncation. For example,
                        // 3.4567 becomes 3456.7 + 0.5 = 3457.2, stored as 3457.
                        pVal *= 1000.0;
                        loss = (int)(pVal + 0.5F);
                    }
                }
            }
            evts.e2eLoss = loss;

            // The same start and end markers are reused for both the end-to-end loss and the ORL
            // below.
            int sMarker = p.GetValue(KeyE2eStart, 0);
            int eMarker = p.GetValue(KeyE2eEnd, 0);
            evts.e2eLossStartMarker = sMarker;
            evts.e2eLossEndMarker = eMarker;

            // ORL
            ushort orl = 0;
            // ORL goes through the same NaN check and ×1000 rounding as the loss, but lands in an
            // unsigned 16-bit field.
            var spec = otdrData.Orl;
            if (spec != null)
            {
                param = spec.Measured;
                if (param != null)
                {
                    var pVal = param.Value;
                    if (!Double.IsNaN(pVal))
                    {
                        pVal *= 1000.0;
                        orl = (ushort)(pVal + 0.5F);
                    }
                }
            }
            evts.orl = orl;
            evts.orlStartMarker = sMarker;
            evts.orlEndMarker = eMarker;

            return evts;
        }

        /// <summary>
        /// Converts one analyzed event into its Bellcore record. When the event has no location,
        /// only the event number is set and every other field keeps its default. eventType and
        /// lossMsmtTechnique then stay null, and each serializes as one null byte.
        /// </summary>
        private BellcoreEvent LoadEvent(OtdrEvent evt, short evntNumber)
        {
            BellcoreEvent bcEvt = new BellcoreEvent();

            bcEvt.eventNumber = evntNumber;

            // eventLocation
            MeasParam param = evt.Location;
            if (param != null)
            {
                double pVal = param.Value;
                // The location in metres becomes one-way travel time. Light speed divided by the
                // index gives the speed in the fibre, and distance over speed gives seconds, then
                // nanoseconds, then tenths. For example, 1000 m at index 1.5 gives 2.0e8 m/s,
                // 5.0e-6 s and 5000 ns, stored as 50000. With an index of 0 the speed is infinite,
                // and a finite location comes out as 0.
                double metersPerSec = 3.0e8 / m_ir;
                double locationNs = pVal / metersPerSec;
                locationNs /= 1.0e-9;
                // return in 10ths of a nanosecond
                locationNs *= 10.0;
                // Adding 0.5 before the unsigned cast rounds a positive time to the nearest tenth
                // of a nanosecond.
                bcEvt.eventLocation = (uint)(locationNs + 0.5);


                // attenCoeff
                short attenCoeff = 0;
                var attenSpec = evt.AttenCoeff;
                if (attenSpec != null)
                {
                    param = attenSpec.Measured;
                    if (param != null)
                    {
                        pVal = param.Value;
                        if (!double.IsNaN(pVal))
                        {
                            pVal *= 1000.0;
                            attenCoeff = (short)(pVal + 0.5F);
                        }
                    }
                }
                bcEvt.attenCoeff = attenCoeff;

                // loss
                short loss = 0;
                var lossSpec = evt.Loss;
                if (lossSpec != null)
                {
                    param = lossSpec.Measured;
                    if (param != null)
                    {
                        pVal = param.Value;
                        if (!Double.IsNaN(pVal))
                        {
                            pVal *= 1000.0;
                            loss = (short)(pVal + 0.5F);
                        }
                    }
                }
                bcEvt.loss = loss;

                // reflectance
                int refl = 0;
                var reflSpec = evt.Reflectance;
                if (reflSpec != null)
                {
                    param = reflSpec.Measured;
                    if (param != null)
                    {
                        pVal = param.Value;
                        if (!Double.IsNaN(pVal))
                        {
                            pVal *= 1000.0;
                            refl = (int)(pVal + 0.5F);
                        }
                    }
                }
                bcEvt.reflectance = refl;

                // The type code is built from three parts: a digit for the event class, a letter
                // for the end status, and a fixed 9999 suffix.
                string type = "";
                OtdrEvent.EventType evtType = evt.Type;
                switch (evtType)
                {
                    // Loss, splice and bend events are class 1, or class 2 when clipped. Every
                    // other event type is class 0.
                    case OtdrEvent.EventType.Loss:
                    case OtdrEvent.EventType.Splice:
                    case OtdrEvent.EventType.Bend:
                        if (evt.Clipped)
                        {
                            type = "2";
                        }
                        else
                        {
                            type = "1";
                        }
                        break;
                    default:
                        type = "0";
                        break;
                }

                // A missing end takes precedence over the event type, so an end event flagged
                // EndNotFound gets O rather than E. For example, a clipped splice that is not an
                // end yields 2F9999, and a normal end event yields 0E9999.
                if (evt.EndNotFound)
                {
                    type += "O";
                }
                else if (evtType == OtdrEvent.EventType.End ||
                         evtType == OtdrEvent.EventType.Gainer)
                {
                    type += "E";
                }
                else
                {
                    type += "F";
                }

                type += "9999";
                bcEvt.eventType = type;

                // Every located event reports the LS technique. The section writes it without a
                // terminator, as two bytes.
                bcEvt.lossMsmtTechnique = "LS";

                // All five loss markers are set to the event's own location.
                bcEvt.lossMarker1 = bcEvt.eventLocation;
                bcEvt.lossMarker2 = bcEvt.eventLocation;
                bcEvt.lossMarker3 = bcEvt.eventLocation;
                bcEvt.lossMarker4 = bcEvt.eventLocation;
                bcEvt.lossMarker5 = bcEvt.eventLocation;
            }
            return bcEvt;
        }

        /// <summary>
        /// Always returns a link section that carries no landmarks.
        /// </summary>
        private BellcoreLinkParams LoadLinkParams()
        {
            var data = new BellcoreLinkParams();
            return data;
        }

        /// <summary>
        /// Looks the series up by wavelength value through GetSeriesBellcore, not by index. It
        /// returns null when no series exists, which later makes the whole model null.
        /// </summary>
        private BellcoreDataPoints LoadDataPoints()
        {
            float wl = m_plotData.GetWavelength(m_wlIdx);
            SeriesMeasurement series = m_plotData.GetSeriesBellcore(wl);
            if (series == null) return null;

            var data = new BellcoreDataPoints(series.Count);
            for (int i=0; i<series.Count; i++)
            {
                // Each Y value is rounded, shifted up by 10000 and capped at 65535 so it fits a
                // 16-bit point. For example, 2345.6 rounds to 2346 and is stored as 12346; any sum
                // above 65535 is stored as 65535.
                uint y = (uint)(series.GetY(i) + 0.5F);
                y += 10000;
                if (y > UInt16.MaxValue) y = UInt16.MaxValue;
                ushort pt = (ushort)y;
                data.dataPoints[i] = pt;
            }
            return data;
        }

        // keys into the series parameter collection
        private const int KeyUserOffset = 8;
        private const int KeyE2eStart = 8;
        private const int KeyE2eEnd = 9;
        private const int KeyPulseWidth = 10;
        private const int KeyDataSpacing = 11;
        private const int KeyDataPoints = 12;
        private const int KeyRayleighCoeff = 13;
        private const int KeyAverageSamples = 14;
        private const int KeyRange = 15;
        private const int KeyNoiseFloor = 16;
        private const int KeyLossThresh = 17;
        private const int KeyReflectThresh = 18;
        private const int KeyEndThresh = 19;

        /// <summary>
        /// These sources are captured by the constructor and only read by the loaders.
        /// </summary>
        private OtdrPlotData m_plotData;
        private TestRecord m_testRec;
        private ResultTest m_resTest;
        /// <summary>
        /// The wavelength index is used both to index the plot data and to look up
        /// wavelength-specific cable and event data.
        /// </summary>
        private int m_wlIdx;
        /// <summary>
        /// The group refraction index for the selected wavelength, or 0 when the cable info was
        /// unavailable.
        /// </summary>
        private double m_ir;

        // file version numbers.
        public enum BCOR_VER
        {
            /// <summary>
            /// Every section version is 200, the same value hard-coded in the section map and
            /// header constructors.
            /// </summary>
            MAP_VER = 200,
            GPARAM_VER = 200,
            SPARAM_VER = 200,
            FPARAM_VER = 200,
            KEYEVENTS_VER = 200,
            LPARAM_VER = 200,
            DATA_VER = 200,
            LWPARAM_VER = 200,
            CSUM_VER = 200
        }

    }


    #region Data Objects
    // Data objects are initial set up to actually hold all the data necessary to write
    // the binary object.  Allows data to be calculated in advance of writing so that
    // content sizes can be determined automatically

    /// <summary>Data model for a Bellcore object
    /// </summary>
    public class BellcoreModel
    {

        /// <summary>
        /// Set by FinalizeData from the serialized section lengths. It is null until then, or when
        /// any section is missing.
        /// </summary>
        public BellcoreSectionMap map;
        public BellcoreGeneralParams generalData;
        public BellcoreSupportParams supportData;
        public BellcoreFixedParams fixedData;
        public BellcoreEvents eventData;
        public BellcoreLinkParams linkData;
        public BellcoreDataPoints dataPoints;
        /// <summary>
        /// The CRC over the map and all data sections. It is null under the same conditions as map.
        /// </summary>
        public BellcoreChecksum checkSum;


        /// <summary>Makes sure the map section length is properly set, then calculates CRC.
        /// </summary>
        public void FinalizeData()
        {
            // calculate sizes first.
            if (generalData != null && supportData != null && fixedData != null && eventData != null &&
                linkData != null && dataPoints != null)
            {
                // Each section is serialized here to learn its length and to feed the CRC.
                // Serialize later produces the bytes again, so section fields must not change in
                // between, or the map sizes and CRC would no longer match.
                byte[] gen = generalData.Serialize();
                byte[] sup = supportData.Serialize();
                byte[] fxd = fixedData.Serialize();
                byte[] evts = eventData.Serialize();
                byte[] lnk = linkData.Serialize();
                byte[] data = dataPoints.Serialize();

                // sections are fixed number but we still should calculate sizes
                map = new BellcoreSectionMap(gen.Length, sup.Length, fxd.Length, 
                                             evts.Length, lnk.Length, data.Length);

                // to calc CRC: concatentate all seriallized data in order.
                byte[] mapData = map.Serialize();

                // The CRC input is the exact byte sequence that Serialize writes, minus the
                // trailing checksum section: the map first, then the sections in file order.
                MemoryStream ms = new MemoryStream();

                ms.Write(mapData, 0, mapData.Length);
                ms.Write(gen, 0, gen.Length);
                ms.Write(sup, 0, sup.Length);
                ms.Write(fxd, 0, fxd.Length);
                ms.Write(evts, 0, evts.Length);
                ms.Write(lnk, 0, lnk.Length);
                ms.Write(data, 0, data.Length);

                byte[] totalData = ms.ToArray();

                // get CRC
                ushort crc = GenCrc(totalData);

                checkSum = new BellcoreChecksum(crc);
            }
        }

        /// <summary>
        /// Requires FinalizeData to have succeeded, since map and checkSum are dereferenced; a null
        /// section throws here. The layout is the map, then the six data sections in the order
        /// their headers appear in the map, then the checksum section.
        /// </summary>
        public byte[] Serialize()
        {
            byte[] gen = generalData.Serialize();
            byte[] sup = supportData.Serialize();
            byte[] fxd = fixedData.Serialize();
            byte[] evts = eventData.Serialize();
            byte[] lnk = linkData.Serialize();
            byte[] data = dataPoints.Serialize();
            byte[] mapData = map.Serialize();
            byte[] chkData = checkSum.Serialize();

            var ms = new MemoryStream();

            ms.Write(mapData, 0, mapData.Length);
            ms.Write(gen, 0, gen.Length);
            ms.Write(sup, 0, sup.Length);
            ms.Write(fxd, 0, fxd.Length);
            ms.Write(evts, 0, evts.Length);
            ms.Write(lnk, 0, lnk.Length);
            ms.Write(data, 0, data.Length);
            ms.Write(chkData, 0, chkData.Length);

            return ms.ToArray();
        }


        /// <summary>
        /// Writes a labeled, indented dump of every section through each section's OutputText,
        /// which points the shared helpers at this writer. map and checkSum must already exist.
        /// </summary>
        public void OutputText(StreamWriter writer)
        {
            writer.WriteLine("Bellcore File");
            writer.WriteLine("  Map: ");
            map.OutputText(writer, "    ");
            writer.WriteLine("  General Data");
            generalData.OutputText(writer, "    ");
            writer.WriteLine("  Support Data");
            supportData.OutputText(writer, "    ");
            writer.WriteLine("  Fixed Data");
            fixedData.OutputText(writer, "    ");
            writer.WriteLine("  Key Event Data");
            eventData.OutputText(writer, "   ");
            writer.WriteLine("  Link Data");
            linkData.OutputText(writer, "    ");
            writer.WriteLine("  Data Points");
            dataPoints.OutputText(writer, "    ");
            writer.WriteLine("  Check Sum");
            checkSum.OutputText(writer, "    ");
        }

        /// <summary>Generate 16 bit CCITT CRC from data provided.
        /// </summary>
        private ushort GenCrc(byte[] data)
        {
            // This is a bitwise CRC-16 with the CCITT polynomial 0x1021, processed most
            // significant bit first from a seed of 0xFFFF, with no final XOR. Null or empty input
            // returns 0 and never applies the seed.
            ushort crc = 0;
            if (data != null && data.Length > 0)
            {
                // CCITT seed
                crc = 0xFFFF;
                for (int i = 0; i < data.Length; i++)
                {
                    byte d = data[i];
                    // Each byte enters the high half of the register. Eight shifts then clock it
                    // out, XORing in the polynomial whenever the bit shifted out was 1.
                    crc ^= (ushort)(d << 8);

                    for (int j = 0; j < 8; j++)
                    {
                        if ((crc & 0x8000) != 0)
                        {
                            // CCITT's polynomial
                            crc = (ushort)((crc << 1) ^ 0x1021);
                        }
                        else
                        {
                            crc <<= 1;
                        }
                    }
                }

            }
            return crc;
        }
    }



    /// <summary>Base class used to simplify writing output.
    /// Derived classes now must implement virtual functions rather than doing 
    /// their own string and outstream reads.
    /// </summary>
    public abstract class BellcoreBase
    {

        // to be accessed by derived objects which actually
        // do the writing to the stream.
        private MemoryStream m_ms;
        /// <summary>
        /// Valid only while Serialize runs, so the Write helpers work only when called from inside
        /// SerializeData.
        /// </summary>
        private BinaryWriter m_bw;
        // to allow use of same functionss for text
        protected StreamWriter m_sw;
        /// <summary>
        /// The prefix for each text line. Every OutputText override sets it before writing, and
        /// BellcoreEvents widens it for each event.
        /// </summary>
        protected string m_indent;

        
        /// <summary>Performs seriliazation and conversion to byte array
        /// </summary>
        public byte[] Serialize()
        {
            // A new stream and writer are created on every call, so one instance can be serialized
            // repeatedly. ASCII encoding makes each char a single byte.
            using (m_ms = new MemoryStream())
            {
                using (m_bw = new BinaryWriter(m_ms, System.Text.Encoding.ASCII))
                {
                    SerializeData();
                    m_bw.Flush();
                    // ToArray is taken after Flush and before disposal, so all buffered bytes are
                    // included.
                    return m_ms.ToArray();
                }
            }
        }


        /// <summary>Tester generated files don't seem to add a null character at the end
        /// of strings that are empty.  So you end up with a file telling you the string
        /// is length 1, while listing a string of \0 at the end.  If we accept an empty string
        /// and add nothing, then length will be zero on reading and functionally identical to
        /// the tester data.
        /// So, if addNullToEnd is set to false, value string will be actually serialized as empty
        /// instead of as a null string, allowing use of length as an indicator if a string is present
        /// or not.
        /// Defaults to true, except in certain cases.
        /// </summary>
        public void Write(string value, bool addNullToEnd = true)
        {
            // Strings go out as raw characters with no length prefix, because the char-array
            // overload of BinaryWriter.Write is used. Null or empty always becomes one null byte,
            // whatever addNullToEnd says. Otherwise, false writes the characters alone (for
            // example, "EN" as 2 bytes), and true adds a terminator (for example, "Map" as 4
            // bytes).
            string toNibble = value;
            if (string.IsNullOrEmpty(value))
            {
                toNibble = "\0";
            }
            else if (addNullToEnd)
            {
                toNibble += "\0";
            }
            m_bw.Write(toNibble.ToCharArray());
        }
        /// <summary>
        /// The numeric helpers write fixed-width little-endian values: 4 bytes for uint and int, 2
        /// for ushort and short.
        /// </summary>
        public void Write(uint val)
        {
            m_bw.Write(val);
        }
        public void Write(ushort val)
        {
            m_bw.Write(val);
        }
        public void Write(int val)
        {
            m_bw.Write(val);
        }
        public void Write(short val)
        {
            m_bw.Write(val);
        }
        public void Write(BellcoreSectionHeader header)
        {
            // A header is its name with a terminator, a 2-byte version and a 4-byte size. A null
            // header writes nothing, which also shortens the map.
            if (header != null)
            {
                this.Write(header.name, true);
                Write(header.version);
                Write(header.size);
            }
        }

        /// <summary>
        /// used for text output
        /// </summary>
        public void WriteLine(string param, object value)
        {
            // A text line is skipped when no writer is attached or the label is empty. A null
            // value prints as blank.
            if (m_sw != null && !string.IsNullOrEmpty(param))
            {
                m_sw.WriteLine("{0}{1}: {2}", m_indent, param, value);
            }
        }

        /// <summary>
        /// Prints a header as a title line, followed by indented version and size lines.
        /// </summary>
        public void WriteHeaderLines(BellcoreSectionHeader header)
        {
            WriteLine(header.name + " section header", " ");
            WriteLine("  version", header.version);
            WriteLine("  size", header.size);
        }

        /// <summary>Force subclasses to use function names for output rather than write
        /// directly to the binary writer.
        /// </summary>
        protected abstract void SerializeData();


        /// <summary>
        /// Each override attaches the writer and indent before printing, so the WriteLine helpers
        /// know where to write.
        /// </summary>
        public abstract void OutputText(StreamWriter writer, string indent);

    }




    /// <summary>
    /// Structure used to specify the available sections in the Bellcore file.
    /// </summary>
    public class BellcoreSectionHeader
    {
        public string name;
        public ushort version;
        /// <summary>
        /// The byte length of the named section, as serialized.
        /// </summary>
        public uint size;

        public BellcoreSectionHeader(string _name, ushort _ver, uint _size)
        {
            this.name = _name;
            this.version = _ver;
            this.size = _size;
        }
    }


    /// <summary>
    /// Serialized goes in order of the Bellcore structure
    /// </summary>
    public class BellcoreSectionMap : BellcoreBase
    {
        public string sectionName;  // "Map"
        public ushort version;      // 200
        public uint size;           // length in bytes
        public ushort sectionsCount;

        public BellcoreSectionHeader genParamsHeader;
        public BellcoreSectionHeader supParamsHeader;
        public BellcoreSectionHeader fxdParamsHeader;
        public BellcoreSectionHeader keyEventsHeader;
        public BellcoreSectionHeader lnkParamsHeader;
        public BellcoreSectionHeader dataPtsHeader;
        public uint checkSumSize;
        public BellcoreSectionHeader checkSumHeader;


        /// <summary>
        /// Builds the map from the six section lengths, then serializes itself to learn its own
        /// size. The size field is still 0 during that pass, but a uint always takes 4 bytes, so
        /// the measured length equals the final one. With these names the total is 12 bytes of the
        /// map's own fields, plus 16 for each of the five nine-letter headers, 14 for DataPts and
        /// 12 for Cksum: 118 bytes in all.
        /// </summary>
        public BellcoreSectionMap(int genLength, int supLength, int fxdLength, int keyLength, int lnkLength, int dataLength)
        {
            this.sectionName = "Map";
            this.version = 200;
            this.sectionsCount = 8;
            this.genParamsHeader = new BellcoreSectionHeader("GenParams", 200, (uint)genLength);
            this.supParamsHeader = new BellcoreSectionHeader("SupParams", 200, (uint)supLength);
            this.fxdParamsHeader = new BellcoreSectionHeader("FxdParams", 200, (uint)fxdLength);
            this.keyEventsHeader = new BellcoreSectionHeader("KeyEvents", 200, (uint)keyLength);
            this.lnkParamsHeader = new BellcoreSectionHeader("LnkParams", 200, (uint)lnkLength);
            this.dataPtsHeader = new BellcoreSectionHeader("DataPts", 200, (uint)dataLength);
            // The checksum section length is a fixed value here, not measured from a serialized
            // checksum.
            this.checkSumSize = 8;
            this.checkSumHeader = new BellcoreSectionHeader("Cksum", 200, this.checkSumSize);

            var bytes = this.Serialize();
            this.size = (uint)(bytes?.Length ?? 0);
        }

        /// <summary>
        /// This field order is the on-disk order of the map: its own name, version, size and count,
        /// then the headers in the same order the model writes the sections.
        /// </summary>
        protected override void SerializeData()
        {
            this.Write(sectionName, true);
            Write(version);
            Write(size);
            Write(sectionsCount);
            
            Write(genParamsHeader);
            Write(supParamsHeader);
            Write(fxdParamsHeader);
            Write(keyEventsHeader);
            Write(lnkParamsHeader);
            Write(dataPtsHeader);
            Write(checkSumHeader);
        }

        public override void OutputText(StreamWriter writer, string indent)
        {
            m_sw = writer;
            m_indent = indent;
            WriteLine("name", this.sectionName);
            WriteLine("version", this.version);
            WriteLine("size", this.size);
            WriteLine("sections", this.sectionsCount);
            WriteHeaderLines(this.genParamsHeader);
            WriteHeaderLines(this.supParamsHeader);
            WriteHeaderLines(this.fxdParamsHeader);
            WriteHeaderLines(this.keyEventsHeader);
            WriteHeaderLines(this.lnkParamsHeader);
            WriteHeaderLines(this.dataPtsHeader);
            WriteHeaderLines(this.checkSumHeader);
        }
    }

    /// <summary>
    /// This section contains general parameters that are relevant to most OTDRs. 
    /// If this specification is found to be insufficient for a particular OTDR, then a new parameter section may be defined.
    /// </summary>
    public class BellcoreGeneralParams : BellcoreBase
    {

        public string name;
        public string language;     // "EN" assume
        public string cableId;
        public string fiberId;
        public ushort fiberCode;    // 651 for 850/1300nm, otherwise 652
        public ushort wavelength;
        public string end1Name;
        public string end2Name;
        public string cableType;
        public string currentDataFlag; // "BC" assume
        public int userOffset;
        /// <summary>
        /// Not set by LoadGeneralParams, so it serializes as 0 there.
        /// </summary>
        public int offsetDistance;
        public string operatorName;
        public string comment;



        /// <summary>
        /// Sets the fixed strings and derives the wavelength and fiber code. The float wavelength
        /// is truncated, so 1310.0 becomes 1310 and 1309.9 becomes 1309. Only a truncated value of
        /// exactly 850 or 1300 gives code 651.
        /// </summary>
        public BellcoreGeneralParams(float _wavelength)
        {
            this.name = "GenParams";
            this.language = "EN";
            this.currentDataFlag = "BC";

            this.wavelength = (ushort)_wavelength;

            this.fiberCode = (this.wavelength == 850 || this.wavelength == 1300) ? (ushort)651 : (ushort)652;
        }

        

        /// <summary>
        /// The language and current-data flag are written as bare two-character codes, while every
        /// other string carries a null terminator. Unset strings such as fiberId and comment
        /// serialize as one null byte.
        /// </summary>
        protected override void SerializeData()
        {
            Write(name, true);
            Write(language, false);     // another short length
            Write(cableId, true);
            Write(fiberId, true);
            Write(fiberCode);
            Write(wavelength);
            Write(end1Name, true);
            Write(end2Name, true);
            Write(cableType, true);
            Write(currentDataFlag, false);     // another short length
            Write(userOffset);
            Write(offsetDistance);
            Write(operatorName, true);
            Write(comment, true);
        }
        
        public override void OutputText(StreamWriter writer, string indent)
        {
            m_sw = writer;
            m_indent = indent;
            WriteLine("name", this.name);
            WriteLine("language", this.language);
            WriteLine("cableId", this.cableId);
            WriteLine("fiberId", this.fiberId);
            WriteLine("fiberCode", this.fiberCode);
            WriteLine("wavelength", this.wavelength);
            WriteLine("end1Name", this.end1Name);
            WriteLine("end2Name", this.end2Name);
            WriteLine("cableType", this.cableType);
            WriteLine("currentDataFlag", this.currentDataFlag);
            WriteLine("userOffset", this.userOffset);
            WriteLine("offsetDistance", this.offsetDistance);
            WriteLine("operatorName", this.operatorName);
            WriteLine("comment", this.comment);
        }
    }


    // This section contains the information about the test set and its operating environment.
    public class BellcoreSupportParams : BellcoreBase
    {
        
        public string sectionName;      // SupParams
        public string company;
        public string model;
        public string modelSerialNumber;
        public string module;
        public string moduleSerialNumber;
        public string softwareVersion;
        public string extra;


        /// <summary>
        /// Only the section name and the fixed company string are preset; LoadSupportParams fills
        /// the tester fields.
        /// </summary>
        public BellcoreSupportParams()
        {
            this.sectionName = "SupParams";
            this.company = "Example Instruments";
        }


        /// <summary>
        /// All eight strings are null-terminated, so an unset one takes one byte.
        /// </summary>
        protected override void SerializeData()
        {
            Write(sectionName, true);
            Write(company, true);
            Write(model, true);
            Write(modelSerialNumber, true);
            Write(module, true);
            Write(moduleSerialNumber, true);
            Write(softwareVersion, true);
            Write(extra, true);
        }

        public override void OutputText(StreamWriter writer, string indent)
        {
            m_sw = writer;
            m_indent = indent;
            WriteLine("sectionName", this.sectionName);
            WriteLine("company", this.company);
            WriteLine("model", this.model);
            WriteLine("modelSerialNumber", this.modelSerialNumber);
            WriteLine("module", this.module);
            WriteLine("moduleSerialNumber", this.moduleSerialNumber);
            WriteLine("softwareVersion", this.softwareVersion);
            WriteLine("extra", this.extra);
        }
    }


    /// <summary>
    /// This is where the data acquisition parameters are stored
    /// </summary>
    public class BellcoreFixedParams : BellcoreBase
    {
        public string sectionName;      // FxdParams
        public uint testDateTime;       // in seconds since 00:00:00 1 Jan 1970, GMT
        public string lengthUnits;      // "km"
        
        public ushort wavelength;       // in 10ths of a nm
        public uint acquisitionOffset;
        public uint acquisitionOffsetDistance;
        public ushort pulseCount;       // just set to 1
        public short pulseWidth;        // in nsecs
        public int dataSpacing;
        public int numberPulseWidthPts; // total number of data pts
        public uint groupIofR;          // index of refraction * 100000
        public short backscatterCoeff;  // stored negated
        public int averagesCount;
        public ushort averagingTime;
        public int acquisitionRange;
        public int acquisitionRangeDistance;
        public uint frontPanelOffset;
        public short noiseFloor;
        public short noiseFloorScale;   // Always 1000
        public short powerOffset;
        public short lossThresh;
        public short reflectThresh;
        public short endThresh;
        public string traceType;        // ST assumes 
        public int windowRight;
        public int windowTop;
        public int windowLeft;
        public int windowBottom;


        /// <summary>
        /// For example, a wavelength of 1310 nm is stored as 13100. Pulse count, noise floor scale
        /// and trace type get fixed values, and every other numeric field starts at 0.
        /// </summary>
        public BellcoreFixedParams(System.DateTime _testDataTime, float _wavelength)
        {
            this.sectionName = "FxdParams";
            this.testDateTime = (uint)LwDataDate.GetSpan1970(_testDataTime);
            this.lengthUnits = "km";
            this.wavelength = (ushort)(_wavelength * 10);   // should already be rounded.
            this.pulseCount = 1;
            this.noiseFloorScale = 1000;

            this.traceType = "ST";
        }


        /// <summary>
        /// The length units go out as a bare two-byte code, while the trace type keeps its
        /// terminator. The rest are fixed-width numbers in this exact order.
        /// </summary>
        protected override void SerializeData()
        {
            Write(sectionName, true);
            Write(testDateTime);
            Write(lengthUnits, false);      // another short-length
            
            Write(wavelength);
            Write(acquisitionOffset);
            Write(acquisitionOffsetDistance);
            Write(pulseCount);
            Write(pulseWidth);
            Write(dataSpacing);
            Write(numberPulseWidthPts);
            Write(groupIofR);
            Write(backscatterCoeff);
            Write(averagesCount);
            Write(averagingTime);
            Write(acquisitionRange);
            Write(acquisitionRangeDistance);
            Write(frontPanelOffset);
            Write(noiseFloor);
            Write(noiseFloorScale);
            Write(powerOffset);
            Write(lossThresh);
            Write(reflectThresh);
            Write(endThresh);
            Write(traceType, true);
            Write(windowRight);
            Write(windowTop);
            Write(windowLeft);
            Write(windowBottom);
        }

        public override void OutputText(StreamWriter writer, string indent)
        {
            m_sw = writer;
            m_indent = indent;
            WriteLine("sectionName", this.sectionName);
            WriteLine("testDateTime", this.testDateTime);
            WriteLine("lengthUnits", this.lengthUnits);
            WriteLine("wavelength", this.wavelength);
            WriteLine("acquisitionOffset", this.acquisitionOffset);
            WriteLine("acquisitionOffsetDistance", this.acquisitionOffsetDistance);
            WriteLine("pulseCount", this.pulseCount);
            WriteLine("pulseWidth", this.pulseWidth);
            WriteLine("dataSpacing", this.dataSpacing);
            WriteLine("numberPulseWidthPts", this.numberPulseWidthPts);
            WriteLine("groupIofR", this.groupIofR);
            WriteLine("backscatterCoeff", this.backscatterCoeff);
            WriteLine("averagesCount", this.averagesCount);
            WriteLine("averagingTime", this.averagingTime);
            WriteLine("acquisitionRange", this.acquisitionRange);
            WriteLine("acquisitionRangeDistance", this.acquisitionRangeDistance);
            WriteLine("frontPanelOffset", this.frontPanelOffset);
            WriteLine("noiseFloor", this.noiseFloor);
            WriteLine("noiseFloorScale", this.noiseFloorScale);
            WriteLine("powerOffset", this.powerOffset);
            WriteLine("lossThreshold", this.lossThresh);
            WriteLine("reflectanceThreshold", this.reflectThresh);
            WriteLine("endThreshold", this.endThresh);
            WriteLine("traceType", this.traceType);
            WriteLine("windowRight", this.windowRight);
            WriteLine("windowTop", this.windowTop);
            WriteLine("windowLeft", this.windowLeft);
            WriteLine("windowBottom", this.windowBottom);
        }
    }


    /// <summary>
    /// This is the analyzed section of the fiber testing
    /// </summary>
    public class BellcoreEvents : BellcoreBase
    {
        public string sectionName;
        public short eventCount;
        public BellcoreEvent[] events;
        public int e2eLoss;
        public int e2eLossStartMarker;
        public int e2eLossEndMarker;
        public ushort orl;
        public int orlStartMarker;
        public int orlEndMarker;

        /// <summary>
        /// The events array has exactly evntCount slots, all null until LoadEvents fills them.
        /// Serialization dereferences every slot.
        /// </summary>
        public BellcoreEvents(short evntCount)
        {
            this.sectionName = "KeyEvents";
            this.eventCount = evntCount;
            this.events = new BellcoreEvent[this.eventCount];
        }


        /// <summary>
        /// Each event writes its number, location, attenuation, loss and reflectance, then the type
        /// and technique codes without terminators, then five markers and a terminated comment. The
        /// summary values follow after the last event.
        /// </summary>
        protected override void SerializeData()
        {
            Write(sectionName, true);
            Write(eventCount);
            foreach (BellcoreEvent evnt in events)
            {
                Write(evnt.eventNumber);
                Write(evnt.eventLocation);
                Write(evnt.attenCoeff);
                Write(evnt.loss);
                Write(evnt.reflectance);
                Write(evnt.eventType, false);
                Write(evnt.lossMsmtTechnique, false);
                Write(evnt.lossMarker1);
                Write(evnt.lossMarker2);
                Write(evnt.lossMarker3);
                Write(evnt.lossMarker4);
                Write(evnt.lossMarker5);
                Write(evnt.comment, true);
            }
            Write(e2eLoss);
            Write(e2eLossStartMarker);
            Write(e2eLossEndMarker);
            Write(orl);
            Write(orlStartMarker);
            Write(orlEndMarker);
        }

        /// <summary>
        /// Prints the summary values before the events, unlike the binary order. Each event's
        /// fields are indented two extra spaces, and the indent is restored after each event.
        /// </summary>
        public override void OutputText(StreamWriter writer, string indent)
        {
            m_sw = writer;
            m_indent = indent;
            WriteLine("sectionName", this.sectionName);
            WriteLine("eventCount", this.eventCount);
            WriteLine("loss e2e", this.e2eLoss);
            WriteLine("start marker", this.e2eLossStartMarker);
            WriteLine("end marker", this.e2eLossEndMarker);
            WriteLine("orl", this.orl);
            WriteLine("orl start marker", this.orlStartMarker);
            WriteLine("orl end marker", this.orlEndMarker);
            foreach (BellcoreEvent evnt in events)
            {
                WriteLine("Event", "");
                m_indent = indent + "  ";
                WriteLine("eventNumber", evnt.eventNumber);
                WriteLine("location", evnt.eventLocation);
                WriteLine("attnCoeff", evnt.attenCoeff);
                WriteLine("loss", evnt.loss);
                WriteLine("reflectance", evnt.reflectance);
                WriteLine("eventType", evnt.eventType);
                WriteLine("lossMethod", evnt.lossMsmtTechnique);
                WriteLine("lossMarker1", evnt.lossMarker1);
                WriteLine("lossMarker2", evnt.lossMarker2);
                WriteLine("lossMarker3", evnt.lossMarker3);
                WriteLine("lossMarker4", evnt.lossMarker4);
                WriteLine("lossMarker5", evnt.lossMarker5);
                WriteLine("comment", evnt.comment);
                m_indent = indent;
            }
        }
    }


    /// <summary>
    /// A plain holder for one key event, filled by LoadEvent and written by BellcoreEvents.
    /// </summary>
    public class BellcoreEvent
    {
        public short eventNumber;
        public uint eventLocation;  // in 10ths of a nanosecond
        /// <summary>
        /// The measured attenuation coefficient, scaled by 1000 and rounded.
        /// </summary>
        public short attenCoeff;
        public short loss;
        public int reflectance;
        public string eventType;    // 0, 1 or 2 + O, E or F + 9999
        public string lossMsmtTechnique;    // LS
        public uint lossMarker1;    // set to eventLocation
        public uint lossMarker2;
        public uint lossMarker3;
        public uint lossMarker4;
        public uint lossMarker5;
        public string comment;
        
        public BellcoreEvent()
        {
        }
    }



    /// <summary>
    /// Serializes to just the terminated name and a zero landmark count, 12 bytes in all.
    /// </summary>
    public class BellcoreLinkParams : BellcoreBase
    {
        private string sectionName; // "LnkParams"
        // BC LParams Landmarks are empty in the tester output,
        // so current template just adds the count (0) to the output.
        private readonly ushort numberLandmarks = 0;


        public BellcoreLinkParams()
        {
            sectionName = "LnkParams";
        }

        protected override void SerializeData()
        {
            Write(sectionName, true);
            Write(numberLandmarks);
        }

        public override void OutputText(StreamWriter writer, string indent)
        {
            m_sw = writer;
            m_indent = indent;
            WriteLine("sectionName", this.sectionName);
            WriteLine("numberLandmarks", this.numberLandmarks);
        }
    }


    /// <summary>
    /// Holds the trace samples as 16-bit values, together with a single scale factor that covers
    /// all points.
    /// </summary>
    public class BellcoreDataPoints : BellcoreBase
    {
        
        public string sectionName;
        public int dataPointCount; // length of data array.
        public short scaleFactorCount; // have to assume this is 1
        public int scaleFactorPointCount; // have to assume this is same as dataPointCount
        public short scaleFactor; // 1000
        public ushort[] dataPoints;

        /// <summary>
        /// Sized from the series count; LoadDataPoints fills every slot.
        /// </summary>
        public BellcoreDataPoints(int dataPtCount)
        {
            this.sectionName = "DataPts";
            this.dataPointCount = dataPtCount;
            this.scaleFactorCount = 1;
            this.scaleFactorPointCount = dataPtCount;
            this.scaleFactor = 1000;
            this.dataPoints = new ushort[dataPtCount];
        }


        /// <summary>
        /// The layout is the terminated name, the point count, the scale factor count, the number
        /// of points covered by the factor, the factor, then each point as two bytes. For example,
        /// 1000 points come to 8 + 4 + 2 + 4 + 2 + 2000 = 2020 bytes.
        /// </summary>
        protected override void SerializeData()
        {
            Write(sectionName, true);
            Write(dataPointCount);
            Write(scaleFactorCount);
            Write(scaleFactorPointCount);
            Write(scaleFactor);
            foreach (ushort pt in dataPoints)
            {
                Write(pt);
            }
        }

        public override void OutputText(StreamWriter writer, string indent)
        {
            m_sw = writer;
            m_indent = indent;
            WriteLine("sectionName", this.sectionName);
            WriteLine("dataPointCount", this.dataPointCount);
            WriteLine("scaleFactorCount", this.scaleFactorCount);
            WriteLine("scaleFactorPointCount", this.scaleFactorPointCount);
            WriteLine("scaleFactor", this.scaleFactor);
            // The sample values are left out of the text dump; only the counts and the factor are
            // printed.
            WriteLine("dataPoints", "Not included in output");
        }
    }
    #endregion
}
