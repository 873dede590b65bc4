/*
 * Reads LinkIQ result files the way the memory-card import does and checks what a TestRecordArroyo
 * derives from them. Load turns inline JSON into the record's serialized bytes. GetMetaData and
 * GetBrief then read those bytes, and each test checks values taken from the metadata, sysinfo and
 * result sections. One test checks the import catalog built from a summary list instead of a file,
 * and another checks that a malformed file yields no metadata.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TesterArroyo;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TextLib;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// A LinkIQ result file read as the memory-card import does: its bytes become a TestRecordArroyo's
    /// serialized result, and the record's metadata and brief are built from them.
    /// </summary>
    public class TestRecordArroyoTests
    {
        /// <summary>
        /// Builds a record from inline JSON by writing it to a temp file and reading the bytes
        /// back, so SerializedResult holds the text as File.WriteAllText encodes it (UTF-8). The
        /// file is deleted before the record is used.
        /// </summary>
        private static TestRecordArroyo Load(string json)
        {
            string path = Path.GetTempFileName();
            // Turns every apostrophe into a double quote, so the JSON can be written inside a
            // verbatim string; a value that needs a real apostrophe cannot be written this way.
            File.WriteAllText(path, json.Replace('\'', '"'));
            TestRecordArroyo rec = new TestRecordArroyo();
            rec.SerializedResult = File.ReadAllBytes(path);
            File.Delete(path);
            return rec;
        }

        [Fact]
        public void CableResultFileGivesItsWiremapAndLengths()
        {
            TestRecordArroyo rec = Load(@"{'metadata':{'type':'Cable','uuid':'u1','testId':'A-01','status':'pass',
                'timestamp':'2024-05-01T10:20:30','project':'P1','operatorName':'ann'},
              'sysinfo':{'model':'LinkIQ','serialNumber':'SN42','swVersion':'1.2'},
              'result':{'_variantValue':{'overallStatus':{'status':'pass'},
                'lengths':{'overall':{'rawData':30.5,'number':30.5,'unit':'Meters'},'pair12':{'rawData':12.0,'number':12,'unit':'Unitless'}},
                'remote':{'id':7,'type':'RemoteID'},'wiremap':{'status':'pass','svg':'<svg/>'},
                'speeds':{'failureReason':'Wiremap','std1000BaseT':'fail'}}}}");

            // Metadata draws on both sections: RawCableID comes from metadata.testId, Platform
            // matches sysinfo.model, and LengthMeters is the 30.5 from lengths.overall.
            RecordMetaData md = rec.GetMetaData();
            Assert.Equal("A-01", md.RawCableID);
            Assert.Equal(ResultStatus.Pass, md.Status);
            Assert.Equal(ResultPlatform.LinkIQ, md.Platform);
            Assert.Equal(30.5, md.LengthMeters);

            // The brief is keyed by test kind; a Cable file gives its measurements under
            // TestID.Cable.
            CableTest cable = rec.GetBrief()[TestID.Cable].cableTest;
            // Must be set before Length is read, because the expected "30.5 m" depends on this
            // format value.
            cable.LengthFormat = 1;
            Assert.Equal(ResultStatus.Pass, cable.Status);
            Assert.Equal(Txt.PASS, cable.GetTesterInfomation("Wire Map"));
            Assert.Equal("30.5 m", cable.GetTesterInfomation("Length"));
            // pair12 carries the unit 'Unitless', and this test expects that case to read as the
            // end-not-found text rather than as 12.
            Assert.Equal(Txt.ARROYO_END_NOT_FOUND, cable.GetTesterInfomation("Pair12"));
            Assert.Equal("7", cable.GetTesterInfomation("RemoteID"));
            // The speed entry 'fail' becomes the shared FAIL text, not the raw string.
            Assert.Equal(Txt.FAIL, cable.GetTesterInfomation("Std1000BaseT"));
            // Serial Number is read from sysinfo, outside the result section.
            Assert.Equal("SN42", cable.GetTesterInfomation("Serial Number"));
        }

        [Fact]
        public void SwitchPoeResultFileGivesItsSwitchAndPoeValues()
        {
            TestRecordArroyo rec = Load(@"{'metadata':{'type':'SwitchAndPoe','uuid':'u2','testId':'B-02','status':'fail',
                'timestamp':'2024-05-01T11:00:00'},
              'sysinfo':{'model':'LinkIQDuo'},
              'result':{'_variantValue':{'overallStatus':{'status':'fail'},
                'switch':{'Switch Name':'core-sw','VLAN ID':20,'SwitchIPCount':1,'SwitchIPAddr':['192.0.2.9']},
                'link':{'connectedSpeed':'Speed1000Mbps'},
                'poe':{'Protocol':'LLDP','dualA':{'status':'pass','hw':{'classId':4,'status':'pass',
                  'voltsminimum':{'number':47.5,'rawData':47.52,'unit':'Volts'}}}}}}}");

            // Status follows metadata.status 'fail', and sysinfo.model 'LinkIQDuo' gives the Duo
            // platform.
            RecordMetaData md = rec.GetMetaData();
            Assert.Equal(ResultStatus.Fail, md.Status);
            Assert.Equal(ResultPlatform.LinkIQDuo, md.Platform);

            SwitchPoETest poe = rec.GetBrief()[TestID.SwitchAndPoe].switchPoETest;
            Assert.Equal(ResultStatus.Fail, poe.Status);
            Assert.Equal("core-sw", poe.GetTesterInfomation("Switch Name"));
            // Each entry of the SwitchIPAddr array is reached by its index appended to the key, so
            // the first address is "SwitchIPAddr0".
            Assert.Equal("192.0.2.9", poe.GetTesterInfomation("SwitchIPAddr0"));
            // The link speed name 'Speed1000Mbps' is reduced to its number, "1000".
            Assert.Equal("1000", poe.GetTesterInfomation("connectedSpeed"));
            Assert.Equal("LLDP", poe.GetTesterInfomation("Protocol"));
            // PoE keys carry the port name as a suffix: statusDualA is dualA.status,
            // hwClassIdDualA is dualA.hw.classId, and voltsminimum gives three keys, for number
            // (47.5), rawData (47.52) and unit.
            Assert.Equal(Txt.PASS, poe.GetTesterInfomation("statusDualA"));
            Assert.Equal("4", poe.GetTesterInfomation("hwClassIdDualA"));
            Assert.Equal("47.5", poe.GetTesterInfomation("voltsminimumDualA"));
            Assert.Equal("47.52", poe.GetTesterInfomation("voltsminimumrawDualA"));
            Assert.Equal("Volts", poe.GetTesterInfomation("voltsminimumUnitDualA"));
        }

        [Fact]
        public void ImportCatalogShowsAFailedSummaryAsFailed()
        {
            // The communication object gets no device; a bare TesterConnectInfo and a hand-made
            // summary list stand in for what a connected tester would supply.
            RalriTixunication comm = new RalriTixunication();
            // Status code 1 is what GetRecordCount gives a summary whose status is "fail".
            comm.arroyoCom.m_connectedTester = new TesterConnectInfo();
            comm.m_cSummaries = new List<ArroyoSum> {
                new ArroyoSum("P1", "", "A-01", 1, 1, DateTime.Now, double.NaN, "", 1024, 123, "Cable", "u1") };
            ImportRecInfoCatalog catalog = new ImportRecInfoCatalog();

            // ReadImportRecInfo fills the catalog from m_cSummaries alone, giving exactly one
            // entry for the one summary.
            Assert.Equal(ImportStatus.OK, comm.ReadImportRecInfo(catalog, false, null));
            Assert.Equal(ResultStatus.Fail, catalog.Cast<ImportRecInfo>().Single().TestStatus);
        }

        [Fact]
        public void MalformedResultFileGivesNoMetaData()
        {
            // The JSON stops in mid-object, and GetMetaData is expected to return null rather than
            // throw.
            TestRecordArroyo rec = Load("{'metadata':{'type':'Cable','uuid':");

            Assert.Null(rec.GetMetaData());
        }
    }
}
