/*
 * Fills a two-column list with the details of one telco or passive PoE test. The constructor
 * stores the test record, and the Load handler reads the first entry of the record's brief. It
 * then picks one of three layouts, depending on which tester-information key has a non-empty
 * value: Telco, Passive PoE or Unexpected Voltage. Each layout sets the group title and adds rows
 * of label and value.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TesterInterfaceBase;

namespace LinkWare.DetailDialogs
{
	public partial class TelcoPassivePoeDetail : Form
	{
		/// <summary>
		/// Read only in the Load handler; when it is null the list stays empty.
		/// </summary>
		private TestRecord m_testRecord;

		private ResultTest m_test;

		public TelcoPassivePoeDetail()
		{
			InitializeComponent();
		}

		public TelcoPassivePoeDetail(TestRecord testRecord, ResultTest test)
		{
			m_testRecord = testRecord;
			m_test = test;
			InitializeComponent();
		}

		private void TelcoPassivePoeDetail_Load(object sender, EventArgs e)
		{
			if (m_testRecord == null)
			{
				return;
			}
			ResultBrief brief = m_testRecord?.GetBrief();
			TestBrief test = brief?[0];
			if (test == null) return;
			ListView lv = lvList;
			// Set before any tester value is read below.
			test.telcoPassivePoeTest.NumberFormat = MySettings.NumberFormat;
			// The keys are tested in order and the first non-empty one wins, so a test with both
			// Telco and Passive PoE values shows only the Telco layout.
			if (!string.IsNullOrEmpty(test?.telcoPassivePoeTest?.GetTesterInfomation("Telco")))
			{
				gpMap.Text = TextLib.Txt.ARROYO_TELCO_LABEL;
				// Matches the index of the row just added, since the list starts empty, so each
				// value lands in the second column of its own row.
				int lvlistcounter = 0;
				string wireColor = test?.telcoPassivePoeTest?.GetTesterInfomation("wireColor");
				lv.Items.Add(TextLib.Txt.ARROYO_WIREMAP);
				lv.Items[lvlistcounter].SubItems.Add(wireColor);
				lvlistcounter++;
				lv.Items.Add(TextLib.Txt.ARROYO_PAIRS);
				// A heading row with an empty value; the pair rows under it are indented by two
				// spaces.
				lv.Items[lvlistcounter].SubItems.Add(string.Empty);
				lvlistcounter++;
				string pair12 = test?.telcoPassivePoeTest?.GetTesterInfomation("Pair12");
				lv.Items.Add(string.Empty.PadLeft(2) + "1,2 ");
				lv.Items[lvlistcounter].SubItems.Add(pair12);
				lvlistcounter++;
				string pair36 = test?.telcoPassivePoeTest?.GetTesterInfomation("Pair36");
				lv.Items.Add(string.Empty.PadLeft(2) + "3,6 ");
				lv.Items[lvlistcounter].SubItems.Add(pair36);
				lvlistcounter++;
				string pair45 = test?.telcoPassivePoeTest?.GetTesterInfomation("Pair45");
				lv.Items.Add(string.Empty.PadLeft(2) + "4,5 ");
				lv.Items[lvlistcounter].SubItems.Add(pair45);
				lvlistcounter++;
				string pair78 = test?.telcoPassivePoeTest?.GetTesterInfomation("Pair78");
				lv.Items.Add(string.Empty.PadLeft(2) + "7,8 ");
				lv.Items[lvlistcounter].SubItems.Add(pair78);
				lvlistcounter++;
			}
			else if (!string.IsNullOrEmpty(test?.telcoPassivePoeTest?.GetTesterInfomation("Passive PoE")))
			{
				gpMap.Text = TextLib.Txt.ARROYO_PASSIVE_POE;
				int lvlistcounter = 0;
				string wireColor = test?.telcoPassivePoeTest?.GetTesterInfomation("wireColor");
				lv.Items.Add(TextLib.Txt.ARROYO_WIREMAP);
				lv.Items[lvlistcounter].SubItems.Add(wireColor);
				lvlistcounter++;
				lv.Items.Add(TextLib.Txt.ARROYO_POWER_PAIR);
				lv.Items[lvlistcounter].SubItems.Add(string.Empty);
				lvlistcounter++;
				string pair12topair36 = test?.telcoPassivePoeTest?.GetTesterInfomation("pair12topair36");
				// Builds "  1,2  - 3,6 ": two spaces, "1,2 ", one space, a dash, one space, then
				// "3,6 ".
				lv.Items.Add(string.Empty.PadLeft(2) + "1,2 " + string.Empty.PadLeft(1) + "-" + string.Empty.PadLeft(1) + "3,6 ");
				lv.Items[lvlistcounter].SubItems.Add(pair12topair36);
				lvlistcounter++;
				string pair45topair78 = test?.telcoPassivePoeTest?.GetTesterInfomation("pair45topair78");
				lv.Items.Add(string.Empty.PadLeft(2) + "4,5 " + string.Empty.PadLeft(1) + "-" + string.Empty.PadLeft(1) + "7,8 ");
				lv.Items[lvlistcounter].SubItems.Add(pair45topair78);
				lvlistcounter++;
			}
			else if (!string.IsNullOrEmpty(test?.telcoPassivePoeTest?.GetTesterInfomation("Unexpected Voltage")))
			{
				gpMap.Text = TextLib.Txt.ARROYO_UNEXPECTED_VOLTAGE;
				int lvlistcounter = 0;
				// Only this layout renames the column headers to pin and voltage.
				lv.Columns[0].Text = TextLib.Txt.RJ45_PIN_LABEL;
				lv.Columns[1].Text = TextLib.Txt.ARROYO_VOLTAGE_LABEL;
				string voltage = test?.telcoPassivePoeTest?.GetTesterInfomation("voltage");
				string pos = test?.telcoPassivePoeTest?.GetTesterInfomation("positive");
				string neg = test?.telcoPassivePoeTest?.GetTesterInfomation("negative");
				// For example, positive "3" and negative "6" give "3,6"; a null part concatenates
				// as empty, giving ",6".
				string value = pos + "," + neg;
				lv.Items.Add(value);
				lv.Items[lvlistcounter].SubItems.Add(voltage);
				lvlistcounter++;
			}
		}
	}
}
