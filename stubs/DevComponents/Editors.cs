// Stand-in for the DevComponents DotNetBar suite, written from the program's callers (only the members they use):
// namespace DevComponents.Editors: IP address and number inputs.
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class InputButtonSettings
    {
        public bool Visible { get; set; }
        public eShortcut Shortcut { get; set; }
    }

    /// <summary>Text box for a dotted IPv4 address; Value is the address text, and text that is no address leaves Value as it was.</summary>
    public class IpAddressInput : TextBox
    {
        string value = "";
        public IpAddressInput() { BackgroundStyle = new ElementStyle(this); MaxLength = 15; }
        public ElementStyle BackgroundStyle { get; }
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public eDotNetBarStyle Style { get; set; }
        public string Value { get => value; set { this.value = value ?? ""; Text = this.value; } }
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            if (Text.Split('.').Length == 4 && IPAddress.TryParse(Text, out IPAddress ip)) value = ip.ToString();
            else Text = value;
            base.OnValidating(e);
        }
    }

    /// <summary>Number input on a NumericUpDown; Increment is a double.</summary>
    public class DoubleInput : NumericUpDown
    {
        public DoubleInput() { BackgroundStyle = new ElementStyle(this); }
        public ElementStyle BackgroundStyle { get; }
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public new double Increment { get => (double)base.Increment; set => base.Increment = (decimal)value; }
        public bool ShowUpDown { get; set; }
    }
}
