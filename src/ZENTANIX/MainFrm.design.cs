/*
 * Builds and wires the main window's controls: the menu bar, the toolbar, the status strip, the
 * settings tree with its image list, the right-click menus for tree nodes, the help browser and
 * three splitters. Texts, sizes and the tree itself come from the form's resources through
 * ApplyResources and GetObject. Click events lead to the handlers in MainFrm.cs, and several items
 * share one handler that tells them apart by sender.
 */
using System;
using System.Windows.Forms;
namespace ZENTANIX
{
    partial class MainFrm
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
            // components holds the tool tip, the image list and the context menus, which were
            // created with it as their container, so disposing it frees them together with the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialPortSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rwParaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.printMemoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBaseInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBaseSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToneSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBtnKey = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPublilcSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDMRBaseset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDMREncrypt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tuneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.chsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arrangeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnRead = new System.Windows.Forms.ToolStripButton();
            this.tsbtnWrite = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.treeMenu = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contMenuAddArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contMenuEditZone = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addCHToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addAnalogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDigitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteOneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contMenuAddUrgSys = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddUrgSysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addAnaContactContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AnaContactAddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddAnaPrivateCall = new System.Windows.Forms.ToolStripMenuItem();
            this.AddAnaGroupCall = new System.Windows.Forms.ToolStripMenuItem();
            this.AddAnaAllCall = new System.Windows.Forms.ToolStripMenuItem();
            this.addDigContactMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addDigContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddDigPcallPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDigGroupCallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddDigAllCallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddDigNoAddrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDigRawdataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDefineDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSPDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFullDplexVoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addScanListContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addScanListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addPttTempContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addPttTempToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addDigGrpListContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addDigGrpListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDtmfListContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addDtmfListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.spt = new System.Windows.Forms.Splitter();
            this.delChContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.delCHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyCHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delCallContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.delContactMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wbs = new System.Windows.Forms.WebBrowser();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.delUrgSyscontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.delUrgSystoolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.contMenuAddArea.SuspendLayout();
            this.contMenuEditZone.SuspendLayout();
            this.contMenuAddUrgSys.SuspendLayout();
            this.addAnaContactContMenu.SuspendLayout();
            this.addDigContactMenu.SuspendLayout();
            this.addScanListContMenu.SuspendLayout();
            this.addPttTempContMenu.SuspendLayout();
            this.addDigGrpListContMenu.SuspendLayout();
            this.addDtmfListContMenu.SuspendLayout();
            this.delChContMenu.SuspendLayout();
            this.delCallContMenu.SuspendLayout();
            this.delUrgSyscontextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.editMenu,
            this.programToolStripMenuItem,
            this.viewMenu,
            this.toolsMenu,
            this.windowsMenu,
            this.helpMenu});
            this.menuStrip.MdiWindowListItem = this.windowsMenu;
            this.menuStrip.Name = "menuStrip";
            this.toolTip.SetToolTip(this.menuStrip, resources.GetString("menuStrip.ToolTip"));
            // 
            // fileMenu
            // 
            resources.ApplyResources(this.fileMenu, "fileMenu");
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator3,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.serialPortSettingToolStripMenuItem,
            this.rwParaToolStripMenuItem,
            this.toolStripSeparator4,
            this.printMemoryToolStripMenuItem,
            this.printToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.printSetupToolStripMenuItem,
            this.toolStripSeparator5,
            this.exitToolStripMenuItem});
            this.fileMenu.Name = "fileMenu";
            // 
            // openToolStripMenuItem
            // 
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.OpenFile);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // saveToolStripMenuItem
            // 
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.SaveAsToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.SaveAsToolStripMenuItem_Click);
            // 
            // serialPortSettingToolStripMenuItem
            // 
            resources.ApplyResources(this.serialPortSettingToolStripMenuItem, "serialPortSettingToolStripMenuItem");
            this.serialPortSettingToolStripMenuItem.Name = "serialPortSettingToolStripMenuItem";
            this.serialPortSettingToolStripMenuItem.Click += new System.EventHandler(this.serialPortSettingToolStripMenuItem_Click);
            // 
            // rwParaToolStripMenuItem
            // 
            resources.ApplyResources(this.rwParaToolStripMenuItem, "rwParaToolStripMenuItem");
            this.rwParaToolStripMenuItem.Name = "rwParaToolStripMenuItem";
            this.rwParaToolStripMenuItem.Click += new System.EventHandler(this.rwParaToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // printMemoryToolStripMenuItem
            // 
            resources.ApplyResources(this.printMemoryToolStripMenuItem, "printMemoryToolStripMenuItem");
            this.printMemoryToolStripMenuItem.Name = "printMemoryToolStripMenuItem";
            this.printMemoryToolStripMenuItem.Click += new System.EventHandler(this.printMemoryToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            // 
            // printPreviewToolStripMenuItem
            // 
            resources.ApplyResources(this.printPreviewToolStripMenuItem, "printPreviewToolStripMenuItem");
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            // 
            // printSetupToolStripMenuItem
            // 
            resources.ApplyResources(this.printSetupToolStripMenuItem, "printSetupToolStripMenuItem");
            this.printSetupToolStripMenuItem.Name = "printSetupToolStripMenuItem";
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // exitToolStripMenuItem
            // 
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolsStripMenuItem_Click);
            // 
            // editMenu
            // 
            resources.ApplyResources(this.editMenu, "editMenu");
            this.editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator6,
            this.pasteToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.menuBaseInfo,
            this.menuBaseSet,
            this.menuToneSet,
            this.menuBtnKey,
            this.menuPublilcSet,
            this.menuDMRBaseset,
            this.menuDMREncrypt,
            this.menuMessage});
            this.editMenu.Name = "editMenu";
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            // 
            // menuBaseInfo
            // 
            resources.ApplyResources(this.menuBaseInfo, "menuBaseInfo");
            this.menuBaseInfo.Name = "menuBaseInfo";
            this.menuBaseInfo.Click += new System.EventHandler(this.menuItemClicked);
            // 
            // menuBaseSet
            // 
            resources.ApplyResources(this.menuBaseSet, "menuBaseSet");
            this.menuBaseSet.Name = "menuBaseSet";
            this.menuBaseSet.Click += new System.EventHandler(this.menuItemClicked);
            // 
            // menuToneSet
            // 
            resources.ApplyResources(this.menuToneSet, "menuToneSet");
            this.menuToneSet.Name = "menuToneSet";
            this.menuToneSet.Click += new System.EventHandler(this.menuItemClicked);
            // 
            // menuBtnKey
            // 
            resources.ApplyResources(this.menuBtnKey, "menuBtnKey");
            this.menuBtnKey.Name = "menuBtnKey";
            this.menuBtnKey.Click += new System.EventHandler(this.menuItemClicked);
            // 
            // menuPublilcSet
            // 
            resources.ApplyResources(this.menuPublilcSet, "menuPublilcSet");
            this.menuPublilcSet.Name = "menuPublilcSet";
            this.menuPublilcSet.Click += new System.EventHandler(this.menuItemClicked);
            // 
            // menuDMRBaseset
            // 
            resources.ApplyResources(this.menuDMRBaseset, "menuDMRBaseset");
            this.menuDMRBaseset.Name = "menuDMRBaseset";
            this.menuDMRBaseset.Click += new System.EventHandler(this.menuItemClicked);
            // 
            // menuDMREncrypt
            // 
            resources.ApplyResources(this.menuDMREncrypt, "menuDMREncrypt");
            this.menuDMREncrypt.Name = "menuDMREncrypt";
            this.menuDMREncrypt.Click += new System.EventHandler(this.menuItemClicked);
            // 
            // menuMessage
            // 
            resources.ApplyResources(this.menuMessage, "menuMessage");
            this.menuMessage.Name = "menuMessage";
            this.menuMessage.Click += new System.EventHandler(this.menuItemClicked);
            // 
            // programToolStripMenuItem
            // 
            resources.ApplyResources(this.programToolStripMenuItem, "programToolStripMenuItem");
            this.programToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readToolStripMenuItem,
            this.writeToolStripMenuItem,
            this.tuneToolStripMenuItem});
            this.programToolStripMenuItem.Name = "programToolStripMenuItem";
            // 
            // readToolStripMenuItem
            // 
            resources.ApplyResources(this.readToolStripMenuItem, "readToolStripMenuItem");
            this.readToolStripMenuItem.Name = "readToolStripMenuItem";
            this.readToolStripMenuItem.Click += new System.EventHandler(this.tsbtnRead_Click);
            // 
            // writeToolStripMenuItem
            // 
            resources.ApplyResources(this.writeToolStripMenuItem, "writeToolStripMenuItem");
            this.writeToolStripMenuItem.Name = "writeToolStripMenuItem";
            this.writeToolStripMenuItem.Click += new System.EventHandler(this.tsbtnWrite_Click);
            // 
            // tuneToolStripMenuItem
            // 
            resources.ApplyResources(this.tuneToolStripMenuItem, "tuneToolStripMenuItem");
            this.tuneToolStripMenuItem.Name = "tuneToolStripMenuItem";
            this.tuneToolStripMenuItem.Click += new System.EventHandler(this.tuneToolStripMenuItem_Click);
            // 
            // viewMenu
            // 
            resources.ApplyResources(this.viewMenu, "viewMenu");
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBarToolStripMenuItem,
            this.statusBarToolStripMenuItem});
            this.viewMenu.Name = "viewMenu";
            // 
            // toolBarToolStripMenuItem
            // 
            resources.ApplyResources(this.toolBarToolStripMenuItem, "toolBarToolStripMenuItem");
            this.toolBarToolStripMenuItem.Checked = true;
            this.toolBarToolStripMenuItem.CheckOnClick = true;
            this.toolBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarToolStripMenuItem.Name = "toolBarToolStripMenuItem";
            this.toolBarToolStripMenuItem.Click += new System.EventHandler(this.ToolBarToolStripMenuItem_Click);
            // 
            // statusBarToolStripMenuItem
            // 
            resources.ApplyResources(this.statusBarToolStripMenuItem, "statusBarToolStripMenuItem");
            this.statusBarToolStripMenuItem.Checked = true;
            this.statusBarToolStripMenuItem.CheckOnClick = true;
            this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.StatusBarToolStripMenuItem_Click);
            // 
            // toolsMenu
            // 
            resources.ApplyResources(this.toolsMenu, "toolsMenu");
            this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chsToolStripMenuItem,
            this.englishToolStripMenuItem});
            this.toolsMenu.Name = "toolsMenu";
            // 
            // chsToolStripMenuItem
            // 
            resources.ApplyResources(this.chsToolStripMenuItem, "chsToolStripMenuItem");
            this.chsToolStripMenuItem.Name = "chsToolStripMenuItem";
            this.chsToolStripMenuItem.Click += new System.EventHandler(this.chsToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.chsToolStripMenuItem_Click);
            // 
            // windowsMenu
            // 
            resources.ApplyResources(this.windowsMenu, "windowsMenu");
            this.windowsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripMenuItem,
            this.tileVerticalToolStripMenuItem,
            this.tileHorizontalToolStripMenuItem,
            this.closeAllToolStripMenuItem,
            this.arrangeIconsToolStripMenuItem});
            this.windowsMenu.Name = "windowsMenu";
            // 
            // cascadeToolStripMenuItem
            // 
            resources.ApplyResources(this.cascadeToolStripMenuItem, "cascadeToolStripMenuItem");
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.CascadeToolStripMenuItem_Click);
            // 
            // tileVerticalToolStripMenuItem
            // 
            resources.ApplyResources(this.tileVerticalToolStripMenuItem, "tileVerticalToolStripMenuItem");
            this.tileVerticalToolStripMenuItem.Name = "tileVerticalToolStripMenuItem";
            this.tileVerticalToolStripMenuItem.Click += new System.EventHandler(this.TileVerticalToolStripMenuItem_Click);
            // 
            // tileHorizontalToolStripMenuItem
            // 
            resources.ApplyResources(this.tileHorizontalToolStripMenuItem, "tileHorizontalToolStripMenuItem");
            this.tileHorizontalToolStripMenuItem.Name = "tileHorizontalToolStripMenuItem";
            this.tileHorizontalToolStripMenuItem.Click += new System.EventHandler(this.TileHorizontalToolStripMenuItem_Click);
            // 
            // closeAllToolStripMenuItem
            // 
            resources.ApplyResources(this.closeAllToolStripMenuItem, "closeAllToolStripMenuItem");
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.CloseAllToolStripMenuItem_Click);
            // 
            // arrangeIconsToolStripMenuItem
            // 
            resources.ApplyResources(this.arrangeIconsToolStripMenuItem, "arrangeIconsToolStripMenuItem");
            this.arrangeIconsToolStripMenuItem.Name = "arrangeIconsToolStripMenuItem";
            this.arrangeIconsToolStripMenuItem.Click += new System.EventHandler(this.ArrangeIconsToolStripMenuItem_Click);
            // 
            // helpMenu
            // 
            resources.ApplyResources(this.helpMenu, "helpMenu");
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.indexToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.toolStripSeparator8,
            this.aboutToolStripMenuItem});
            this.helpMenu.Name = "helpMenu";
            // 
            // contentsToolStripMenuItem
            // 
            resources.ApplyResources(this.contentsToolStripMenuItem, "contentsToolStripMenuItem");
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            // 
            // indexToolStripMenuItem
            // 
            resources.ApplyResources(this.indexToolStripMenuItem, "indexToolStripMenuItem");
            this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
            // 
            // searchToolStripMenuItem
            // 
            resources.ApplyResources(this.searchToolStripMenuItem, "searchToolStripMenuItem");
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton1,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator1,
            this.tsbtnRead,
            this.tsbtnWrite});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Stretch = true;
            this.toolTip.SetToolTip(this.toolStrip, resources.GetString("toolStrip.ToolTip"));
            // 
            // toolStripSplitButton1
            // 
            resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Click += new System.EventHandler(this.OpenNewClick);
            // 
            // openToolStripButton
            // 
            resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Click += new System.EventHandler(this.OpenFile);
            // 
            // saveToolStripButton
            // 
            resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Click += new System.EventHandler(this.SaveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsbtnRead
            // 
            resources.ApplyResources(this.tsbtnRead, "tsbtnRead");
            this.tsbtnRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRead.Name = "tsbtnRead";
            this.tsbtnRead.Click += new System.EventHandler(this.tsbtnRead_Click);
            // 
            // tsbtnWrite
            // 
            resources.ApplyResources(this.tsbtnWrite, "tsbtnWrite");
            this.tsbtnWrite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnWrite.Name = "tsbtnWrite";
            this.tsbtnWrite.Click += new System.EventHandler(this.tsbtnWrite_Click);
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusMsg});
            this.statusStrip.Name = "statusStrip";
            this.toolTip.SetToolTip(this.statusStrip, resources.GetString("statusStrip.ToolTip"));
            // 
            // statusMsg
            // 
            resources.ApplyResources(this.statusMsg, "statusMsg");
            this.statusMsg.Name = "statusMsg";
            this.statusMsg.Spring = true;
            // 
            // treeMenu
            // 
            resources.ApplyResources(this.treeMenu, "treeMenu");
            this.treeMenu.ImageList = this.imageList1;
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeMenu.Nodes")))});
            this.toolTip.SetToolTip(this.treeMenu, resources.GetString("treeMenu.ToolTip"));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "alarm.ico");
            this.imageList1.Images.SetKeyName(1, "ana_all.ico");
            this.imageList1.Images.SetKeyName(2, "ana_group.ico");
            this.imageList1.Images.SetKeyName(3, "ana_pcall.ico");
            this.imageList1.Images.SetKeyName(4, "analog.ico");
            this.imageList1.Images.SetKeyName(5, "dig_pcall.ico");
            this.imageList1.Images.SetKeyName(6, "digit.ico");
            this.imageList1.Images.SetKeyName(7, "digit_all.ico");
            this.imageList1.Images.SetKeyName(8, "digit_group.ico");
            this.imageList1.Images.SetKeyName(9, "digit_grouplist.ico");
            this.imageList1.Images.SetKeyName(10, "digit_noaddr.ico");
            this.imageList1.Images.SetKeyName(11, "digit_raw.ico");
            this.imageList1.Images.SetKeyName(12, "encrypt.ico");
            this.imageList1.Images.SetKeyName(13, "fold.ico");
            this.imageList1.Images.SetKeyName(14, "fold_expand.ico");
            this.imageList1.Images.SetKeyName(15, "ico00001.ico");
            this.imageList1.Images.SetKeyName(16, "msg.ico");
            this.imageList1.Images.SetKeyName(17, "scanlist.ico");
            this.imageList1.Images.SetKeyName(18, "set.ico");
            this.imageList1.Images.SetKeyName(19, "tone.ico");
            this.imageList1.Images.SetKeyName(20, "base.ico");
            this.imageList1.Images.SetKeyName(21, "Dtmf.ico");
            // 
            // contMenuAddArea
            // 
            resources.ApplyResources(this.contMenuAddArea, "contMenuAddArea");
            this.contMenuAddArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addZoneToolStripMenuItem});
            this.contMenuAddArea.Name = "contMenuAddArea";
            this.toolTip.SetToolTip(this.contMenuAddArea, resources.GetString("contMenuAddArea.ToolTip"));
            // 
            // addZoneToolStripMenuItem
            // 
            resources.ApplyResources(this.addZoneToolStripMenuItem, "addZoneToolStripMenuItem");
            this.addZoneToolStripMenuItem.Name = "addZoneToolStripMenuItem";
            this.addZoneToolStripMenuItem.Click += new System.EventHandler(this.addZoneToolStripMenuItem_Click);
            // 
            // contMenuEditZone
            // 
            resources.ApplyResources(this.contMenuEditZone, "contMenuEditZone");
            this.contMenuEditZone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameZoneToolStripMenuItem,
            this.addCHToolStripMenuItem1,
            this.pasteOneToolStripMenuItem,
            this.delZoneToolStripMenuItem});
            this.contMenuEditZone.Name = "contMenuEditZone";
            this.toolTip.SetToolTip(this.contMenuEditZone, resources.GetString("contMenuEditZone.ToolTip"));
            // 
            // renameZoneToolStripMenuItem
            // 
            resources.ApplyResources(this.renameZoneToolStripMenuItem, "renameZoneToolStripMenuItem");
            this.renameZoneToolStripMenuItem.Name = "renameZoneToolStripMenuItem";
            this.renameZoneToolStripMenuItem.Click += new System.EventHandler(this.renameZoneToolStripMenuItem_Click);
            // 
            // addCHToolStripMenuItem1
            // 
            resources.ApplyResources(this.addCHToolStripMenuItem1, "addCHToolStripMenuItem1");
            this.addCHToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAnalogToolStripMenuItem,
            this.addDigitToolStripMenuItem});
            this.addCHToolStripMenuItem1.Name = "addCHToolStripMenuItem1";
            // 
            // addAnalogToolStripMenuItem
            // 
            resources.ApplyResources(this.addAnalogToolStripMenuItem, "addAnalogToolStripMenuItem");
            this.addAnalogToolStripMenuItem.Name = "addAnalogToolStripMenuItem";
            this.addAnalogToolStripMenuItem.Click += new System.EventHandler(this.RghtmenuZnToolStripMenuItem_Click);
            // 
            // addDigitToolStripMenuItem
            // 
            resources.ApplyResources(this.addDigitToolStripMenuItem, "addDigitToolStripMenuItem");
            this.addDigitToolStripMenuItem.Name = "addDigitToolStripMenuItem";
            this.addDigitToolStripMenuItem.Click += new System.EventHandler(this.RghtmenuZnToolStripMenuItem_Click);
            // 
            // pasteOneToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteOneToolStripMenuItem, "pasteOneToolStripMenuItem");
            this.pasteOneToolStripMenuItem.Name = "pasteOneToolStripMenuItem";
            this.pasteOneToolStripMenuItem.Click += new System.EventHandler(this.pasteOneToolStripMenuItem_Click);
            // 
            // delZoneToolStripMenuItem
            // 
            resources.ApplyResources(this.delZoneToolStripMenuItem, "delZoneToolStripMenuItem");
            this.delZoneToolStripMenuItem.Name = "delZoneToolStripMenuItem";
            this.delZoneToolStripMenuItem.Click += new System.EventHandler(this.delZoneToolStripMenuItem_Click);
            // 
            // contMenuAddUrgSys
            // 
            resources.ApplyResources(this.contMenuAddUrgSys, "contMenuAddUrgSys");
            this.contMenuAddUrgSys.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddUrgSysToolStripMenuItem});
            this.contMenuAddUrgSys.Name = "contMenuAddUrgSys";
            this.toolTip.SetToolTip(this.contMenuAddUrgSys, resources.GetString("contMenuAddUrgSys.ToolTip"));
            // 
            // AddUrgSysToolStripMenuItem
            // 
            resources.ApplyResources(this.AddUrgSysToolStripMenuItem, "AddUrgSysToolStripMenuItem");
            this.AddUrgSysToolStripMenuItem.Name = "AddUrgSysToolStripMenuItem";
            this.AddUrgSysToolStripMenuItem.Click += new System.EventHandler(this.AddUrgSysToolStripMenuItem_Click);
            // 
            // addAnaContactContMenu
            // 
            resources.ApplyResources(this.addAnaContactContMenu, "addAnaContactContMenu");
            this.addAnaContactContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AnaContactAddToolStripMenuItem});
            this.addAnaContactContMenu.Name = "addAnaContactContMenu";
            this.toolTip.SetToolTip(this.addAnaContactContMenu, resources.GetString("addAnaContactContMenu.ToolTip"));
            // 
            // AnaContactAddToolStripMenuItem
            // 
            resources.ApplyResources(this.AnaContactAddToolStripMenuItem, "AnaContactAddToolStripMenuItem");
            this.AnaContactAddToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddAnaPrivateCall,
            this.AddAnaGroupCall,
            this.AddAnaAllCall});
            this.AnaContactAddToolStripMenuItem.Name = "AnaContactAddToolStripMenuItem";
            // 
            // AddAnaPrivateCall
            // 
            resources.ApplyResources(this.AddAnaPrivateCall, "AddAnaPrivateCall");
            this.AddAnaPrivateCall.Name = "AddAnaPrivateCall";
            this.AddAnaPrivateCall.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // AddAnaGroupCall
            // 
            resources.ApplyResources(this.AddAnaGroupCall, "AddAnaGroupCall");
            this.AddAnaGroupCall.Name = "AddAnaGroupCall";
            this.AddAnaGroupCall.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // AddAnaAllCall
            // 
            resources.ApplyResources(this.AddAnaAllCall, "AddAnaAllCall");
            this.AddAnaAllCall.Name = "AddAnaAllCall";
            this.AddAnaAllCall.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // addDigContactMenu
            // 
            resources.ApplyResources(this.addDigContactMenu, "addDigContactMenu");
            this.addDigContactMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDigContactToolStripMenuItem});
            this.addDigContactMenu.Name = "addDigContactMenu";
            this.toolTip.SetToolTip(this.addDigContactMenu, resources.GetString("addDigContactMenu.ToolTip"));
            // 
            // addDigContactToolStripMenuItem
            // 
            resources.ApplyResources(this.addDigContactToolStripMenuItem, "addDigContactToolStripMenuItem");
            this.addDigContactToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddDigPcallPToolStripMenuItem,
            this.addDigGroupCallToolStripMenuItem,
            this.AddDigAllCallToolStripMenuItem,
            this.AddDigNoAddrToolStripMenuItem,
            this.addDigRawdataToolStripMenuItem,
            this.addDefineDataToolStripMenuItem,
            this.addSPDataToolStripMenuItem,
            this.addFullDplexVoiceToolStripMenuItem});
            this.addDigContactToolStripMenuItem.Name = "addDigContactToolStripMenuItem";
            // 
            // AddDigPcallPToolStripMenuItem
            // 
            resources.ApplyResources(this.AddDigPcallPToolStripMenuItem, "AddDigPcallPToolStripMenuItem");
            this.AddDigPcallPToolStripMenuItem.Name = "AddDigPcallPToolStripMenuItem";
            this.AddDigPcallPToolStripMenuItem.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // addDigGroupCallToolStripMenuItem
            // 
            resources.ApplyResources(this.addDigGroupCallToolStripMenuItem, "addDigGroupCallToolStripMenuItem");
            this.addDigGroupCallToolStripMenuItem.Name = "addDigGroupCallToolStripMenuItem";
            this.addDigGroupCallToolStripMenuItem.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // AddDigAllCallToolStripMenuItem
            // 
            resources.ApplyResources(this.AddDigAllCallToolStripMenuItem, "AddDigAllCallToolStripMenuItem");
            this.AddDigAllCallToolStripMenuItem.Name = "AddDigAllCallToolStripMenuItem";
            this.AddDigAllCallToolStripMenuItem.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // AddDigNoAddrToolStripMenuItem
            // 
            resources.ApplyResources(this.AddDigNoAddrToolStripMenuItem, "AddDigNoAddrToolStripMenuItem");
            this.AddDigNoAddrToolStripMenuItem.Name = "AddDigNoAddrToolStripMenuItem";
            this.AddDigNoAddrToolStripMenuItem.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // addDigRawdataToolStripMenuItem
            // 
            resources.ApplyResources(this.addDigRawdataToolStripMenuItem, "addDigRawdataToolStripMenuItem");
            this.addDigRawdataToolStripMenuItem.Name = "addDigRawdataToolStripMenuItem";
            this.addDigRawdataToolStripMenuItem.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // addDefineDataToolStripMenuItem
            // 
            resources.ApplyResources(this.addDefineDataToolStripMenuItem, "addDefineDataToolStripMenuItem");
            this.addDefineDataToolStripMenuItem.Name = "addDefineDataToolStripMenuItem";
            this.addDefineDataToolStripMenuItem.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // addSPDataToolStripMenuItem
            // 
            resources.ApplyResources(this.addSPDataToolStripMenuItem, "addSPDataToolStripMenuItem");
            this.addSPDataToolStripMenuItem.Name = "addSPDataToolStripMenuItem";
            this.addSPDataToolStripMenuItem.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // addFullDplexVoiceToolStripMenuItem
            // 
            resources.ApplyResources(this.addFullDplexVoiceToolStripMenuItem, "addFullDplexVoiceToolStripMenuItem");
            this.addFullDplexVoiceToolStripMenuItem.Name = "addFullDplexVoiceToolStripMenuItem";
            this.addFullDplexVoiceToolStripMenuItem.Click += new System.EventHandler(this.AddAnaContact_Click);
            // 
            // addScanListContMenu
            // 
            resources.ApplyResources(this.addScanListContMenu, "addScanListContMenu");
            this.addScanListContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addScanListToolStripMenuItem1});
            this.addScanListContMenu.Name = "addScanListContMenu";
            this.toolTip.SetToolTip(this.addScanListContMenu, resources.GetString("addScanListContMenu.ToolTip"));
            // 
            // addScanListToolStripMenuItem1
            // 
            resources.ApplyResources(this.addScanListToolStripMenuItem1, "addScanListToolStripMenuItem1");
            this.addScanListToolStripMenuItem1.Name = "addScanListToolStripMenuItem1";
            this.addScanListToolStripMenuItem1.Click += new System.EventHandler(this.addScanListToolStripMenuItem1_Click);
            // 
            // addPttTempContMenu
            // 
            resources.ApplyResources(this.addPttTempContMenu, "addPttTempContMenu");
            this.addPttTempContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPttTempToolStripMenuItem1});
            this.addPttTempContMenu.Name = "addPttTempContMenu";
            this.toolTip.SetToolTip(this.addPttTempContMenu, resources.GetString("addPttTempContMenu.ToolTip"));
            // 
            // addPttTempToolStripMenuItem1
            // 
            resources.ApplyResources(this.addPttTempToolStripMenuItem1, "addPttTempToolStripMenuItem1");
            this.addPttTempToolStripMenuItem1.Name = "addPttTempToolStripMenuItem1";
            this.addPttTempToolStripMenuItem1.Click += new System.EventHandler(this.addPttTempToolStripMenuItem1_Click);
            // 
            // addDigGrpListContMenu
            // 
            resources.ApplyResources(this.addDigGrpListContMenu, "addDigGrpListContMenu");
            this.addDigGrpListContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDigGrpListToolStripMenuItem});
            this.addDigGrpListContMenu.Name = "addDigGrpListContMenu";
            this.toolTip.SetToolTip(this.addDigGrpListContMenu, resources.GetString("addDigGrpListContMenu.ToolTip"));
            // 
            // addDigGrpListToolStripMenuItem
            // 
            resources.ApplyResources(this.addDigGrpListToolStripMenuItem, "addDigGrpListToolStripMenuItem");
            this.addDigGrpListToolStripMenuItem.Name = "addDigGrpListToolStripMenuItem";
            this.addDigGrpListToolStripMenuItem.Click += new System.EventHandler(this.addDigGrpListToolStripMenuItem_Click);
            // 
            // addDtmfListContMenu
            // 
            resources.ApplyResources(this.addDtmfListContMenu, "addDtmfListContMenu");
            this.addDtmfListContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDtmfListToolStripMenuItem1});
            this.addDtmfListContMenu.Name = "addDtmfListContMenu";
            this.toolTip.SetToolTip(this.addDtmfListContMenu, resources.GetString("addDtmfListContMenu.ToolTip"));
            // 
            // addDtmfListToolStripMenuItem1
            // 
            resources.ApplyResources(this.addDtmfListToolStripMenuItem1, "addDtmfListToolStripMenuItem1");
            this.addDtmfListToolStripMenuItem1.Name = "addDtmfListToolStripMenuItem1";
            this.addDtmfListToolStripMenuItem1.Click += new System.EventHandler(this.addDtmfListToolStripMenuItem1_Click);
            // 
            // spt
            // 
            resources.ApplyResources(this.spt, "spt");
            this.spt.Name = "spt";
            this.spt.TabStop = false;
            this.toolTip.SetToolTip(this.spt, resources.GetString("spt.ToolTip"));
            // 
            // delChContMenu
            // 
            resources.ApplyResources(this.delChContMenu, "delChContMenu");
            this.delChContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delCHToolStripMenuItem,
            this.copyCHToolStripMenuItem});
            this.delChContMenu.Name = "delChContMenu";
            this.toolTip.SetToolTip(this.delChContMenu, resources.GetString("delChContMenu.ToolTip"));
            // 
            // delCHToolStripMenuItem
            // 
            resources.ApplyResources(this.delCHToolStripMenuItem, "delCHToolStripMenuItem");
            this.delCHToolStripMenuItem.Name = "delCHToolStripMenuItem";
            this.delCHToolStripMenuItem.Click += new System.EventHandler(this.delCHToolStripMenuItem_Click);
            // 
            // copyCHToolStripMenuItem
            // 
            resources.ApplyResources(this.copyCHToolStripMenuItem, "copyCHToolStripMenuItem");
            this.copyCHToolStripMenuItem.Name = "copyCHToolStripMenuItem";
            this.copyCHToolStripMenuItem.Click += new System.EventHandler(this.copyCHToolStripMenuItem_Click);
            // 
            // delCallContMenu
            // 
            resources.ApplyResources(this.delCallContMenu, "delCallContMenu");
            this.delCallContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delContactMenuItem});
            this.delCallContMenu.Name = "delCallContMenu";
            this.toolTip.SetToolTip(this.delCallContMenu, resources.GetString("delCallContMenu.ToolTip"));
            // 
            // delContactMenuItem
            // 
            resources.ApplyResources(this.delContactMenuItem, "delContactMenuItem");
            this.delContactMenuItem.Name = "delContactMenuItem";
            this.delContactMenuItem.Click += new System.EventHandler(this.delContactMenuItem_Click);
            // 
            // wbs
            // 
            resources.ApplyResources(this.wbs, "wbs");
            this.wbs.Name = "wbs";
            this.toolTip.SetToolTip(this.wbs, resources.GetString("wbs.ToolTip"));
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
            // 
            // splitter2
            // 
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            this.toolTip.SetToolTip(this.splitter2, resources.GetString("splitter2.ToolTip"));
            // 
            // delUrgSyscontextMenuStrip
            // 
            resources.ApplyResources(this.delUrgSyscontextMenuStrip, "delUrgSyscontextMenuStrip");
            this.delUrgSyscontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delUrgSystoolStripMenuItem1});
            this.delUrgSyscontextMenuStrip.Name = "delChContMenu";
            this.toolTip.SetToolTip(this.delUrgSyscontextMenuStrip, resources.GetString("delUrgSyscontextMenuStrip.ToolTip"));
            this.delUrgSyscontextMenuStrip.Click += new System.EventHandler(this.delUrgSyscontextMenuStrip_Click);
            // 
            // delUrgSystoolStripMenuItem1
            // 
            resources.ApplyResources(this.delUrgSystoolStripMenuItem1, "delUrgSystoolStripMenuItem1");
            this.delUrgSystoolStripMenuItem1.Name = "delUrgSystoolStripMenuItem1";
            // 
            // MainFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.wbs);
            this.Controls.Add(this.spt);
            this.Controls.Add(this.treeMenu);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainFrm";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFrm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFrm_FormClosed);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contMenuAddArea.ResumeLayout(false);
            this.contMenuEditZone.ResumeLayout(false);
            this.contMenuAddUrgSys.ResumeLayout(false);
            this.addAnaContactContMenu.ResumeLayout(false);
            this.addDigContactMenu.ResumeLayout(false);
            this.addScanListContMenu.ResumeLayout(false);
            this.addPttTempContMenu.ResumeLayout(false);
            this.addDigGrpListContMenu.ResumeLayout(false);
            this.addDtmfListContMenu.ResumeLayout(false);
            this.delChContMenu.ResumeLayout(false);
            this.delCallContMenu.ResumeLayout(false);
            this.delUrgSyscontextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MenuStrip menuStrip;
        private ToolStrip toolStrip;
        private StatusStrip statusStrip;
        private ToolStripMenuItem printSetupToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Spring lets the label take the strip's free width. ShowStatusMsg writes into it, and its
        /// timer clears it.
        /// </summary>
        private ToolStripStatusLabel statusMsg;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem tileHorizontalToolStripMenuItem;

        #region MenuStrip

        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem openToolStripMenuItem;
        /// <summary>
        /// Save and Save As both run SaveAsToolStripMenuItem_Click, as does the toolbar save
        /// button.
        /// </summary>
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editMenu;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem viewMenu;
        private ToolStripMenuItem toolBarToolStripMenuItem;
        private ToolStripMenuItem statusBarToolStripMenuItem;
        private ToolStripMenuItem toolsMenu;
        private ToolStripMenuItem chsToolStripMenuItem;
        private ToolStripMenuItem windowsMenu;
        private ToolStripMenuItem cascadeToolStripMenuItem;
        private ToolStripMenuItem tileVerticalToolStripMenuItem;
        private ToolStripMenuItem closeAllToolStripMenuItem;
        private ToolStripMenuItem arrangeIconsToolStripMenuItem;
        private ToolStripMenuItem helpMenu;
        private ToolStripMenuItem contentsToolStripMenuItem;
        private ToolStripMenuItem indexToolStripMenuItem;
        private ToolStripMenuItem searchToolStripMenuItem;
        #endregion

        #region Toolstrip
        private ToolStripButton openToolStripButton;
        private ToolStripButton saveToolStripButton;
        #endregion

        private ToolTip toolTip;
        /// <summary>
        /// Filled at start with one root node deserialized from the resources. NameFixedNodes then
        /// copies each fixed node's Tag into its Name, and the radio's zones, channels and lists
        /// are added under it at run time.
        /// </summary>
        private TreeView treeMenu;
        private ToolStripButton tsbtnRead;
        private ToolStripButton tsbtnWrite;
        private ToolStripMenuItem serialPortSettingToolStripMenuItem;

        #region Right Button Menu
        private ContextMenuStrip contMenuAddArea;
        private ToolStripMenuItem addZoneToolStripMenuItem;
        private ContextMenuStrip contMenuEditZone;
        private ToolStripMenuItem renameZoneToolStripMenuItem;
        private ToolStripMenuItem addCHToolStripMenuItem1;
        private ToolStripMenuItem addAnalogToolStripMenuItem;
        private ToolStripMenuItem addDigitToolStripMenuItem;
        private ContextMenuStrip contMenuAddUrgSys;
        private ToolStripMenuItem AddUrgSysToolStripMenuItem;
        private ContextMenuStrip addAnaContactContMenu;
        private ToolStripMenuItem AnaContactAddToolStripMenuItem;
        private ToolStripMenuItem AddAnaPrivateCall;
        private ToolStripMenuItem AddAnaGroupCall;
        private ToolStripMenuItem AddAnaAllCall;
        private ContextMenuStrip addDigContactMenu;
        private ToolStripMenuItem addDigContactToolStripMenuItem;
        private ToolStripMenuItem AddDigPcallPToolStripMenuItem;
        private ToolStripMenuItem addDigGroupCallToolStripMenuItem;
        private ToolStripMenuItem AddDigAllCallToolStripMenuItem;
        /// <summary>
        /// This item and the four declared after it are hidden by the MainFrm constructor but are
        /// still handled by AddAnaContact_Click.
        /// </summary>
        private ToolStripMenuItem AddDigNoAddrToolStripMenuItem;
        private ToolStripMenuItem addDigRawdataToolStripMenuItem;
        private ToolStripMenuItem addDefineDataToolStripMenuItem;
        private ToolStripMenuItem addSPDataToolStripMenuItem;
        private ToolStripMenuItem addFullDplexVoiceToolStripMenuItem;
        private ContextMenuStrip addScanListContMenu;
        private ToolStripMenuItem addScanListToolStripMenuItem1;
        private ContextMenuStrip addPttTempContMenu;
        private ToolStripMenuItem addPttTempToolStripMenuItem1;
        private ContextMenuStrip addDigGrpListContMenu;
        private ToolStripMenuItem addDigGrpListToolStripMenuItem;
        private ContextMenuStrip addDtmfListContMenu;
        private ToolStripMenuItem addDtmfListToolStripMenuItem1;
        #endregion

        /// <summary>
        /// Its key names are the icon names that MainFrm.cs puts into ImageKey and
        /// SelectedImageKey, so any new icon name used there has to be keyed here too.
        /// </summary>
        private ImageList imageList1;
        /// <summary>
        /// frm_SizeChanged subtracts this splitter's width and uses its height when it sizes a
        /// child window.
        /// </summary>
        private Splitter spt;

        private ContextMenuStrip delChContMenu;
        private ToolStripMenuItem delCHToolStripMenuItem;
        /// <summary>
        /// Hidden by the MainFrm constructor; its handler opens WfmReadWritePara as a modal dialog.
        /// </summary>
        private ToolStripMenuItem rwParaToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem menuBaseSet;
        private ToolStripMenuItem menuBaseInfo;
        private ToolStripMenuItem menuToneSet;
        private ToolStripMenuItem menuBtnKey;
        private ToolStripMenuItem menuPublilcSet;
        private ToolStripMenuItem menuDMRBaseset;
        private ToolStripMenuItem menuDMREncrypt;
        private ToolStripMenuItem menuMessage;
        private ContextMenuStrip delCallContMenu;
        private ToolStripMenuItem delContactMenuItem;
        private ToolStripMenuItem programToolStripMenuItem;
        /// <summary>
        /// Read and Write in the program menu share their handlers with tsbtnRead and tsbtnWrite.
        /// </summary>
        private ToolStripMenuItem readToolStripMenuItem;
        private ToolStripMenuItem writeToolStripMenuItem;
        /// <summary>
        /// DisplayHelpDoc loads the local help pages into this browser.
        /// </summary>
        private WebBrowser wbs;
        private Splitter splitter1;
        private Splitter splitter2;
        /// <summary>
        /// Hidden by the MainFrm constructor; its handler opens Form1 as a modal dialog.
        /// </summary>
        private ToolStripMenuItem printMemoryToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem delZoneToolStripMenuItem;
        /// <summary>
        /// The delete handler is wired to this strip's Click, not to delUrgSystoolStripMenuItem1,
        /// which has no handler of its own.
        /// </summary>
        private ContextMenuStrip delUrgSyscontextMenuStrip;
        private ToolStripMenuItem delUrgSystoolStripMenuItem1;
        /// <summary>
        /// Shares chsToolStripMenuItem_Click with chsToolStripMenuItem; any sender other than the
        /// Chinese item selects en-US.
        /// </summary>
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem tuneToolStripMenuItem;
        /// <summary>
        /// Sits in delChContMenu beside the delete item and copies the channel in m_selEditNd,
        /// which the right-click sets.
        /// </summary>
        private ToolStripMenuItem copyCHToolStripMenuItem;
        private ToolStripMenuItem pasteOneToolStripMenuItem;
        /// <summary>
        /// Declared as a ToolStripButton. Its Click loads the default data file through
        /// OpenNewClick.
        /// </summary>
        private ToolStripButton toolStripSplitButton1;
    }
}
