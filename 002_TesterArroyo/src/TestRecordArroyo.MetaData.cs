/*
 * Builds the summary record (ID, status, date, length, platform, operator and project) for one
 * stored test result. The metadata comes either from a shared ralriTixunication object, which
 * walks g_metaDataList through a cursor, or from a serialized JSON result when that object is
 * absent. Each call with the object present consumes one list entry and advances the shared index,
 * so repeated calls step through the records in order and wrap back to the start. Any exception is
 * logged and turns the result into null.
 */
using System;
using System.Text;
using TesterInterfaceBase;
using Newtonsoft.Json;

namespace TesterArroyo
{
    public partial class TestRecordArroyo : TestRecord, ICableTestResult, ISwitchPoETestResult, ITelcoPassivePoe, IWifiConnectTestResult
    {
        protected override RecordMetaData ExtractMetaDataFromResult()
        {
            try
            {
                RecordMetaData metadataObject = new RecordMetaData();
                metadata metadata = null;
                // The communication object decides the source: null means the metadata must come
                // from the serialized result, otherwise from the list cursor.
                ralriTixunication = RalriTixunication.GetCommObj();
                if (ralriTixunication == null)
                {
                    // Handle situation where saved test results are viewed in remote viewer mode.
                    if (HasSerializedResult())
                    {
                        // The stored bytes are decoded with the system default encoding before
                        // JSON parsing. If there is no serialized result, control falls through to
                        // return null.
                        dynamic results = JsonConvert.DeserializeObject(Encoding.Default.GetString(GetSerializedResult()));
                        metadataObject = ExtractMetaDataFromJsonResult(results);
                        return metadataObject;
                    }
                }
                else
                {
                    // Wraps the cursor so reads cycle: with recCount 3 and index 3, index resets
                    // to 0, entry 0 is read, and index becomes 1.
                    if (ralriTixunication.index >= ralriTixunication.recCount)
                    {
                        ralriTixunication.index = 0;
                    }

                    metadata = ralriTixunication.g_metaDataList[ralriTixunication.index];
                    if (metadata != null)
                    {
                        metadataObject.CableID = metadata.testId;
                        // These three test types are always reported as Info, whatever their
                        // status string says.
                        if(metadata.type== (TestID.TelcoPassivePoe).ToString() 
                            || metadata.type == (TestID.TelcoCripple).ToString() 
                            || metadata.type == (TestID.AutoSequence).ToString())
                        {
                            metadataObject.Status = ResultStatus.Info;
                        }
                        else if (metadata.status.ToLower().CompareTo("fail") == 0)
                        {
                            metadataObject.Status = ResultStatus.Fail;
                        }
                        else if (metadata.status.ToLower().CompareTo("info") == 0)
                        {
                            metadataObject.Status = ResultStatus.Info;
                        }
                        else
                        {
                            // Any status other than fail or info, including an empty string,
                            // counts as Pass.
                            metadataObject.Status = ResultStatus.Pass;
                        }
                        // An unparseable timestamp throws and ends in the catch, so the whole
                        // record is lost rather than dated wrongly.
                        metadataObject.TestDate = Convert.ToDateTime(metadata.timestamp);
                        metadataObject.Media = MediaType.NotSet;

                        if (metadataObject.Media != MediaType.Fiber)
                        {
                            if (metadata.type == (TestID.Cable).ToString())
                            {
                                if (!String.IsNullOrEmpty(ralriTixunication.resultGet ))
                                {
                                    // The stored JSON is parsed dynamically. If the path to
                                    // overall.rawData is missing, the runtime binder throws, and
                                    // the catch then returns null.
                                    dynamic results = JsonConvert.DeserializeObject(ralriTixunication.resultGet);
                                    if (results != null)
                                    {
                                        metadataObject.LengthMeters = results.result._variantValue.lengths.overall.rawData;
                                        metadataObject.LengthFeet = MeasUnitConverter.ToFeet(metadataObject.LengthMeters);
                                    }
                                }
                            }
                            else if (metadata.type == (TestID.TelcoPassivePoe).ToString() || metadata.type == (TestID.TelcoCripple).ToString())
                            {
                                // Telco tests carry no cable length, so both units are set to NaN
                                // instead of zero.
                                metadataObject.LengthMeters = metadataObject.LengthFeet = double.NaN;
                            }
                        }

                        // getModelName reads the same resultGet text, so the platform reflects the
                        // last fetched result, not the indexed entry.
                        metadataObject.Platform = getModelName();
                        metadataObject.HasGraphs = false;
                        metadataObject.HasNetworkTest = false;
                        metadataObject.Type = metadata.type;
                        metadataObject.UUID = metadata.uuid;
                        metadataObject.Operator = metadata.operatorName;
                        metadataObject.Project = metadata.project;
                    }

                    // The cursor advances even when the entry is null, so an empty slot is skipped
                    // on the next call.
                    ralriTixunication.index++;
                   
                    return metadataObject;
                }
            }
            catch (Exception e)
            {
                Log.ErrMsg(e.Message);
            }
            return null;
        }

        /// <summary>
        /// Reads the model from the last fetched JSON result. Returns NotSet when there is no
        /// result text or it parses to null.
        /// </summary>
        public ResultPlatform getModelName()
        {
            if (!String.IsNullOrEmpty(ralriTixunication.resultGet))
            {
                dynamic results = JsonConvert.DeserializeObject(ralriTixunication.resultGet);
                if (results != null)
                {
                    // Only an exact "LinkIQ" match selects LinkIQ. Any other model value,
                    // including one in different case, is reported as LinkIQDuo.
                    if (results.sysinfo.model == "LinkIQ")
                    {
                        return ResultPlatform.LinkIQ;
                    }
                    return ResultPlatform.LinkIQDuo;
                }
            }
            return ResultPlatform.NotSet;
        }
    }

}
