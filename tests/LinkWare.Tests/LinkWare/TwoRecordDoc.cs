/*
 * Builds shared fixtures for the start and report tests. CableJson writes one cable result as JSON
 * text, CableRec wraps that text's UTF-8 bytes in a TestRecordArroyo, and New adds two such
 * records to a fresh document. NoServers rewrites the stored settings so that a program started
 * afterwards checks no lists, logs no usage and shows or skips the terms dialog as asked.
 */
using System.IO;
using System.Text;
using LinkWare;
using TesterArroyo;
using TesterInterfaceBase.Communication;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>Setup shared by the start and report tests: LinkIQ cable records, a document of two, settings that reach no server.</summary>
    static class TwoRecordDoc
    {
        public static string CableJson(string id, string status)
        {
            // The literal uses single quotes so it needs no escaping, and Replace turns every one
            // into a double quote at the end, so id and status must hold no quote of either kind
            // or the JSON no longer parses.
            return ("{'metadata':{'type':'Cable','uuid':'u-" + id + "','testId':'" + id + "','status':'" + status +
                "','timestamp':'2024-05-01T10:20:30','project':'P1','operatorName':'ann'},'sysinfo':{'model':'LinkIQ','serialNumber':'SN1','swVersion':'1.0'}," +
                "'result':{'_variantValue':{'overallStatus':{'status':'" + status + "'},'lengths':{'overall':{'rawData':30.5,'number':30.5,'unit':'Meters'}},'wiremap':{'status':'" + status + "'}," +
                "'settings':{'Shield Required':'False','AllowCrossover':'False','WireColor':'T568B','testLimit':'Cat6','NVP':'69'}}}}")
                .Replace('\'', '"');
        }

        public static TestRecordArroyo CableRec(string id, string status)
        {
            TestRecordArroyo rec = new TestRecordArroyo();
            rec.SerializedResult = Encoding.UTF8.GetBytes(CableJson(id, status));
            return rec;
        }

        /// <summary>A new document in dir holding records A-01 (pass) and A-02 (fail), added through 008 as an import adds them.</summary>
        public static DocForm New(string dir)
        {
            DocForm doc = new DocForm();
            // NewDoc gets a random working database path inside dir and the name "two.flw"; the
            // Assert stops the test at once if it returns false.
            Assert.True(doc.NewDoc(Path.Combine(dir, Path.GetRandomFileName() + ".tmp"), "two.flw"));
            Assert.Equal(ImportStatus.OK, doc.LwFile.AddRecord(CableRec("A-01", "pass"), null));
            Assert.Equal(ImportStatus.OK, doc.LwFile.AddRecord(CableRec("A-02", "fail"), null));
            // Query reloads the record set so both rows added through LwFile are in it before
            // Move(1) positions it.
            doc.Rec.Query();
            doc.Rec.Move(1);
            return doc;
        }

        public static void NoServers(int tosAccepted)
        {
            MySettings.Read();
            MySettings.SetI(MySettings.Name.UrlListNoCheck, 1);
            MySettings.SetI(MySettings.Name.SwListNoCheck, 1);
            MySettings.SetI(MySettings.Name.UsageLoggingMode, 3);   // disabled
            // StartTests passes 0 here, so the next start shows the terms dialog again.
            MySettings.SetI(MySettings.Name.LastVerAcceptedPcTos, tosAccepted);
            // Write must succeed because a program started afterwards reads these values back from
            // storage and not from memory.
            Assert.True(MySettings.Write());
        }
    }
}
