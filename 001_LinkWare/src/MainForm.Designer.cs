namespace LinkWare
{
    public partial class MainForm : DevComponents.DotNetBar.Office2007Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mdiClient1 = new System.Windows.Forms.MdiClient();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.menubar = new DevComponents.DotNetBar.Bar();
            this.menuFile = new DevComponents.DotNetBar.ButtonItem();
            this.menuNew = new DevComponents.DotNetBar.ButtonItem();
            this.menuOpen = new DevComponents.DotNetBar.ButtonItem();
            this.menuClose = new DevComponents.DotNetBar.ButtonItem();
            this.menuSave = new DevComponents.DotNetBar.ButtonItem();
            this.menuSaveAs = new DevComponents.DotNetBar.ButtonItem();
            this.menuEmptyRecBin = new DevComponents.DotNetBar.ButtonItem();
            this.menuImport = new DevComponents.DotNetBar.ButtonItem();
            this.menuDTXPro = new DevComponents.DotNetBar.ButtonItem();
            this.menuDTX = new DevComponents.DotNetBar.ButtonItem();
            this.menuDSP = new DevComponents.DotNetBar.ButtonItem();
            this.menuOMNI = new DevComponents.DotNetBar.ButtonItem();
            this.menuLinkIQ = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantis = new DevComponents.DotNetBar.ButtonItem();
            this.menuOptiFiber = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberPro = new DevComponents.DotNetBar.ButtonItem();
            this.menuSimpliFiberPro = new DevComponents.DotNetBar.ButtonItem();
            this.menuMultiFiberPro = new DevComponents.DotNetBar.ButtonItem();
            this.menuUSB = new DevComponents.DotNetBar.ButtonItem();
            this.menuMMC = new DevComponents.DotNetBar.ButtonItem();
            this.menuFLW = new DevComponents.DotNetBar.ButtonItem();
            this.menuCloud = new DevComponents.DotNetBar.ButtonItem();
            this.menuExport = new DevComponents.DotNetBar.ButtonItem();
            this.menuExportReports = new DevComponents.DotNetBar.ButtonItem();
            this.menuExportSummary = new DevComponents.DotNetBar.ButtonItem();
            this.menuExportBellcore = new DevComponents.DotNetBar.ButtonItem();
            this.menuStats = new DevComponents.DotNetBar.ButtonItem();
            this.menuXML = new DevComponents.DotNetBar.ButtonItem();
            this.menuPDF = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfReports = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfSummary = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfAdmin = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfHorizontal = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfBackbone = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfTelecomm = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfTgb = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfTmgb = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfFirestop = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfBuilding = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfSite = new DevComponents.DotNetBar.ButtonItem();
            this.menuPdfNotes = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrint = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintReports = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintSummary = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintAdmin = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintHorizontal = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintBackbone = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintTelecomm = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintTgb = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintTmgb = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintFirestop = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintBuilding = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintSite = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrintNotes = new DevComponents.DotNetBar.ButtonItem();
            this.menuPreview = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevReports = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevSummary = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevAdmin = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevHorizontal = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevBackbone = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevTelecomm = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevTgb = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevTmgb = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevFirestop = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevBuilding = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevSite = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevNotes = new DevComponents.DotNetBar.ButtonItem();
            this.menuMRU1 = new DevComponents.DotNetBar.ButtonItem();
            this.menuMRU2 = new DevComponents.DotNetBar.ButtonItem();
            this.menuMRU3 = new DevComponents.DotNetBar.ButtonItem();
            this.menuMRU4 = new DevComponents.DotNetBar.ButtonItem();
            this.menuMRU5 = new DevComponents.DotNetBar.ButtonItem();
            this.menuMRU6 = new DevComponents.DotNetBar.ButtonItem();
            this.menuMRU7 = new DevComponents.DotNetBar.ButtonItem();
            this.menuMRU8 = new DevComponents.DotNetBar.ButtonItem();
            this.menuExit = new DevComponents.DotNetBar.ButtonItem();
            this.menuEdit = new DevComponents.DotNetBar.ButtonItem();
            this.menuCut = new DevComponents.DotNetBar.ButtonItem();
            this.menuCopy = new DevComponents.DotNetBar.ButtonItem();
            this.menuPaste = new DevComponents.DotNetBar.ButtonItem();
            this.menuDelete = new DevComponents.DotNetBar.ButtonItem();
            this.menuRestore = new DevComponents.DotNetBar.ButtonItem();
            this.menuNotes = new DevComponents.DotNetBar.ButtonItem();
            this.menuFind = new DevComponents.DotNetBar.ButtonItem();
            this.menuFindNext = new DevComponents.DotNetBar.ButtonItem();
            this.menuReplace = new DevComponents.DotNetBar.ButtonItem();
            this.menuRename = new DevComponents.DotNetBar.ButtonItem();
            this.menuSelectAll = new DevComponents.DotNetBar.ButtonItem();
            this.menuProperties = new DevComponents.DotNetBar.ButtonItem();
            this.menuOptions = new DevComponents.DotNetBar.ButtonItem();
            this.menuNetwork = new DevComponents.DotNetBar.ButtonItem();
            this.menuFormatting = new DevComponents.DotNetBar.ButtonItem();
            this.menuSerPort = new DevComponents.DotNetBar.ButtonItem();
            this.menuReports = new DevComponents.DotNetBar.ButtonItem();
            this.menuCSV = new DevComponents.DotNetBar.ButtonItem();
            this.menuSepData = new DevComponents.DotNetBar.ButtonItem();
            this.menuLanguage = new DevComponents.DotNetBar.ButtonItem();
            this.menuChineseS = new DevComponents.DotNetBar.ButtonItem();
            this.menuChineseT = new DevComponents.DotNetBar.ButtonItem();
            this.menuCzech = new DevComponents.DotNetBar.ButtonItem();
            this.menuEnglish = new DevComponents.DotNetBar.ButtonItem();
            this.menuFrench = new DevComponents.DotNetBar.ButtonItem();
            this.menuGerman = new DevComponents.DotNetBar.ButtonItem();
            this.menuHungarian = new DevComponents.DotNetBar.ButtonItem();
            this.menuItalian = new DevComponents.DotNetBar.ButtonItem();
            this.menuJapanese = new DevComponents.DotNetBar.ButtonItem();
            this.menuKorean = new DevComponents.DotNetBar.ButtonItem();
            this.menuPolish = new DevComponents.DotNetBar.ButtonItem();
            this.menuPortuguese = new DevComponents.DotNetBar.ButtonItem();
            this.menuRussian = new DevComponents.DotNetBar.ButtonItem();
            this.menuSpanish = new DevComponents.DotNetBar.ButtonItem();
            this.menuSwedish = new DevComponents.DotNetBar.ButtonItem();
            this.menuTurkish = new DevComponents.DotNetBar.ButtonItem();
            this.menuRecords = new DevComponents.DotNetBar.ButtonItem();
            this.menuFirst = new DevComponents.DotNetBar.ButtonItem();
            this.menuPrevious = new DevComponents.DotNetBar.ButtonItem();
            this.menuNext = new DevComponents.DotNetBar.ButtonItem();
            this.menuLast = new DevComponents.DotNetBar.ButtonItem();
            this.menuIncludeLower = new DevComponents.DotNetBar.ButtonItem();
            this.menuSort = new DevComponents.DotNetBar.ButtonItem();
            this.menuUtilities = new DevComponents.DotNetBar.ButtonItem();
            this.menuUDTXPro = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProDisplay = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProSetups = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProIdList = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProReadProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProWriteProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProExportProjUsb = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProImportProjUsb = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProSyslog = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxProSwVer = new DevComponents.DotNetBar.ButtonItem();
            this.menuUDTX = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxDisplay = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxSetups = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxIdList = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxSyslog = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxSwVer = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxPlCal = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxLimits = new DevComponents.DotNetBar.ButtonItem();
            this.menuDtxPingList = new DevComponents.DotNetBar.ButtonItem();
            this.menuUDSP = new DevComponents.DotNetBar.ButtonItem();
            this.menuDspDisplay = new DevComponents.DotNetBar.ButtonItem();
            this.menuDspUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.menuDspSetups = new DevComponents.DotNetBar.ButtonItem();
            this.menuDspIdList = new DevComponents.DotNetBar.ButtonItem();
            this.menuDspSwVer = new DevComponents.DotNetBar.ButtonItem();
            this.menuDspPlCal = new DevComponents.DotNetBar.ButtonItem();
            this.menuUOMNI = new DevComponents.DotNetBar.ButtonItem();
            this.menuOmniDel = new DevComponents.DotNetBar.ButtonItem();
            this.menuULinkIQ = new DevComponents.DotNetBar.ButtonItem();
            this.menuLinkIQUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.menuLinkIQVer = new DevComponents.DotNetBar.ButtonItem();
            this.menuLinkIQSyslog = new DevComponents.DotNetBar.ButtonItem();
            this.menuUMantis = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisDisplay = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisIdList = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisReadProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisWriteProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisExportProjUsb = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisImportProjUsb = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisSyslog = new DevComponents.DotNetBar.ButtonItem();
            this.menuMantisSwVer = new DevComponents.DotNetBar.ButtonItem();
            this.menuUOptiFiber = new DevComponents.DotNetBar.ButtonItem();
            this.menuOfDisplay = new DevComponents.DotNetBar.ButtonItem();
            this.menuOfUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.menuOfUpdateMMC = new DevComponents.DotNetBar.ButtonItem();
            this.menuOfSetupMMC = new DevComponents.DotNetBar.ButtonItem();
            this.menuOfIdList = new DevComponents.DotNetBar.ButtonItem();
            this.menuOfSyslog = new DevComponents.DotNetBar.ButtonItem();
            this.menuOfCustLogo = new DevComponents.DotNetBar.ButtonItem();
            this.menuOfRestoreLogo = new DevComponents.DotNetBar.ButtonItem();
            this.menuOfSetupsRd = new DevComponents.DotNetBar.ButtonItem();
            this.menuOfSetupsWr = new DevComponents.DotNetBar.ButtonItem();
            this.menuUCertiFiberPro = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProDisplay = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProSetups = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProIdList = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProReadProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProWriteProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProExportProjUsb = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProImportProjUsb = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProSyslog = new DevComponents.DotNetBar.ButtonItem();
            this.menuCFProSwVer = new DevComponents.DotNetBar.ButtonItem();
            this.menuUSimpliFiberPro = new DevComponents.DotNetBar.ButtonItem();
            this.menuSimpliFiberProDel = new DevComponents.DotNetBar.ButtonItem();
            this.menuUMultiFiberPro = new DevComponents.DotNetBar.ButtonItem();
            this.menuMFProUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.menuMFProDel = new DevComponents.DotNetBar.ButtonItem();
            this.menuTesla = new DevComponents.DotNetBar.ButtonItem();
            this.menuTeslaUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.menuTeslaVer = new DevComponents.DotNetBar.ButtonItem();
            this.menuRecertify = new DevComponents.DotNetBar.ButtonItem();
            this.menuDelDuplicate = new DevComponents.DotNetBar.ButtonItem();
            this.menuUtilStats = new DevComponents.DotNetBar.ButtonItem();
            this.menuMerge = new DevComponents.DotNetBar.ButtonItem();
            this.menuOTDRviewer = new DevComponents.DotNetBar.ButtonItem();
            this.menuBiDir = new DevComponents.DotNetBar.ButtonItem();
            this.menuLogFile = new DevComponents.DotNetBar.ButtonItem();
            this.menuFibLimDump = new DevComponents.DotNetBar.ButtonItem();
            this.menuHelp = new DevComponents.DotNetBar.ButtonItem();
            this.menuHelpContents = new DevComponents.DotNetBar.ButtonItem();
            this.menuHelpSearch = new DevComponents.DotNetBar.ButtonItem();
            this.menuHelpSupport = new DevComponents.DotNetBar.ButtonItem();
            this.menuLinkWareLive = new DevComponents.DotNetBar.ButtonItem();
            this.menuGettingStarted = new DevComponents.DotNetBar.ButtonItem();
            this.menuProductReg = new DevComponents.DotNetBar.ButtonItem();
            this.menuProductRegFaq = new DevComponents.DotNetBar.ButtonItem();
            this.menuProdRegisterTestMode = new DevComponents.DotNetBar.ButtonItem();
            this.menuCheckUpdates = new DevComponents.DotNetBar.ButtonItem();
            this.menuLicense = new DevComponents.DotNetBar.ButtonItem();
            this.menuHelpAbout = new DevComponents.DotNetBar.ButtonItem();
            this.menuLabelEnv = new DevComponents.DotNetBar.LabelItem();
            this.menuDivider4 = new DevComponents.DotNetBar.LabelItem();
            this.menuLabelSignedIn = new DevComponents.DotNetBar.LabelItem();
            this.menuDivider3 = new DevComponents.DotNetBar.LabelItem();
            this.menuOrg = new DevComponents.DotNetBar.ButtonItem();
            this.menuDivider2 = new DevComponents.DotNetBar.LabelItem();
            this.menuSignInOut = new DevComponents.DotNetBar.ButtonItem();
            this.menuDivider1 = new DevComponents.DotNetBar.LabelItem();
            this.toolbar = new DevComponents.DotNetBar.Bar();
            this.tbNew = new DevComponents.DotNetBar.ButtonItem();
            this.tbOpen = new DevComponents.DotNetBar.ButtonItem();
            this.tbSave = new DevComponents.DotNetBar.ButtonItem();
            this.tbPDF = new DevComponents.DotNetBar.ButtonItem();
            this.tbXML = new DevComponents.DotNetBar.ButtonItem();
            this.tbFind = new DevComponents.DotNetBar.ButtonItem();
            this.tbPrint = new DevComponents.DotNetBar.ButtonItem();
            this.tbPreview = new DevComponents.DotNetBar.ButtonItem();
            this.tbSort = new DevComponents.DotNetBar.ButtonItem();
            this.tbFirst = new DevComponents.DotNetBar.ButtonItem();
            this.tbPrev = new DevComponents.DotNetBar.ButtonItem();
            this.tbNext = new DevComponents.DotNetBar.ButtonItem();
            this.tbLast = new DevComponents.DotNetBar.ButtonItem();
            this.tbImport = new DevComponents.DotNetBar.ButtonItem();
            this.tbDTXPro = new DevComponents.DotNetBar.ButtonItem();
            this.tbDTX = new DevComponents.DotNetBar.ButtonItem();
            this.tbDSP = new DevComponents.DotNetBar.ButtonItem();
            this.tbCertiFiberMax = new DevComponents.DotNetBar.ButtonItem();
            this.tbOMNI = new DevComponents.DotNetBar.ButtonItem();
            this.tbLinkIQ = new DevComponents.DotNetBar.ButtonItem();
            this.tbMantis = new DevComponents.DotNetBar.ButtonItem();
            this.tbOptiFiber = new DevComponents.DotNetBar.ButtonItem();
            this.tbCertiFiberPro = new DevComponents.DotNetBar.ButtonItem();
            this.tbSimpliFiberPro = new DevComponents.DotNetBar.ButtonItem();
            this.tbMultiFiberPro = new DevComponents.DotNetBar.ButtonItem();
            this.tbUSB = new DevComponents.DotNetBar.ButtonItem();
            this.tbMMC = new DevComponents.DotNetBar.ButtonItem();
            this.tbFLW = new DevComponents.DotNetBar.ButtonItem();
            this.tbCloud = new DevComponents.DotNetBar.ButtonItem();
            this.tbImportAuto = new DevComponents.DotNetBar.ButtonItem();
            this.tbImportCloud = new DevComponents.DotNetBar.ButtonItem();
            this.tbAutoDispaly = new DevComponents.DotNetBar.ButtonItem();
            this.tbAutoSwUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.tbStats = new DevComponents.DotNetBar.ButtonItem();
            this.tbLwLive = new DevComponents.DotNetBar.ButtonItem();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.menuSimpliFiberDel = new DevComponents.DotNetBar.ButtonItem();
            this.tabStrip1 = new DevComponents.DotNetBar.TabStrip();
            this.statusbar = new DevComponents.DotNetBar.Bar();
            this.lblProgInfo = new DevComponents.DotNetBar.LabelItem();
            this.lblProgWorker = new DevComponents.DotNetBar.LabelItem();
            this.lblProgLength = new DevComponents.DotNetBar.LabelItem();
            this.lblProgRecord = new DevComponents.DotNetBar.LabelItem();
            this.lblProgSelect = new DevComponents.DotNetBar.LabelItem();
            this.lblProgTotal = new DevComponents.DotNetBar.LabelItem();
            this.timerState = new System.Windows.Forms.Timer(this.components);
            this.printDoc = new System.Drawing.Printing.PrintDocument();
            this.printDlg = new System.Windows.Forms.PrintDialog();
            this.timerTstFiles = new System.Windows.Forms.Timer(this.components);
            this.workerStartup = new System.ComponentModel.BackgroundWorker();
            this.timerLogUsage = new System.Windows.Forms.Timer(this.components);
            this.workerUsagePost = new System.ComponentModel.BackgroundWorker();
            this.menuThai = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMax = new DevComponents.DotNetBar.ButtonItem();
            this.menuUCertiFiberMax = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxDisplay = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxSetups = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxIdList = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxSwVer = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxWriteProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxReadProjSetup = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxExportProjUsb = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxSyslog = new DevComponents.DotNetBar.ButtonItem();
            this.menuCertiFiberMaxImportProjUsb = new DevComponents.DotNetBar.ButtonItem();
            this.dockSite7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menubar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusbar)).BeginInit();
            this.SuspendLayout();
            // 
            // mdiClient1
            // 
            this.mdiClient1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mdiClient1.Location = new System.Drawing.Point(0, 108);
            this.mdiClient1.Name = "mdiClient1";
            this.mdiClient1.Size = new System.Drawing.Size(461, 236);
            this.mdiClient1.TabIndex = 5;
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.EnableFullSizeDock = false;
            this.dotNetBarManager1.Images = this.imageList1;
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.dotNetBarManager1.MdiSystemItemVisible = false;
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.ShowCustomizeContextMenu = false;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite4.Location = new System.Drawing.Point(0, 483);
            this.dockSite4.Margin = new System.Windows.Forms.Padding(2);
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.Size = new System.Drawing.Size(781, 0);
            this.dockSite4.TabIndex = 4;
            this.dockSite4.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "new.bmp");
            this.imageList1.Images.SetKeyName(1, "open.bmp");
            this.imageList1.Images.SetKeyName(2, "copy.bmp");
            this.imageList1.Images.SetKeyName(3, "cut.bmp");
            this.imageList1.Images.SetKeyName(4, "paste.bmp");
            this.imageList1.Images.SetKeyName(5, "pdf.bmp");
            this.imageList1.Images.SetKeyName(6, "xml.bmp");
            this.imageList1.Images.SetKeyName(7, "find.bmp");
            this.imageList1.Images.SetKeyName(8, "print.bmp");
            this.imageList1.Images.SetKeyName(9, "preview.bmp");
            this.imageList1.Images.SetKeyName(10, "first.bmp");
            this.imageList1.Images.SetKeyName(11, "previous.bmp");
            this.imageList1.Images.SetKeyName(12, "next.bmp");
            this.imageList1.Images.SetKeyName(13, "last.bmp");
            this.imageList1.Images.SetKeyName(14, "sort.bmp");
            this.imageList1.Images.SetKeyName(15, "import.bmp");
            this.imageList1.Images.SetKeyName(16, "stats.bmp");
            this.imageList1.Images.SetKeyName(17, "dtx.bmp");
            this.imageList1.Images.SetKeyName(18, "dsp.bmp");
            this.imageList1.Images.SetKeyName(19, "omni.bmp");
            this.imageList1.Images.SetKeyName(20, "Mantis.bmp");
            this.imageList1.Images.SetKeyName(21, "opti.bmp");
            this.imageList1.Images.SetKeyName(22, "certifiber.bmp");
            this.imageList1.Images.SetKeyName(23, "simplifiber.bmp");
            this.imageList1.Images.SetKeyName(24, "mmc.bmp");
            this.imageList1.Images.SetKeyName(25, "lw.bmp");
            this.imageList1.Images.SetKeyName(26, "dtx-display.bmp");
            this.imageList1.Images.SetKeyName(27, "dtx-setups.bmp");
            this.imageList1.Images.SetKeyName(28, "sw-update.bmp");
            this.imageList1.Images.SetKeyName(29, "sw-ver.bmp");
            this.imageList1.Images.SetKeyName(30, "dsp-display.bmp");
            this.imageList1.Images.SetKeyName(31, "dsp-setups.bmp");
            this.imageList1.Images.SetKeyName(32, "opti-display.bmp");
            this.imageList1.Images.SetKeyName(33, "Mantis-display.bmp");
            this.imageList1.Images.SetKeyName(34, "mantis-setups.bmp");
            this.imageList1.Images.SetKeyName(35, "recert.bmp");
            this.imageList1.Images.SetKeyName(36, "fiber-merge.bmp");
            this.imageList1.Images.SetKeyName(37, "duplicate.bmp");
            this.imageList1.Images.SetKeyName(38, "file.bmp");
            this.imageList1.Images.SetKeyName(39, "garbage2.bmp");
            this.imageList1.Images.SetKeyName(40, "help.bmp");
            this.imageList1.Images.SetKeyName(41, "support.bmp");
            this.imageList1.Images.SetKeyName(42, "search.bmp");
            this.imageList1.Images.SetKeyName(43, "delete.bmp");
            this.imageList1.Images.SetKeyName(44, "save.bmp");
            this.imageList1.Images.SetKeyName(45, "delete_all.bmp");
            this.imageList1.Images.SetKeyName(46, "simplifiber.bmp");
            this.imageList1.Images.SetKeyName(47, "import.bmp");
            this.imageList1.Images.SetKeyName(48, "Mantis_from2.bmp");
            this.imageList1.Images.SetKeyName(49, "Mantis_to2.bmp");
            this.imageList1.Images.SetKeyName(50, "ToUSB.png");
            this.imageList1.Images.SetKeyName(51, "FromUSB.png");
            this.imageList1.Images.SetKeyName(52, "import_auto.bmp");
            this.imageList1.Images.SetKeyName(53, "display-auto.bmp");
            this.imageList1.Images.SetKeyName(54, "update-auto.bmp");
            this.imageList1.Images.SetKeyName(55, "import_cloud.bmp");
            this.imageList1.Images.SetKeyName(56, "USB.bmp");
            this.imageList1.Images.SetKeyName(57, "LWLiveDownloadIcon.bmp");
            this.imageList1.Images.SetKeyName(58, "LW-Live_icon.png");
            this.imageList1.Images.SetKeyName(59, "link_iq.bmp");
            // 
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite1.Location = new System.Drawing.Point(0, 58);
            this.dockSite1.Margin = new System.Windows.Forms.Padding(2);
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.Size = new System.Drawing.Size(0, 425);
            this.dockSite1.TabIndex = 1;
            this.dockSite1.TabStop = false;
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite2.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite2.Location = new System.Drawing.Point(781, 58);
            this.dockSite2.Margin = new System.Windows.Forms.Padding(2);
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Size = new System.Drawing.Size(0, 425);
            this.dockSite2.TabIndex = 2;
            this.dockSite2.TabStop = false;
            // 
            // dockSite8
            // 
            this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite8.Location = new System.Drawing.Point(0, 483);
            this.dockSite8.Margin = new System.Windows.Forms.Padding(2);
            this.dockSite8.Name = "dockSite8";
            this.dockSite8.Size = new System.Drawing.Size(781, 0);
            this.dockSite8.TabIndex = 8;
            this.dockSite8.TabStop = false;
            // 
            // dockSite5
            // 
            this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite5.Location = new System.Drawing.Point(0, 58);
            this.dockSite5.Margin = new System.Windows.Forms.Padding(2);
            this.dockSite5.Name = "dockSite5";
            this.dockSite5.Size = new System.Drawing.Size(0, 425);
            this.dockSite5.TabIndex = 5;
            this.dockSite5.TabStop = false;
            // 
            // dockSite6
            // 
            this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite6.Location = new System.Drawing.Point(781, 58);
            this.dockSite6.Margin = new System.Windows.Forms.Padding(2);
            this.dockSite6.Name = "dockSite6";
            this.dockSite6.Size = new System.Drawing.Size(0, 425);
            this.dockSite6.TabIndex = 6;
            this.dockSite6.TabStop = false;
            // 
            // dockSite7
            // 
            this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite7.Controls.Add(this.menubar);
            this.dockSite7.Controls.Add(this.toolbar);
            this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite7.Location = new System.Drawing.Point(0, 0);
            this.dockSite7.Margin = new System.Windows.Forms.Padding(2);
            this.dockSite7.Name = "dockSite7";
            this.dockSite7.Size = new System.Drawing.Size(781, 58);
            this.dockSite7.TabIndex = 7;
            this.dockSite7.TabStop = false;
            // 
            // menubar
            // 
            this.menubar.AccessibleDescription = "DotNetBar Bar (menubar)";
            this.menubar.AccessibleName = "DotNetBar Bar";
            this.menubar.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            this.menubar.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.menubar.CanCustomize = false;
            this.menubar.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.menubar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menubar.Images = this.imageList1;
            this.menubar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuOptions,
            this.menuRecords,
            this.menuUtilities,
            this.menuHelp,
            this.menuLabelEnv,
            this.menuDivider4,
            this.menuLabelSignedIn,
            this.menuDivider3,
            this.menuOrg,
            this.menuDivider2,
            this.menuSignInOut,
            this.menuDivider1});
            this.menubar.Location = new System.Drawing.Point(0, 0);
            this.menubar.Margin = new System.Windows.Forms.Padding(2, 2, 20, 2);
            this.menubar.MenuBar = true;
            this.menubar.Name = "menubar";
            this.menubar.Size = new System.Drawing.Size(781, 24);
            this.menubar.Stretch = true;
            this.menubar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.menubar.TabIndex = 0;
            this.menubar.TabStop = false;
            this.menubar.Text = "menubar";
            // 
            // menuFile
            // 
            this.menuFile.BeginGroup = true;
            this.menuFile.Name = "menuFile";
            this.menuFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuNew,
            this.menuOpen,
            this.menuClose,
            this.menuSave,
            this.menuSaveAs,
            this.menuEmptyRecBin,
            this.menuImport,
            this.menuExport,
            this.menuStats,
            this.menuXML,
            this.menuPDF,
            this.menuPrint,
            this.menuPreview,
            this.menuMRU1,
            this.menuMRU2,
            this.menuMRU3,
            this.menuMRU4,
            this.menuMRU5,
            this.menuMRU6,
            this.menuMRU7,
            this.menuMRU8,
            this.menuExit});
            this.menuFile.Text = "file";
            this.menuFile.PopupShowing += new System.EventHandler(this.menuFile_PopupShowing);
            // 
            // menuNew
            // 
            this.menuNew.ImageIndex = 0;
            this.menuNew.Name = "menuNew";
            this.menuNew.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlN);
            this.menuNew.Text = "new";
            this.menuNew.Click += new System.EventHandler(this.bNew_Click);
            // 
            // menuOpen
            // 
            this.menuOpen.ImageIndex = 1;
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlO);
            this.menuOpen.Text = "open";
            this.menuOpen.Click += new System.EventHandler(this.tbOpen_Click);
            // 
            // menuClose
            // 
            this.menuClose.Name = "menuClose";
            this.menuClose.Text = "close";
            this.menuClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // menuSave
            // 
            this.menuSave.ImageIndex = 44;
            this.menuSave.Name = "menuSave";
            this.menuSave.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlS);
            this.menuSave.StopPulseOnMouseOver = false;
            this.menuSave.Text = "save";
            this.menuSave.Click += new System.EventHandler(this.tbSave_Click);
            // 
            // menuSaveAs
            // 
            this.menuSaveAs.Name = "menuSaveAs";
            this.menuSaveAs.Text = "save as";
            this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
            // 
            // menuEmptyRecBin
            // 
            this.menuEmptyRecBin.BeginGroup = true;
            this.menuEmptyRecBin.ImageIndex = 39;
            this.menuEmptyRecBin.Name = "menuEmptyRecBin";
            this.menuEmptyRecBin.Text = "empty rec bin";
            this.menuEmptyRecBin.Click += new System.EventHandler(this.menuEmptyRecBin_Click);
            // 
            // menuImport
            // 
            this.menuImport.BeginGroup = true;
            this.menuImport.ImageIndex = 47;
            this.menuImport.Name = "menuImport";
            this.menuImport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuDTXPro,
            this.menuDTX,
            this.menuDSP,
            this.menuOMNI,
            this.menuLinkIQ,
            this.menuMantis,
            this.menuOptiFiber,
            this.menuCertiFiberPro,
            this.menuCertiFiberMax,
            this.menuSimpliFiberPro,
            this.menuMultiFiberPro,
            this.menuUSB,
            this.menuMMC,
            this.menuFLW,
            this.menuCloud});
            this.menuImport.Text = "import from";
            this.menuImport.PopupShowing += new System.EventHandler(this.menuImport_PopupShowing);
            // 
            // menuDTXPro
            // 
            this.menuDTXPro.ImageIndex = 20;
            this.menuDTXPro.Name = "menuDTXPro";
            this.menuDTXPro.Text = "DSX CableAnalyzer";
            this.menuDTXPro.Tooltip = "DSX CableAnalyzer";
            this.menuDTXPro.Click += new System.EventHandler(this.OnImportMantis);
            // 
            // menuDTX
            // 
            this.menuDTX.ImageIndex = 17;
            this.menuDTX.Name = "menuDTX";
            this.menuDTX.Text = "DTX CableAnalyzer";
            this.menuDTX.Tooltip = "DTX CableAnalyzer";
            this.menuDTX.Click += new System.EventHandler(this.OnImportDtx);
            // 
            // menuDSP
            // 
            this.menuDSP.ImageIndex = 18;
            this.menuDSP.Name = "menuDSP";
            this.menuDSP.Text = "DSP-4x00/LT CableAnalyzer";
            this.menuDSP.Tooltip = "DSP-4x00/LT CableAnalyzer";
            this.menuDSP.Click += new System.EventHandler(this.OnImportDsp);
            // 
            // menuOMNI
            // 
            this.menuOMNI.ImageIndex = 19;
            this.menuOMNI.Name = "menuOMNI";
            this.menuOMNI.Text = "OMNIScanner";
            this.menuOMNI.Tooltip = "OMNIScanner";
            this.menuOMNI.Click += new System.EventHandler(this.OnImportOMNI);
            // 
            // menuLinkIQ
            // 
            this.menuLinkIQ.ImageIndex = 59;
            this.menuLinkIQ.Name = "menuLinkIQ";
            this.menuLinkIQ.Text = "LinkIQ";
            this.menuLinkIQ.Tooltip = "LinkIQ";
            this.menuLinkIQ.Click += new System.EventHandler(this.OnImportLinkIq);
            // 
            // menuMantis
            // 
            this.menuMantis.BeginGroup = true;
            this.menuMantis.ImageIndex = 20;
            this.menuMantis.Name = "menuMantis";
            this.menuMantis.Text = "OptiFiber Pro";
            this.menuMantis.Tooltip = "OptiFiber Pro";
            this.menuMantis.Click += new System.EventHandler(this.OnImportMantis);
            // 
            // menuOptiFiber
            // 
            this.menuOptiFiber.ImageIndex = 21;
            this.menuOptiFiber.Name = "menuOptiFiber";
            this.menuOptiFiber.Text = "OptiFiber";
            this.menuOptiFiber.Tooltip = "OptiFiber";
            this.menuOptiFiber.Click += new System.EventHandler(this.OnImportOpti);
            // 
            // menuCertiFiberPro
            // 
            this.menuCertiFiberPro.ImageIndex = 20;
            this.menuCertiFiberPro.Name = "menuCertiFiberPro";
            this.menuCertiFiberPro.Text = "CertiFiber Pro";
            this.menuCertiFiberPro.Tooltip = "CertiFiber Pro";
            this.menuCertiFiberPro.Click += new System.EventHandler(this.OnImportMantis);
            // 
            // menuCertiFiberMax
            // 
            this.menuCertiFiberMax.ImageIndex = 20;
            this.menuCertiFiberMax.Name = "menuCertiFiberMax";
            this.menuCertiFiberMax.Text = "CertiFiber Max";
            this.menuCertiFiberMax.Tooltip = "CertiFiber Max";
            this.menuCertiFiberMax.Click += new System.EventHandler(this.OnImportMantis);
            // 
            // menuSimpliFiberPro
            // 
            this.menuSimpliFiberPro.ImageIndex = 46;
            this.menuSimpliFiberPro.Name = "menuSimpliFiberPro";
            this.menuSimpliFiberPro.Text = "SimpliFiber Pro";
            this.menuSimpliFiberPro.Tooltip = "SimpliFiber Pro";
            this.menuSimpliFiberPro.Click += new System.EventHandler(this.OnImportSimpliFiberPro);
            // 
            // menuMultiFiberPro
            // 
            this.menuMultiFiberPro.ImageIndex = 46;
            this.menuMultiFiberPro.Name = "menuMultiFiberPro";
            this.menuMultiFiberPro.Text = "MultiFiber Pro";
            this.menuMultiFiberPro.Tooltip = "MultiFiber Pro";
            this.menuMultiFiberPro.Click += new System.EventHandler(this.OnImportMultiFiberPro);
            // 
            // menuUSB
            // 
            this.menuUSB.BeginGroup = true;
            this.menuUSB.ImageIndex = 56;
            this.menuUSB.Name = "menuUSB";
            this.menuUSB.Text = "USB";
            this.menuUSB.Tooltip = "USB";
            this.menuUSB.Click += new System.EventHandler(this.OnImportUsb);
            // 
            // menuMMC
            // 
            this.menuMMC.ImageIndex = 24;
            this.menuMMC.Name = "menuMMC";
            this.menuMMC.Text = "Memory card or folder on PC";
            this.menuMMC.Tooltip = "Memory card or folder on PC";
            this.menuMMC.Click += new System.EventHandler(this.OnImportMmc);
            // 
            // menuFLW
            // 
            this.menuFLW.BeginGroup = true;
            this.menuFLW.ImageIndex = 25;
            this.menuFLW.Name = "menuFLW";
            this.menuFLW.Text = "LinkWare .FLW file";
            this.menuFLW.Tooltip = "LinkWare .FLW file";
            this.menuFLW.Click += new System.EventHandler(this.OnImportFLW);
            // 
            // menuCloud
            // 
            this.menuCloud.ImageIndex = 57;
            this.menuCloud.Name = "menuCloud";
            this.menuCloud.Text = "Remote storage";
            this.menuCloud.Tooltip = "Remote storage";
            this.menuCloud.Click += new System.EventHandler(this.tbImportCloud_Click);
            // 
            // menuExport
            // 
            this.menuExport.Name = "menuExport";
            this.menuExport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuExportReports,
            this.menuExportSummary,
            this.menuExportBellcore});
            this.menuExport.Text = "export to file";
            this.menuExport.PopupShowing += new System.EventHandler(this.menuExport_PopupShowing);
            // 
            // menuExportReports
            // 
            this.menuExportReports.Name = "menuExportReports";
            this.menuExportReports.Text = "test reports";
            this.menuExportReports.Click += new System.EventHandler(this.menuExportTextReports_Click);
            // 
            // menuExportSummary
            // 
            this.menuExportSummary.Name = "menuExportSummary";
            this.menuExportSummary.Text = "summary reports";
            this.menuExportSummary.Click += new System.EventHandler(this.menuExportSummaryReports_Click);
            // 
            // menuExportBellcore
            // 
            this.menuExportBellcore.Name = "menuExportBellcore";
            this.menuExportBellcore.Text = "Bellcore...";
            this.menuExportBellcore.Click += new System.EventHandler(this.menuExportBellcore_Click);
            // 
            // menuStats
            // 
            this.menuStats.ImageIndex = 16;
            this.menuStats.Name = "menuStats";
            this.menuStats.Text = "linkware stats";
            this.menuStats.Click += new System.EventHandler(this.Stats_Click);
            // 
            // menuXML
            // 
            this.menuXML.ImageIndex = 6;
            this.menuXML.Name = "menuXML";
            this.menuXML.Text = "export to XML";
            this.menuXML.Click += new System.EventHandler(this.menuXML_Click);
            // 
            // menuPDF
            // 
            this.menuPDF.BeginGroup = true;
            this.menuPDF.Name = "menuPDF";
            this.menuPDF.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuPdfReports,
            this.menuPdfSummary,
            this.menuPdfAdmin,
            this.menuPdfNotes});
            this.menuPDF.Text = "pdf";
            this.menuPDF.PopupShowing += new System.EventHandler(this.menuPDF_PopupShowing);
            // 
            // menuPdfReports
            // 
            this.menuPdfReports.ImageIndex = 5;
            this.menuPdfReports.Name = "menuPdfReports";
            this.menuPdfReports.Text = "test reports";
            this.menuPdfReports.Click += new System.EventHandler(this.menuPdfReports_Click);
            // 
            // menuPdfSummary
            // 
            this.menuPdfSummary.Name = "menuPdfSummary";
            this.menuPdfSummary.Text = "summary reports";
            this.menuPdfSummary.Click += new System.EventHandler(this.menuPdfSummary_Click);
            // 
            // menuPdfAdmin
            // 
            this.menuPdfAdmin.Name = "menuPdfAdmin";
            this.menuPdfAdmin.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuPdfHorizontal,
            this.menuPdfBackbone,
            this.menuPdfTelecomm,
            this.menuPdfTgb,
            this.menuPdfTmgb,
            this.menuPdfFirestop,
            this.menuPdfBuilding,
            this.menuPdfSite});
            this.menuPdfAdmin.Text = "admin reports";
            // 
            // menuPdfHorizontal
            // 
            this.menuPdfHorizontal.Name = "menuPdfHorizontal";
            this.menuPdfHorizontal.Text = "horz link";
            this.menuPdfHorizontal.Click += new System.EventHandler(this.menuPdfHorizontal_Click);
            // 
            // menuPdfBackbone
            // 
            this.menuPdfBackbone.Name = "menuPdfBackbone";
            this.menuPdfBackbone.Text = "backbone cable";
            this.menuPdfBackbone.Click += new System.EventHandler(this.menuPdfBackbone_Click);
            // 
            // menuPdfTelecomm
            // 
            this.menuPdfTelecomm.Name = "menuPdfTelecomm";
            this.menuPdfTelecomm.Text = "telecomm space";
            this.menuPdfTelecomm.Click += new System.EventHandler(this.menuPdfTelecomm_Click);
            // 
            // menuPdfTgb
            // 
            this.menuPdfTgb.Name = "menuPdfTgb";
            this.menuPdfTgb.Text = "TGB record";
            this.menuPdfTgb.Click += new System.EventHandler(this.menuPdfTgb_Click);
            // 
            // menuPdfTmgb
            // 
            this.menuPdfTmgb.Name = "menuPdfTmgb";
            this.menuPdfTmgb.Text = "TMGB record";
            this.menuPdfTmgb.Click += new System.EventHandler(this.menuPdfTmgb_Click);
            // 
            // menuPdfFirestop
            // 
            this.menuPdfFirestop.Name = "menuPdfFirestop";
            this.menuPdfFirestop.Text = "firestop location";
            this.menuPdfFirestop.Click += new System.EventHandler(this.menuPdfFirestop_Click);
            // 
            // menuPdfBuilding
            // 
            this.menuPdfBuilding.Name = "menuPdfBuilding";
            this.menuPdfBuilding.Text = "building record";
            this.menuPdfBuilding.Click += new System.EventHandler(this.menuPdfBuilding_Click);
            // 
            // menuPdfSite
            // 
            this.menuPdfSite.Name = "menuPdfSite";
            this.menuPdfSite.Text = "site record";
            this.menuPdfSite.Click += new System.EventHandler(this.menuPdfSite_Click);
            // 
            // menuPdfNotes
            // 
            this.menuPdfNotes.Name = "menuPdfNotes";
            this.menuPdfNotes.Text = "db notes";
            this.menuPdfNotes.Click += new System.EventHandler(this.menuPdfNotes_Click);
            // 
            // menuPrint
            // 
            this.menuPrint.Name = "menuPrint";
            this.menuPrint.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuPrintReports,
            this.menuPrintSummary,
            this.menuPrintAdmin,
            this.menuPrintNotes});
            this.menuPrint.Text = "print";
            this.menuPrint.PopupShowing += new System.EventHandler(this.menuPrint_PopupShowing);
            // 
            // menuPrintReports
            // 
            this.menuPrintReports.ImageIndex = 8;
            this.menuPrintReports.Name = "menuPrintReports";
            this.menuPrintReports.Text = "test reports";
            this.menuPrintReports.Click += new System.EventHandler(this.menuPrintReports_Click);
            // 
            // menuPrintSummary
            // 
            this.menuPrintSummary.Name = "menuPrintSummary";
            this.menuPrintSummary.Text = "summary reports";
            this.menuPrintSummary.Click += new System.EventHandler(this.menuPrintSummary_Click);
            // 
            // menuPrintAdmin
            // 
            this.menuPrintAdmin.Name = "menuPrintAdmin";
            this.menuPrintAdmin.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuPrintHorizontal,
            this.menuPrintBackbone,
            this.menuPrintTelecomm,
            this.menuPrintTgb,
            this.menuPrintTmgb,
            this.menuPrintFirestop,
            this.menuPrintBuilding,
            this.menuPrintSite});
            this.menuPrintAdmin.Text = "admin reports";
            // 
            // menuPrintHorizontal
            // 
            this.menuPrintHorizontal.Name = "menuPrintHorizontal";
            this.menuPrintHorizontal.Text = "horz link";
            this.menuPrintHorizontal.Click += new System.EventHandler(this.menuPrintHorizontal_Click);
            // 
            // menuPrintBackbone
            // 
            this.menuPrintBackbone.Name = "menuPrintBackbone";
            this.menuPrintBackbone.Text = "backbone cable";
            this.menuPrintBackbone.Click += new System.EventHandler(this.menuPrintBackbone_Click);
            // 
            // menuPrintTelecomm
            // 
            this.menuPrintTelecomm.Name = "menuPrintTelecomm";
            this.menuPrintTelecomm.Text = "telecomm space";
            this.menuPrintTelecomm.Click += new System.EventHandler(this.menuPrintTelecomm_Click);
            // 
            // menuPrintTgb
            // 
            this.menuPrintTgb.Name = "menuPrintTgb";
            this.menuPrintTgb.Text = "TGB record";
            this.menuPrintTgb.Click += new System.EventHandler(this.menuPrintTgb_Click);
            // 
            // menuPrintTmgb
            // 
            this.menuPrintTmgb.Name = "menuPrintTmgb";
            this.menuPrintTmgb.Text = "TMGB record";
            this.menuPrintTmgb.Click += new System.EventHandler(this.menuPrintTmgb_Click);
            // 
            // menuPrintFirestop
            // 
            this.menuPrintFirestop.Name = "menuPrintFirestop";
            this.menuPrintFirestop.Text = "firestop location";
            this.menuPrintFirestop.Click += new System.EventHandler(this.menuPrintFirestop_Click);
            // 
            // menuPrintBuilding
            // 
            this.menuPrintBuilding.Name = "menuPrintBuilding";
            this.menuPrintBuilding.Text = "building record";
            this.menuPrintBuilding.Click += new System.EventHandler(this.menuPrintBuilding_Click);
            // 
            // menuPrintSite
            // 
            this.menuPrintSite.Name = "menuPrintSite";
            this.menuPrintSite.Text = "site record";
            this.menuPrintSite.Click += new System.EventHandler(this.menuPrintSite_Click);
            // 
            // menuPrintNotes
            // 
            this.menuPrintNotes.Name = "menuPrintNotes";
            this.menuPrintNotes.Text = "db notes";
            this.menuPrintNotes.Click += new System.EventHandler(this.menuPrintNotes_Click);
            // 
            // menuPreview
            // 
            this.menuPreview.Name = "menuPreview";
            this.menuPreview.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuPrevReports,
            this.menuPrevSummary,
            this.menuPrevAdmin,
            this.menuPrevNotes});
            this.menuPreview.Text = "print preview";
            this.menuPreview.PopupShowing += new System.EventHandler(this.menuPreview_PopupShowing);
            // 
            // menuPrevReports
            // 
            this.menuPrevReports.ImageIndex = 9;
            this.menuPrevReports.Name = "menuPrevReports";
            this.menuPrevReports.Text = "test reports";
            this.menuPrevReports.Click += new System.EventHandler(this.tbPreview_Click);
            // 
            // menuPrevSummary
            // 
            this.menuPrevSummary.Name = "menuPrevSummary";
            this.menuPrevSummary.Text = "summary reports";
            this.menuPrevSummary.Click += new System.EventHandler(this.menuPrevSummary_Click);
            // 
            // menuPrevAdmin
            // 
            this.menuPrevAdmin.Name = "menuPrevAdmin";
            this.menuPrevAdmin.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuPrevHorizontal,
            this.menuPrevBackbone,
            this.menuPrevTelecomm,
            this.menuPrevTgb,
            this.menuPrevTmgb,
            this.menuPrevFirestop,
            this.menuPrevBuilding,
            this.menuPrevSite});
            this.menuPrevAdmin.Text = "admin reports";
            // 
            // menuPrevHorizontal
            // 
            this.menuPrevHorizontal.Name = "menuPrevHorizontal";
            this.menuPrevHorizontal.Text = "horz link";
            this.menuPrevHorizontal.Click += new System.EventHandler(this.menuPrevHorizontal_Click);
            // 
            // menuPrevBackbone
            // 
            this.menuPrevBackbone.Name = "menuPrevBackbone";
            this.menuPrevBackbone.Text = "backbone cable";
            this.menuPrevBackbone.Click += new System.EventHandler(this.menuPrevBackbone_Click);
            // 
            // menuPrevTelecomm
            // 
            this.menuPrevTelecomm.Name = "menuPrevTelecomm";
            this.menuPrevTelecomm.Text = "telecomm space";
            this.menuPrevTelecomm.Click += new System.EventHandler(this.menuPrevTelecomm_Click);
            // 
            // menuPrevTgb
            // 
            this.menuPrevTgb.Name = "menuPrevTgb";
            this.menuPrevTgb.Text = "TGB record";
            this.menuPrevTgb.Click += new System.EventHandler(this.menuPrevTgb_Click);
            // 
            // menuPrevTmgb
            // 
            this.menuPrevTmgb.Name = "menuPrevTmgb";
            this.menuPrevTmgb.Text = "TMGB record";
            this.menuPrevTmgb.Click += new System.EventHandler(this.menuPrevTmgb_Click);
            // 
            // menuPrevFirestop
            // 
            this.menuPrevFirestop.Name = "menuPrevFirestop";
            this.menuPrevFirestop.Text = "firestop location";
            this.menuPrevFirestop.Click += new System.EventHandler(this.menuPrevFirestop_Click);
            // 
            // menuPrevBuilding
            // 
            this.menuPrevBuilding.Name = "menuPrevBuilding";
            this.menuPrevBuilding.Text = "building record";
            this.menuPrevBuilding.Click += new System.EventHandler(this.menuPrevBuilding_Click);
            // 
            // menuPrevSite
            // 
            this.menuPrevSite.Name = "menuPrevSite";
            this.menuPrevSite.Text = "site record";
            this.menuPrevSite.Click += new System.EventHandler(this.menuPrevSite_Click);
            // 
            // menuPrevNotes
            // 
            this.menuPrevNotes.Name = "menuPrevNotes";
            this.menuPrevNotes.Text = "db notes";
            this.menuPrevNotes.Click += new System.EventHandler(this.menuPrevNotes_Click);
            // 
            // menuMRU1
            // 
            this.menuMRU1.BeginGroup = true;
            this.menuMRU1.Name = "menuMRU1";
            this.menuMRU1.Text = "<file list1>";
            this.menuMRU1.Visible = false;
            this.menuMRU1.Click += new System.EventHandler(this.MRU_Click);
            // 
            // menuMRU2
            // 
            this.menuMRU2.Name = "menuMRU2";
            this.menuMRU2.Text = "<file list2>";
            this.menuMRU2.Visible = false;
            this.menuMRU2.Click += new System.EventHandler(this.MRU_Click);
            // 
            // menuMRU3
            // 
            this.menuMRU3.Name = "menuMRU3";
            this.menuMRU3.Text = "<file list3>";
            this.menuMRU3.Visible = false;
            this.menuMRU3.Click += new System.EventHandler(this.MRU_Click);
            // 
            // menuMRU4
            // 
            this.menuMRU4.Name = "menuMRU4";
            this.menuMRU4.Text = "<file list4>";
            this.menuMRU4.Visible = false;
            this.menuMRU4.Click += new System.EventHandler(this.MRU_Click);
            // 
            // menuMRU5
            // 
            this.menuMRU5.Name = "menuMRU5";
            this.menuMRU5.Text = "<file list5>";
            this.menuMRU5.Visible = false;
            this.menuMRU5.Click += new System.EventHandler(this.MRU_Click);
            // 
            // menuMRU6
            // 
            this.menuMRU6.Name = "menuMRU6";
            this.menuMRU6.Text = "<file list6>";
            this.menuMRU6.Visible = false;
            this.menuMRU6.Click += new System.EventHandler(this.MRU_Click);
            // 
            // menuMRU7
            // 
            this.menuMRU7.Name = "menuMRU7";
            this.menuMRU7.Text = "<file list7>";
            this.menuMRU7.Visible = false;
            this.menuMRU7.Click += new System.EventHandler(this.MRU_Click);
            // 
            // menuMRU8
            // 
            this.menuMRU8.Name = "menuMRU8";
            this.menuMRU8.Text = "<file list8>";
            this.menuMRU8.Visible = false;
            this.menuMRU8.Click += new System.EventHandler(this.MRU_Click);
            // 
            // menuExit
            // 
            this.menuExit.BeginGroup = true;
            this.menuExit.Name = "menuExit";
            this.menuExit.Text = "exit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuCut,
            this.menuCopy,
            this.menuPaste,
            this.menuDelete,
            this.menuRestore,
            this.menuNotes,
            this.menuFind,
            this.menuFindNext,
            this.menuReplace,
            this.menuRename,
            this.menuSelectAll,
            this.menuProperties});
            this.menuEdit.Text = "edit";
            // 
            // menuCut
            // 
            this.menuCut.ImageIndex = 3;
            this.menuCut.Name = "menuCut";
            this.menuCut.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.menuCut.Text = "cut";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.ImageIndex = 2;
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.menuCopy.Text = "copy";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.ImageIndex = 4;
            this.menuPaste.Name = "menuPaste";
            this.menuPaste.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.menuPaste.Text = "paste";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.ImageIndex = 43;
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.menuDelete.Text = "delete";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // menuRestore
            // 
            this.menuRestore.Name = "menuRestore";
            this.menuRestore.Text = "restore";
            this.menuRestore.Click += new System.EventHandler(this.menuRestore_Click);
            // 
            // menuNotes
            // 
            this.menuNotes.BeginGroup = true;
            this.menuNotes.Name = "menuNotes";
            this.menuNotes.Text = "notes";
            this.menuNotes.Click += new System.EventHandler(this.menuNotes_Click);
            // 
            // menuFind
            // 
            this.menuFind.BeginGroup = true;
            this.menuFind.ImageIndex = 7;
            this.menuFind.Name = "menuFind";
            this.menuFind.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.menuFind.Text = "find";
            this.menuFind.Click += new System.EventHandler(this.menuFind_Click);
            // 
            // menuFindNext
            // 
            this.menuFindNext.Name = "menuFindNext";
            this.menuFindNext.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F3);
            this.menuFindNext.Text = "find next";
            this.menuFindNext.Click += new System.EventHandler(this.menuFindNext_Click);
            // 
            // menuReplace
            // 
            this.menuReplace.Name = "menuReplace";
            this.menuReplace.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlH);
            this.menuReplace.Text = "replace";
            this.menuReplace.Click += new System.EventHandler(this.menuReplace_Click);
            // 
            // menuRename
            // 
            this.menuRename.Name = "menuRename";
            this.menuRename.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlR);
            this.menuRename.Text = "rename cable ids";
            this.menuRename.Click += new System.EventHandler(this.menuRename_Click);
            // 
            // menuSelectAll
            // 
            this.menuSelectAll.BeginGroup = true;
            this.menuSelectAll.Name = "menuSelectAll";
            this.menuSelectAll.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.menuSelectAll.Text = "select all";
            this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            // 
            // menuProperties
            // 
            this.menuProperties.Name = "menuProperties";
            this.menuProperties.Text = "record properties";
            this.menuProperties.Click += new System.EventHandler(this.menuProperties_Click);
            // 
            // menuOptions
            // 
            this.menuOptions.Name = "menuOptions";
            this.menuOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuNetwork,
            this.menuFormatting,
            this.menuSerPort,
            this.menuReports,
            this.menuCSV,
            this.menuSepData,
            this.menuLanguage});
            this.menuOptions.Text = "options";
            // 
            // menuNetwork
            // 
            this.menuNetwork.Name = "menuNetwork";
            this.menuNetwork.Text = "network";
            this.menuNetwork.Click += new System.EventHandler(this.menuNetwork_Click);
            // 
            // menuFormatting
            // 
            this.menuFormatting.Name = "menuFormatting";
            this.menuFormatting.Text = "formatting";
            this.menuFormatting.Click += new System.EventHandler(this.menuFormatting_Click);
            // 
            // menuSerPort
            // 
            this.menuSerPort.Name = "menuSerPort";
            this.menuSerPort.Text = "serial port";
            this.menuSerPort.Click += new System.EventHandler(this.bSerPort_Click);
            // 
            // menuReports
            // 
            this.menuReports.Name = "menuReports";
            this.menuReports.Text = "reports";
            this.menuReports.Click += new System.EventHandler(this.menuReports_Click);
            // 
            // menuCSV
            // 
            this.menuCSV.Name = "menuCSV";
            this.menuCSV.Text = "CSV...";
            this.menuCSV.Click += new System.EventHandler(this.menuCSV_Click);
            // 
            // menuSepData
            // 
            this.menuSepData.Checked = true;
            this.menuSepData.Name = "menuSepData";
            this.menuSepData.Text = "separate data files";
            this.menuSepData.Click += new System.EventHandler(this.menuSepData_Click);
            // 
            // menuLanguage
            // 
            this.menuLanguage.Name = "menuLanguage";
            this.menuLanguage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuChineseS,
            this.menuChineseT,
            this.menuCzech,
            this.menuEnglish,
            this.menuFrench,
            this.menuGerman,
            this.menuHungarian,
            this.menuItalian,
            this.menuJapanese,
            this.menuKorean,
            this.menuPolish,
            this.menuPortuguese,
            this.menuRussian,
            this.menuSpanish,
            this.menuSwedish,
            this.menuThai,
            this.menuTurkish});
            this.menuLanguage.Text = "Language";
            // 
            // menuChineseS
            // 
            this.menuChineseS.Name = "menuChineseS";
            this.menuChineseS.Text = "Chinese (Simplified)";
            this.menuChineseS.Click += new System.EventHandler(this.mChineseS_Click);
            // 
            // menuChineseT
            // 
            this.menuChineseT.Name = "menuChineseT";
            this.menuChineseT.Text = "Chinese (Traditional)";
            this.menuChineseT.Click += new System.EventHandler(this.mChineseT_Click);
            // 
            // menuCzech
            // 
            this.menuCzech.Name = "menuCzech";
            this.menuCzech.Text = "Czech";
            this.menuCzech.Click += new System.EventHandler(this.mCzech_Click);
            // 
            // menuEnglish
            // 
            this.menuEnglish.Name = "menuEnglish";
            this.menuEnglish.Text = "English";
            this.menuEnglish.Click += new System.EventHandler(this.mEnglish_Click);
            // 
            // menuFrench
            // 
            this.menuFrench.Name = "menuFrench";
            this.menuFrench.Text = "French";
            this.menuFrench.Click += new System.EventHandler(this.mFrench_Click);
            // 
            // menuGerman
            // 
            this.menuGerman.Name = "menuGerman";
            this.menuGerman.Text = "German";
            this.menuGerman.Click += new System.EventHandler(this.mGerman_Click);
            // 
            // menuHungarian
            // 
            this.menuHungarian.Name = "menuHungarian";
            this.menuHungarian.Text = "Hungarian";
            this.menuHungarian.Click += new System.EventHandler(this.mHungarian_Click);
            // 
            // menuItalian
            // 
            this.menuItalian.Name = "menuItalian";
            this.menuItalian.Text = "Italian";
            this.menuItalian.Click += new System.EventHandler(this.mItalian_Click);
            // 
            // menuJapanese
            // 
            this.menuJapanese.Name = "menuJapanese";
            this.menuJapanese.Text = "Japanese";
            this.menuJapanese.Click += new System.EventHandler(this.mJapanese_Click);
            // 
            // menuKorean
            // 
            this.menuKorean.Name = "menuKorean";
            this.menuKorean.Text = "Korean";
            this.menuKorean.Click += new System.EventHandler(this.mKorean_Click);
            // 
            // menuPolish
            // 
            this.menuPolish.Name = "menuPolish";
            this.menuPolish.Text = "Polish";
            this.menuPolish.Click += new System.EventHandler(this.mPolish_Click);
            // 
            // menuPortuguese
            // 
            this.menuPortuguese.Name = "menuPortuguese";
            this.menuPortuguese.Text = "Portuguese";
            this.menuPortuguese.Click += new System.EventHandler(this.mPortuguese_Click);
            // 
            // menuRussian
            // 
            this.menuRussian.Name = "menuRussian";
            this.menuRussian.Text = "Russian";
            this.menuRussian.Click += new System.EventHandler(this.mRussian_Click);
            // 
            // menuSpanish
            // 
            this.menuSpanish.Name = "menuSpanish";
            this.menuSpanish.Text = "Spanish";
            this.menuSpanish.Click += new System.EventHandler(this.mSpanish_Click);
            // 
            // menuSwedish
            // 
            this.menuSwedish.Name = "menuSwedish";
            this.menuSwedish.Text = "Swedish";
            this.menuSwedish.Click += new System.EventHandler(this.mSwedish_Click);
            // 
            // menuTurkish
            // 
            this.menuTurkish.Name = "menuTurkish";
            this.menuTurkish.Text = "Turkish";
            this.menuTurkish.Click += new System.EventHandler(this.mTurkish_Click);
            // 
            // menuRecords
            // 
            this.menuRecords.Name = "menuRecords";
            this.menuRecords.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuFirst,
            this.menuPrevious,
            this.menuNext,
            this.menuLast,
            this.menuIncludeLower,
            this.menuSort});
            this.menuRecords.Text = "records";
            // 
            // menuFirst
            // 
            this.menuFirst.ImageIndex = 10;
            this.menuFirst.Name = "menuFirst";
            this.menuFirst.Text = "first";
            this.menuFirst.Click += new System.EventHandler(this.menuFirst_Click);
            // 
            // menuPrevious
            // 
            this.menuPrevious.ImageIndex = 11;
            this.menuPrevious.Name = "menuPrevious";
            this.menuPrevious.Text = "previous";
            this.menuPrevious.Click += new System.EventHandler(this.menuPrevious_Click);
            // 
            // menuNext
            // 
            this.menuNext.ImageIndex = 12;
            this.menuNext.Name = "menuNext";
            this.menuNext.Text = "next";
            this.menuNext.Click += new System.EventHandler(this.menuNext_Click);
            // 
            // menuLast
            // 
            this.menuLast.ImageIndex = 13;
            this.menuLast.Name = "menuLast";
            this.menuLast.Text = "last";
            this.menuLast.Click += new System.EventHandler(this.menuLast_Click);
            // 
            // menuIncludeLower
            // 
            this.menuIncludeLower.BeginGroup = true;
            this.menuIncludeLower.Name = "menuIncludeLower";
            this.menuIncludeLower.Text = "include lower levels";
            this.menuIncludeLower.Click += new System.EventHandler(this.menuIncludeLower_Click);
            // 
            // menuSort
            // 
            this.menuSort.BeginGroup = true;
            this.menuSort.ImageIndex = 14;
            this.menuSort.Name = "menuSort";
            this.menuSort.Text = "sort";
            this.menuSort.Click += new System.EventHandler(this.menuSort_Click);
            // 
            // menuUtilities
            // 
            this.menuUtilities.Name = "menuUtilities";
            this.menuUtilities.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuUDTXPro,
            this.menuUDTX,
            this.menuUDSP,
            this.menuUOMNI,
            this.menuULinkIQ,
            this.menuUMantis,
            this.menuUOptiFiber,
            this.menuUCertiFiberPro,
            this.menuUCertiFiberMax,
            this.menuUSimpliFiberPro,
            this.menuUMultiFiberPro,
            this.menuTesla,
            this.menuRecertify,
            this.menuDelDuplicate,
            this.menuUtilStats,
            this.menuMerge,
            this.menuOTDRviewer,
            this.menuBiDir,
            this.menuLogFile,
            this.menuFibLimDump});
            this.menuUtilities.Text = "utilities";
            // 
            // menuUDTXPro
            // 
            this.menuUDTXPro.BeginGroup = true;
            this.menuUDTXPro.Name = "menuUDTXPro";
            this.menuUDTXPro.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuDtxProDisplay,
            this.menuDtxProUpdate,
            this.menuDtxProSetups,
            this.menuDtxProIdList,
            this.menuDtxProProjSetup,
            this.menuDtxProSyslog,
            this.menuDtxProSwVer});
            this.menuUDTXPro.Text = "DSX CableAnalyzer";
            // 
            // menuDtxProDisplay
            // 
            this.menuDtxProDisplay.ImageIndex = 33;
            this.menuDtxProDisplay.Name = "menuDtxProDisplay";
            this.menuDtxProDisplay.Text = "tfs display";
            this.menuDtxProDisplay.Click += new System.EventHandler(this.menuDtxProDisplay_Click);
            // 
            // menuDtxProUpdate
            // 
            this.menuDtxProUpdate.ImageIndex = 28;
            this.menuDtxProUpdate.Name = "menuDtxProUpdate";
            this.menuDtxProUpdate.Text = "sw update";
            this.menuDtxProUpdate.Click += new System.EventHandler(this.menuMantisUpdate_Click);
            // 
            // menuDtxProSetups
            // 
            this.menuDtxProSetups.ImageIndex = 34;
            this.menuDtxProSetups.Name = "menuDtxProSetups";
            this.menuDtxProSetups.Text = "tfs setup";
            this.menuDtxProSetups.Click += new System.EventHandler(this.menuDtxProSetups_Click);
            // 
            // menuDtxProIdList
            // 
            this.menuDtxProIdList.Name = "menuDtxProIdList";
            this.menuDtxProIdList.Text = "create id list";
            this.menuDtxProIdList.Click += new System.EventHandler(this.menuDtxProIdList_Click);
            // 
            // menuDtxProProjSetup
            // 
            this.menuDtxProProjSetup.Name = "menuDtxProProjSetup";
            this.menuDtxProProjSetup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuDtxProReadProjSetup,
            this.menuDtxProWriteProjSetup,
            this.menuDtxProExportProjUsb,
            this.menuDtxProImportProjUsb});
            this.menuDtxProProjSetup.Text = "project setups";
            // 
            // menuDtxProReadProjSetup
            // 
            this.menuDtxProReadProjSetup.ImageIndex = 48;
            this.menuDtxProReadProjSetup.Name = "menuDtxProReadProjSetup";
            this.menuDtxProReadProjSetup.Text = "read project setups";
            this.menuDtxProReadProjSetup.Click += new System.EventHandler(this.menuMantisReadProjSetup_Click);
            // 
            // menuDtxProWriteProjSetup
            // 
            this.menuDtxProWriteProjSetup.ImageIndex = 49;
            this.menuDtxProWriteProjSetup.Name = "menuDtxProWriteProjSetup";
            this.menuDtxProWriteProjSetup.Text = "write project setups";
            this.menuDtxProWriteProjSetup.Click += new System.EventHandler(this.menuMantisWriteProjSetup_Click);
            // 
            // menuDtxProExportProjUsb
            // 
            this.menuDtxProExportProjUsb.ImageIndex = 50;
            this.menuDtxProExportProjUsb.Name = "menuDtxProExportProjUsb";
            this.menuDtxProExportProjUsb.Text = "export to usb";
            this.menuDtxProExportProjUsb.Click += new System.EventHandler(this.menuMantisExportProjUsb_Click);
            // 
            // menuDtxProImportProjUsb
            // 
            this.menuDtxProImportProjUsb.ImageIndex = 51;
            this.menuDtxProImportProjUsb.Name = "menuDtxProImportProjUsb";
            this.menuDtxProImportProjUsb.Text = "import from usb";
            this.menuDtxProImportProjUsb.Click += new System.EventHandler(this.menuMantisImportProjUsb_Click);
            // 
            // menuDtxProSyslog
            // 
            this.menuDtxProSyslog.Name = "menuDtxProSyslog";
            this.menuDtxProSyslog.Text = "sytem log";
            this.menuDtxProSyslog.Click += new System.EventHandler(this.menuMantisSyslog_Click);
            // 
            // menuDtxProSwVer
            // 
            this.menuDtxProSwVer.ImageIndex = 29;
            this.menuDtxProSwVer.Name = "menuDtxProSwVer";
            this.menuDtxProSwVer.Text = "software version";
            this.menuDtxProSwVer.Click += new System.EventHandler(this.menuMantisSwVer_Click);
            // 
            // menuUDTX
            // 
            this.menuUDTX.Name = "menuUDTX";
            this.menuUDTX.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuDtxDisplay,
            this.menuDtxUpdate,
            this.menuDtxSetups,
            this.menuDtxIdList,
            this.menuDtxSyslog,
            this.menuDtxSwVer,
            this.menuDtxPlCal,
            this.menuDtxLimits,
            this.menuDtxPingList});
            this.menuUDTX.Text = "DTX CableAnalyzer";
            // 
            // menuDtxDisplay
            // 
            this.menuDtxDisplay.ImageIndex = 26;
            this.menuDtxDisplay.Name = "menuDtxDisplay";
            this.menuDtxDisplay.Text = "dtx display";
            this.menuDtxDisplay.Click += new System.EventHandler(this.menuDtxDisplay_Click);
            // 
            // menuDtxUpdate
            // 
            this.menuDtxUpdate.ImageIndex = 28;
            this.menuDtxUpdate.Name = "menuDtxUpdate";
            this.menuDtxUpdate.Text = "sw update";
            this.menuDtxUpdate.Click += new System.EventHandler(this.menuDtxUpdate_Click);
            // 
            // menuDtxSetups
            // 
            this.menuDtxSetups.ImageIndex = 27;
            this.menuDtxSetups.Name = "menuDtxSetups";
            this.menuDtxSetups.Text = "dtx setups";
            this.menuDtxSetups.Click += new System.EventHandler(this.menuDtxSetups_Click);
            // 
            // menuDtxIdList
            // 
            this.menuDtxIdList.Name = "menuDtxIdList";
            this.menuDtxIdList.Text = "create id list";
            this.menuDtxIdList.Click += new System.EventHandler(this.menuDtxIdList_Click);
            // 
            // menuDtxSyslog
            // 
            this.menuDtxSyslog.Name = "menuDtxSyslog";
            this.menuDtxSyslog.Text = "system log";
            this.menuDtxSyslog.Click += new System.EventHandler(this.menuDtxSyslog_Click);
            // 
            // menuDtxSwVer
            // 
            this.menuDtxSwVer.ImageIndex = 29;
            this.menuDtxSwVer.Name = "menuDtxSwVer";
            this.menuDtxSwVer.Text = "sw version";
            this.menuDtxSwVer.Click += new System.EventHandler(this.menuDtxSwVer_Click);
            // 
            // menuDtxPlCal
            // 
            this.menuDtxPlCal.Name = "menuDtxPlCal";
            this.menuDtxPlCal.Text = "PL calibration";
            this.menuDtxPlCal.Click += new System.EventHandler(this.menuDtxPlCal_Click);
            // 
            // menuDtxLimits
            // 
            this.menuDtxLimits.Name = "menuDtxLimits";
            this.menuDtxLimits.Text = "modify limits";
            this.menuDtxLimits.Click += new System.EventHandler(this.menuDtxLimits_Click);
            // 
            // menuDtxPingList
            // 
            this.menuDtxPingList.Name = "menuDtxPingList";
            this.menuDtxPingList.Text = "ping list";
            this.menuDtxPingList.Click += new System.EventHandler(this.menuDtxPingList_Click);
            // 
            // menuUDSP
            // 
            this.menuUDSP.Name = "menuUDSP";
            this.menuUDSP.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuDspDisplay,
            this.menuDspUpdate,
            this.menuDspSetups,
            this.menuDspIdList,
            this.menuDspSwVer,
            this.menuDspPlCal});
            this.menuUDSP.Text = "DSP-4x00/LT";
            // 
            // menuUCertiFiberMax
            // 
            this.menuUCertiFiberMax.Name = "menuUCertiFiberMax";
            this.menuUCertiFiberMax.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuCertiFiberMaxDisplay,
            this.menuCertiFiberMaxUpdate,
            this.menuCertiFiberMaxSetups,
            this.menuCertiFiberMaxIdList,
            this.menuCertiFiberMaxProjSetup,
            this.menuCertiFiberMaxSyslog,
            this.menuCertiFiberMaxSwVer});
            this.menuUCertiFiberMax.Text = "CertiFiber Max";
            // 
            // menuCertiFiberMaxDisplay
            // 
            this.menuCertiFiberMaxDisplay.ImageIndex = 33;
            this.menuCertiFiberMaxDisplay.Name = "menuCertiFiberMaxDisplay";
            this.menuCertiFiberMaxDisplay.Text = "CertiFiber Max Display...";
            this.menuCertiFiberMaxDisplay.Click += new System.EventHandler(this.menuCertiFiberMaxDisplay_Click);
            // 
            // menuDspDisplay
            // 
            this.menuDspDisplay.ImageIndex = 30;
            this.menuDspDisplay.Name = "menuDspDisplay";
            this.menuDspDisplay.Text = "dsp display";
            this.menuDspDisplay.Click += new System.EventHandler(this.menuDspDisplay_Click);
            // 
            // menuCertiFiberMaxUpdate
            // 
            this.menuCertiFiberMaxUpdate.ImageIndex = 28;
            this.menuCertiFiberMaxUpdate.Name = "menuCertiFiberMaxUpdate";
            this.menuCertiFiberMaxUpdate.Text = "Software Update";
            this.menuCertiFiberMaxUpdate.Click += new System.EventHandler(this.menuMantisUpdate_Click);
            // 
            // menuDspUpdate
            // 
            this.menuDspUpdate.ImageIndex = 28;
            this.menuDspUpdate.Name = "menuDspUpdate";
            this.menuDspUpdate.Text = "sw update";
            this.menuDspUpdate.Click += new System.EventHandler(this.menuDspUpdate_Click);
            // 
            // menuCertiFiberMaxSetups
            // 
            this.menuCertiFiberMaxSetups.ImageIndex = 34;
            this.menuCertiFiberMaxSetups.Name = "menuCertiFiberMaxSetups";
            this.menuCertiFiberMaxSetups.Text = "CertiFiber Max Setup...";
            this.menuCertiFiberMaxSetups.Click += new System.EventHandler(this.menuCertiFiberMaxSetups_Click);
            // 
            // menuDspSetups
            // 
            this.menuDspSetups.ImageIndex = 31;
            this.menuDspSetups.Name = "menuDspSetups";
            this.menuDspSetups.Text = "dsp setup";
            this.menuDspSetups.Click += new System.EventHandler(this.menuDspSetups_Click);
            // 
            // menuDspIdList
            // 
            this.menuDspIdList.Name = "menuDspIdList";
            this.menuDspIdList.Text = "create id list";
            this.menuDspIdList.Click += new System.EventHandler(this.menuDspIdList_Click);
            // 
            // menuCertiFiberMaxIdList
            // 
            this.menuCertiFiberMaxIdList.Name = "menuCertiFiberMaxIdList";
            this.menuCertiFiberMaxIdList.Text = "Create ID List...";
            this.menuCertiFiberMaxIdList.Click += new System.EventHandler(this.menuCertiFiberMaxIdList_Click);
            // 
            // menuCertiFiberMaxProjSetup
            // 
            this.menuCertiFiberMaxProjSetup.Name = "menuCertiFiberMaxProjSetup";
            this.menuCertiFiberMaxProjSetup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuCertiFiberMaxReadProjSetup,
            this.menuCertiFiberMaxWriteProjSetup,
            this.menuCertiFiberMaxExportProjUsb,
            this.menuCertiFiberMaxImportProjUsb});
            this.menuCertiFiberMaxProjSetup.Text = "Project Setup";
            // 
            // menuDspSwVer
            // 
            this.menuDspSwVer.ImageIndex = 29;
            this.menuDspSwVer.Name = "menuDspSwVer";
            this.menuDspSwVer.Text = "sw version";
            this.menuDspSwVer.Click += new System.EventHandler(this.menuDspSwVer_Click);
            // 
            // menuDspPlCal
            // 
            this.menuDspPlCal.Name = "menuDspPlCal";
            this.menuDspPlCal.Text = "permanent link cal";
            this.menuDspPlCal.Click += new System.EventHandler(this.menuDspPlCal_Click);
            // 
            // menuUOMNI
            // 
            this.menuUOMNI.Name = "menuUOMNI";
            this.menuUOMNI.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuOmniDel});
            this.menuUOMNI.Text = "OMNIScanner";
            // 
            // menuOmniDel
            // 
            this.menuOmniDel.ImageIndex = 45;
            this.menuOmniDel.Name = "menuOmniDel";
            this.menuOmniDel.Text = "delete all tests";
            this.menuOmniDel.Click += new System.EventHandler(this.menuOmniDel_Click);
            // 
            // menuULinkIQ
            // 
            this.menuULinkIQ.Name = "menuULinkIQ";
            this.menuULinkIQ.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuLinkIQUpdate,
            this.menuLinkIQVer,
            this.menuLinkIQSyslog});
            this.menuULinkIQ.Text = "LinkIQ";
            // 
            // menuLinkIQUpdate
            // 
            this.menuLinkIQUpdate.ImageIndex = 28;
            this.menuLinkIQUpdate.Name = "menuLinkIQUpdate";
            this.menuLinkIQUpdate.Text = "sw update";
            this.menuLinkIQUpdate.Click += new System.EventHandler(this.menuLinkIQUpdate_Click);
            // 
            // menuLinkIQVer
            // 
            this.menuLinkIQVer.ImageIndex = 29;
            this.menuLinkIQVer.Name = "menuLinkIQVer";
            this.menuLinkIQVer.Text = "software version";
            this.menuLinkIQVer.Click += new System.EventHandler(this.menuLinkIQVer_Click);
            // 
            // menuLinkIQSyslog
            // 
            this.menuLinkIQSyslog.Name = "menuLinkIQSyslog";
            this.menuLinkIQSyslog.Text = "system log";
            this.menuLinkIQSyslog.Click += new System.EventHandler(this.menuLinkIQSyslog_Click);
            // 
            // menuUMantis
            // 
            this.menuUMantis.BeginGroup = true;
            this.menuUMantis.Name = "menuUMantis";
            this.menuUMantis.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuMantisDisplay,
            this.menuMantisUpdate,
            this.menuMantisSetup,
            this.menuMantisIdList,
            this.menuMantisProjSetup,
            this.menuMantisSyslog,
            this.menuMantisSwVer});
            this.menuUMantis.Text = "OptiFiber Pro";
            // 
            // menuMantisDisplay
            // 
            this.menuMantisDisplay.ImageIndex = 33;
            this.menuMantisDisplay.Name = "menuMantisDisplay";
            this.menuMantisDisplay.Text = "tfs display";
            this.menuMantisDisplay.Click += new System.EventHandler(this.menuMantisDisplay_Click);
            // 
            // menuMantisUpdate
            // 
            this.menuMantisUpdate.ImageIndex = 28;
            this.menuMantisUpdate.Name = "menuMantisUpdate";
            this.menuMantisUpdate.Text = "sw update";
            this.menuMantisUpdate.Click += new System.EventHandler(this.menuMantisUpdate_Click);
            // 
            // menuMantisSetup
            // 
            this.menuMantisSetup.ImageIndex = 34;
            this.menuMantisSetup.Name = "menuMantisSetup";
            this.menuMantisSetup.Text = "tfs setup";
            this.menuMantisSetup.Click += new System.EventHandler(this.menuMantisSetup_Click);
            // 
            // menuMantisIdList
            // 
            this.menuMantisIdList.Name = "menuMantisIdList";
            this.menuMantisIdList.Text = "create id list";
            this.menuMantisIdList.Click += new System.EventHandler(this.menuMantisIdList_Click);
            // 
            // menuMantisProjSetup
            // 
            this.menuMantisProjSetup.Name = "menuMantisProjSetup";
            this.menuMantisProjSetup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuMantisReadProjSetup,
            this.menuMantisWriteProjSetup,
            this.menuMantisExportProjUsb,
            this.menuMantisImportProjUsb});
            this.menuMantisProjSetup.Text = "project setups";
            // 
            // menuMantisReadProjSetup
            // 
            this.menuMantisReadProjSetup.ImageIndex = 48;
            this.menuMantisReadProjSetup.Name = "menuMantisReadProjSetup";
            this.menuMantisReadProjSetup.Text = "read project setups";
            this.menuMantisReadProjSetup.Click += new System.EventHandler(this.menuMantisReadProjSetup_Click);
            // 
            // menuMantisWriteProjSetup
            // 
            this.menuMantisWriteProjSetup.ImageIndex = 49;
            this.menuMantisWriteProjSetup.Name = "menuMantisWriteProjSetup";
            this.menuMantisWriteProjSetup.Text = "write project setups";
            this.menuMantisWriteProjSetup.Click += new System.EventHandler(this.menuMantisWriteProjSetup_Click);
            // 
            // menuMantisExportProjUsb
            // 
            this.menuMantisExportProjUsb.ImageIndex = 50;
            this.menuMantisExportProjUsb.Name = "menuMantisExportProjUsb";
            this.menuMantisExportProjUsb.Text = "export to usb";
            this.menuMantisExportProjUsb.Click += new System.EventHandler(this.menuMantisExportProjUsb_Click);
            // 
            // menuMantisImportProjUsb
            // 
            this.menuMantisImportProjUsb.ImageIndex = 51;
            this.menuMantisImportProjUsb.Name = "menuMantisImportProjUsb";
            this.menuMantisImportProjUsb.Text = "import from usb";
            this.menuMantisImportProjUsb.Click += new System.EventHandler(this.menuMantisImportProjUsb_Click);
            // 
            // menuMantisSyslog
            // 
            this.menuMantisSyslog.Name = "menuMantisSyslog";
            this.menuMantisSyslog.Text = "sytem log";
            this.menuMantisSyslog.Click += new System.EventHandler(this.menuMantisSyslog_Click);
            // 
            // menuMantisSwVer
            // 
            this.menuMantisSwVer.ImageIndex = 29;
            this.menuMantisSwVer.Name = "menuMantisSwVer";
            this.menuMantisSwVer.Text = "software version";
            this.menuMantisSwVer.Click += new System.EventHandler(this.menuMantisSwVer_Click);
            // 
            // menuUOptiFiber
            // 
            this.menuUOptiFiber.Name = "menuUOptiFiber";
            this.menuUOptiFiber.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuOfDisplay,
            this.menuOfUpdate,
            this.menuOfUpdateMMC,
            this.menuOfSetupMMC,
            this.menuOfIdList,
            this.menuOfSyslog,
            this.menuOfCustLogo,
            this.menuOfRestoreLogo,
            this.menuOfSetupsRd,
            this.menuOfSetupsWr});
            this.menuUOptiFiber.Text = "OptiFiber";
            // 
            // menuOfDisplay
            // 
            this.menuOfDisplay.ImageIndex = 32;
            this.menuOfDisplay.Name = "menuOfDisplay";
            this.menuOfDisplay.Text = "optifiber display";
            this.menuOfDisplay.Click += new System.EventHandler(this.menuOfDisplay_Click);
            // 
            // menuOfUpdate
            // 
            this.menuOfUpdate.ImageIndex = 28;
            this.menuOfUpdate.Name = "menuOfUpdate";
            this.menuOfUpdate.Text = "sw update";
            this.menuOfUpdate.Click += new System.EventHandler(this.menuOfUpdate_Click);
            // 
            // menuOfUpdateMMC
            // 
            this.menuOfUpdateMMC.Name = "menuOfUpdateMMC";
            this.menuOfUpdateMMC.Text = "software udpate mmc";
            this.menuOfUpdateMMC.Click += new System.EventHandler(this.menuOfUpdateMMC_Click);
            // 
            // menuOfSetupMMC
            // 
            this.menuOfSetupMMC.Name = "menuOfSetupMMC";
            this.menuOfSetupMMC.Text = "setup restore mmc";
            this.menuOfSetupMMC.Click += new System.EventHandler(this.menuOfSetupMMC_Click);
            // 
            // menuOfIdList
            // 
            this.menuOfIdList.Name = "menuOfIdList";
            this.menuOfIdList.Text = "create id list";
            this.menuOfIdList.Click += new System.EventHandler(this.menuOfIdList_Click);
            // 
            // menuOfSyslog
            // 
            this.menuOfSyslog.Name = "menuOfSyslog";
            this.menuOfSyslog.Text = "system log";
            this.menuOfSyslog.Click += new System.EventHandler(this.menuOfSyslog_Click);
            // 
            // menuOfCustLogo
            // 
            this.menuOfCustLogo.Name = "menuOfCustLogo";
            this.menuOfCustLogo.Text = "custom logo";
            this.menuOfCustLogo.Click += new System.EventHandler(this.menuOfCustLogo_Click);
            // 
            // menuOfRestoreLogo
            // 
            this.menuOfRestoreLogo.Name = "menuOfRestoreLogo";
            this.menuOfRestoreLogo.Text = "restore default logo";
            this.menuOfRestoreLogo.Click += new System.EventHandler(this.menuOfRestoreLogo_Click);
            // 
            // menuOfSetupsRd
            // 
            this.menuOfSetupsRd.Name = "menuOfSetupsRd";
            this.menuOfSetupsRd.Text = "read setups";
            this.menuOfSetupsRd.Click += new System.EventHandler(this.menuOfSetupsRd_Click);
            // 
            // menuOfSetupsWr
            // 
            this.menuOfSetupsWr.Name = "menuOfSetupsWr";
            this.menuOfSetupsWr.Text = "write setups";
            this.menuOfSetupsWr.Click += new System.EventHandler(this.menuOfSetupsWr_Click);
            // 
            // menuUCertiFiberPro
            // 
            this.menuUCertiFiberPro.Name = "menuUCertiFiberPro";
            this.menuUCertiFiberPro.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuCFProDisplay,
            this.menuCFProUpdate,
            this.menuCFProSetups,
            this.menuCFProIdList,
            this.menuCFProProjSetup,
            this.menuCFProSyslog,
            this.menuCFProSwVer});
            this.menuUCertiFiberPro.Text = "CertiFiber Pro";
            // 
            // menuCFProDisplay
            // 
            this.menuCFProDisplay.ImageIndex = 33;
            this.menuCFProDisplay.Name = "menuCFProDisplay";
            this.menuCFProDisplay.Text = "tfs display";
            this.menuCFProDisplay.Click += new System.EventHandler(this.menuCFProDisplay_Click);
            // 
            // menuCFProUpdate
            // 
            this.menuCFProUpdate.ImageIndex = 28;
            this.menuCFProUpdate.Name = "menuCFProUpdate";
            this.menuCFProUpdate.Text = "sw update";
            this.menuCFProUpdate.Click += new System.EventHandler(this.menuMantisUpdate_Click);
            // 
            // menuCFProSetups
            // 
            this.menuCFProSetups.ImageIndex = 34;
            this.menuCFProSetups.Name = "menuCFProSetups";
            this.menuCFProSetups.Text = "tfs setup";
            this.menuCFProSetups.Click += new System.EventHandler(this.menuCFProSetups_Click);
            // 
            // menuCFProIdList
            // 
            this.menuCFProIdList.Name = "menuCFProIdList";
            this.menuCFProIdList.Text = "create id list";
            this.menuCFProIdList.Click += new System.EventHandler(this.menuCFProIdList_Click);
            // 
            // menuCFProProjSetup
            // 
            this.menuCFProProjSetup.Name = "menuCFProProjSetup";
            this.menuCFProProjSetup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuCFProReadProjSetup,
            this.menuCFProWriteProjSetup,
            this.menuCFProExportProjUsb,
            this.menuCFProImportProjUsb});
            this.menuCFProProjSetup.Text = "project setups";
            // 
            // menuCFProReadProjSetup
            // 
            this.menuCFProReadProjSetup.ImageIndex = 48;
            this.menuCFProReadProjSetup.Name = "menuCFProReadProjSetup";
            this.menuCFProReadProjSetup.Text = "read project setups";
            this.menuCFProReadProjSetup.Click += new System.EventHandler(this.menuMantisReadProjSetup_Click);
            // 
            // menuCFProWriteProjSetup
            // 
            this.menuCFProWriteProjSetup.ImageIndex = 49;
            this.menuCFProWriteProjSetup.Name = "menuCFProWriteProjSetup";
            this.menuCFProWriteProjSetup.Text = "write project setups";
            this.menuCFProWriteProjSetup.Click += new System.EventHandler(this.menuMantisWriteProjSetup_Click);
            // 
            // menuCFProExportProjUsb
            // 
            this.menuCFProExportProjUsb.ImageIndex = 50;
            this.menuCFProExportProjUsb.Name = "menuCFProExportProjUsb";
            this.menuCFProExportProjUsb.Text = "export to usb";
            this.menuCFProExportProjUsb.Click += new System.EventHandler(this.menuMantisExportProjUsb_Click);
            // 
            // menuCFProImportProjUsb
            // 
            this.menuCFProImportProjUsb.ImageIndex = 51;
            this.menuCFProImportProjUsb.Name = "menuCFProImportProjUsb";
            this.menuCFProImportProjUsb.Text = "import from usb";
            this.menuCFProImportProjUsb.Click += new System.EventHandler(this.menuMantisImportProjUsb_Click);
            // 
            // menuCFProSyslog
            // 
            this.menuCFProSyslog.Name = "menuCFProSyslog";
            this.menuCFProSyslog.Text = "sytem log";
            this.menuCFProSyslog.Click += new System.EventHandler(this.menuMantisSyslog_Click);
            // 
            // menuCFProSwVer
            // 
            this.menuCFProSwVer.ImageIndex = 29;
            this.menuCFProSwVer.Name = "menuCFProSwVer";
            this.menuCFProSwVer.Text = "software version";
            this.menuCFProSwVer.Click += new System.EventHandler(this.menuMantisSwVer_Click);
            // 
            // menuUSimpliFiberPro
            // 
            this.menuUSimpliFiberPro.Name = "menuUSimpliFiberPro";
            this.menuUSimpliFiberPro.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuSimpliFiberProDel});
            this.menuUSimpliFiberPro.Text = "SimpliFiber Pro";
            // 
            // menuSimpliFiberProDel
            // 
            this.menuSimpliFiberProDel.ImageIndex = 45;
            this.menuSimpliFiberProDel.Name = "menuSimpliFiberProDel";
            this.menuSimpliFiberProDel.Text = "delete";
            this.menuSimpliFiberProDel.Click += new System.EventHandler(this.menuSimpliFiberProDel_Click);
            // 
            // menuUMultiFiberPro
            // 
            this.menuUMultiFiberPro.Name = "menuUMultiFiberPro";
            this.menuUMultiFiberPro.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuMFProUpdate,
            this.menuMFProDel});
            this.menuUMultiFiberPro.Text = "MultiFiber Pro";
            // 
            // menuMFProUpdate
            // 
            this.menuMFProUpdate.ImageIndex = 28;
            this.menuMFProUpdate.Name = "menuMFProUpdate";
            this.menuMFProUpdate.Text = "sw update";
            this.menuMFProUpdate.Click += new System.EventHandler(this.menuMFProUpdate_Click);
            // 
            // menuMFProDel
            // 
            this.menuMFProDel.ImageIndex = 45;
            this.menuMFProDel.Name = "menuMFProDel";
            this.menuMFProDel.Text = "delete all";
            this.menuMFProDel.Click += new System.EventHandler(this.menuMFProDel_Click);
            // 
            // menuTesla
            // 
            this.menuTesla.Name = "menuTesla";
            this.menuTesla.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuTeslaUpdate,
            this.menuTeslaVer});
            this.menuTesla.Text = "FI-3000";
            // 
            // menuTeslaUpdate
            // 
            this.menuTeslaUpdate.ImageIndex = 28;
            this.menuTeslaUpdate.Name = "menuTeslaUpdate";
            this.menuTeslaUpdate.Text = "sw update";
            this.menuTeslaUpdate.Click += new System.EventHandler(this.menuTeslaUpdate_Click);
            // 
            // menuTeslaVer
            // 
            this.menuTeslaVer.ImageIndex = 29;
            this.menuTeslaVer.Name = "menuTeslaVer";
            this.menuTeslaVer.Text = "software version";
            this.menuTeslaVer.Click += new System.EventHandler(this.menuTeslaVer_Click);
            // 
            // menuRecertify
            // 
            this.menuRecertify.BeginGroup = true;
            this.menuRecertify.ImageIndex = 35;
            this.menuRecertify.Name = "menuRecertify";
            this.menuRecertify.Text = "recertify";
            this.menuRecertify.Click += new System.EventHandler(this.menuRecertify_Click);
            // 
            // menuDelDuplicate
            // 
            this.menuDelDuplicate.ImageIndex = 37;
            this.menuDelDuplicate.Name = "menuDelDuplicate";
            this.menuDelDuplicate.Text = "delete duplicate";
            this.menuDelDuplicate.Click += new System.EventHandler(this.menuFindCopies_Click);
            // 
            // menuUtilStats
            // 
            this.menuUtilStats.ImageIndex = 16;
            this.menuUtilStats.Name = "menuUtilStats";
            this.menuUtilStats.Text = "linkware stats";
            this.menuUtilStats.Click += new System.EventHandler(this.Stats_Click);
            // 
            // menuMerge
            // 
            this.menuMerge.ImageIndex = 36;
            this.menuMerge.Name = "menuMerge";
            this.menuMerge.Text = "fiber record merge";
            this.menuMerge.Click += new System.EventHandler(this.menuMerge_Click);
            // 
            // menuOTDRviewer
            // 
            this.menuOTDRviewer.Name = "menuOTDRviewer";
            this.menuOTDRviewer.Text = "fiber OTDR trace viewer";
            this.menuOTDRviewer.Click += new System.EventHandler(this.menuOTDRviewer_Click);
            // 
            // menuBiDir
            // 
            this.menuBiDir.Name = "menuBiDir";
            this.menuBiDir.Text = "generate bidir  OTDR results";
            this.menuBiDir.Click += new System.EventHandler(this.menuBiDir_Click);
            // 
            // menuLogFile
            // 
            this.menuLogFile.Name = "menuLogFile";
            this.menuLogFile.Text = "Log File";
            this.menuLogFile.Click += new System.EventHandler(this.menuLogFile_Click);
            // 
            // menuFibLimDump
            // 
            this.menuFibLimDump.Name = "menuFibLimDump";
            this.menuFibLimDump.Text = "Dump Fiber Limits To Log File";
            this.menuFibLimDump.Click += new System.EventHandler(this.menuFibLimDump_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuHelpContents,
            this.menuHelpSearch,
            this.menuHelpSupport,
            this.menuLinkWareLive,
            this.menuGettingStarted,
            this.menuProductReg,
            this.menuProductRegFaq,
            this.menuProdRegisterTestMode,
            this.menuCheckUpdates,
            this.menuLicense,
            this.menuHelpAbout});
            this.menuHelp.Text = "help";
            // 
            // menuHelpContents
            // 
            this.menuHelpContents.ImageIndex = 40;
            this.menuHelpContents.Name = "menuHelpContents";
            this.menuHelpContents.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.menuHelpContents.Text = "contents";
            this.menuHelpContents.Click += new System.EventHandler(this.bHelpContents_Click);
            // 
            // menuHelpSearch
            // 
            this.menuHelpSearch.ImageIndex = 42;
            this.menuHelpSearch.Name = "menuHelpSearch";
            this.menuHelpSearch.Text = "search";
            this.menuHelpSearch.Click += new System.EventHandler(this.menuHelpSearch_Click);
            // 
            // menuHelpSupport
            // 
            this.menuHelpSupport.ImageIndex = 41;
            this.menuHelpSupport.Name = "menuHelpSupport";
            this.menuHelpSupport.Text = "product support";
            this.menuHelpSupport.Click += new System.EventHandler(this.menuHelpSupport_Click);
            // 
            // menuLinkWareLive
            // 
            this.menuLinkWareLive.BeginGroup = true;
            this.menuLinkWareLive.ImageIndex = 58;
            this.menuLinkWareLive.Name = "menuLinkWareLive";
            this.menuLinkWareLive.Text = "linkware live";
            this.menuLinkWareLive.Click += new System.EventHandler(this.menuLinkWareLive_Click);
            // 
            // menuGettingStarted
            // 
            this.menuGettingStarted.BeginGroup = true;
            this.menuGettingStarted.Name = "menuGettingStarted";
            this.menuGettingStarted.Text = "getting started";
            this.menuGettingStarted.Click += new System.EventHandler(this.menuGettingStarted_Click);
            // 
            // menuProductReg
            // 
            this.menuProductReg.Name = "menuProductReg";
            this.menuProductReg.Text = "product registration";
            this.menuProductReg.Click += new System.EventHandler(this.menuProductReg_Click);
            // 
            // menuProductRegFaq
            // 
            this.menuProductRegFaq.Name = "menuProductRegFaq";
            this.menuProductRegFaq.Text = "product registration faq";
            this.menuProductRegFaq.Click += new System.EventHandler(this.menuProductRegFaq_Click);
            // 
            // menuProdRegisterTestMode
            // 
            this.menuProdRegisterTestMode.Name = "menuProdRegisterTestMode";
            this.menuProdRegisterTestMode.Text = "Turn Prod Registration Test Mode ON";
            this.menuProdRegisterTestMode.Click += new System.EventHandler(this.menuProdRegisterTestMode_Click);
            // 
            // menuCheckUpdates
            // 
            this.menuCheckUpdates.Name = "menuCheckUpdates";
            this.menuCheckUpdates.Text = "check for updates";
            this.menuCheckUpdates.Click += new System.EventHandler(this.menuCheckUpdates_Click);
            // 
            // menuLicense
            // 
            this.menuLicense.BeginGroup = true;
            this.menuLicense.Name = "menuLicense";
            this.menuLicense.Text = "licensing";
            this.menuLicense.Click += new System.EventHandler(this.menuLicense_Click);
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.ImageIndex = 25;
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Text = "about LinkWare";
            this.menuHelpAbout.Click += new System.EventHandler(this.bHelpAbout_Click);
            // 
            // menuLabelEnv
            // 
            this.menuLabelEnv.BackColor = System.Drawing.Color.Transparent;
            this.menuLabelEnv.ForeColor = System.Drawing.Color.Red;
            this.menuLabelEnv.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.menuLabelEnv.Name = "menuLabelEnv";
            this.menuLabelEnv.Text = "ENV";
            // 
            // menuDivider4
            // 
            this.menuDivider4.Name = "menuDivider4";
            this.menuDivider4.PaddingLeft = 5;
            this.menuDivider4.PaddingRight = 5;
            this.menuDivider4.Text = "|";
            // 
            // menuLabelSignedIn
            // 
            this.menuLabelSignedIn.BackColor = System.Drawing.Color.Transparent;
            this.menuLabelSignedIn.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.menuLabelSignedIn.Name = "menuLabelSignedIn";
            this.menuLabelSignedIn.Text = " User Name ";
            // 
            // menuDivider3
            // 
            this.menuDivider3.Name = "menuDivider3";
            this.menuDivider3.PaddingLeft = 5;
            this.menuDivider3.PaddingRight = 5;
            this.menuDivider3.Text = "|";
            // 
            // menuOrg
            // 
            this.menuOrg.Name = "menuOrg";
            this.menuOrg.Text = "Org";
            this.menuOrg.Click += new System.EventHandler(this.menuOrg_Click);
            // 
            // menuDivider2
            // 
            this.menuDivider2.Name = "menuDivider2";
            this.menuDivider2.PaddingLeft = 5;
            this.menuDivider2.PaddingRight = 5;
            this.menuDivider2.Text = "|";
            // 
            // menuSignInOut
            // 
            this.menuSignInOut.FontUnderline = true;
            this.menuSignInOut.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.menuSignInOut.Name = "menuSignInOut";
            this.menuSignInOut.Text = "Sign In";
            this.menuSignInOut.Click += new System.EventHandler(this.menuSignInOut_Click);
            // 
            // menuDivider1
            // 
            this.menuDivider1.Name = "menuDivider1";
            this.menuDivider1.PaddingRight = 20;
            // 
            // toolbar
            // 
            this.toolbar.AccessibleDescription = "LinkWare (toolbar)";
            this.toolbar.AccessibleName = "LinkWare";
            this.toolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.toolbar.CanAutoHide = false;
            this.toolbar.CanCustomize = false;
            this.toolbar.CanDockBottom = false;
            this.toolbar.CanDockLeft = false;
            this.toolbar.CanDockRight = false;
            this.toolbar.CanDockTab = false;
            this.toolbar.CanReorderTabs = false;
            this.toolbar.CanUndock = false;
            this.toolbar.DockLine = 1;
            this.toolbar.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.toolbar.FadeEffect = true;
            this.toolbar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolbar.Images = this.imageList1;
            this.toolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tbNew,
            this.tbOpen,
            this.tbSave,
            this.tbPDF,
            this.tbXML,
            this.tbFind,
            this.tbPrint,
            this.tbPreview,
            this.tbSort,
            this.tbFirst,
            this.tbPrev,
            this.tbNext,
            this.tbLast,
            this.tbImport,
            this.tbImportAuto,
            this.tbImportCloud,
            this.tbAutoDispaly,
            this.tbAutoSwUpdate,
            this.tbStats,
            this.tbLwLive});
            this.toolbar.Location = new System.Drawing.Point(0, 25);
            this.toolbar.Margin = new System.Windows.Forms.Padding(2);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(666, 33);
            this.toolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.toolbar.TabIndex = 1;
            this.toolbar.TabStop = false;
            this.toolbar.Text = "LinkWare";
            // 
            // tbNew
            // 
            this.tbNew.ImageIndex = 0;
            this.tbNew.Name = "tbNew";
            this.tbNew.Text = "new";
            this.tbNew.Tooltip = "new";
            this.tbNew.Click += new System.EventHandler(this.bNew_Click);
            // 
            // tbOpen
            // 
            this.tbOpen.ImageIndex = 1;
            this.tbOpen.Name = "tbOpen";
            this.tbOpen.Text = "open";
            this.tbOpen.Tooltip = "open";
            this.tbOpen.Click += new System.EventHandler(this.tbOpen_Click);
            // 
            // tbSave
            // 
            this.tbSave.ImageIndex = 44;
            this.tbSave.Name = "tbSave";
            this.tbSave.Text = "save";
            this.tbSave.Tooltip = "save";
            this.tbSave.Click += new System.EventHandler(this.tbSave_Click);
            // 
            // tbPDF
            // 
            this.tbPDF.ImageIndex = 5;
            this.tbPDF.Name = "tbPDF";
            this.tbPDF.Text = "PDF";
            this.tbPDF.Tooltip = "PDF";
            this.tbPDF.Click += new System.EventHandler(this.menuPdfReports_Click);
            // 
            // tbXML
            // 
            this.tbXML.ImageIndex = 6;
            this.tbXML.Name = "tbXML";
            this.tbXML.Text = "XML";
            this.tbXML.Tooltip = "XML";
            this.tbXML.Click += new System.EventHandler(this.menuXML_Click);
            // 
            // tbFind
            // 
            this.tbFind.BeginGroup = true;
            this.tbFind.ImageIndex = 7;
            this.tbFind.Name = "tbFind";
            this.tbFind.Text = "find";
            this.tbFind.Tooltip = "find";
            this.tbFind.Click += new System.EventHandler(this.menuFind_Click);
            // 
            // tbPrint
            // 
            this.tbPrint.BeginGroup = true;
            this.tbPrint.ImageIndex = 8;
            this.tbPrint.Name = "tbPrint";
            this.tbPrint.Text = "print";
            this.tbPrint.Tooltip = "print";
            this.tbPrint.Click += new System.EventHandler(this.tbPrint_Click);
            // 
            // tbPreview
            // 
            this.tbPreview.ImageIndex = 9;
            this.tbPreview.Name = "tbPreview";
            this.tbPreview.Text = "preview";
            this.tbPreview.Tooltip = "preview";
            this.tbPreview.Click += new System.EventHandler(this.tbPreview_Click);
            // 
            // tbSort
            // 
            this.tbSort.BeginGroup = true;
            this.tbSort.ImageIndex = 14;
            this.tbSort.Name = "tbSort";
            this.tbSort.Text = "sort";
            this.tbSort.Tooltip = "sort";
            this.tbSort.Click += new System.EventHandler(this.menuSort_Click);
            // 
            // tbFirst
            // 
            this.tbFirst.BeginGroup = true;
            this.tbFirst.ImageIndex = 10;
            this.tbFirst.Name = "tbFirst";
            this.tbFirst.Text = "first";
            this.tbFirst.Tooltip = "first";
            this.tbFirst.Click += new System.EventHandler(this.menuFirst_Click);
            // 
            // tbPrev
            // 
            this.tbPrev.ImageIndex = 11;
            this.tbPrev.Name = "tbPrev";
            this.tbPrev.Text = "previous";
            this.tbPrev.Tooltip = "previous";
            this.tbPrev.Click += new System.EventHandler(this.menuPrevious_Click);
            // 
            // tbNext
            // 
            this.tbNext.ImageIndex = 12;
            this.tbNext.Name = "tbNext";
            this.tbNext.Text = "next";
            this.tbNext.Tooltip = "next";
            this.tbNext.Click += new System.EventHandler(this.menuNext_Click);
            // 
            // tbLast
            // 
            this.tbLast.ImageIndex = 13;
            this.tbLast.Name = "tbLast";
            this.tbLast.Text = "last";
            this.tbLast.Tooltip = "last";
            this.tbLast.Click += new System.EventHandler(this.menuLast_Click);
            // 
            // tbImport
            // 
            this.tbImport.AutoExpandOnClick = true;
            this.tbImport.BeginGroup = true;
            this.tbImport.ImageIndex = 47;
            this.tbImport.Name = "tbImport";
            this.tbImport.ShowSubItems = false;
            this.tbImport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tbDTXPro,
            this.tbDTX,
            this.tbDSP,
            this.tbOMNI,
            this.tbLinkIQ,
            this.tbMantis,
            this.tbOptiFiber,
            this.tbCertiFiberPro,
            this.tbCertiFiberMax,
            this.tbSimpliFiberPro,
            this.tbMultiFiberPro,
            this.tbUSB,
            this.tbMMC,
            this.tbFLW,
            this.tbCloud});
            this.tbImport.Text = "import";
            // 
            // tbDTXPro
            // 
            this.tbDTXPro.ImageIndex = 20;
            this.tbDTXPro.Name = "tbDTXPro";
            this.tbDTXPro.Text = "DSX CableAnalyzer";
            this.tbDTXPro.Tooltip = "DSX CableAnalyzer";
            this.tbDTXPro.Click += new System.EventHandler(this.OnImportMantis);
            // 
            // tbDTX
            // 
            this.tbDTX.ImageIndex = 17;
            this.tbDTX.Name = "tbDTX";
            this.tbDTX.Text = "DTX CableAnalyzer";
            this.tbDTX.Tooltip = "DTX CableAnalyzer";
            this.tbDTX.Click += new System.EventHandler(this.OnImportDtx);
            // 
            // tbDSP
            // 
            this.tbDSP.ImageIndex = 18;
            this.tbDSP.Name = "tbDSP";
            this.tbDSP.Text = "DSP-4x00/LT CableAnalyzer";
            this.tbDSP.Tooltip = "DSP-4x00/LT CableAnalyzer";
            this.tbDSP.Click += new System.EventHandler(this.OnImportDsp);
            // 
            // tbCertiFiberMax
            // 
            this.tbCertiFiberMax.ImageIndex = 20;
            this.tbCertiFiberMax.Name = "tbCertiFiberMax";
            this.tbCertiFiberMax.Text = "CertiFiber Max";
            this.tbCertiFiberMax.Tooltip = "CertiFiber Max";
            this.tbCertiFiberMax.Click += new System.EventHandler(this.OnImportMantis);
            // 
            // tbOMNI
            // 
            this.tbOMNI.ImageIndex = 19;
            this.tbOMNI.Name = "tbOMNI";
            this.tbOMNI.Text = "OMNIScanner";
            this.tbOMNI.Tooltip = "OMNIScanner";
            this.tbOMNI.Click += new System.EventHandler(this.OnImportOMNI);
            // 
            // tbLinkIQ
            // 
            this.tbLinkIQ.ImageIndex = 59;
            this.tbLinkIQ.Name = "tbLinkIQ";
            this.tbLinkIQ.Text = "LinkIQ";
            this.tbLinkIQ.Tooltip = "LinkIQ";
            this.tbLinkIQ.Click += new System.EventHandler(this.OnImportLinkIq);
            // 
            // tbMantis
            // 
            this.tbMantis.BeginGroup = true;
            this.tbMantis.ImageIndex = 20;
            this.tbMantis.Name = "tbMantis";
            this.tbMantis.Text = "OptiFiber Pro";
            this.tbMantis.Tooltip = "OptiFiber Pro";
            this.tbMantis.Click += new System.EventHandler(this.OnImportMantis);
            // 
            // tbOptiFiber
            // 
            this.tbOptiFiber.ImageIndex = 21;
            this.tbOptiFiber.Name = "tbOptiFiber";
            this.tbOptiFiber.Text = "OptiFiber";
            this.tbOptiFiber.Tooltip = "OptiFiber";
            this.tbOptiFiber.Click += new System.EventHandler(this.OnImportOpti);
            // 
            // tbCertiFiberPro
            // 
            this.tbCertiFiberPro.ImageIndex = 20;
            this.tbCertiFiberPro.Name = "tbCertiFiberPro";
            this.tbCertiFiberPro.Text = "CertiFiber Pro";
            this.tbCertiFiberPro.Tooltip = "CertiFiber Pro";
            this.tbCertiFiberPro.Click += new System.EventHandler(this.OnImportMantis);
            // 
            // tbSimpliFiberPro
            // 
            this.tbSimpliFiberPro.ImageIndex = 46;
            this.tbSimpliFiberPro.Name = "tbSimpliFiberPro";
            this.tbSimpliFiberPro.Text = "SimpliFiber Pro";
            this.tbSimpliFiberPro.Tooltip = "SimpliFiber Pro";
            this.tbSimpliFiberPro.Click += new System.EventHandler(this.OnImportSimpliFiberPro);
            // 
            // tbMultiFiberPro
            // 
            this.tbMultiFiberPro.ImageIndex = 46;
            this.tbMultiFiberPro.Name = "tbMultiFiberPro";
            this.tbMultiFiberPro.Text = "MultiFiber Pro";
            this.tbMultiFiberPro.Tooltip = "MultiFiber Pro";
            this.tbMultiFiberPro.Click += new System.EventHandler(this.OnImportMultiFiberPro);
            // 
            // tbUSB
            // 
            this.tbUSB.BeginGroup = true;
            this.tbUSB.ImageIndex = 56;
            this.tbUSB.Name = "tbUSB";
            this.tbUSB.Text = "USB";
            this.tbUSB.Tooltip = "USB";
            this.tbUSB.Click += new System.EventHandler(this.OnImportUsb);
            // 
            // tbMMC
            // 
            this.tbMMC.ImageIndex = 24;
            this.tbMMC.Name = "tbMMC";
            this.tbMMC.Text = "Memory card or folder on PC";
            this.tbMMC.Tooltip = "Memory card or folder on PC";
            this.tbMMC.Click += new System.EventHandler(this.OnImportMmc);
            // 
            // tbFLW
            // 
            this.tbFLW.BeginGroup = true;
            this.tbFLW.ImageIndex = 25;
            this.tbFLW.Name = "tbFLW";
            this.tbFLW.Text = "LinkWare .FLW file";
            this.tbFLW.Tooltip = "LinkWare .FLW file";
            this.tbFLW.Click += new System.EventHandler(this.OnImportFLW);
            // 
            // tbCloud
            // 
            this.tbCloud.ImageIndex = 57;
            this.tbCloud.Name = "tbCloud";
            this.tbCloud.Text = "Remote storage";
            this.tbCloud.Tooltip = "Remote storage";
            this.tbCloud.Click += new System.EventHandler(this.tbImportCloud_Click);
            // 
            // tbImportAuto
            // 
            this.tbImportAuto.ImageIndex = 52;
            this.tbImportAuto.Name = "tbImportAuto";
            this.tbImportAuto.Text = "importAuto";
            this.tbImportAuto.Click += new System.EventHandler(this.tbImportAuto_Click);
            // 
            // tbImportCloud
            // 
            this.tbImportCloud.ImageIndex = 57;
            this.tbImportCloud.Name = "tbImportCloud";
            this.tbImportCloud.Text = "importCloud";
            this.tbImportCloud.Click += new System.EventHandler(this.tbImportCloud_Click);
            // 
            // tbAutoDispaly
            // 
            this.tbAutoDispaly.BeginGroup = true;
            this.tbAutoDispaly.ImageIndex = 53;
            this.tbAutoDispaly.Name = "tbAutoDispaly";
            this.tbAutoDispaly.Text = "tbDisplayAuto";
            this.tbAutoDispaly.Click += new System.EventHandler(this.DisplayAuto_Click);
            // 
            // tbAutoSwUpdate
            // 
            this.tbAutoSwUpdate.ImageIndex = 54;
            this.tbAutoSwUpdate.Name = "tbAutoSwUpdate";
            this.tbAutoSwUpdate.Text = "sw update";
            this.tbAutoSwUpdate.Click += new System.EventHandler(this.tbAutoSwUpdate_Click);
            // 
            // tbStats
            // 
            this.tbStats.BeginGroup = true;
            this.tbStats.ImageIndex = 16;
            this.tbStats.Name = "tbStats";
            this.tbStats.Text = "LinkWare Stats";
            this.tbStats.Tooltip = "LinkWare Stats";
            this.tbStats.Click += new System.EventHandler(this.Stats_Click);
            // 
            // tbLwLive
            // 
            this.tbLwLive.BeginGroup = true;
            this.tbLwLive.ImageIndex = 58;
            this.tbLwLive.Name = "tbLwLive";
            this.tbLwLive.Text = "LinkWare™ Live";
            this.tbLwLive.Tooltip = "LinkWare™ Live";
            this.tbLwLive.Click += new System.EventHandler(this.tbLwLive_Click);
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite3.Location = new System.Drawing.Point(0, 58);
            this.dockSite3.Margin = new System.Windows.Forms.Padding(2);
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.Size = new System.Drawing.Size(781, 0);
            this.dockSite3.TabIndex = 3;
            this.dockSite3.TabStop = false;
            // 
            // menuSimpliFiberDel
            // 
            this.menuSimpliFiberDel.ImageIndex = 37;
            this.menuSimpliFiberDel.Name = "menuSimpliFiberDel";
            this.menuSimpliFiberDel.Text = "delete";
            // 
            // tabStrip1
            // 
            this.tabStrip1.AllowDrop = true;
            this.tabStrip1.AutoSelectAttachedControl = true;
            this.tabStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabStrip1.CanReorderTabs = true;
            this.tabStrip1.CloseButtonOnTabsVisible = true;
            this.tabStrip1.CloseButtonPosition = DevComponents.DotNetBar.eTabCloseButtonPosition.Right;
            this.tabStrip1.CloseButtonVisible = false;
            this.tabStrip1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tabStrip1.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.tabStrip1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabStrip1.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.White;
            this.tabStrip1.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.White;
            this.tabStrip1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tabStrip1.ColorScheme.TabItemText = System.Drawing.Color.SlateGray;
            this.tabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabStrip1.ImageList = this.imageList1;
            this.tabStrip1.Location = new System.Drawing.Point(0, 58);
            this.tabStrip1.Margin = new System.Windows.Forms.Padding(2);
            this.tabStrip1.MdiForm = this;
            this.tabStrip1.MdiTabbedDocuments = true;
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.SelectedTab = null;
            this.tabStrip1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 10.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabStrip1.ShowMdiChildIcon = false;
            this.tabStrip1.Size = new System.Drawing.Size(781, 24);
            this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabStrip1.TabIndex = 10;
            this.tabStrip1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip1.Text = "tabStrip1";
            this.tabStrip1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabStrip1_SelectedTabChanged);
            this.tabStrip1.TabItemClose += new DevComponents.DotNetBar.TabStrip.UserActionEventHandler(this.tabStrip1_TabItemClose);
            this.tabStrip1.DragOver += new System.Windows.Forms.DragEventHandler(this.tabStrip1_DragOver);
            // 
            // statusbar
            // 
            this.statusbar.AccessibleDescription = "statusbar (statusbar)";
            this.statusbar.AccessibleName = "statusbar";
            this.statusbar.CanCustomize = false;
            this.statusbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusbar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblProgInfo,
            this.lblProgWorker,
            this.lblProgLength,
            this.lblProgRecord,
            this.lblProgSelect,
            this.lblProgTotal});
            this.statusbar.Location = new System.Drawing.Point(0, 464);
            this.statusbar.Margin = new System.Windows.Forms.Padding(2);
            this.statusbar.Name = "statusbar";
            this.statusbar.Size = new System.Drawing.Size(781, 19);
            this.statusbar.Stretch = true;
            this.statusbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.statusbar.TabIndex = 12;
            this.statusbar.TabStop = false;
            this.statusbar.Text = "statusbar";
            // 
            // lblProgInfo
            // 
            this.lblProgInfo.Name = "lblProgInfo";
            // 
            // lblProgWorker
            // 
            this.lblProgWorker.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lblProgWorker.Name = "lblProgWorker";
            this.lblProgWorker.Width = 270;
            // 
            // lblProgLength
            // 
            this.lblProgLength.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lblProgLength.Name = "lblProgLength";
            this.lblProgLength.Width = 110;
            // 
            // lblProgRecord
            // 
            this.lblProgRecord.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lblProgRecord.Name = "lblProgRecord";
            this.lblProgRecord.Width = 90;
            // 
            // lblProgSelect
            // 
            this.lblProgSelect.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lblProgSelect.Name = "lblProgSelect";
            this.lblProgSelect.Width = 90;
            // 
            // lblProgTotal
            // 
            this.lblProgTotal.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lblProgTotal.Name = "lblProgTotal";
            this.lblProgTotal.Width = 90;
            // 
            // timerState
            // 
            this.timerState.Enabled = true;
            this.timerState.Interval = 500;
            this.timerState.Tick += new System.EventHandler(this.timerState_Tick);
            // 
            // printDoc
            // 
            this.printDoc.DocumentName = "LinkWare";
            this.printDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDoc_BeginPrint);
            this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
            this.printDoc.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(this.printDoc_QueryPageSettings);
            // 
            // printDlg
            // 
            this.printDlg.AllowPrintToFile = false;
            this.printDlg.AllowSelection = true;
            this.printDlg.UseEXDialog = true;
            // 
            // timerTstFiles
            // 
            this.timerTstFiles.Interval = 1500;
            this.timerTstFiles.Tick += new System.EventHandler(this.timerTstFiles_Tick);
            // 
            // workerStartup
            // 
            this.workerStartup.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerStartup_DoWork);
            this.workerStartup.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerStartup_RunWorkerCompleted);
            // 
            // timerLogUsage
            // 
            this.timerLogUsage.Interval = 2000;
            this.timerLogUsage.Tick += new System.EventHandler(this.timerLogUsage_Tick);
            // 
            // workerUsagePost
            // 
            this.workerUsagePost.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerUsagePost_DoWork);
            this.workerUsagePost.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerUsagePost_RunWorkerCompleted);
            // 
            // menuThai
            // 
            this.menuThai.Name = "menuThai";
            this.menuThai.Text = "Thai";
            this.menuThai.Click += new System.EventHandler(this.menuThai_Click);
            // 
            // menuCertiFiberMaxSwVer
            // 
            this.menuCertiFiberMaxSwVer.ImageIndex = 29;
            this.menuCertiFiberMaxSwVer.Name = "menuCertiFiberMaxSwVer";
            this.menuCertiFiberMaxSwVer.Text = "Software Version...";
            this.menuCertiFiberMaxSwVer.Click += new System.EventHandler(this.menuMantisSwVer_Click);
            // 
            // menuCertiFiberMaxReadProjSetup
            // 
            this.menuCertiFiberMaxReadProjSetup.ImageIndex = 48;
            this.menuCertiFiberMaxReadProjSetup.Name = "menuCertiFiberMaxReadProjSetup";
            this.menuCertiFiberMaxReadProjSetup.Text = "Read Project Setup";
            this.menuCertiFiberMaxReadProjSetup.Click += new System.EventHandler(this.menuMantisReadProjSetup_Click);
            // 
            // menuCertiFiberMaxWriteProjSetup
            // 
            this.menuCertiFiberMaxWriteProjSetup.ImageIndex = 49;
            this.menuCertiFiberMaxWriteProjSetup.Name = "menuCertiFiberMaxWriteProjSetup";
            this.menuCertiFiberMaxWriteProjSetup.Text = "Write Project Setup";
            this.menuCertiFiberMaxWriteProjSetup.Click += new System.EventHandler(this.menuMantisWriteProjSetup_Click);
            // 
            // menuCertiFiberMaxExportProjUsb
            // 
            this.menuCertiFiberMaxExportProjUsb.ImageIndex = 50;
            this.menuCertiFiberMaxExportProjUsb.Name = "menuCertiFiberMaxExportProjUsb";
            this.menuCertiFiberMaxExportProjUsb.Text = "Export To USB";
            this.menuCertiFiberMaxExportProjUsb.Click += new System.EventHandler(this.menuMantisExportProjUsb_Click);
            // 
            // menuCertiFiberMaxSyslog
            // 
            this.menuCertiFiberMaxSyslog.Name = "menuCertiFiberMaxSyslog";
            this.menuCertiFiberMaxSyslog.Text = "System Log...";
            this.menuCertiFiberMaxSyslog.Click += new System.EventHandler(this.menuMantisSyslog_Click);
            // 
            // menuCertiFiberMaxImportProjUsb
            // 
            this.menuCertiFiberMaxImportProjUsb.ImageIndex = 51;
            this.menuCertiFiberMaxImportProjUsb.Name = "menuCertiFiberMaxImportProjUsb";
            this.menuCertiFiberMaxImportProjUsb.Text = "Import From USB";
            this.menuCertiFiberMaxImportProjUsb.Click += new System.EventHandler(this.menuMantisImportProjUsb_Click);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(781, 483);
            this.Controls.Add(this.statusbar);
            this.Controls.Add(this.tabStrip1);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "MainForm";
            this.Text = "LinkWare";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFrame_FormClosing);
            this.Load += new System.EventHandler(this.MainFrame_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainFrame_MdiChildActivate);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.MainForm_DragOver);
            this.dockSite7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.menubar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusbar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
