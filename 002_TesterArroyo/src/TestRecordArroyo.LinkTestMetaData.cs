/*
 * Builds link-test metadata for a test record from its stored JSON result; the record also hands
 * itself back as its cable, PoE and Wi-Fi result interfaces. The result holds one tester on end
 * one, or is null on failure.
 */
using System;
using System.Text;

using Newtonsoft.Json;

using TesterInterfaceBase;

namespace TesterArroyo
{
    public partial class TestRecordArroyo : TestRecord, ICableTestResult, ISwitchPoETestResult, ITelcoPassivePoe, IWifiConnectTestResult
    {

        public override ICableTestResult GetCableTestInterface()
        {
            return this;
        }

        public override ISwitchPoETestResult GetSwitchPoETestInterface()
        {
            return this;
        }

        public override IWifiConnectTestResult GetWifiConnectTest()
        {
            return this;
        }

        public override TestMetaData GetLinkTestMetaData(RecordMetaData testType)
        {

            try
            {

                TestMetaData result = new TestMetaData();

                Tester tester = new Tester();

                // Bytes are decoded with the platform default encoding into a dynamic tree, so
                // missing fields fail only on access and land in the catch below.
                dynamic dynResult = JsonConvert.DeserializeObject(Encoding.Default.GetString(GetSerializedResult()));

                RecordMetaData rmd = ExtractMetaDataFromJsonResult(dynResult);

                result.TestTime = rmd.TestDate;
                tester.ModelID = (TesterModel)dynResult.sysinfo.model;

                // With a caller-supplied type, serial number and software version stay unset.
                if (testType != null)
                {
                    tester.TestType = testType.Type;
                    tester.End = End.End1;

                    result.Tester1 = tester;

                    return result;
                }

                // This is an old record that did not save an explicit type
                else
                {
                    if (HasSerializedResult())
                    {
                        tester.TestType = rmd.Type;
                        tester.End = End.End1;

                        tester.TesterSerialNumber = dynResult.sysinfo.serialNumber;

                        // For example, swVersion 2.1 and swBuild 45 give "2.1 Build 45".
                        tester.TesterSoftwareVersion = dynResult.sysinfo.swVersion + " Build " + dynResult.sysinfo.swBuild;

                        result.Tester1 = tester;

                        return result;
                    }
                }

            }
            catch (Exception e)
            {

                // Errors are logged, then the method returns null, as it also does when neither
                // branch returns.
                Log.ErrMsg(e.Message);
            }

            return null;
        }
    }
}
