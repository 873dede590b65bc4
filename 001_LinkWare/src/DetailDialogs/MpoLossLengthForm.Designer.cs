namespace LinkWare.DetailDialogs
{
    partial class MpoLossLengthForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelGraph = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelGraph
            // 
            this.panelGraph.Location = new System.Drawing.Point(12, 12);
            this.panelGraph.Name = "panelGraph";
            this.panelGraph.Size = new System.Drawing.Size(753, 324);
            this.panelGraph.TabIndex = 1;
            // 
            // MpoLossLengthForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(873, 496);
            this.Controls.Add(this.panelGraph);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MpoLossLengthForm";
            this.Text = "MpoLossDetailForm";
            this.Load += new System.EventHandler(this.MpoLossLengthForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panelGraph;
    }
}
