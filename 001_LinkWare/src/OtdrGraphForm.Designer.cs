namespace LinkWare
{
  partial class OtdrGraphForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
      this.buttonSaveBelcore = new System.Windows.Forms.Button();
      this.buttonTraceViewer = new System.Windows.Forms.Button();
      this.panelEx1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelEx1
      // 
      this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
      this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelEx1.Controls.Add(this.buttonSaveBelcore);
      this.panelEx1.Controls.Add(this.buttonTraceViewer);
      this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelEx1.Location = new System.Drawing.Point(0, 0);
      this.panelEx1.Name = "panelEx1";
      this.panelEx1.Size = new System.Drawing.Size(717, 336);
      this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx1.Style.GradientAngle = 90;
      this.panelEx1.TabIndex = 0;
      this.panelEx1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelEx1_Paint);
      // 
      // buttonSaveBelcore
      // 
      this.buttonSaveBelcore.Location = new System.Drawing.Point(396, 296);
      this.buttonSaveBelcore.Name = "buttonSaveBelcore";
      this.buttonSaveBelcore.Size = new System.Drawing.Size(251, 30);
      this.buttonSaveBelcore.TabIndex = 1;
      this.buttonSaveBelcore.Text = "Save to Belcore";
      this.buttonSaveBelcore.UseVisualStyleBackColor = true;
      this.buttonSaveBelcore.Click += new System.EventHandler(this.buttonSaveBelcore_Click);
      // 
      // buttonTraceViewer
      // 
      this.buttonTraceViewer.Location = new System.Drawing.Point(49, 296);
      this.buttonTraceViewer.Name = "buttonTraceViewer";
      this.buttonTraceViewer.Size = new System.Drawing.Size(251, 30);
      this.buttonTraceViewer.TabIndex = 0;
      this.buttonTraceViewer.Text = "Full Size Trace Viewer";
      this.buttonTraceViewer.UseVisualStyleBackColor = true;
      this.buttonTraceViewer.Click += new System.EventHandler(this.buttonTraceViewer_Click);
      // 
      // OtdrGraphForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(717, 336);
      this.Controls.Add(this.panelEx1);
      this.Name = "OtdrGraphForm";
      this.Text = "OtdrGraphForm";
      this.Load += new System.EventHandler(this.OtdrGraphForm_Load);
      this.panelEx1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private DevComponents.DotNetBar.PanelEx panelEx1;
    private System.Windows.Forms.Button buttonTraceViewer;
    private System.Windows.Forms.Button buttonSaveBelcore;
  }
}
