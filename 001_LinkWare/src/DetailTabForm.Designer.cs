namespace LinkWare
{
	partial class DetailTabForm
	{
		private System.ComponentModel.IContainer components = null;
		private DevComponents.DotNetBar.TabControl tabControl1;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.tabControl1 = new DevComponents.DotNetBar.TabControl();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.CanReorderTabs = false;
			this.tabControl1.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.FromArgb(255, 220, 100);
			this.tabControl1.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(255, 249, 237);
			this.tabControl1.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(255, 255, 128);
			this.tabControl1.ColorScheme.TabItemSelectedText = System.Drawing.Color.DarkBlue;
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.tabControl1.SelectedTabIndex = -1;
			this.tabControl1.Size = new System.Drawing.Size(684, 461);
			this.tabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Right;
			this.tabControl1.TabIndex = 1;
			this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabControl1.Text = "tabControl1";
			this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
			// 
			// DetailTabForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(684, 461);
			this.Controls.Add(this.tabControl1);
			this.Name = "DetailTabForm";
			this.Text = "Detail Tab Page";
			this.Load += new System.EventHandler(this.DetailTabForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
