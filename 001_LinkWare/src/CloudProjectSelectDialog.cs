/*
 * A modal WinForms dialog that lists cloud projects within an age filter and returns the rows the
 * user picks as name/id descriptors. The constructor stores an optional project array, the age it
 * covers, a download callback and a parent-refresh callback. On load the dialog downloads through
 * the callback if no array was given, then UpdateUI lays out the account header and
 * ReLoadProjectList fills the grid, tagging each row with its CloudProject. Widening the age
 * filter or switching organization downloads again. OK collects the selected rows into
 * SelectedProjects, and sign-out clears the cached credentials and cancels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LinkWareData;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace LinkWare
{
    public class CloudProjectSelectDialog: Form
    {
        #region Private Members：

        /// <summary>
        /// Full set returned by the download callback, covering m_oldestProjDownloaded days; null
        /// means nothing has been received or the cloud has no projects.
        /// </summary>
        private CloudProject[] m_downloadedProjects;
        /// <summary>
        /// Largest age in days that m_downloadedProjects covers; any filter age up to this is
        /// served from memory without another download.
        /// </summary>
        private int m_oldestProjDownloaded;
        /// <summary>
        /// Filtered subset currently shown in the grid.
        /// </summary>
        private CloudProject[] m_projectsDisplay;
        /// <summary>
        /// Age filter in days chosen by the user; it can be smaller than m_oldestProjDownloaded.
        /// </summary>
        private int m_oldestProjDaysToDisplay;

        /// <summary>
        /// Filled only by buttonOK_Click, so it stays empty until OK is pressed.
        /// </summary>
        private List<CloudResultImporter.ProjDesc> m_selectedProjects;
        /// <summary>
        /// True while Load runs; SelectionChanged clears any selection the grid makes while it is
        /// set.
        /// </summary>
        private bool m_loading;

        /// <summary>
        /// Fetches projects up to a given age; Load cancels the dialog when it is null.
        /// </summary>
        private DownloadProjListDelegate m_downloadProjList;
        /// <summary>
        /// Optional; called after an organization change so the owner can refresh its sign-in menu.
        /// </summary>
        private UpdateUiSignInMenu m_updateParentUi;
        #endregion

        #region Component Code:
        private IContainer components = null;
        private PanelEx panelEx1;
        private System.Windows.Forms.Button buttonOK;
        private LabelX labelOrg;
        private LabelX labelSignOut;
        private LabelX labelDiv1;
        private LabelX labelDiv2;
        private LabelX labelUser;
        private LabelX labelXActiveDays;
        private Label labelListTitle;
        private DataGridViewX dataGridViewX1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private Label labelEnv;

        #endregion

        #region Public Methods:

        /// <summary>
        /// Construct
        /// </summary>
        public CloudProjectSelectDialog(CloudProject[] projects, int oldestDownloadDays, DownloadProjListDelegate downloadProjDescList, UpdateUiSignInMenu updateParentUi)
        {
            InitializeComponent();

            m_downloadProjList = downloadProjDescList;
            m_oldestProjDownloaded = oldestDownloadDays;
            // May be null, in which case Load downloads using oldestDownloadDays.
            m_downloadedProjects = projects;

            m_selectedProjects = new List<CloudResultImporter.ProjDesc>();

            m_updateParentUi = updateParentUi;
        }

        /// <summary>
        /// List of downloaded projects selected in this dialog.
        /// </summary>
        public List<CloudResultImporter.ProjDesc> SelectedProjects
        {
            get {  return m_selectedProjects; }
        }

        #endregion

        #region Private Methods:
        private void CloudProjectSelectDialog_Load(object sender, EventArgs e)
        {
            // Set before anything that can add or select grid rows.
            m_loading = true;

            // The display age comes from settings, not from the constructor's age, and no download
            // is made for it here. A saved age larger than oldestDownloadDays therefore filters
            // only the projects already held.
            m_oldestProjDaysToDisplay = MySettings.CloudProjListDefAge;

            this.Text = TextLib.Txt.CLOUD_SELECT_PROJ;
            labelListTitle.Text = TextLib.Txt.PROJ_AGE_FILTER;

            // adjust days link
            int x = labelListTitle.Location.X + labelListTitle.Width + 3;
            // Places the days link 3 px right of the title label; with the designer's X 16 and
            // width 107 it lands at X 126.
            Point pt = labelXActiveDays.Location;
            pt.X = x;
            labelXActiveDays.Location = pt;

            string linkText = string.Format(TextLib.Txt.LAST_DAYS, m_oldestProjDaysToDisplay);
            labelXActiveDays.Text = string.Format("<a>[ {0} ]</a>", linkText);

            buttonOK.Text = TextLib.Txt.OK;
            // Stays disabled until SelectionChanged sees a selected row after loading.
            buttonOK.Enabled = false;

            if(m_downloadProjList == null)
            {
                MyMessageBox.Show(TextLib.Txt.INTERNAL_ERROR);
                // Setting DialogResult closes the modal form once this handler returns.
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            dataGridViewX1.Columns[0].HeaderText = TextLib.Txt.PROJECT;
            dataGridViewX1.Columns[1].HeaderText = TextLib.Txt.LAST_UPDATED_IN_CLOUD;

            // A null from the caller triggers a download now. A second null means the cloud has
            // none, and UpdateUI then shows the empty state.
            if(m_downloadedProjects == null)
            {
                m_downloadedProjects = m_downloadProjList(m_oldestProjDownloaded, this);
                if(m_downloadedProjects == null)
                {
                    MyMessageBox.Show(TextLib.Txt.NO_PROJECTS_ON_CLOUD);
                }
            }

            UpdateUI();

            // Stays empty for any environment value not listed.
            labelEnv.Text = "";
            switch (RegistrationMgr.Environment)
            {
                case RegistrationMgr.ENV.Development:
                    labelEnv.Text = "DEV ENVIRONMENT";
                    break;
                case RegistrationMgr.ENV.Test:
                    labelEnv.Text = "TEST ENVIRONMENT";
                    break;
                case RegistrationMgr.ENV.Staging:
                    labelEnv.Text = "STAGING ENVIRONMENT";
                    break;
            }

            // From here on, SelectionChanged enables OK when rows are selected.
            m_loading = false;
        }

        private void ReLoadProjectList()
        {
            // Rebuilds the grid from scratch. Each row's Tag holds its CloudProject, which
            // RowAgeComparer and buttonOK_Click cast back, and null entries get no row.
            m_projectsDisplay = CloudSyncMgr.FilterProjectList(
                m_downloadedProjects,
                m_oldestProjDaysToDisplay,
                true);  // sort by most recent updated first

            dataGridViewX1.ClearSelection();
            dataGridViewX1.Rows.Clear();

            if(m_projectsDisplay != null)
            {
                // populate list
                string [] items = new string[2];
                // Rows.Add reads the values into the new row's cells, so the same array is reused
                // for every row.
                for(int i= 0; i < m_projectsDisplay.Length; ++i)
                {
                    if(m_projectsDisplay[i] != null)
                    {
                        items[0] = m_projectsDisplay[i].name;
                        items[1] = string.Format(TextLib.Txt.DAYS_AGO, m_projectsDisplay[i].daysOld);
                        int index = dataGridViewX1.Rows.Add(items);
                        dataGridViewX1.Rows[index].Tag = m_projectsDisplay[i];
                    }
                }

                dataGridViewX1.ClearSelection();
            }
        }

        private void UpdateUI()
        {
            // Rebuilt on every call because an organization change alters the user and
            // organization text.
            InitializeHeader();

            // projects?
            if(m_downloadedProjects != null)
            {
                ReLoadProjectList();

                dataGridViewX1.ClearSelection();
                // Sorts rows by daysOld, keeping rows of equal age in their current index order.
                dataGridViewX1.Sort(new RowAgeComparer());   // ascending age in days (i.e. more recent first)
                dataGridViewX1.ClearSelection();

                labelListTitle.Text = TextLib.Txt.PROJ_AGE_FILTER;
                labelXActiveDays.Visible = true;
                buttonOK.Visible = true;
            }
            else    // no projects
            {
                // Empty state: the title shows the no-projects text, and the filter link and OK
                // button are hidden.
                dataGridViewX1.Rows.Clear();
                labelListTitle.Text = TextLib.Txt.NO_PROJECTS_ON_CLOUD;
                labelXActiveDays.Visible = false;
                buttonOK.Visible = false;
            }
        }

        private void InitializeHeader()
        {
            if(MyAccountCredentials.CloudPersonaCached)
            {
                // Lays labels out right to left from the panel's right edge minus 10: sign-out,
                // divider, organization if any, divider, user. Each label's left edge is the
                // running x minus its width. Example: panel X 10 + width 457 − 10 = 457; sign-out
                // width 51 gives 406; divider width 13 plus 10 gives 383.
                int x = panelEx1.Location.X + panelEx1.Width - 10;
                int y = labelSignOut.Top;

                labelSignOut.Text = "<a>" + TextLib.Txt.SIGN_OUT + "</a>";

                x = x - labelSignOut.Width;
                labelSignOut.Location = new Point(x, y);
                labelSignOut.Visible = true;

                x = x - labelDiv1.Width - 10;
                labelDiv1.Location = new Point(x, y);

                string name = MyAccountCredentials.UserFirstName;
                string org = MyAccountCredentials.UserOrganization;
                // Falls back to the account user name when no first name is cached.
                if(string.IsNullOrEmpty(name))
                {
                    name = MyAccountCredentials.UserName;
                }

                if(!string.IsNullOrEmpty(org))
                {
                    // The organization is a link only for users with several organizations;
                    // labelOrg_Click checks the same flag.
                    labelOrg.Text = CloudSyncMgr.UserHasMultipleOrgs ? "<a>" + org + "</a>" : org;
                    x = x - labelOrg.Width;
                    labelOrg.Location = new Point(x, y);

                    x = x - labelDiv2.Width - 10;
                    labelDiv2.Location = new Point(x, y);
                }
                else
                {
                    labelOrg.Text = "";
                    labelOrg.Enabled = false;
                    labelOrg.Visible = false;
                    labelDiv2.Visible = false;
                }

                labelUser.Text = name;
                x = x - labelUser.Width;
                labelUser.Location = new Point(x, y);
            }
            else
            {
                // Not signed in: the user and organization labels are hidden, and the sign-out and
                // divider labels are left unchanged.
                labelUser.Text = "";
                labelUser.Enabled = false;
                labelUser.Visible = false;

                labelOrg.Text = "";
                labelOrg.Enabled = false;
                labelOrg.Visible = false;
            }
        }

        /// <summary>
        /// Orders rows by the daysOld of their tagged CloudProject, with equal ages falling back to
        /// row index. It relies on every row's Tag being a CloudProject, as ReLoadProjectList sets.
        /// </summary>
        private class RowAgeComparer : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                DataGridViewRow r1 = (DataGridViewRow)x;
                DataGridViewRow r2 = (DataGridViewRow)y;
                int result = System.Collections.Comparer.Default.Compare(((CloudProject)r1.Tag).daysOld, ((CloudProject)r2.Tag).daysOld);
                return result != 0 ? result : r1.Index.CompareTo(r2.Index);
            }
        }

        #endregion

        #region Signin View Ctrl:

        private void labelXActiveDays_Click(object sender, EventArgs e)
        {
            InputBox input = new InputBox();
            input.Caption = "";
            input.Prompt = TextLib.Txt.CLOUD_OLDEST_PROJECT;
            input.Numeric = true;
            // Numeric entry of at most 3 characters limits the age to 999 days.
            input.MaxCharacters = 3;
            input.Entry = m_oldestProjDaysToDisplay.ToString();

            if (input.ShowDialog() == DialogResult.OK)
            {
                // On a failed parse, TryParse sets the field to 0.
                int.TryParse(input.Entry, out m_oldestProjDaysToDisplay);

                // if we don't already have this age, download it
                if(m_oldestProjDaysToDisplay > m_oldestProjDownloaded)
                {
                    // pop-up download msg
                    CloudSyncMgr.PopupMessage(TextLib.Txt.CONTACTING_REMOTE_SERVICE, this, true);
                    m_oldestProjDownloaded = m_oldestProjDaysToDisplay;
                    m_downloadedProjects = m_downloadProjList(m_oldestProjDownloaded, this);
                    CloudSyncMgr.PopupClose(this);
                }

                // Saved so the next dialog opens with this filter.
                MySettings.CloudProjListDefAge = m_oldestProjDaysToDisplay;

                string linkText = string.Format(TextLib.Txt.LAST_DAYS,  m_oldestProjDaysToDisplay);
                labelXActiveDays.Text = string.Format("<a>[ {0} ]</a>", linkText);

                // Unlike UpdateUI, this does not apply RowAgeComparer or switch to the empty
                // state; it keeps the ordering returned by the filter.
                ReLoadProjectList();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Rebuilt on each press. Rows whose project lacks an id or name are dropped, so the
            // list can be shorter than the selection.
            m_selectedProjects.Clear();

            DataGridViewSelectedRowCollection selectedRows = dataGridViewX1.SelectedRows;
            if(selectedRows != null)
            {
                foreach(DataGridViewRow dr in selectedRows)
                {
                    CloudProject proj = (CloudProject)dr.Tag;
                    if(proj != null && !string.IsNullOrEmpty(proj.id) && !string.IsNullOrEmpty(proj.name))
                    {
                        m_selectedProjects.Add(new CloudResultImporter.ProjDesc(proj.name, proj.id));
                    }
                }
            }

            this.DialogResult = DialogResult.OK;
        }

        private void labelOrg_Click(object sender, EventArgs e)
        {
            // Acts only when the organization label is shown as a link.
            if(MyAccountCredentials.CloudPersonaCached && CloudSyncMgr.UserHasMultipleOrgs)
            {
                bool changed = CloudSyncMgr.ChangeUserOrganization();
                // Reloads only if the organization changed and the user is still signed in, using
                // the current m_oldestProjDownloaded. UpdateUI then redraws the header and list
                // for the new organization.
                if(changed && MyAccountCredentials.CloudPersonaCached)
                {
                    // pop-up download msg
                    CloudSyncMgr.PopupMessage(TextLib.Txt.CONTACTING_REMOTE_SERVICE, this, true);
                    m_downloadedProjects = m_downloadProjList(m_oldestProjDownloaded, this);
                    CloudSyncMgr.PopupClose(this);

                    UpdateUI();
                    if(m_updateParentUi != null)
                    {
                        m_updateParentUi();
                    }

                    if(m_downloadedProjects == null)
                    {
                        MyMessageBox.Show(TextLib.Txt.NO_PROJECTS_ON_CLOUD);
                    }
                }
            }
        }

        private void labelSignOut_Click(object sender, EventArgs e)
        {
            // Clears the cached credentials, then Cancel closes the dialog so the caller gets no
            // selection.
            MyAccountCredentials.ClearCache();

            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        private void dataGridViewX1_SelectionChanged(object sender, EventArgs e)
        {
            // During Load, clears any selection the grid makes while rows are added, so no row
            // starts selected and OK stays disabled.
            if(m_loading)
            {
                dataGridViewX1.ClearSelection();
                return;
            }

            DataGridViewSelectedRowCollection selectedRows = dataGridViewX1.SelectedRows;
            if(selectedRows != null && selectedRows.Count > 0)
            {
                buttonOK.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
            }
        }

        private void CloudProjectSelectDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.RemoteStorage);
        }

        #region Ctrl Delegates:
        /// <summary>
        /// Receives the age in days and this dialog. A null return is treated as no projects on the
        /// cloud.
        /// </summary>
        public delegate CloudProject [] DownloadProjListDelegate(int oldestProjDays, Form ui);
        public delegate void UpdateUiSignInMenu();
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on an explicit dispose, then lets the base
            // form release its handle.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// DO NOT MODIFY contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            panelEx1 = new PanelEx();
            labelEnv = new Label();
            dataGridViewX1 = new DataGridViewX();
            Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            labelListTitle = new System.Windows.Forms.Label();
            labelXActiveDays = new LabelX();
            buttonOK = new System.Windows.Forms.Button();
            labelOrg = new LabelX();
            labelSignOut = new LabelX();
            labelDiv1 = new LabelX();
            labelDiv2 = new LabelX();
            labelUser = new LabelX();
            panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewX1)).BeginInit();
            SuspendLayout();
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            panelEx1.Controls.Add(labelEnv);
            panelEx1.Controls.Add(dataGridViewX1);
            panelEx1.Controls.Add(labelListTitle);
            panelEx1.Controls.Add(labelXActiveDays);
            panelEx1.Controls.Add(buttonOK);
            panelEx1.Location = new System.Drawing.Point(10, 29);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new System.Drawing.Size(457, 288);
            panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 0;
            // 
            // labelEnv
            // 
            labelEnv.AutoSize = true;
            labelEnv.ForeColor = System.Drawing.Color.Red;
            labelEnv.Location = new System.Drawing.Point(25, 255);
            labelEnv.Name = "labelEnv";
            labelEnv.Size = new System.Drawing.Size(35, 13);
            labelEnv.TabIndex = 16;
            labelEnv.Text = "label1";
            // 
            // dataGridViewX1
            // 
            dataGridViewX1.AllowUserToAddRows = false;
            dataGridViewX1.AllowUserToDeleteRows = false;
            dataGridViewX1.AllowUserToResizeRows = false;
            dataGridViewX1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewX1.Columns.AddRange(new DataGridViewColumn[] { Column3, Column4 });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            dataGridViewX1.Location = new System.Drawing.Point(17, 10);
            dataGridViewX1.Name = "dataGridViewX1";
            dataGridViewX1.ReadOnly = true;
            dataGridViewX1.RowHeadersVisible = false;
            dataGridViewX1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            dataGridViewX1.SelectAllSignVisible = false;
            dataGridViewX1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewX1.Size = new System.Drawing.Size(423, 211);
            dataGridViewX1.TabIndex = 15;
            dataGridViewX1.SelectionChanged += dataGridViewX1_SelectionChanged;
            // 
            // Column3
            // 
            Column3.HeaderText = "Project";
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            Column3.Width = 250;
            // 
            // Column4
            // 
            Column4.HeaderText = "Last Modified";
            Column4.Name = "Column4";
            Column4.ReadOnly = true;
            Column4.Width = 150;
            // 
            // labelListTitle
            // 
            labelListTitle.AutoSize = true;
            labelListTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelListTitle.Location = new System.Drawing.Point(16, 225);
            labelListTitle.Name = "labelListTitle";
            labelListTitle.Size = new System.Drawing.Size(107, 16);
            labelListTitle.TabIndex = 12;
            labelListTitle.Text = "Project age filter:";
            // 
            // labelXActiveDays
            // 
            labelXActiveDays.AutoSize = true;
            labelXActiveDays.BackColor = System.Drawing.Color.Transparent;
            labelXActiveDays.BackgroundStyle.Class = "";
            labelXActiveDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelXActiveDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelXActiveDays.Location = new System.Drawing.Point(125, 224);
            labelXActiveDays.Name = "labelXActiveDays";
            labelXActiveDays.Size = new System.Drawing.Size(54, 17);
            labelXActiveDays.TabIndex = 11;
            labelXActiveDays.Text = "<a>[30 days]</a>";
            labelXActiveDays.Click += labelXActiveDays_Click;
            // 
            // buttonOK
            // 
            buttonOK.Location = new System.Drawing.Point(312, 250);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(126, 28);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // labelOrg
            // 
            labelOrg.AutoSize = true;
            labelOrg.BackColor = System.Drawing.Color.Transparent;
            labelOrg.BackgroundStyle.Class = "";
            labelOrg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelOrg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelOrg.Location = new System.Drawing.Point(317, 3);
            labelOrg.Name = "labelOrg";
            labelOrg.Size = new System.Drawing.Size(74, 17);
            labelOrg.TabIndex = 3;
            labelOrg.Text = "<a>Organization</a>";
            labelOrg.TextAlignment = System.Drawing.StringAlignment.Far;
            labelOrg.Click += labelOrg_Click;
            // 
            // labelSignOut
            // 
            labelSignOut.AutoSize = true;
            labelSignOut.BackColor = System.Drawing.Color.Transparent;
            labelSignOut.BackgroundStyle.Class = "";
            labelSignOut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelSignOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSignOut.Location = new System.Drawing.Point(416, 3);
            labelSignOut.Name = "labelSignOut";
            labelSignOut.Size = new System.Drawing.Size(51, 17);
            labelSignOut.TabIndex = 8;
            labelSignOut.Text = "<a>Sign Out</a>";
            labelSignOut.TextAlignment = System.Drawing.StringAlignment.Far;
            labelSignOut.Click += labelSignOut_Click;
            // 
            // labelDiv1
            // 
            labelDiv1.AutoSize = true;
            labelDiv1.BackColor = System.Drawing.Color.Transparent;
            labelDiv1.BackgroundStyle.Class = "";
            labelDiv1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelDiv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelDiv1.Location = new System.Drawing.Point(397, 3);
            labelDiv1.Name = "labelDiv1";
            labelDiv1.Size = new System.Drawing.Size(13, 17);
            labelDiv1.TabIndex = 7;
            labelDiv1.Text = "| ";
            labelDiv1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelDiv2
            // 
            labelDiv2.AutoSize = true;
            labelDiv2.BackColor = System.Drawing.Color.Transparent;
            labelDiv2.BackgroundStyle.Class = "";
            labelDiv2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelDiv2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelDiv2.Location = new System.Drawing.Point(298, 3);
            labelDiv2.Name = "labelDiv2";
            labelDiv2.Size = new System.Drawing.Size(13, 17);
            labelDiv2.TabIndex = 9;
            labelDiv2.Text = "| ";
            labelDiv2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelUser
            // 
            labelUser.AutoSize = true;
            labelUser.BackColor = System.Drawing.Color.Transparent;
            labelUser.BackgroundStyle.Class = "";
            labelUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelUser.Location = new System.Drawing.Point(200, 3);
            labelUser.Name = "labelUser";
            labelUser.Size = new System.Drawing.Size(95, 17);
            labelUser.TabIndex = 10;
            labelUser.Text = "<a>User First Name</a>";
            labelUser.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // CloudProjectSelectDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(479, 324);
            Controls.Add(labelUser);
            Controls.Add(labelDiv2);
            Controls.Add(labelSignOut);
            Controls.Add(labelDiv1);
            Controls.Add(labelOrg);
            Controls.Add(panelEx1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "CloudProjectSelectDialog";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Select Project in Cloud";
            Load += CloudProjectSelectDialog_Load;
            HelpRequested += CloudProjectSelectDialog_HelpRequested;
            panelEx1.ResumeLayout(false);
            panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewX1)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
