using System.Drawing;
using System.Windows.Forms;

using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Properties of a patch node: ID, notes and the device type, kept in Field1 (the 606 reports
    /// print it as the patch device type).
    /// </summary>
    public class PatchDialog : ProjectFloorRackDialog
    {
        private Label lblDevice;
        private TextBox tbDevice;

        public PatchDialog()
        {
            lblDevice = new Label { Location = new Point(12, 45), Size = new Size(110, 20) };
            tbDevice = new TextBox { Location = new Point(128, 42), Size = new Size(300, 20), MaxLength = 50 };
            Controls.AddRange(new Control[] { lblDevice, tbDevice });
        }

        protected override void LoadFields()
        {
            lblDevice.Text = Txt.PATCH_DEVICE_TYPE;
            tbDevice.Text = m_606.field1;
        }

        protected override void SaveFields()
        {
            m_606.field1 = tbDevice.Text;
        }

        protected override string Title()
        {
            return Txt.PATCH_PROP;
        }

        protected override LwHelpTopic HelpTopic()
        {
            return LwHelpTopic.PatchProp;
        }
    }
}
