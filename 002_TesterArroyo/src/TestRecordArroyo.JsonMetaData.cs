/*
 * Builds a RecordMetaData summary from a dynamic JSON test result. It reads the platform from
 * sysinfo and the identity, date, status and project fields from the metadata object, then
 * normalizes the status. Cable length is filled in only for Cable tests. The result is null when
 * the response or its metadata is missing, or when any dynamic member access or cast throws.
 */
using System;

using TesterInterfaceBase;

namespace TesterArroyo
{
    public partial class TestRecordArroyo : TestRecord, ISwitchPoETestResult, IWifiConnectTestResult, ICableTestResult, ITelcoPassivePoe
    {
        /// <summary>
        /// Static and stateless, so all output is derived from the passed response alone.
        /// </summary>
        static private RecordMetaData ExtractMetaDataFromJsonResult(dynamic jsonResponse)
        {
            // A null response short-circuits here, so the metadata member is never read from null.
            dynamic metadata = jsonResponse != null ? jsonResponse.metadata : null;
            if (metadata != null)
            {
                // Missing members or failed casts on the dynamic object throw at runtime, and the
                // empty catch below turns any such error into a null return.
                try
                {
                    RecordMetaData resp = new RecordMetaData();
                    RecordMetaData resultPass1 = resp;
                    // Any model other than "LinkIQ", including a missing one, maps to LinkIQDuo.
                    resultPass1.Platform = jsonResponse.sysinfo.model == "LinkIQ" ? ResultPlatform.LinkIQ : ResultPlatform.LinkIQDuo;
                    resultPass1.HasGraphs = false;
                    resultPass1.HasNetworkTest = false;

                    RecordMetaData resultPass2 = resp;
                    resultPass2.Type = (string)metadata.type;
                    resultPass2.UUID = (string)metadata.uuid;
                    resultPass2.Operator = (string)metadata.operatorName;
                    resultPass2.TestDate = (DateTime)metadata.timestamp;
                    resultPass2.TestDate = Convert.ToDateTime(resultPass2.TestDate);
                    resultPass2.Media = MediaType.NotSet;

                    RecordMetaData resultPass3 = resp;
                    resultPass3.CableID = (string)metadata.testId;
                    resultPass3.Status = (ResultStatus)metadata.status;
                    resultPass3.Project = (string)metadata.project;

                    // Port verification, receive-level and PoE dlpc results are informational, so
                    // the status they carry is replaced with Info.
                    if (resultPass3.Type == TestID.verifyport.ToString() || resultPass3.Type == TestID.get_rxlevels.ToString() || resultPass3.Type == TestID.poe_dlpc.ToString())
                    { //override status
                        resultPass3.Status = ResultStatus.Info;
                    }
                    else
                    {
                        // The status name is compared case-insensitively: "Fail" becomes Fail,
                        // "Info" becomes Info, and any other name becomes Pass.
                        if (resultPass3.Status.ToString().ToLower().CompareTo("fail") == 0)
                            resultPass3.Status = ResultStatus.Fail;
                        else if (resultPass3.Status.ToString().ToLower().CompareTo("info") == 0)
                            resultPass3.Status = ResultStatus.Info;
                        else
                            resultPass3.Status = ResultStatus.Pass;
                    }

                    // Media was just set to NotSet, so this branch is always taken here.
                    if (resultPass3.Media != MediaType.AutoTesting)
                    {
                        //skip cable length reporting for app testing results
                        if (resultPass3.Type == TestID.Cable.ToString())
                        { //only record for cable test results
                            RecordMetaData resultPass4 = resp;
                            // The overall raw length is taken as meters and converted to feet, so
                            // both units stay consistent.
                            resultPass4.LengthMeters = jsonResponse.result._variantValue.lengths.overall.rawData;
                            resultPass4.LengthFeet = MeasUnitConverter.ToFeet(resultPass4.LengthMeters);
                        }
                        else if ((resultPass3.Type == TestID.verifyport.ToString()) ||
                                 (resultPass3.Type == TestID.get_rxlevels.ToString()))
                        { //explicitly skipped records in the report
                            // NaN marks the length as not applicable for these two types, while
                            // other non-cable types keep their default lengths.
                            resp.LengthMeters = resp.LengthFeet = Double.NaN;
                        }
                    }
                    return resp;
                }
                catch (Exception)
                { }
            }
            return null;
        }
    }
}
