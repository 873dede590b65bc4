/*
 * Shows the wire map part of a copper test result. The constructor stores the result and the test,
 * and the form's Load handler reads them. Load puts the status in red on failure, adds the map
 * type to the group caption, and notes a bad patch or split pair in the info label. It then shows
 * the wire map either as an image in the picture box or as formatted text in the text box, hiding
 * the other control. If neither can be shown, the form closes itself.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
	public partial class WireMapDetailForm : Form
	{
		/// <summary>
		/// Source of the wire map test, bitmap and text; if it is null, Load shows nothing and
		/// closes the form.
		/// </summary>
		ICopperResult m_copperRes = null;
		/// <summary>
		/// Read only by TextWireMapOut, which uses the tester model to choose the text layout.
		/// </summary>
		ResultTest m_test = null;

		public WireMapDetailForm(ICopperResult copperRes, ResultTest test)
		{
			m_copperRes = copperRes;
			m_test = test;
			InitializeComponent();
		}

		private void WireMapDetailForm_Load(object sender, EventArgs e)
		{
			bool validDataDisplayed = false;

			if((m_copperRes != null) && m_copperRes.HasWireMapTest())
			{
				lblStatus.Text = "";
				gpMap.Text = Txt.WIRE_CHOICE_PNT;
				WireMapTest wireMapTest = m_copperRes.GetWireMapTest();

				if(wireMapTest != null)
				{
					// Unit and message settings are placed on the test before it is passed to
					// GetWireMapBitmap below.
					wireMapTest.LengthUnit = UnitMgr.LengthOptionIsFeet() ? Txt.FT : "m";
					wireMapTest.Meters = UnitMgr.LengthOptionIsMeters();
					wireMapTest.MultiError = Txt.MAP_MULTI_ERR;
					if(wireMapTest.Status == ResultStatus.Fail)
						lblStatus.ForeColor = Color.Red;
					lblStatus.Text = EnumString.Text(wireMapTest.Status);
					string mapType = wireMapTest.WireMapTypeText;
					if(!String.IsNullOrEmpty(mapType))
						gpMap.Text += " (" + mapType + ")";

					string info = "";
					if(wireMapTest.BadPatchNear || wireMapTest.BadPatchFar)
						info = Txt.BAD_PATCH_PNT + "\r\n";

					PairID splitPair = wireMapTest.SplitPair;
					if(splitPair != PairID.NotSet)
					{
						string caption = Txt.SPLIT_PAIRS_LABEL_PNT + ": " + TwistedPairs.PairIdText(splitPair);
						info += caption;
					}

					if(!String.IsNullOrEmpty(info))
						lblInfo.Text = info;

					byte[] bitmap = m_copperRes.GetWireMapBitmap(wireMapTest);
					List<string> text = m_copperRes.GetWireMapText();
					if(bitmap != null && bitmap.Length > 0)
					{ 
						tbMap.Visible = false;
						MemoryStream ms = new MemoryStream(bitmap);
						Bitmap b;
						// The picture is copied into a new Bitmap so it no longer depends on the
						// memory stream, which GDI+ needs open for a stream-backed bitmap; the
						// stream is closed after the copy.
						using(Bitmap src = new Bitmap(ms))
							b = new Bitmap(src);
						pbMap.Image = b;
						// The box is sized to the image, so StretchImage draws it at its own size.
						pbMap.Width = b.Width;
						pbMap.Height = b.Height;
						pbMap.SizeMode = PictureBoxSizeMode.StretchImage;
						ms.Close();
						ms.Dispose();
						validDataDisplayed = true;
					}
					else if(text != null && text.Count > 0)
					{
						pbMap.Visible = false;
						TextWireMapOut(text);
						validDataDisplayed = true;
					}
				}
			}

			// Reached when there is no wire map test, no bitmap and no text lines.
			if(!validDataDisplayed)
				Close();
		}

		private void TextWireMapOut(List<string> text)
		{
			if(text != null && text.Count > 0 && m_test != null && m_test.Brief != null && m_test.Brief.Tester1 != null)
			{	
				string mapText = "";
				TesterModel modelID = m_test.Brief.Tester1.ModelID;
				// Omni and Penta models take two lines (expected and actual); every other model
				// takes three. Any other count leaves mapText empty, which clears the text box.
				bool isOmni = (modelID == TesterModel.OmniScanner) || (modelID == TesterModel.OmniScanner2) || (modelID == TesterModel.OmniScannerLt);
				bool isPenta = (modelID == TesterModel.PentaScanner) || (modelID == TesterModel.PentaScannerPlus);
				if(isOmni || isPenta)
				{
					if(text.Count.Equals(2))
					{
						string headerText = isOmni ? "OMNI:" : "Penta:";
						string line = String.Format("{0,12} {1,8}{2,11}\r\n", "", Txt.OMNI_EXPECTED, Txt.OMNI_ACTUAL);
						mapText = line;
						line = String.Format("{0,14} {1}\r\n", headerText, text[0]);
						line = line.Replace("S", Txt.SHIELD_AB);
						mapText += line;
						line = String.Format("{0,14} {1}\r\n", "Rem.:", text[1]);
						line = line.Replace("S", Txt.SHIELD_AB);
						mapText += line;
					}
				}
				else
				{
					if(text.Count.Equals(3))
					{
						string line = String.Format("{0,14} {1}\r\n", Txt.RJ45_PIN_LABEL, text[0]);
						line = line.Replace("S", Txt.SHIELD_AB);
						mapText = line;
						line = String.Format("{0,14} {1}\r\n", "", text[1]);
						// Only the middle line has its lowercase s and o replaced with the short
						// and open marks.
						line = line.Replace("s", Txt.SHORT_CHAR);
						line = line.Replace("o", Txt.OPEN_CHAR);
						mapText += line;
						line = String.Format("{0,14} {1}", Txt.RJ45_PIN_LABEL, text[2]);
						line = line.Replace("S", Txt.SHIELD_AB);
						mapText += line;
					}
				}
				tbMap.Text = mapText;
			}
		}
	}
}
