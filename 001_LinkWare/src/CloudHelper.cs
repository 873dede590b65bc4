using System;
using System.IO;
using System.Windows.Forms;

using Newtonsoft.Json;

using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// The summary of one record as the cloud lists results (cf. CloudResultSummary): cable ID,
    /// test date, status, length and place in the project.
    /// </summary>
    public class CloudMeta
    {
        public string name;
        public DateTime date;
        public string status;
        public double length_m;
        public double length_f;
        public string ProjectName;
        public string SiteName;
        public string limit;
        public string uuid;
    }

    /// <summary>
    /// Cloud data export of a document (DocForm.SaveCloudData): the records' summaries are written
    /// as one JSON file ({"items":[...]}, the form of the cloud's result lists) that the user picks.
    /// </summary>
    public static class CloudHelper
    {
        public static CloudMeta GetMeta(TestRecord rec)
        {
            RecordMetaData meta = rec?.GetMetaData();
            if (meta == null)
            {
                return null;
            }
            CloudMeta cm = new CloudMeta();
            cm.name = meta.GetCableID();
            cm.date = meta.TestDate;
            cm.status = meta.Status.ToString();
            cm.length_m = meta.LengthMeters;
            cm.length_f = meta.LengthFeet;
            cm.ProjectName = meta.Project;
            cm.SiteName = meta.Site;
            cm.limit = meta.TestLimit;
            cm.uuid = meta.UUID;
            return cm;
        }

        /// <summary>
        /// False when the file cannot be written; choosing no file writes nothing and is no error.
        /// </summary>
        public static bool WriteCloudData(CloudMeta[] metas)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "JSON files (*.json)|*.json|All files (*.*)|*.*";
                dlg.InitialDirectory = MySettings.LogsPath;
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return true;
                }
                try
                {
                    File.WriteAllText(dlg.FileName, JsonConvert.SerializeObject(new { items = metas }, Formatting.Indented));
                    return true;
                }
                catch (Exception ex)
                {
                    Log.ExceptionMsg(ex, "Writing cloud data");
                    return false;
                }
            }
        }
    }
}
