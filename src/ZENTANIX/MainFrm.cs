/*
 * Runs the main MDI window around one shared SRadio, m_Radio, exposed as CurrRadio. The radio
 * comes from a default or chosen data file, or from a read over a progress dialog, and
 * DisplayRadio shows its zones, channels, contacts and lists as treeMenu nodes. Node Names, built
 * from the prefixes below plus numbers, decide by substring tests which context menu or editor a
 * click opens. Item editors are cached forms that are hidden instead of closed; other editors are
 * made by reflection and kept in m_Dict. Handlers update the node Tag and the radio, then call
 * DoChange on Glob's managers so open views reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Resources;
using ZENTANIX.Pol;
using ZENTANIX.Dal;
using ZENTANIX.Pol.CpsCore;
using ZENTANIX.Pol.RW;
using BmpDataReadTest;
using ZENTANIX.Pol.Internal;
using System.Core.Commons;
using JCommon;

namespace ZENTANIX
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// ShowNewForm appends this number to each new window's title and then increments it, so
        /// the first window is titled "Window 0".
        /// </summary>
        private int childFormNumber = 0;
        /// <summary>
        /// Shown as the window title; MainFrm_Shown sets it, and each language switch sets it
        /// again.
        /// </summary>
        public const string TYT_KEHU = "QUADATEC";
        public const string LNG_TYPE = "All-lang";
        public const Int32 GPS_TYPE = 1;
        /// <summary>
        /// Static and writable. OpenFile, OpenNewClick and addZoneToolStripMenuItem_Click compare
        /// it with one value that limits the radio to two zones; any other value allows
        /// Constant.MAX_ZONE.
        /// </summary>
        public static string KEHU_TYPE = "MD398";

        /// <summary>
        /// Node name prefixes. Every lookup tests them with IndexOf, so a name only has to contain
        /// a prefix, and a name that contains two tested texts goes to the earlier branch of a
        /// handler's else-if chain. Zone nodes are named m_ZnPrefix plus ZoneNo, for example
        /// "nd2_Zn3". Channel nodes put the zone number in front, as "3nd3_CH_5", and are still
        /// found by m_ChPrefix.
        /// </summary>
        private const string m_ZnPrefix = "nd2_Zn";
        private const string m_ChPrefix = "nd3_CH";
        /// <summary>
        /// Alarm system nodes are named this prefix, an underscore and the system's MDC ID, not its
        /// position.
        /// </summary>
        private const string m_AlarmPrefix = "nd2_AlaSys";
        /// <summary>
        /// Contact nodes are this prefix followed by CttIndex with no separator, as
        /// "nd2_ContMan12".
        /// </summary>
        private const string m_ContactPrefix = "nd2_ContMan";
        /// <summary>
        /// Scan and group list nodes end in their 1-based position, as "nd2_ScanList_2".
        /// delUrgSyscontextMenuStrip_Click reads that number back after the last underscore and
        /// renumbers the remaining nodes after a delete.
        /// </summary>
        private const string m_ScanPrefix = "nd2_ScanList_";
        private const string m_GrpPrefix = "nd3_GroupList_";
        /// <summary>
        /// PTT code nodes end in their 1-based position in the PttDTMF array.
        /// </summary>
        private const string m_PttTempPrefix = "nd2_PttTemp_";
        private const string m_DtmfListPrefix = "nd2_DtmfList_";

        //csv import columns
        private const int col_name = 1;
        /// <summary>
        /// Column indexes into the second dimension of ImportAddChannel's ImpData; column 0 is
        /// never read there. col_attr holds the channel type text, in English or Chinese, that
        /// decides whether a row is read as analog or digital.
        /// </summary>
        private const int col_attr = 2;
        private const int col_band = 3;
        private const int col_cc = 4;
        private const int col_slot = 5;
        /// <summary>
        /// The frequency cells are parsed as double in the current culture, and the eight bytes of
        /// that double are stored.
        /// </summary>
        private const int col_rxfreq = 6;
        /// <summary>
        /// The squelch type columns pick which tone column is read: CTCSS reads col_rxctc or
        /// col_txctc, and the two CDCSS kinds read col_rxdcs or col_txdcs.
        /// </summary>
        private const int col_rxsql = 7;
        private const int col_glist = 8;
        private const int col_alarm = 9;
        private const int col_alarmconfirm = 10;
        private const int col_alarmcall = 11;
        private const int col_txfreq = 12;
        private const int col_txsql = 13;
        private const int col_contact = 14;
        private const int col_alarmsystem = 15;
        private const int col_power = 16;
        private const int col_accesspolitics = 17;
        private const int col_pcall = 18;
        private const int col_rxctc = 19;
        private const int col_rxdcs = 20;
        private const int col_txctc = 21;
        private const int col_txdcs = 22;

        /// <summary>
        /// Folder of the local help pages, the startup path plus html\; DisplayHelpDoc builds page
        /// paths under it.
        /// </summary>
        private string m_BsDocDir;
        /// <summary>
        /// Static current resource culture, "zh-CN" or "en-US". chsToolStripMenuItem_Click only
        /// switches when the requested culture differs from it, which is why MainFrm_Shown first
        /// sets it to the opposite culture so that the start-up switch runs.
        /// </summary>
        public static string m_CurrResType = "zh-CN";

        /// <summary>
        /// Static, so all code going through CurrRadio sees one radio. OpenFile and OpenNewClick
        /// pass it by ref to the loader, and a successful read replaces it. Handlers copy it out,
        /// change it and assign it back through CurrRadio.
        /// </summary>
        private static SRadio m_Radio = new SRadio("");

        /// <summary>
        /// Static map from a form type's Name to its open instance. OpenWfm writes every form it
        /// shows into it and reuses the entries for reflection-created editors.
        /// FrmClosed_ViewElementChanged and ReleaseObj remove entries, so the next open creates a
        /// new form.
        /// </summary>
        private static Dictionary<string, object> m_Dict = new Dictionary<string, object>();

        private bool _exeUiTrans;

        public Boolean m_import = false;

        //progress bar
        private ProgressForm m_Prgfrm = null;

        //channel setting forms
        private WfmAnalog m_Anafrm = null;
        /// <summary>
        /// Each cached editor is built once in the constructor and rebuilt by OpenWfm only after it
        /// has been disposed. Its FormClosing handler hides it, so one instance serves every item
        /// of its kind.
        /// </summary>
        private WfmDigit m_Digfrm = null;

        //urgence alarm sys form
        private WfmUgrAlarm m_Alafrm = null;

        //Contact Ctrl
        private WfmContact m_Contfrm = null;

        //scan list form

        private WfmScanList m_Scafrm = null;

        //dtmf ptt tmp
        private WfmDtmfPttTemp m_Pttfrm = null;

        //zone batch set
        private WfmZoneSummary m_znSumfrm = null;

        private WfmGroupList m_grpfrm = null;

        /// <summary>
        /// Language to start in: the one Glob.GetSetupLangs reports, replaced by the "lang" key of
        /// setting.ini's System section when that key has a value. MainFrm_Shown reads it once.
        /// </summary>
        private readonly string m_instLang;

        /// <summary>
        /// Zone root node from the last right-click on it. addZoneToolStripMenuItem_Click counts
        /// its children and adds new zone nodes to it.
        /// </summary>
        private TreeNode m_znNode;
        /// <summary>
        /// Zone node last right-clicked or clicked. Rename, delete, add-channel, paste and CSV
        /// import all act on it, and most of them write the changed SZone back into its Tag.
        /// </summary>
        private TreeNode m_selEditZn;
        /// <summary>
        /// Channel node last clicked or added. The channel editors get it, GetCurrentChZone reads
        /// its parent's SZone, ChannelModeChanged swaps its Tag, and ButtonDelChClick deletes it.
        /// </summary>
        private TreeNode m_selEditCh;
        private TreeNode m_AlarmPart;
        private TreeNode m_ContRoot;
        /// <summary>
        /// Node of the last right-clicked channel, contact, alarm, scan list or group list, or of
        /// the last clicked contact, alarm, list, PTT code or encryption node. The delete and copy
        /// handlers and several editors work on it.
        /// </summary>
        private TreeNode m_selEditNd;
        /// <summary>
        /// Roots remembered from right-clicks, so the matching add handler knows where to put its
        /// new node.
        /// </summary>
        private TreeNode m_ScanRoot;
        private TreeNode m_PttRoot;
        private TreeNode m_DigGrpRoot;
        private TreeNode m_DtmfListRoot;

        private SZone? copyZone;

        /// <summary>
        /// Static band index, taken from radio.Device.FreqRange in DisplayRadio. OpenNewClick uses
        /// it to choose the default file: the values 1 to 4 each pick their own file, and any other
        /// value picks the plain one.
        /// </summary>
        public static int Com_FreqIndex = 0;

        /// <summary>
        /// Static access to m_Radio for this form and for code outside it. Handlers that change the
        /// radio work on a local copy and then assign it back through the setter.
        /// </summary>
        public static SRadio CurrRadio
        {
            get
            {
                return m_Radio;
            }
            set
            {
                m_Radio = value;
            }
        }

        /// <summary>
        /// Sets up the form in this order: it names the fixed tree nodes, builds and hooks the
        /// cached editors, registers Glob callbacks for messages, status text and help pages, hides
        /// seven menu items, and then settles the start language from setting.ini.
        /// </summary>
        public MainFrm()
        {
            InitializeComponent();
            // Must run before anything looks up nodes by Name, because every GetNode call and
            // every click branch depends on the Names it copies from the Tags.
            NameFixedNodes(treeMenu.Nodes);
            m_Prgfrm = new ProgressForm();
            m_Anafrm = new WfmAnalog();
            m_Digfrm = new WfmDigit();
            m_Alafrm = new WfmUgrAlarm();
            m_Contfrm = new WfmContact();
            m_Scafrm = new WfmScanList();
            m_Pttfrm = new WfmDtmfPttTemp();
            m_znSumfrm = new WfmZoneSummary();
            m_grpfrm = new WfmGroupList();

            // All cached editors except the digital one share CachedEditor_FormClosing. m_Digfrm
            // gets its own handler, which hides it without setting a WfmBase hidden flag.
            m_Alafrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
            m_Anafrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
            m_Digfrm.FormClosing += new FormClosingEventHandler(m_Digfrm_FormClosing);
            m_Contfrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
            m_Scafrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
            m_Pttfrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
            m_znSumfrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
            m_grpfrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
            // When Glob reports a closed form, its entry leaves m_Dict, so OpenWfm creates that
            // editor again next time.
            Glob.FrmClosed.ViewElementChanged += FrmClosed_ViewElementChanged;
            this.WindowState = FormWindowState.Maximized;

            treeMenu.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeMenu_NodeMouseClick);


            this.Shown += MainFrm_Shown;
            // Glob's message, status and help calls are routed to this form's MsgBox,
            // ShowStatusMsg and DisplayHelpDoc.
            Glob.HookMsgHandler(this.MsgBox);

            //show received info on the status bar
            Glob.HookStatusHandler(new DelMsgHandle(ShowStatusMsg));

            //view help document
            Glob.HookUrlHandler(new DelUrlVisitHandle(DisplayHelpDoc));

            // Both channel editors report a switch between analog and digital mode here.
            // ChannelModeChanged replaces the channel on the node and in the zone.
            m_Anafrm.ChannelChanged += new EventHandler<ChanChangedEventArgs>(ChannelModeChanged);
            m_Digfrm.ChannelChanged += new EventHandler<ChanChangedEventArgs>(ChannelModeChanged);
            m_BsDocDir = Application.StartupPath + "\\html\\";

            // Raised by chsToolStripMenuItem_Click through Glob.m_LangMnt.DoChange. The handler
            // retexts the window and saves the language to setting.ini.
            Glob.m_LangMnt.ViewElementChanged += new EventHandler<ViewElementChangedEventArgs>(m_LangMnt_ViewElementChanged);

            rwParaToolStripMenuItem.Visible = false;
            this.printMemoryToolStripMenuItem.Visible = false;

            // The chained assignment hides five of the digital contact kinds from the add menu;
            // AddAnaContact_Click still handles each of them.
            this.AddDigNoAddrToolStripMenuItem.Visible
                = this.addSPDataToolStripMenuItem.Visible
                = this.addDigRawdataToolStripMenuItem.Visible
                = this.addFullDplexVoiceToolStripMenuItem.Visible
                = this.addDefineDataToolStripMenuItem.Visible = false;


            string sysLang = Glob.GetSetupLangs();
            this.m_instLang = sysLang;
            // The INI path is set before reading. When the System/lang key is empty or missing,
            // the setup language is written there and used; otherwise the stored value wins.
            BmpDataReadTest.IniHelper.FilePath = Application.StartupPath + "\\setting.ini";
            string settingLang = BmpDataReadTest.IniHelper.GetIniKeyValue("System", "lang");
            if (string.IsNullOrEmpty(settingLang))
            {
                BmpDataReadTest.IniHelper.WriteIniKey("System", "lang", sysLang);
            }
            else
            {
                this.m_instLang = settingLang;
            }
            Glob.StartForm = this;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Keys in m_Dict are type names, so an entry is removed only when the closed element's
        /// ToString gives that name. An unknown name is ignored.
        /// </summary>
        void FrmClosed_ViewElementChanged(object sender, ViewElementChangedEventArgs e)
        {
            if (m_Dict.ContainsKey(e.Element.ToString()))
            {
                m_Dict.Remove(e.Element.ToString());
            }
        }

        /// <summary>
        /// Static flag. OpenNewClick sets it true after loading the default file, and a read whose
        /// progress dialog returns OK sets it false, whether or not the read succeeded. Opening a
        /// file leaves it unchanged.
        /// </summary>
        public static bool LoadNew
        {
            get;
            private set;
        }

        /// <summary>
        /// Applies the start language by calling the language handler with the matching menu item.
        /// m_CurrResType is first set to the other culture, because the handler does nothing when
        /// the two already match. Example: m_instLang "zh-CN" sets m_CurrResType to "en-US"; the
        /// call asks for "zh-CN", the two differ, and the full switch runs, which also loads the
        /// default file.
        /// </summary>
        void MainFrm_Shown(object sender, EventArgs e)
        {
            if (this.m_instLang == "zh-CN")
            {
                m_CurrResType = "en-US";
                this.chsToolStripMenuItem_Click(this.chsToolStripMenuItem, EventArgs.Empty);
            }
            else
            {
                m_CurrResType = "zh-CN";
                this.chsToolStripMenuItem_Click(this.englishToolStripMenuItem, EventArgs.Empty);
            }
            this.Text = TYT_KEHU;

            treeMenu.Nodes[0].Expand();
            // Loads the default data file for the culture now in force and fills the tree from it.
            OpenNewClick(null, null);
        }


        /// <summary>
        /// Creates an empty MDI child whose title carries childFormNumber.
        /// </summary>
        private void ShowNewForm(object sender, EventArgs e)
        {
            Form childForm = new Form();
            childForm.MdiParent = this;
            childForm.Text = "Window " + childFormNumber++;
            childForm.Show();
        }

        /// <summary>
        /// Opens an editor that takes no data. The generic branch of OpenWfm does not read the
        /// parameter.
        /// </summary>
        private void OpenWfm(Type type)
        {
            OpenWfm(type, null);
        }

        /// <summary>
        /// Shows the editor of the given type as an MDI child. The eight cached editor types are
        /// rebuilt if disposed, get para cast to their own struct type along with the selected node
        /// and zone, and are restored and activated. Any other type is taken from m_Dict by type
        /// name, or created by reflection and then placed; para is not used for those. Exceptions,
        /// such as a para of the wrong type or a null para for a struct, are logged as warnings,
        /// and the editor is not shown.
        /// </summary>
        public void OpenWfm(Type type, object para)
        {
            try
            {
                object frm = null;
                if (type == typeof(WfmAnalog))
                {
                    if (m_Anafrm.IsDisposed)
                    {
                        // The disposed instance is unhooked before it is replaced, and the new one
                        // is hooked to the same two handlers.
                        m_Anafrm.FormClosing -= CachedEditor_FormClosing;
                        m_Anafrm.ChannelChanged -= ChannelModeChanged;
                        m_Anafrm = new WfmAnalog();
                        m_Anafrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
                        m_Anafrm.ChannelChanged += new EventHandler<ChanChangedEventArgs>(ChannelModeChanged);
                    }
                    var child = m_Anafrm;
                    frm = child;
                    SAnalogChannel chl = (SAnalogChannel)para;
                    // The editor is given its node first, then the zone that GetCurrentChZone
                    // reads from that node's parent, and then the channel itself. When m_selEditCh
                    // is null, GetCurrentChZone shows a message and an empty zone is passed.
                    child.SetChanelMnnd(m_selEditCh);
                    child.SetZone(this.GetCurrentChZone()); //set current zone
                    child.SetAnalogChannel(chl);
                    child.WindowState = FormWindowState.Normal;
                    child.Activate();
                }
                else if (type == typeof(WfmDigit))
                {
                    if (m_Digfrm.IsDisposed)
                    {
                        m_Digfrm.FormClosing -= m_Digfrm_FormClosing;
                        m_Digfrm.ChannelChanged -= ChannelModeChanged;
                        m_Digfrm = new WfmDigit();
                        m_Digfrm.FormClosing += new FormClosingEventHandler(m_Digfrm_FormClosing);
                        m_Digfrm.ChannelChanged += new EventHandler<ChanChangedEventArgs>(ChannelModeChanged);
                    }
                    var child = m_Digfrm;
                    frm = child;
                    SDigitalChannel chl = (SDigitalChannel)para;
                    child.SetChanelMnnd(m_selEditCh);
                    child.SetZone(this.GetCurrentChZone()); //set current zone
                    child.SetDigChannel(chl);
                    child.WindowState = FormWindowState.Normal;
                    child.Activate();
                }
                else if (type == typeof(WfmUgrAlarm))
                {
                    if (m_Alafrm.IsDisposed)
                    {
                        m_Alafrm.FormClosing -= CachedEditor_FormClosing;
                        m_Alafrm = new WfmUgrAlarm();
                        m_Alafrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
                    }
                    var child = m_Alafrm;
                    frm = child;
                    SAlarmSys chl = (SAlarmSys)para;
                    // Like the other list editors, it is handed m_selEditNd, the node set by the
                    // click or add handler that called OpenWfm.
                    child.SetSelObj(m_selEditNd);
                    child.SetUrgAlarm(chl);
                    child.WindowState = FormWindowState.Normal;
                    child.Activate();
                }
                else if (type == typeof(WfmContact))
                {
                    if (m_Contfrm.IsDisposed)
                    {
                        m_Contfrm.FormClosing -= CachedEditor_FormClosing;
                        m_Contfrm = new WfmContact();
                        m_Contfrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
                    }
                    var child = m_Contfrm;
                    frm = child;
                    SContact chl = (SContact)para;
                    child.SetDigMnt(m_selEditNd);
                    child.SetContact(chl);
                    child.WindowState = FormWindowState.Normal;
                    child.Activate();
                }
                else if (type == typeof(WfmScanList))
                {
                    if (m_Scafrm.IsDisposed)
                    {
                        m_Scafrm.FormClosing -= CachedEditor_FormClosing;
                        m_Scafrm = new WfmScanList();
                        m_Scafrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
                    }
                    var child = m_Scafrm;
                    frm = child;
                    SScan chl = (SScan)para;
                    child.SetScanMnt(m_selEditNd);
                    child.SetScanObj(chl);
                    child.WindowState = FormWindowState.Normal;
                    child.Activate();
                }

                else if (type == typeof(WfmDtmfPttTemp))
                {
                    if (m_Pttfrm.IsDisposed)
                    {
                        m_Pttfrm.FormClosing -= CachedEditor_FormClosing;
                        m_Pttfrm = new WfmDtmfPttTemp();
                        m_Pttfrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
                    }
                    var child = m_Pttfrm;
                    frm = child;
                    SPttDTMFCode chl = (SPttDTMFCode)para;
                    child.SetMnt(m_selEditNd);
                    child.SetPttTemp(chl);
                    child.WindowState = FormWindowState.Normal;
                    child.Activate();
                }

                else if (type == typeof(WfmZoneSummary))
                {
                    if (m_znSumfrm.IsDisposed)
                    {
                        m_znSumfrm.FormClosing -= CachedEditor_FormClosing;
                        m_znSumfrm = new WfmZoneSummary();
                        m_znSumfrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
                    }
                    var child = m_znSumfrm;
                    frm = child;
                    SZone chl = (SZone)para;
                    // The zone summary gets only the SZone; the click handler keeps the zone node
                    // in m_selEditZn.
                    child.SetZone(chl);
                    child.WindowState = FormWindowState.Normal;
                    child.Activate();
                }

                else if (type == typeof(WfmGroupList))
                {
                    if (m_grpfrm.IsDisposed)
                    {
                        m_grpfrm.FormClosing -= CachedEditor_FormClosing;
                        m_grpfrm = new WfmGroupList();
                        m_grpfrm.FormClosing += new FormClosingEventHandler(CachedEditor_FormClosing);
                    }
                    var child = m_grpfrm;
                    frm = child;
                    SGroup chl = (SGroup)para;
                    child.SetGroupMnt(m_selEditNd);
                    child.SetGroupObj(chl);
                    child.WindowState = FormWindowState.Normal;
                    child.Activate();
                }

                else
                {
                    // Editors made by reflection are reused while their entry stays in m_Dict.
                    // They are restored and raised, and the method returns before the placement
                    // code below.
                    if (m_Dict.ContainsKey(type.Name))
                    {
                        var frm2 = m_Dict[type.Name] as Form;
                        frm2.WindowState = FormWindowState.Normal;
                        frm2.Activate();
                        frm2.BringToFront();
                        return;
                    }
                    else
                    {
                        // The second argument allows a non-public parameterless constructor.
                        frm = Activator.CreateInstance(type, true);
                    }
                }

                if (frm is Form)
                {
                    // Each shown form becomes an MDI child at the client's top-left corner with
                    // its own size. Its m_Dict entry is set or overwritten under the type name,
                    // cached editors included.
                    var f = frm as Form;
                    f.TopLevel = false;
                    f.MdiParent = this;
                    m_Dict[type.Name] = frm;
                    f.StartPosition = FormStartPosition.Manual;
                    f.SetBounds(0, 0, f.Width, f.Height);
                    f.Show();
                    // Mono may leave the editor behind the other children on screen; sending it
                    // back first makes BringToFront restack it.
                    f.SendToBack();
                    f.BringToFront();
                }
            }
            catch (Exception ex)
            {
                Log.Warn("Create Frm:", ex);
            }
        }

        /// <summary>
        /// Swaps the selected channel between analog and digital when an editor reports a mode
        /// change. The node gets a new struct of the other type with only ChannelNo carried over,
        /// so every other setting starts from that type's defaults. Its bytes replace the channel
        /// in the zone, the old editor lets go of its data, and the new editor opens. Example:
        /// digital channel 5 switched to analog becomes new SAnalogChannel(5), shown with its
        /// default alias and the analog icon. A report that matches the node's current type changes
        /// nothing on the node.
        /// </summary>
        private void ChannelModeChanged(object sender, ChanChangedEventArgs e)
        {
            // Without a selected channel there is nothing to convert.
            if (m_selEditCh == null)
            {
                return;
            }
            // Parent is the zone node. SZone is a struct, so this is a copy: StoreChannel changes
            // the copy, and only m_Radio.StoreZone at the end puts it into the radio.
            var zone = (SZone)m_selEditCh.Parent.Tag;
            if (e.CType == EmChannelMode.Analog)
            {
                if (m_selEditCh.Tag is SDigitalChannel)
                {
                    var dChn = (SDigitalChannel)m_selEditCh.Tag;
                    var chn = new SAnalogChannel(dChn.ChannelNo);
                    chn.ChannelNo = dChn.ChannelNo;

                    m_selEditCh.Tag = chn;
                    m_selEditCh.Text = chn.ChannelAlias;
                    zone.StoreChannel(BytesConverter.StructToBytes(chn));

                    // The digital editor drops its current data and is hidden before the analog
                    // editor opens on the same node.
                    m_Digfrm.CloseCurrentData();
                    m_Digfrm.Visible = false;
                    OpenWfm(typeof(WfmAnalog), chn);

                    m_selEditCh.ImageKey = m_selEditCh.SelectedImageKey = "analog.ico";

                    Glob.m_AnalChaMnt.DoChange(null);
                }
            }
            else if (m_selEditCh.Tag is SAnalogChannel)
            {
                var aChn = (SAnalogChannel)m_selEditCh.Tag;
                var newCh = new SDigitalChannel(aChn.ChannelNo);
                newCh.ChannelNo = aChn.ChannelNo;

                m_selEditCh.Tag = newCh;
                m_selEditCh.Text = newCh.ChannelAlias;
                zone.StoreChannel(BytesConverter.StructToBytes(newCh));

                m_Anafrm.CloseCurrentData();
                m_Anafrm.Close();
                // BeginInvoke lets the analog form finish closing, a close that
                // CachedEditor_FormClosing cancels and turns into hiding, before the digital form
                // is shown for the same node.
                BeginInvoke(new Action(() => OpenWfm(typeof(WfmDigit), newCh)));

                m_selEditCh.ImageKey = m_selEditCh.SelectedImageKey = "digit.ico";

                Glob.m_DiglChaMnt.DoChange(null);
            }

            // Written back for both directions; listeners of the zone manager get the updated
            // copy.
            m_Radio.StoreZone(zone);
            Glob.m_ZoneMnt.DoChange(zone);
        }

        /// <summary>
        /// Keeps a child window from maximizing. It is restored to normal and sized to the area
        /// beside the tree: client width minus the tree and splitter widths minus 5, and splitter
        /// height minus 7.
        /// </summary>
        private void frm_SizeChanged(object sender, EventArgs e)
        {
            var frm = sender as Form;
            if (frm.WindowState == FormWindowState.Maximized)
            {
                frm.WindowState = FormWindowState.Normal;
                frm.SetBounds(0, 0, this.ClientSize.Width - this.treeMenu.Width - this.spt.Width - 5, this.spt.Height - 7);
            }
        }

        void m_Digfrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the digital editor is cancelled and the window is only hidden, so the single
            // instance stays usable; when the main window closes, it closes with it.
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                return;
            }
            e.Cancel = true;
            m_Digfrm.Visible = false;
        }

        void CachedEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This is the shared close handler for the cached editors. It hides instead of closing
            // and flags WfmBase forms as hidden, except when the main window closes.
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                return;
            }
            e.Cancel = true;

            if (sender is Form)
            {
                ((Form)sender).Visible = false;
                var wfm = sender as WfmBase;
                if (wfm != null)
                {
                    wfm.IsHidden = true;
                }
            }
        }

        /// <summary>
        /// Loads a radio from a data file through CPSService and shows it. On success, for the
        /// two-zone KEHU_TYPE value, zone numbers from index 2 up to the first unused slot are
        /// cleared, and InitZones treats a cleared number as the end of the list. Example: slots 0
        /// to 4 holding zones 1 to 5, with slot 5 unused, lose zones 3, 4 and 5, leaving two. The
        /// child windows then close, the tree is rebuilt and views are notified; on failure the
        /// service message is printed.
        /// </summary>
        private void OpenFile(object sender, EventArgs e)
        {
            string strFileName = string.Empty;
            ExecResult result = CPSService.Service.LoadRadioDataFromFile(ref m_Radio, ref strFileName);
            if (result.Result)
            {
                if (KEHU_TYPE == "MD580")
                {
                    for (int i = 2; i < m_Radio.ZoneList.Zones.Length; i++)
                    {
                        if (m_Radio.ZoneList.Zones[i].ZoneNo == 0)
                        {
                            break;
                        }
                        else
                        {
                            m_Radio.ZoneList.Zones[i].ZoneNo = 0;
                        }
                    }
                }
                // Closing the children hides the cached editors and closes the others before the
                // tree nodes they hold are rebuilt.
                CloseAllToolStripMenuItem_Click(this.closeAllToolStripMenuItem, null);
                DisplayRadio(m_Radio);
                ViewMng.GetInstance().DoChange(m_Radio);
            }
            else
            {
                Glob.Print(result.Message);
            }
            treeMenu.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// Saves m_Radio through CPSService's SaveAs. Save, Save As and the toolbar save button all
        /// lead here. Exceptions are shown as a failed result.
        /// </summary>
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ExecResult result = CPSService.Service.SaveAs(m_Radio);
                Glob.PrintMsg(result.Message, result.Result);
            }
            catch (Exception ex)
            {
                Glob.PrintMsg(ex.Message, false);
            }
        }

        /// <summary>
        /// mouse event handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            #region Right clicked
            // A right-click remembers the node in the field its context menu handler reads and
            // shows that menu at the mouse. Any other button opens the node's editor. Both
            // branches test node Names with IndexOf in a fixed order and take the first match.
            if (e.Button == MouseButtons.Right)
            {
                if (e.Node == null)
                {
                    return;
                }

                // "Zone" matches the zone root, which is also found elsewhere as "nd1_Zone", but
                // not zone nodes, whose names hold "Zn".
                if (e.Node.Name.IndexOf("Zone") != -1)
                {
                    m_znNode = e.Node;
                    this.contMenuAddArea.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf(m_ZnPrefix) != -1)
                {
                    m_selEditZn = e.Node;
                    this.contMenuEditZone.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf("AlarmSys") != -1)
                {
                    m_AlarmPart = e.Node;
                    this.contMenuAddUrgSys.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf("AnaContact") != -1)
                {
                    m_ContRoot = e.Node;
                    this.addAnaContactContMenu.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf("DigContact") != -1)
                {
                    m_ContRoot = e.Node;
                    this.addDigContactMenu.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf("ScanRoot") != -1)
                {
                    m_ScanRoot = e.Node;
                    this.addScanListContMenu.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf("PTTCode") != -1)
                {
                    m_PttRoot = e.Node;
                    this.addPttTempContMenu.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf("DigGroupList") != -1)
                {
                    m_DigGrpRoot = e.Node;
                    this.addDigGrpListContMenu.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf("DTMFListRT") != -1)
                {
                    m_DtmfListRoot = e.Node;
                    this.addDtmfListContMenu.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf(m_ChPrefix) != -1)
                {
                    // Channel nodes share one menu for delete and copy; both handlers read
                    // m_selEditNd, not m_selEditCh.
                    m_selEditNd = e.Node;
                    this.delChContMenu.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf(m_ContactPrefix) != -1)
                {
                    m_selEditNd = e.Node;
                    this.delCallContMenu.Show(this.treeMenu, e.Location);
                }
                else if (e.Node.Name.IndexOf(m_ScanPrefix) != -1 || e.Node.Name.IndexOf(m_GrpPrefix) != -1 || e.Node.Name.IndexOf(m_AlarmPrefix) != -1)
                {
                    // Scan lists, group lists and alarm systems share one delete menu, whose
                    // handler tells them apart by the type of the Tag.
                    m_selEditNd = e.Node;
                    this.delUrgSyscontextMenuStrip.Show(this.treeMenu, e.Location);
                }
                // Selecting the node keeps the highlight on the item the menu acts on.
                treeMenu.SelectedNode = e.Node;
                return;
            }
            #endregion

            #region Single clicked
            // Exceptions from any editor open, such as a Tag of an unexpected type, are shown as a
            // failure message.
            try
            {
                if (e.Node.Name.IndexOf("DmrBSSet") != -1)
                {
                    OpenWfm(typeof(WfmDMRSet));
                }
                else if (e.Node.Name.IndexOf("DefMsg") != -1)
                {
                    OpenWfm(typeof(WfmDmrMsg));
                }
                else if (e.Node.Name.IndexOf("DMREncrypt") != -1)
                {
                    OpenWfm(typeof(WfmDmrEncrypt));
                }
                else if (e.Node.Name.IndexOf("BaseInfo") != -1)
                {
                    OpenWfm(typeof(WfmBasInfo));
                }
                else if (e.Node.Name.IndexOf("BaseSet") != -1)
                {
                    OpenWfm(typeof(WfmBaseSet));
                }
                else if (e.Node.Name.IndexOf("AlertTone") != -1)
                {
                    OpenWfm(typeof(WfmToneSet));
                }
                else if (e.Node.Name.IndexOf("menuSet") != -1)
                {
                    OpenWfm(typeof(WfmMenuSet));
                }
                else if (e.Node.Name.IndexOf("BtnKeySet") != -1)
                {
                    OpenWfm(typeof(WfmBtnSet));
                }
                else if (e.Node.Name.IndexOf("DTMFSys") != -1)
                {
                    OpenWfm(typeof(WfmDtmfSys));
                }
                else if (e.Node.Name.IndexOf("RemoteCtrl") != -1)
                {
                    OpenWfm(typeof(WfmRemoteCtrl));
                }
                else if (e.Node.Name.IndexOf("Zone") != -1)
                {
                }
                else if (e.Node.Name.IndexOf("AlarmSys") != -1)
                {
                }
                else if (e.Node.Name.IndexOf(m_ZnPrefix) != -1)
                {
                    // The zone is taken from the radio by the node's Index, not from its Tag, and
                    // the Tag is refreshed with it. This relies on the zone nodes being in the
                    // same order as the Zones array, which is how InitZones and
                    // addZoneToolStripMenuItem_Click build them; for example, the third zone node
                    // reads Zones[2].
                    m_selEditZn = e.Node;
                    int index = e.Node.Index;
                    SZone z = m_Radio.ZoneList.Zones[index];
                    e.Node.Tag = z;

                    OpenWfm(typeof(WfmZoneSummary), z);
                }
                else if (e.Node.Name.IndexOf("EncryptSet") != -1)
                {
                    m_selEditNd = e.Node;
                    OpenWfm(typeof(WfmChannelEncrypt), null);
                }
                else if (e.Node.Name.IndexOf(m_ChPrefix) != -1)
                {
                    // The cached editor drops the data of the channel it showed before it is given
                    // the clicked one. A Tag that is not analog is unboxed as digital, and any
                    // other type throws into the catch below.
                    m_selEditCh = e.Node;
                    var tag = e.Node.Tag;
                    if (tag is SAnalogChannel)
                    {
                        m_Anafrm.CloseCurrentData();
                        OpenWfm(typeof(WfmAnalog), tag);
                    }
                    else
                    {
                        m_Digfrm.CloseCurrentData();
                        tag = (SDigitalChannel)tag;
                        OpenWfm(typeof(WfmDigit), tag);
                    }
                }
                else if(e.Node.Name.IndexOf(m_ContactPrefix) != -1)
                {
                    // Each list branch follows the same order: the cached editor lets go of its
                    // current data, the node is remembered in m_selEditNd, and the Tag is unboxed
                    // to the editor's struct type.
                    m_Contfrm.CloseCurrentData();
                    m_selEditNd = e.Node;
                    SContact cot = (SContact)e.Node.Tag;
                    OpenWfm(typeof(WfmContact), cot);
                }

                else if (e.Node.Name.IndexOf(m_AlarmPrefix) != -1)
                {
                    m_Alafrm.CloseCurrentData();
                    m_selEditNd = e.Node;
                    SAlarmSys ala = (SAlarmSys)e.Node.Tag;
                    OpenWfm(typeof(WfmUgrAlarm), ala);
                }

                else if (e.Node.Name.IndexOf(m_ScanPrefix) != -1)
                {
                    m_Scafrm.CloseCurrentData();
                    m_selEditNd = e.Node;
                    SScan sca = (SScan)e.Node.Tag;
                    // Marks the scan list as an existing one; addScanListToolStripMenuItem1_Click
                    // sets the flag true for a new list.
                    CreateNewScan = false;
                    OpenWfm(typeof(WfmScanList), sca);
                }

                else if (e.Node.Name.IndexOf(m_GrpPrefix) != -1)
                {
                    m_grpfrm.CloseCurrentData();
                    m_selEditNd = e.Node;
                    SGroup gro = (SGroup)e.Node.Tag;
                    OpenWfm(typeof(WfmGroupList), gro);
                }

                else if (e.Node.Name.IndexOf("DTMFCodesSeq") != -1)
                {
                    OpenWfm(typeof(WfmDTMFCodeSeq));
                }

                else if (e.Node.Name.IndexOf(m_PttTempPrefix) != -1)
                {
                    m_Pttfrm.CloseCurrentData();
                    m_selEditNd = e.Node;
                    SPttDTMFCode ptt = (SPttDTMFCode)e.Node.Tag;
                    OpenWfm(typeof(WfmDtmfPttTemp), ptt);
                }

                else if (e.Node.Name.IndexOf("nd1_GPSSystem") != -1)
                {
                    OpenWfm(typeof(WfmGPSSystem));
                }
            }
            catch (Exception ex)
            {
                Glob.PrintMsg(ex.Message, false);
            }
            #endregion
        }

        /// <summary>
        /// Glob's message hook lands here. msg is shown through ToString, so it must not be null.
        /// </summary>
        public void MsgBox(object msg)
        {
            MessageBox.Show(msg.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Rebuilds the scan list branch from m_Radio.ScanList in array order. Names are GB2312
        /// bytes with the NUL padding removed. The first entry whose bytes are null or decode to an
        /// empty name ends the list, so later entries are not shown. Node names carry the 1-based
        /// position; for example, the third list becomes "nd2_ScanList_3". A null root node or a
        /// decode error is caught and printed.
        /// </summary>
        private void InitScanList(TreeNode rtScan)
        {
            SScan[] scanLists = m_Radio.ScanList;
            if (scanLists == null)
            {
                return;
            }

            try
            {
                rtScan.Nodes.Clear();
                for (int i = 0; i < scanLists.Length; i++)
                {
                    if (scanLists[i].ScanName == null)
                    {
                        break;
                    }

                    string name = (Encoding.GetEncoding("GB2312")).GetString(scanLists[i].ScanName).Replace("\0", "");
                    if (string.IsNullOrEmpty(name))
                    {
                        break;
                    }

                    TreeNode t = new TreeNode(name);
                    t.Name = m_ScanPrefix + (i + 1).ToString();
                    t.Tag = scanLists[i];
                    t.ImageKey = t.SelectedImageKey = "scanlist.ico";
                    rtScan.Nodes.Add(t);
                }
                rtScan.ExpandAll();
            }
            catch (Exception ex)
            {
                Glob.Print(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the group list branch the same way as InitScanList: names are decoded from
        /// GB2312, the first empty name ends the list, and nodes are named by their 1-based
        /// position. The NUL-trimmed name decides whether to stop.
        /// </summary>
        private void InitGroupList(TreeNode rtGroup)
        {
            SGroup[] groups = m_Radio.Groups;
            if (groups == null)
            {
                return;
            }

            try
            {
                rtGroup.Nodes.Clear();
                for (int i = 0; i < groups.Length; i++)
                {
                    string name = (Encoding.GetEncoding("GB2312")).GetString(groups[i].GroupName).Replace("\0", "");
                    if (string.IsNullOrEmpty(name))
                    {
                        break;
                    }

                    TreeNode t = new TreeNode(Encoding.GetEncoding("GB2312").GetString(groups[i].GroupName));
                    t.Name = m_GrpPrefix + (i + 1).ToString();
                    t.Tag = groups[i];
                    t.ImageKey = t.SelectedImageKey = "digit_grouplist.ico";
                    rtGroup.Nodes.Add(t);
                }
                rtGroup.ExpandAll();
            }
            catch (Exception ex)
            {
                Glob.Print(ex.Message);
            }
        }


        /// <summary>
        /// Rebuilds the PTT code branch. An entry whose DualToneIndex lies outside 1 to 4 ends the
        /// list; for example, the indexes 2, 1, 0 give two nodes. Nodes are titled with the
        /// "UI_PTTCode" string plus their 1-based position.
        /// </summary>
        private void InitPttTempList(TreeNode nd)
        {
            SPttDTMFCode[] pttTemps = m_Radio.PttDTMF;
            if (pttTemps == null)
            {
                return;
            }
            try
            {
                nd.Nodes.Clear();
                for (int i = 0; i < pttTemps.Length; i++)
                {
                    if (pttTemps[i].DualToneIndex < 1 || pttTemps[i].DualToneIndex > 4)
                    {
                        break;
                    }

                    TreeNode sn = new TreeNode(Glob.GetString("UI_PTTCode") + (i + 1));
                    sn.Name = m_PttTempPrefix + (i + 1).ToString();
                    sn.ImageKey = sn.SelectedImageKey = "Dtmf.ico";
                    sn.Tag = pttTemps[i];
                    nd.Nodes.Add(sn);
                }
                nd.ExpandAll();
            }
            catch (Exception ex)
            {
                Glob.Print(ex.Message);
            }

        }

        private void InitDtmfList(TreeNode nd)
        {
        }

        /// <summary>
        /// Rebuilds the alarm system branch up to the first entry with an empty SysName. Node names
        /// end in the MDC ID rather than the position, which is why deletion works by node Index.
        /// Exceptions are ignored, leaving whatever nodes were already added.
        /// </summary>
        private void InitAlarmSys(TreeNode rtAlarm)
        {
            SAlarmSys[] alas = m_Radio.AlarmSys;
            if (alas == null)
            {
                return;
            }

            try
            {
                rtAlarm.Nodes.Clear();
                for (int i = 0; i < alas.Length; i++)
                {
                    if (string.IsNullOrEmpty(alas[i].SysName))
                    {
                        break;
                    }

                    TreeNode t = new TreeNode(alas[i].SysName);
                    t.Name = "nd2_AlaSys_" + alas[i].GetAlarmAndID(EmAlarmAndID.MDC);
                    t.Tag = alas[i];
                    t.ImageKey = t.SelectedImageKey = "alarm.ico";
                    rtAlarm.Nodes.Add(t);
                }
                rtAlarm.ExpandAll();
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Rebuilds one contact root from m_Radio.ContactList; DisplayRadio calls it once per root.
        /// The walk stops at the first entry with CallType 0 or CttIndex 0. The digital root takes
        /// CallType 4 to 7 and the other root takes 1 to 3, each only with a non-empty name.
        /// Entries outside the range are skipped without ending the walk. Example: the CallTypes 1,
        /// 5, 2, 0 give two nodes on the analog root and one on the digital root.
        /// </summary>
        private void InitContacts(TreeNode rtContact, int contactType, ChannelType type)
        {
            SContact[] sc = m_Radio.ContactList;
            if (sc == null)
            {
                return;
            }

            try
            {
                rtContact.Nodes.Clear();

                for (int i = 0; i < sc.Length; i++)
                {
                    TreeNode nd = null;
                    if (sc[i].CallType == 0 || sc[i].CttIndex == 0)
                    {
                        break;
                    }

                    if (type == ChannelType.Digital)
                    {
                        if (sc[i].CallType >= 4 && sc[i].CallType <= 7 && !string.IsNullOrEmpty(sc[i].ContactName))
                        {
                            nd = new TreeNode();
                            // Named by CttIndex, the same key delContactMenuItem_Click passes to
                            // DelContact.
                            nd.Name = m_ContactPrefix + sc[i].CttIndex;
                            nd.Text = sc[i].ContactName;
                            nd.Tag = sc[i];
                            rtContact.Nodes.Add(nd);
                        }

                    }
                    else
                    {
                        if (sc[i].CallType >= 1 && sc[i].CallType <= 3 && !string.IsNullOrEmpty(sc[i].ContactName))
                        {
                            nd = new TreeNode();
                            nd.Name = m_ContactPrefix + sc[i].CttIndex;
                            nd.Text = sc[i].ContactName;
                            nd.Tag = sc[i];
                            rtContact.Nodes.Add(nd);
                        }
                        
                    }

                    // nd is null when the current contact was skipped, so no icon is set for it.
                    if (nd != null)
                    {
                        // CallType doubles as the EmContactProp value that picks the icon. A value
                        // with no case here leaves the node's image key unset.
                        EmContactProp contactProp = (EmContactProp)sc[i].CallType;
                        switch (contactProp)
                        {
                            case EmContactProp.AnalogGroup:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "ana_group.ico";
                                    break;
                                }
                            case EmContactProp.AnalogPrivate:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "ana_pcall.ico";
                                    break;
                                }
                            case EmContactProp.AnalogAll:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "ana_all.ico";
                                    break;
                                }
                            case EmContactProp.DigGroup:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "digit_group.ico";
                                    break;
                                }
                            case EmContactProp.DigPrivate:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "dig_pcall.ico";
                                    break;
                                }
                            case EmContactProp.DigalAll:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "digit_all.ico";
                                    break;
                                }
                            case EmContactProp.DigNoAddr:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "digit_noaddr.ico";
                                    break;
                                }
                            case EmContactProp.DigPttID:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "digit_raw.ico";
                                    break;
                                }
                            case EmContactProp.DigSelCall:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "digit_raw.ico";
                                    break;
                                }
                            case EmContactProp.DigSPData:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "digit_raw.ico";
                                    break;
                                }
                            case EmContactProp.DigFullVoice:
                                {
                                    nd.ImageKey = nd.SelectedImageKey = "digit_all.ico";
                                    break;
                                }
                        }
                    }

                }
                rtContact.ExpandAll();
            }
            catch (Exception ex)
            {
                Glob.PrintMsg(ex.Message, false);
            }
        }


        /// <summary>
        /// Rebuilds the zone branch from CurrRadio.ZoneList. The zone at index 0 is added even when
        /// its ZoneNo is 0, and after it the first zone with ZoneNo 0 ends the whole build. Inside
        /// a zone, channels are decoded from their raw bytes according to their type. The first
        /// channel numbered 0 or above Constant.MAX_CHANNEL ends that zone's channels. Exceptions
        /// are swallowed.
        /// </summary>
        private void InitZones(TreeNode rtZoneNode)
        {
            SZoneList zList = CurrRadio.ZoneList;
            if (zList.Zones == null)
            {
                return;
            }
            try
            {
                rtZoneNode.Nodes.Clear();
                for (int z = 0; z < zList.Zones.Length; z++)
                {
                    if (zList.Zones[z].ZoneNo == 0 && z != 0)
                    {
                        // Returning here skips the remaining zones; the finally block still
                        // expands the branch.
                        return;
                    }
                    TreeNode zt = new TreeNode();
                    // Zone node names use ZoneNo, so delZoneToolStripMenuItem_Click rebuilds the
                    // branch after the numbers shift.
                    zt.Name = m_ZnPrefix + zList.Zones[z].ZoneNo;
                    zt.Text = zList.Zones[z].ZoneName;
                    zt.Tag = zList.Zones[z];
                    rtZoneNode.Nodes.Add(zt);

                    for (int c = 0; c < zList.Zones[z].Channels.Length; c++)
                    {
                        ChannelType chType = zList.Zones[z].Channels[c].GetChannelType();
                        if (chType == ChannelType.Analog)
                        {
                            var analogChannel = Glob.ConvertToAnaChannel(zList.Zones[z].Channels[c].ChanDatas);
                            if (analogChannel.ChannelNo == 0 || analogChannel.ChannelNo > Constant.MAX_CHANNEL)
                            {
                                break;
                            }

                            TreeNode ct = new TreeNode(analogChannel.ChannelAlias);
                            // Channel node names follow GetCHNodeName, which SetSelectChannelNode
                            // uses to find them by exact name.
                            ct.Name = GetCHNodeName(zList.Zones[z].ZoneNo, analogChannel.ChannelNo);
                            ct.Tag = analogChannel;
                            ct.ImageKey = ct.SelectedImageKey = "analog.ico";
                            zt.Nodes.Add(ct);
                        }
                        else
                        {
                            var digChannel = Glob.ConvertToDigChannel(zList.Zones[z].Channels[c].ChanDatas);
                            if (digChannel.ChannelNo == 0 || digChannel.ChannelNo > Constant.MAX_CHANNEL)
                            {
                                break;
                            }

                            TreeNode ct = new TreeNode(digChannel.ChannelAlias);
                            ct.Name = GetCHNodeName(zList.Zones[z].ZoneNo, digChannel.ChannelNo);
                            ct.Tag = digChannel;
                            ct.ImageKey = ct.SelectedImageKey = "digit.ico";
                            zt.Nodes.Add(ct);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                rtZoneNode.ExpandAll();
            }
        }
        #region Toolstrip event

        private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStrip.Visible = toolBarToolStripMenuItem.Checked;
        }

        private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusStrip.Visible = statusBarToolStripMenuItem.Checked;
        }

        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void TileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        /// <summary>
        /// Closes every MDI child; the callers run it before each new radio is shown and when the
        /// main window closes. foreach reads the MdiChildren array once, so closing forms during
        /// the loop is allowed.
        /// </summary>
        private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
        }

        #endregion

        /// <summary>
        /// Lets other code drop a form's m_Dict entry by type name, so the next OpenWfm creates
        /// that form again. An absent key is ignored.
        /// </summary>
        internal static void ReleaseObj(string key)
        {
            if (m_Dict.ContainsKey(key))
                m_Dict.Remove(key);
        }

        #region Help MenuStrip

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About fabout = new About();
            fabout.ShowDialog(this);
        }
        #endregion

        #region Toolstrip Event

        /// <summary>
        /// Reads the radio into m_Radio after two checks and an optional password. A custom ID that
        /// differs from the "ID" app setting, or a failed password read, is reported as a
        /// communication timeout. A password equal to the constant string tested below counts as no
        /// password. Otherwise the user must type the password exactly, and a mismatch prints an
        /// error. The read runs in a new ProgressForm, and only a Success result replaces m_Radio
        /// and rebuilds the tree.
        /// </summary>
        private void tsbtnRead_Click(object sender, EventArgs e)
        {
            ExecResult exeResult = new ExecResult();
            string id = CPSService.Service.ReadCustomID(exeResult);
            if ( id != System.Configuration.ConfigurationSettings.AppSettings["ID"])
            {
                Glob.Print(Glob.GetString("WM_CommunicateTimeout"), false);
                return;
            }
            string pwd = CPS.ReadPwds(exeResult, CPS_TYPE.Read);
            if (!exeResult.Result)
            {
                Glob.Print(Glob.GetString("WM_CommunicateTimeout"), false);
                return;
            }
            if (pwd == "655350")
            {
                pwd = "";
            }
            if (!string.IsNullOrEmpty(pwd))
            {
                WfmPwdInput afrm = new WfmPwdInput();
                if (DialogResult.OK != afrm.ShowDialog(this))
                {
                    return;
                }
                // Only the password read from the radio unlocks the read. Cancelling the dialog
                // returns without any message.
                if (pwd != afrm.PwdResut)
                {
                    Glob.Print(Glob.GetString("WM_ReadPwdError"), false);
                    return;
                }
               
            }
            // Each read gets a new progress dialog set to read mode.
            m_Prgfrm = new ProgressForm();
            m_Prgfrm.SetTitle(Glob.GetString("UI_ReadCPS"));
            m_Prgfrm.SetOptype(EnumOperRadio.Read);
            try
            {
                if (m_Prgfrm.ShowDialog(this) == DialogResult.OK)
                {
                    // Cleared as soon as the dialog returns OK, before the result is checked.
                    MainFrm.LoadNew = false;
                    var result = m_Prgfrm.OperateResult;
                    if (result.Result == ReadMemResultType.Success)
                    {
                        // The children close before m_Radio is replaced; the tree is then rebuilt
                        // from the read radio and views are told.
                        CloseAllToolStripMenuItem_Click(this.closeAllToolStripMenuItem, null);
                        m_Radio = m_Prgfrm.StruRadio;
                        Glob.Print(Glob.GetString("UI_ReadSucc"), true);
                        DisplayRadio(m_Radio);
                        ViewMng.GetInstance().DoChange(m_Radio);
                    }
                    else
                    {
                        Glob.Print(Glob.GetString("UI_ReadFail"), false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes m_Radio to the radio after the same ID and password checks as a read, using the
        /// write password and its own error text. The tree and m_Radio are left as they are. Only a
        /// status message reports the result, and exceptions are ignored.
        /// </summary>
        private void tsbtnWrite_Click(object sender, EventArgs e)
        {
            ExecResult exeResult = new ExecResult();
            string id = CPSService.Service.ReadCustomID(exeResult);
            if (id != System.Configuration.ConfigurationSettings.AppSettings["ID"])
            {
                Glob.Print(Glob.GetString("WM_CommunicateTimeout"), false);
                return;
            }
            string pwd = CPS.ReadPwds(exeResult, CPS_TYPE.Write);
            if (!exeResult.Result)
            {
                Glob.Print(Glob.GetString("WM_CommunicateTimeout"), false);
                return;
            }
            if (pwd == "655350")
            {
                pwd = "";
            }
            if (!string.IsNullOrEmpty(pwd))
            {
                WfmPwdInput afrm = new WfmPwdInput();
                if (DialogResult.OK != afrm.ShowDialog(this))
                {
                    return;
                }
                if (pwd != afrm.PwdResut)
                {
                    Glob.Print(Glob.GetString("WM_WritePwdError"), false);
                    return;
                }
            }
            m_Prgfrm = new ProgressForm();
            m_Prgfrm.SetTitle(Glob.GetString("WM_WriteCPS"));
            m_Prgfrm.SetOptype(EnumOperRadio.Write);
            // The dialog is given the current radio to send.
            m_Prgfrm.StruRadio = m_Radio;

            try
            {
                if (DialogResult.OK == m_Prgfrm.ShowDialog(this))
                {
                    var result = m_Prgfrm.OperateResult;
                    if (result.Result == ReadMemResultType.Success)
                    {
                        Glob.Print(Glob.GetString("WM_WriteSucc"), true);
                    }
                    else
                    {
                        Glob.Print(Glob.GetString("WM_WriteFail"), false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds every data branch of the tree, zones first, and publishes the radio's band to
        /// Com_FreqIndex and Glob before the lists are built. The Init methods read the shared
        /// radio, and only the band comes from the parameter; the callers here pass m_Radio. Errors
        /// are printed.
        /// </summary>
        private void DisplayRadio(SRadio radio)
        {
            try
            {
                var zoneNode = this.GetZoneRT();
                if (zoneNode != null)
                {
                    InitZones(zoneNode);
                }

                string frerangeType = radio.Device.FreqRange.ToString();
                // Com_FreqIndex gets the band's enum value as an int, and Glob receives its name.
                Com_FreqIndex = (int)radio.Device.FreqRange;
                Glob.SetFreqType(frerangeType);
                // Roots are found by name fragments through GetNode. Each fragment must not appear
                // in any node name that comes before the intended root in tree order.
                InitContacts(GetNode("DigContact"), (int)EmContactProp.DigGroup, ChannelType.Digital);
                InitContacts(GetNode("AnaContact"), (int)EmContactProp.AnalogGroup, ChannelType.Analog);
                this.InitScanList(GetNode("ScanRoot"));
                this.InitAlarmSys(GetNode("AlarmSys"));
                this.InitGroupList(GetNode("DigGroupList"));
                this.InitPttTempList(GetNode("_PTTCode"));
                treeMenu.ExpandAll();
            }
            catch (Exception ex)
            {
                Glob.Print(ex.Message);
            }
        }

        /// <summary>
        /// Shows msg in the status bar, blue on success and red on failure, and clears it 5 seconds
        /// after the latest call. The one-shot timer is created on first use. Stopping and starting
        /// it restarts the 5000 ms count, so an older message's timer does not cut a new message
        /// short.
        /// </summary>
        private void ShowStatusMsg(string msg, bool result)
        {
            this.statusMsg.Text = msg;
            this.statusMsg.ForeColor = result ? Color.Blue : Color.Red;

            if (m_tm == null)
            {
                m_tm = new System.Timers.Timer();
                m_tm.Interval = 5000;
                m_tm.AutoReset = false;
                m_tm.Elapsed += new System.Timers.ElapsedEventHandler(m_tm_Elapsed);
            }
            m_tm.Stop();
            m_tm.Start();
        }

        System.Timers.Timer m_tm;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the label is cleared
        /// through Invoke on the UI thread.
        /// </summary>
        void m_tm_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.Invoke(new TaskDefaultHandler(() =>
                {
                    this.statusMsg.Text = "";
                }));
        }

        /// <summary>
        /// The fixed nodes come from the resources with their names in their Tags, since the
        /// resources do not keep a node's Name.
        /// </summary>
        private static void NameFixedNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode t in nodes)
            {
                // The Tag is cast to string, so every node in the resource tree needs a string Tag
                // or null.
                t.Name = (string)t.Tag;
                NameFixedNodes(t.Nodes);
            }
        }

        /// <summary>
        /// The zone root is the first node whose name contains "nd1_Zone".
        /// </summary>
        private TreeNode GetZoneRT()
        {
            return GetNode("nd1_Zone");
        }

        private TreeNode GetNode(string nodeName)
        {
            return GetNode(treeMenu.Nodes, nodeName);
        }

        /// <summary>
        /// Searches depth-first in display order: a node is tested before its children, and the
        /// first name that contains nodeName wins. Example: "DigContact" returns the first node
        /// whose name holds that text anywhere. Returns null when no node matches.
        /// </summary>
        private TreeNode GetNode(TreeNodeCollection nodesCollection, string nodeName)
        {
            foreach (TreeNode t in nodesCollection)
            {
                if (t.Name.IndexOf(nodeName) != -1)
                {
                    return t;
                }
                var t2 = GetNode(t.Nodes, nodeName);
                if (t2 != null)
                {
                    return t2;
                }
            }
            return null;
        }

        private void serialPortSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetComm frmcom = new SetComm();
            frmcom.ShowDialog(this);
        }
        /// <summary>
        /// Lets CPSService release its resources once the window has closed.
        /// </summary>
        private void MainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CPSService.Service.ReleaseGResource();
        }

        /// <summary>
        /// Adds a zone under the right-clicked zone root. The limit is 2 for the two-zone KEHU_TYPE
        /// value and Constant.MAX_ZONE otherwise, counted from the root's child nodes. After the
        /// dialog, the new zone takes the first array slot whose ZoneNo is 0 and gets the number
        /// slot + 1. Example: with zones in slots 0 and 1, the new one goes into slot 2 as zone 3,
        /// named "nd2_Zn3". With no free slot, nothing is added.
        /// </summary>
        private void addZoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int maxZoneCount = 0;
            if (KEHU_TYPE == "MD580")
            {
                maxZoneCount = 2;
            }
            else
            {
                maxZoneCount = Constant.MAX_ZONE;
            }
            if (m_znNode.Nodes.Count >= maxZoneCount)
            {
                Glob.Print(string.Format(Glob.GetString("WM_MaxAddZoneFormat"), maxZoneCount));
                return;
            }

            AddEditZone afrm = new AddEditZone(EditType.ADD);
            DialogResult df = afrm.ShowDialog(this);
            if (df == DialogResult.OK)
            {
                SZone z = new SZone(null);
                z.ZoneName = afrm.ZoneName;
                SRadio radio = CurrRadio;
                for (int i = 0; i < radio.ZoneList.Zones.Length; i++)
                {
                    if (radio.ZoneList.Zones[i].ZoneNo == 0)
                    {
                        z.ZoneNo = (byte)(i + 1);
                        radio.ZoneList.Zones[i] = z;
                        TreeNode t = new TreeNode(z.ZoneName);
                        t.Name = m_ZnPrefix + z.ZoneNo;
                        t.Tag = z;
                        m_znNode.Nodes.Add(t);
                        m_znNode.Expand();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Renames the right-clicked zone from a dialog prefilled with its text. The node, its Tag
        /// and the radio entry, found by ZoneNo, are all updated, and zone listeners are told.
        /// </summary>
        private void renameZoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_selEditZn == null)
            {
                return;
            }
            AddEditZone afrm = new AddEditZone(EditType.EDIT);
            afrm.ZoneName = m_selEditZn.Text;
            DialogResult df = afrm.ShowDialog(this);
            if (df == DialogResult.OK)
            {
                SZone z = (SZone)m_selEditZn.Tag;
                z.ZoneName = afrm.ZoneName;
                m_selEditZn.Tag = z;
                m_selEditZn.Text = z.ZoneName;

                SRadio radio = CurrRadio;
                // SZone is a struct, so the zone is copied by value here. The renamed copy has to
                // be written back into the zone array, or the radio keeps the old name.
                for (int i = 0; i < radio.ZoneList.Zones.Length; i++)
                {
                    if (radio.ZoneList.Zones[i].ZoneNo == z.ZoneNo)
                    {
                        radio.ZoneList.Zones[i] = z;
                        CurrRadio = radio;
                        break;
                    }
                }
                Glob.m_ZoneMnt.DoChange(z);
            }
        }

        /// <summary>
        /// Adds a default analog or digital channel to the right-clicked zone, depending on which
        /// menu item sent the click. The channel count and the next free number come from the
        /// radio's copy of the zone. At Constant.MAX_CHANNEL channels, a message ends the call. The
        /// channel bytes go into the Tag's SZone copy, SaveZone stores that copy in the zone list,
        /// and the copy is written back to the Tag at the end.
        /// </summary>
        private void RghtmenuZnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SZone selZn = (SZone)m_selEditZn.Tag;

            if (sender == this.addAnalogToolStripMenuItem)
            {
                SZoneList zoneList = CurrRadio.ZoneList;
                SZone z = zoneList.GetZoneByNo(selZn.ZoneNo);
                int cnt = Glob.GetChannelCount(z);
                if (Constant.MAX_CHANNEL == cnt)
                {
                    Glob.Print(Glob.GetString("WM_MaxChannelNum"));
                    return;
                }
                // GetNextValidChannelNo gives the number for both the constructor and ChannelNo.
                // The node name repeats GetCHNodeName's format, as "2nd3_CH_4" for channel 4 of
                // zone 2.
                SAnalogChannel mc = new SAnalogChannel((byte)z.GetNextValidChannelNo());
                mc.ChannelNo = (byte)z.GetNextValidChannelNo();
                selZn.AddChannel(BytesConverter.StructToBytes(mc));
                zoneList.SaveZone(selZn);
                TreeNode nd = new TreeNode(mc.ChannelAlias);
                nd.Name = selZn.ZoneNo + "nd3_CH_" + mc.ChannelNo;
                nd.Tag = mc;
                m_selEditCh = nd;
                nd.ImageKey = nd.SelectedImageKey = "analog.ico";
                // The node joins the zone node before OpenWfm, because GetCurrentChZone reads the
                // zone from m_selEditCh.Parent.
                m_selEditZn.Nodes.Add(nd);
                m_selEditZn.Expand();
                OpenWfm(typeof(WfmAnalog), mc);
            }
            else if (sender == this.addDigitToolStripMenuItem)
            {
                SZoneList zoneList = CurrRadio.ZoneList;
                SZone z = zoneList.GetZoneByNo(selZn.ZoneNo);
                int cnt = Glob.GetChannelCount(z);
                if (Constant.MAX_CHANNEL == cnt)
                {
                    Glob.Print(Glob.GetString("WM_MaxChannelNum"));
                    return;
                }
                SDigitalChannel mc = new SDigitalChannel((byte)z.GetNextValidChannelNo());
                mc.ChannelNo = (byte)z.GetNextValidChannelNo();
                selZn.AddChannel(BytesConverter.StructToBytes(mc));
                zoneList.SaveZone(selZn);
                TreeNode nd = new TreeNode(mc.ChannelAlias);
                nd.Name = selZn.ZoneNo + "nd3_CH_" + mc.ChannelNo;
                nd.Tag = mc;
                m_selEditCh = nd;
                nd.ImageKey = nd.SelectedImageKey = "digit.ico";
                m_selEditZn.Nodes.Add(nd);
                m_selEditZn.Expand();
                OpenWfm(typeof(WfmDigit), mc);
            }

            m_selEditZn.Tag = selZn;
            Glob.m_ZoneMnt.DoChange(selZn);
            return;
        }

        /// <summary>
        /// Returns the zone of the selected channel, read from its parent node's Tag. With no
        /// channel selected, a message is shown and an empty SZone(null) is returned.
        /// </summary>
        private SZone GetCurrentChZone()
        {
            SZone zone = new SZone(null);

            if (m_selEditCh != null)
            {
                zone = (SZone)m_selEditCh.Parent.Tag;
            }
            else
            {
                MessageBox.Show("No channel selected.");
            }
            return zone;
        }

        /// <summary>
        /// Channel node name: the zone number, "nd3_CH_" and the channel number; zone 2 and channel
        /// 7 give "2nd3_CH_7".
        /// </summary>
        string GetCHNodeName(byte zoneNo, byte chNo)
        {
            return zoneNo + "nd3_CH_" + chNo;
        }

        /// <summary>
        /// Contact node name: m_ContactPrefix plus cNo, as "nd2_ContMan4".
        /// </summary>
        string GetContNodeName(byte cNo)
        {
            return m_ContactPrefix + cNo;
        }

        /// <summary>
        /// Adds an alarm system under the right-clicked alarm root, numbered one past the current
        /// valid count, and opens it in the alarm editor. At Constant.MAX_ALARM systems, a message
        /// ends the call. The default SysName has "Sys" removed and the "UI_UrgSystem" text put in
        /// front. The node name ends in the system's MDC ID, as InitAlarmSys builds it.
        /// </summary>
        private void AddUrgSysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int validUrgAlarmCount = CurrRadio.GetValidUrgAlarmCount();

            if (Constant.MAX_ALARM == validUrgAlarmCount)
            {
                Glob.Print(Glob.GetString("WM_MaxUrgAlarm"));
                return;
            }
            SAlarmSys aSys = new SAlarmSys(validUrgAlarmCount + 1);
            aSys.SysName = Glob.GetString("UI_UrgSystem") + aSys.SysName.Replace("Sys", "");
            CurrRadio.AddAlarmSys(aSys);
            TreeNode t = new TreeNode(aSys.SysName);
            t.Name = "nd2_AlaSys_" + aSys.GetAlarmAndID(EmAlarmAndID.MDC);
            t.Tag = aSys;
            m_selEditNd = t;
            t.ImageKey = t.SelectedImageKey = "alarm.ico";
            m_AlarmPart.Nodes.Add(t);
            m_AlarmPart.Expand();
            OpenWfm(typeof(WfmUgrAlarm), aSys);
        }

        /// <summary>
        /// Handles every add item of both contact menus and tells the kinds apart by sender. The
        /// new contact's CttIndex is one past the highest index in use, and the limit applies to
        /// that index, not to a count: with indexes 1, 2 and 5 in use, the new one is 6. Digital
        /// kinds get a name made of a resource or fixed prefix plus the index, or plus the contact
        /// ID for the raw data kind. The analog kinds keep the constructor's name.
        /// </summary>
        private void AddAnaContact_Click(object sender, EventArgs e)
        {
            SContact newCt = default(SContact);
            int maxCntCtIndex = CurrRadio.GetMaxContactCttIndex();
            if(maxCntCtIndex == Constant.MAX_CONTACT)
            {
                Glob.Print(string.Format(Glob.GetString("WM_MaxContact"), Constant.MAX_CONTACT));
                return;
            }
            TreeNode nd = new TreeNode();
            if (sender == this.AddAnaPrivateCall)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.AnalogPrivate);
                nd.SelectedImageKey = nd.ImageKey = "ana_pcall.ico";
            }
            else if (sender == this.AddAnaGroupCall)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.AnalogGroup);
                nd.ImageKey = nd.SelectedImageKey = "ana_group.ico";
            }
            else if (sender == this.AddAnaAllCall)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.AnalogAll);
                nd.ImageKey = nd.SelectedImageKey = "ana_all.ico";
            }
            else if (sender == this.AddDigAllCallToolStripMenuItem)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.DigalAll);
                newCt.ContactName = Glob.GetString("CA_ACALL") + newCt.CttIndex.ToString();
                nd.ImageKey = nd.SelectedImageKey = "digit_all.ico";
            }
            else if (sender == this.addDigGroupCallToolStripMenuItem)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.DigGroup);
                newCt.ContactName = Glob.GetString("CA_GCALL") + newCt.CttIndex.ToString();
                nd.ImageKey = nd.SelectedImageKey = "digit_group.ico";
            }
            else if (sender == this.AddDigPcallPToolStripMenuItem)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.DigPrivate);
                newCt.ContactName = Glob.GetString("CA_SCALL") + newCt.CttIndex.ToString();
                nd.Text = newCt.ContactName;
                nd.ImageKey = nd.SelectedImageKey = "dig_pcall.ico";
            }
            else if (sender == this.AddDigNoAddrToolStripMenuItem)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.DigNoAddr);
                newCt.ContactName = "CAL" + newCt.CttIndex.ToString();
                nd.ImageKey = nd.SelectedImageKey = "digit_noaddr.ico";
            }
            else if (sender == this.addDigRawdataToolStripMenuItem)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.DigPttID);
                newCt.ContactName = "CAL" + newCt.GetContactID();
                nd.ImageKey = nd.SelectedImageKey = "digit_raw.ico";
            }
            else if (sender == this.addDefineDataToolStripMenuItem)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.DigSelCall);
                newCt.ContactName = "CAL" + newCt.CttIndex.ToString();
                nd.ImageKey = nd.SelectedImageKey = "digit_raw.ico";
            }
            else if (sender == this.addSPDataToolStripMenuItem)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.DigSPData);
                newCt.ContactName = "SPA" + newCt.CttIndex.ToString();
                nd.ImageKey = nd.SelectedImageKey = "digit_raw.ico";
            }
            else if (sender == this.addFullDplexVoiceToolStripMenuItem)
            {
                newCt = new SContact(maxCntCtIndex + 1, (byte)EmContactProp.DigFullVoice);
                newCt.ContactName = Glob.GetString("CA_DoublePlex")  + newCt.CttIndex.ToString();
                nd.ImageKey = nd.SelectedImageKey = "digit_all.ico";
            }
            // The radio is copied out, changed and assigned back, so the change reaches m_Radio.
            // The editor opens before the node joins m_ContRoot.
            SRadio radio = CurrRadio;
            radio.AddContact(newCt);
            CurrRadio = radio;
            nd.Text = newCt.ContactName;
            nd.Name = m_ContactPrefix + newCt.CttIndex.ToString();
            nd.Tag = newCt;
            m_selEditNd = nd;
            OpenWfm(typeof(WfmContact), newCt);
            m_ContRoot.Nodes.Add(nd);
            m_ContRoot.Expand();
        }

        /// <summary>
        /// Adds a scan list node numbered one past the valid count and opens it in the scan editor
        /// with CreateNewScan true; m_Radio.ScanList is not changed here. The name is the
        /// "UI_ScanName" text plus the default name without "Scan", encoded in GB2312 and cut to
        /// Constant.LIST_NAME_LEN bytes when longer. For example, a name two bytes over the limit
        /// loses its last two bytes.
        /// </summary>
        private void addScanListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int validScanCounts = CurrRadio.GetValidScanListCount();
            if (validScanCounts == Constant.MAX_SCAN)
            {
                Glob.Print(Glob.GetString("WM_MaxScanlist"));
                return;
            }
            SScan scanLst = new SScan(validScanCounts + 1);
            Encoding enc = Encoding.GetEncoding("GB2312");
            var nameBytes = enc.GetBytes(Glob.GetString("UI_ScanName") + enc.GetString(scanLst.ScanName).Replace("Scan", ""));
            if (nameBytes.Length > Constant.LIST_NAME_LEN)
            {
                byte[] newBytes = new byte[Constant.LIST_NAME_LEN];
                Array.Copy(nameBytes, newBytes, newBytes.Length);
                nameBytes = newBytes;
            }
            scanLst.ScanName = nameBytes;

            TreeNode newNode = new TreeNode(enc.GetString(scanLst.ScanName));
            newNode.Name = m_ScanPrefix + (validScanCounts + 1).ToString();
            newNode.Tag = scanLst;
            m_selEditNd = newNode;
            newNode.ImageKey = newNode.SelectedImageKey = "scanlist.ico";
            m_ScanRoot.Nodes.Add(newNode);
            CreateNewScan = true;
            OpenWfm(typeof(WfmScanList), scanLst);
            m_ScanRoot.Expand();
        }

        /// <summary>
        /// Static flag: true when a scan list has just been added, and false when an existing one
        /// is clicked. Only this form sets it.
        /// </summary>
        public static bool CreateNewScan{ get; private set; }

        private void MainFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing the main window ends Application.Run. Application.Exit here would raise
                // this FormClosing again under Mono, without end.
                this.CloseAllToolStripMenuItem_Click(sender, EventArgs.Empty);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds a PTT code node numbered one past the valid count, holding a new
        /// SPttDTMFCode(null), and opens it in the PTT editor; m_Radio is not changed here. At
        /// Constant.MAX_PTT entries, a message ends the call.
        /// </summary>
        private void addPttTempToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int validPttCount = CurrRadio.GetValidPttTempCount();
            if (validPttCount == Constant.MAX_PTT)
            {
                Glob.Print(Glob.GetString("WM_MaxPttCode"));
                return;
            }
            SPttDTMFCode pttCode = new SPttDTMFCode(null);
            TreeNode newNode = new TreeNode(Glob.GetString("UI_AddPTTCode") + (validPttCount + 1).ToString());
            newNode.Name = m_PttTempPrefix + (validPttCount + 1).ToString();
            newNode.Tag = pttCode;
            m_selEditNd = newNode;
            newNode.ImageKey = newNode.SelectedImageKey = "Dtmf.ico";
            m_PttRoot.Nodes.Add(newNode);
            OpenWfm(typeof(WfmDtmfPttTemp), pttCode);
            m_PttRoot.Expand();
        }

        /// <summary>
        /// Adds a group list the way addScanListToolStripMenuItem1_Click adds a scan list. The
        /// GB2312 name is the "UI_GroupList" text plus the default name without "Group", cut to
        /// Constant.LIST_NAME_LEN bytes. The node is named by position, and the editor opens
        /// without m_Radio being changed. The limit is Constant.MAX_GROUP lists.
        /// </summary>
        private void addDigGrpListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int validGrpCount = CurrRadio.GetValidGroupListCount();
            if (validGrpCount == Constant.MAX_GROUP)
            {
                Glob.Print(string.Format(Glob.GetString("WM_MaxGrpList"), Constant.MAX_GROUP));
                return;
            }
            SGroup gl = new SGroup(validGrpCount + 1);

            Encoding enc = Encoding.GetEncoding("GB2312");
            var nameBytes = enc.GetBytes(Glob.GetString("UI_GroupList") + enc.GetString(gl.GroupName).Replace("Group", ""));
            if (nameBytes.Length > Constant.LIST_NAME_LEN)
            {
                byte[] newBytes = new byte[Constant.LIST_NAME_LEN];
                Array.Copy(nameBytes, newBytes, newBytes.Length);
                nameBytes = newBytes;
            }
            gl.GroupName = nameBytes;

            TreeNode newNode = new TreeNode(enc.GetString(gl.GroupName));
            newNode.Name = m_GrpPrefix + (validGrpCount + 1).ToString();
            newNode.Tag = gl;
            newNode.ImageKey = newNode.SelectedImageKey = "digit_grouplist.ico";
            m_selEditNd = newNode;
            m_DigGrpRoot.Nodes.Add(newNode);
            OpenWfm(typeof(WfmGroupList), gl);
            m_DigGrpRoot.Expand();
        }

        private void addDtmfListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        #region Changing Event
        /// <summary>
        /// Deletes the right-clicked channel. Glob.DelChannel returns the changed radio and updates
        /// the zone copy through ref. The channel listeners get the deleted struct, the node leaves
        /// its zone, and the zone node's Tag takes the updated copy.
        /// </summary>
        private void delCHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SZone selZn = (SZone)m_selEditNd.Parent.Tag;
            if (m_selEditNd.Tag is SAnalogChannel)
            {
                CurrRadio = Glob.DelChannel(CurrRadio, ref selZn, ((SAnalogChannel)m_selEditNd.Tag).ChannelNo);
                Glob.m_AnalChaMnt.DoChange(m_selEditNd.Tag);
            }
            else
            {
                CurrRadio = Glob.DelChannel(CurrRadio, ref selZn, ((SDigitalChannel)m_selEditNd.Tag).ChannelNo);
                Glob.m_DiglChaMnt.DoChange(m_selEditNd.Tag);
            }
            TreeNode tn = m_selEditNd.Parent;
            tn.Nodes.Remove(m_selEditNd);
            tn.Tag = selZn;
            Glob.m_ZoneMnt.DoChange(selZn);
        }
        #endregion

        private void rwParaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WfmReadWritePara wfm = new WfmReadWritePara();
            wfm.ShowDialog(this);
        }

        /// <summary>
        /// Loads the default data file for the current culture and band and shows it. The name
        /// starts as "def.dat" for zh-CN and "def2.dat" otherwise, and Com_FreqIndex values 1 to 4
        /// put a band prefix in front; example: index 2 with en-US loads "260def2.dat" from the
        /// startup folder. CheckNullContact runs even when the load fails. On success, LoadNew is
        /// set, OpenFile's two-zone trim applies, both InternalMicGain fields get fixed values,
        /// views are notified, and then the tree is rebuilt.
        /// </summary>
        private void OpenNewClick(object sender, EventArgs e)
        {
            string strFileName = Application.StartupPath + (m_CurrResType == "zh-CN" ? @"\def.dat" : @"\def2.dat");
            if (Com_FreqIndex == 1)
            {
                strFileName = Application.StartupPath + (m_CurrResType == "zh-CN" ? @"\480def.dat" : @"\480def2.dat");
            }
            else if(Com_FreqIndex == 2)
            {
                strFileName = Application.StartupPath + (m_CurrResType == "zh-CN" ? @"\260def.dat" : @"\260def2.dat");
            }
            else if (Com_FreqIndex == 3)
            {
                strFileName = Application.StartupPath + (m_CurrResType == "zh-CN" ? @"\134def.dat" : @"\134def2.dat");
            }
            else if (Com_FreqIndex == 4)
            {
                strFileName = Application.StartupPath + (m_CurrResType == "zh-CN" ? @"\350def.dat" : @"\350def2.dat");
            }
            ExecResult result = CPSService.Service.LoadRadioDataFromFile(ref m_Radio, ref strFileName);

            m_Radio.CheckNullContact();
            if (result.Result)
            {
                MainFrm.LoadNew = true;
                if (KEHU_TYPE == "MD580")
                {
                    for (int i = 2; i < m_Radio.ZoneList.Zones.Length; i++)
                    {
                        if (m_Radio.ZoneList.Zones[i].ZoneNo == 0)
                        {
                            break;
                        }
                        else
                        {
                            m_Radio.ZoneList.Zones[i].ZoneNo = 0;
                        }
                    }
                }
                m_Radio.BasicSet.InternalMicGain1 = 0;
                m_Radio.BasicSet.InternalMicGain2 = 3;
                ViewMng.GetInstance().DoChange(m_Radio);
                DisplayRadio(m_Radio);
            }
            else
            {
                Glob.Print(result.Message);
            }
            treeMenu.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// The Edit menu items open the same editors as the matching tree nodes, chosen by sender.
        /// An unmatched sender does nothing.
        /// </summary>
        private void menuItemClicked(object sender, EventArgs e)
        {
            if (sender == this.menuBaseInfo)
            {
                OpenWfm(typeof(WfmBasInfo));
                return;
            }
            if (sender == this.menuDMRBaseset)
            {
                OpenWfm(typeof(WfmDMRSet));
                return;

            }
            if (sender == this.menuBaseSet)
            {
                OpenWfm(typeof(WfmBaseSet));
                return;
            }
            if (sender == this.menuDMREncrypt)
            {
                OpenWfm(typeof(WfmDmrEncrypt));
                return;

            }
            if (sender == this.menuMessage)
            {
                OpenWfm(typeof(WfmDmrMsg));
                return;
            }
            if (sender == this.menuPublilcSet)
            {
                OpenWfm(typeof(WfmMenuSet));
                return;
            }
            if (sender == this.menuToneSet)
            {
                OpenWfm(typeof(WfmToneSet));
                return;
            }
            if (sender == this.menuBtnKey)
            {
                OpenWfm(typeof(WfmBtnSet));
                return;
            }
        }

        /// <summary>
        /// Shows the help page for itemName in the wbs browser. When the culture contains "en-US",
        /// compared case-insensitively, pages come from html\en-US\; otherwise they come straight
        /// from html\. A missing page falls back to html\null.htm. Example: "BaseSet" in en-US
        /// gives the startup folder plus html\en-US\BaseSet.htm.
        /// </summary>
        private void DisplayHelpDoc(string itemName)
        {
            int resType = m_CurrResType.IndexOf("en-US", 0, StringComparison.OrdinalIgnoreCase);
            string mDocPath = m_BsDocDir + (resType == -1 ? "" : m_CurrResType + "\\") + string.Format("{0}.htm", itemName);
            if (!File.Exists(mDocPath))
            {
                mDocPath = m_BsDocDir + "null.htm";
            }
            wbs.Url = new Uri(mDocPath, UriKind.Absolute);
        }

        /// <summary>
        /// Deletes the right-clicked contact by its CttIndex, copying the radio out and assigning
        /// it back. It then removes the node, empties and hides the contact editor, and tells the
        /// contact listeners with null.
        /// </summary>
        private void delContactMenuItem_Click(object sender, EventArgs e)
        {
            SRadio radio = CurrRadio;
            radio.DelContact(((SContact)m_selEditNd.Tag).CttIndex);
            CurrRadio = radio;
            TreeNode tn = m_selEditNd.Parent;
            tn.Nodes.Remove(m_selEditNd);
            m_Contfrm.ClearData();
            m_Contfrm.Visible = false;
            Glob.m_DigCallMnt.DoChange(null);
        }

        private void printMemoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form1 flm = new Form1();
            flm.ShowDialog(this);
        }

        /// <summary>
        /// Deletes the right-clicked zone by ZoneNo, removes its node, hides the zone summary and
        /// tells both channel managers with null.
        /// </summary>
        private void delZoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SRadio radio = CurrRadio;
            radio.DelZone(((SZone)m_selEditZn.Tag).ZoneNo);
            CurrRadio = radio;
            TreeNode tn = m_selEditZn.Parent;
            tn.Nodes.Remove(m_selEditZn);
            // The zones after it are renumbered, so the zone branch is built again with the new
            // numbers in its node names and tags (InitZones would show an empty zone 0 when none
            // is left).
            if (tn.Nodes.Count > 0)
            {
                InitZones(tn);
            }
            m_znSumfrm.Visible = false;
            // The channel editors let go of a channel whose node has left the tree.
            Glob.m_AnalChaMnt.DoChange(null);
            Glob.m_DiglChaMnt.DoChange(null);
        }

        /// <summary>
        /// Sets the thread's culture and UI culture to resType, so the ResourceManager returns that
        /// language. It then retexts the tree below each root from the "ZENTANIX.UText" resources.
        /// </summary>
        private void UpdateTreeResString(string resType)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(resType);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(resType);
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ZENTANIX.UText", typeof(UText).Assembly);
            for (int i = 0; i < treeMenu.Nodes.Count; i++)
            {
                LoadNodeRes(rm, treeMenu.Nodes[i]);
            }
        }

        /// <summary>
        /// Each child's Text is replaced by the resource string named like the node, when that
        /// string exists and is not empty; other nodes keep their text. The nodes passed in are not
        /// retexted, only their descendants.
        /// </summary>
        private void LoadNodeRes(System.Resources.ResourceManager rm, TreeNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (!string.IsNullOrEmpty(rm.GetString(node.Nodes[i].Name)))
                {
                    node.Nodes[i].Text = rm.GetString(node.Nodes[i].Name);
                }
                LoadNodeRes(rm, node.Nodes[i]);
            }
        }

        /// <summary>
        /// Delete handler shared by alarm systems, scan lists and group lists, chosen by the type
        /// of the Tag. Alarms are removed by node position. Scan and group lists are removed by the
        /// number after the last underscore in the node name, for example 3 from "nd2_ScanList_3",
        /// or 0 when that text does not parse. The remaining list nodes are then renamed by
        /// position, so 1, 2, 4 become 1, 2, 3 and match the compacted list.
        /// </summary>
        private void delUrgSyscontextMenuStrip_Click(object sender, EventArgs e)
        {
            var radio = CurrRadio;
            var parentNode = m_selEditNd.Parent;
            if (m_selEditNd.Tag is SAlarmSys)
            {
                // By position, as the editor stores it: MDC IDs may repeat.
                radio = radio.DelUrgAlarm(m_selEditNd.Index + 1);
                m_Alafrm.Visible = false;
                parentNode.Nodes.Remove(m_selEditNd);
                CurrRadio = radio;
            }
            else if (m_selEditNd.Tag is SScan)
            {
                string index = m_selEditNd.Name.Substring(m_selEditNd.Name.LastIndexOf("_") + 1, m_selEditNd.Name.Length - m_selEditNd.Name.LastIndexOf("_") - 1);
                int selIndex = 0;
                int.TryParse(index, out selIndex);
                radio.DelScanList(selIndex);
                parentNode.Nodes.Remove(m_selEditNd);
                m_Scafrm.Visible = false;
                for (int i = 0; i < parentNode.Nodes.Count; i++)
                {
                    if (parentNode.Nodes[i].Name.IndexOf(m_ScanPrefix) != -1)
                    {
                        parentNode.Nodes[i].Name = m_ScanPrefix + (i + 1).ToString();
                    }
                }
                CurrRadio = radio;
                Glob.m_ScanMnt.DoChange(null);
            }
            else if (m_selEditNd.Tag is SGroup)
            {
                string index = m_selEditNd.Name.Substring(m_selEditNd.Name.LastIndexOf("_") + 1, m_selEditNd.Name.Length - m_selEditNd.Name.LastIndexOf("_") - 1);
                int selIndex = 0;
                int.TryParse(index, out selIndex);
                // The count passed is taken before the node is removed.
                radio = radio.DelGroupListNew(selIndex, parentNode.Nodes.Count);
                CurrRadio = radio;
                parentNode.Nodes.Remove(m_selEditNd);
                m_grpfrm.Visible = false;
                for (int i = 0; i < parentNode.Nodes.Count; i++)
                {
                    if (parentNode.Nodes[i].Name.IndexOf(m_GrpPrefix) != -1)
                    {
                        parentNode.Nodes[i].Name = m_GrpPrefix + (i + 1).ToString();
                    }
                }
                Glob.m_GrpListMnt.DoChange(null);
            }
            // The digital channels' list numbers have followed the compacted lists: the channel
            // nodes are built again from the radio and the digital editor lets go of its copy.
            if (!(m_selEditNd.Tag is SScan))
            {
                InitZones(GetZoneRT());
                Glob.m_DiglChaMnt.DoChange(null);
            }
        }

        #region switch language methods
        /// <summary>
        /// Handles both language items: the Chinese item asks for zh-CN and any other sender asks
        /// for en-US. Nothing happens when that culture is already current. Otherwise Glob reloads
        /// its resources, the child windows close, the language change is broadcast, the default
        /// file for the new culture is loaded and help is cleared. The window is then minimized,
        /// paused 100 ms on the UI thread, maximized and refreshed.
        /// </summary>
        private void chsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strRes = "zh-CN";
            if (sender == this.chsToolStripMenuItem) { strRes = "zh-CN"; }

            else { strRes = "en-US"; }

            if (strRes != m_CurrResType)
            {
                /*init resource*/

                Glob.ReloadResource(strRes);
                m_CurrResType = strRes;
                CloseAllToolStripMenuItem_Click(this.closeAllToolStripMenuItem, EventArgs.Empty);
                // m_LangMnt_ViewElementChanged, registered in the constructor, receives this and
                // retexts the window.
                Glob.m_LangMnt.DoChange(m_CurrResType);
                // Comes after m_CurrResType has changed, because OpenNewClick chooses between the
                // two default file names by it.
                OpenNewClick(sender, null);
                Glob.ShowHelp("");

                this.WindowState = FormWindowState.Minimized;
                System.Threading.Thread.Sleep(100);
                this.WindowState = FormWindowState.Maximized;
                this.Refresh();
                this.Activate();
                this.Text = TYT_KEHU;
            }
        }
        /// <summary>
        /// Applies a language change. The element's text is the culture name: it is stored as
        /// current, passed to ChangLanguage.SetLang for this form, used for the tree and the
        /// context menus, and written to setting.ini so the constructor reads it at the next start.
        /// </summary>
        void m_LangMnt_ViewElementChanged(object sender, ViewElementChangedEventArgs e)
        {
            m_CurrResType = e.Element.ToString();
            ChangLanguage.SetLang(e.Element.ToString(), this, typeof(MainFrm));

            UpdateTreeResString(e.Element.ToString());
            UpdateContextMenu();
            BmpDataReadTest.IniHelper.WriteIniKey("System", "lang", m_CurrResType);

            if (UICulture != "en-US")
            {
                _exeUiTrans = false;
            }
        }
        /// <summary>
        /// Sets the context menu texts one by one from Glob's current strings.
        /// </summary>
        private void UpdateContextMenu()
        {
            this.addZoneToolStripMenuItem.Text = Glob.GetString("UI_AddZone");
            this.delCHToolStripMenuItem.Text = Glob.GetString("UI_Delete");
            this.copyCHToolStripMenuItem.Text = Glob.GetString("WM_Copy");
            this.pasteOneToolStripMenuItem.Text = Glob.GetString("WM_Paste");
            this.delUrgSystoolStripMenuItem1.Text = Glob.GetString("UI_Delete");
            this.renameZoneToolStripMenuItem.Text = Glob.GetString("UI_Rename");
            this.addCHToolStripMenuItem1.Text = Glob.GetString("UI_Add");
            this.addAnalogToolStripMenuItem.Text = Glob.GetString("GR_AnalogCH");
            this.addDigitToolStripMenuItem.Text = Glob.GetString("GR_DigitCH");
            this.delZoneToolStripMenuItem.Text = Glob.GetString("UI_Delete");
            this.AddUrgSysToolStripMenuItem.Text = Glob.GetString("UI_Add");
            this.addDigGrpListToolStripMenuItem.Text = Glob.GetString("UI_Add");
            this.AnaContactAddToolStripMenuItem.Text = Glob.GetString("UI_Add");
            this.AddAnaPrivateCall.Text = Glob.GetString("UI_PCall");
            this.AddAnaGroupCall.Text = Glob.GetString("UI_GCall");
            this.AddAnaAllCall.Text = Glob.GetString("UI_ACall");
            this.delContactMenuItem.Text = Glob.GetString("UI_Delete");
            this.addDtmfListToolStripMenuItem1.Text = Glob.GetString("UI_Add");
            this.addPttTempToolStripMenuItem1.Text = Glob.GetString("UI_Add");
            this.addScanListToolStripMenuItem1.Text = Glob.GetString("UI_Add");
            this.addDigContactToolStripMenuItem.Text = Glob.GetString("UI_Add");
            this.AddDigPcallPToolStripMenuItem.Text = Glob.GetString("UI_PCall");
            this.addDigGroupCallToolStripMenuItem.Text = Glob.GetString("UI_GCall");
            this.AddDigAllCallToolStripMenuItem.Text = Glob.GetString("UI_ACall");
            this.AddDigNoAddrToolStripMenuItem.Text = Glob.GetString("UI_NoAddrCall");
            this.addFullDplexVoiceToolStripMenuItem.Text = Glob.GetString("UI_DoublePlex") ;


        }

        /// <summary>
        /// Static read-only view of m_CurrResType.
        /// </summary>
        public static string UICulture
        {
            get { return m_CurrResType; }
        }

        #endregion

        private void tuneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TunePwr tp = new TunePwr();
            tp.ShowDialog(this);
        }

        /// <summary>
        /// Channel clipboard. A copy sets one of the two fields and clears the other, and both stay
        /// null until the first copy. The nullable fields hold copies of the structs, so later
        /// edits to the source channel do not reach them.
        /// </summary>
        SAnalogChannel? copyAnalogCH = null;
        SDigitalChannel? copyDigitCH = null;

        /// <summary>
        /// Copies the right-clicked channel's Tag. A Tag that is not analog is unboxed as digital.
        /// </summary>
        private void copyCHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_selEditNd.Tag is SAnalogChannel)
            {
                copyAnalogCH = (SAnalogChannel)m_selEditNd.Tag;
                copyDigitCH = null;
            }
            else
            {
                copyDigitCH = (SDigitalChannel)m_selEditNd.Tag;
                copyAnalogCH = null;
            }
        }

        private void pasteCHToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pastes the copied channel into the right-clicked zone as a new channel: it gets the next
        /// free number, an alias of "AnaCH" or "DigCH" plus that number, and every other setting
        /// from the copy. Example: an analog copy pasted into a zone whose next free number is 8
        /// becomes channel 8, named "AnaCH8". At Constant.MAX_CHANNEL channels, a message ends the
        /// call. With nothing copied, only the zone listeners are told.
        /// </summary>
        private void pasteOneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SZone selZn = (SZone)m_selEditZn.Tag;
            SZoneList zoneList = CurrRadio.ZoneList;
            SZone z = zoneList.GetZoneByNo(selZn.ZoneNo);
            int cnt = Glob.GetChannelCount(z);
            if (Constant.MAX_CHANNEL == cnt)
            {
                Glob.Print(Glob.GetString("WM_MaxChannelNum"));
                return;
            }

            if (copyAnalogCH != null)
            {
                SAnalogChannel ch = copyAnalogCH.Value;
                ch.ChannelNo = (byte)z.GetNextValidChannelNo();
                ch.ChannelAlias = "AnaCH" + ch.ChannelNo;
                selZn.AddChannel(BytesConverter.StructToBytes(ch));
                zoneList.SaveZone(selZn);
                TreeNode nd = new TreeNode(ch.ChannelAlias);
                nd.Name = selZn.ZoneNo + "nd3_CH_" + ch.ChannelNo;
                nd.Tag = ch;
                m_selEditCh = nd;
                nd.ImageKey = nd.SelectedImageKey = "analog.ico";
                m_selEditZn.Nodes.Add(nd);
                m_selEditZn.Expand();
                OpenWfm(typeof(WfmAnalog), ch);
            }
            else if (copyDigitCH != null)
            {
                SDigitalChannel ch = copyDigitCH.Value;
                ch.ChannelNo = (byte)z.GetNextValidChannelNo();
                ch.ChannelAlias = "DigCH" + ch.ChannelNo;
                selZn.AddChannel(BytesConverter.StructToBytes(ch));
                zoneList.SaveZone(selZn);
                TreeNode nd = new TreeNode(ch.ChannelAlias);
                nd.Name = selZn.ZoneNo + "nd3_CH_" + ch.ChannelNo;
                nd.Tag = ch;
                m_selEditCh = nd;
                nd.ImageKey = nd.SelectedImageKey = "digit.ico";
                m_selEditZn.Nodes.Add(nd);
                m_selEditZn.Expand();
                OpenWfm(typeof(WfmDigit), ch);
            }
            Glob.m_ZoneMnt.DoChange(selZn);
        }

        #region FreqRange Change

        /// <summary>
        /// Loads and shows the default radio of the band in Com_FreqIndex, as New does.
        /// </summary>
        public void FreqRangChange()
        {
            OpenNewClick(this, EventArgs.Empty);
        }

        #endregion
        #region lisenner button

        /// <summary>
        /// Adds a default channel to m_selEditZn for a caller outside this form: 1 adds an analog
        /// channel, 0 a digital one, and other values add nothing. It mirrors
        /// RghtmenuZnToolStripMenuItem_Click but opens no editor, leaving the new node in
        /// m_selEditCh.
        /// </summary>
        public void ButtonAddChClick(int sender)
        {
            SZone selZn = (SZone)m_selEditZn.Tag;
            if (sender == 1)
            {
                SZoneList zoneList = CurrRadio.ZoneList;
                SZone z = zoneList.GetZoneByNo(selZn.ZoneNo);
                int cnt = Glob.GetChannelCount(z);
                if (Constant.MAX_CHANNEL == cnt)
                {
                    Glob.Print(Glob.GetString("WM_MaxChannelNum"));
                    return;
                }
                SAnalogChannel mc = new SAnalogChannel((byte)z.GetNextValidChannelNo());
                mc.ChannelNo = (byte)z.GetNextValidChannelNo();
                selZn.AddChannel(BytesConverter.StructToBytes(mc));
                zoneList.SaveZone(selZn);
                TreeNode nd = new TreeNode(mc.ChannelAlias);
                nd.Name = z.ZoneNo + "nd3_CH_" + mc.ChannelNo;
                nd.Tag = mc;
                m_selEditCh = nd;
                nd.ImageKey = nd.SelectedImageKey = "analog.ico";
                m_selEditZn.Nodes.Add(nd);
                m_selEditZn.Expand();
            }
            else if (sender == 0)
            {
                SZoneList zoneList = CurrRadio.ZoneList;
                SZone z = zoneList.GetZoneByNo(selZn.ZoneNo);
                int cnt = Glob.GetChannelCount(z);
                if (Constant.MAX_CHANNEL == cnt)
                {
                    Glob.Print(Glob.GetString("WM_MaxChannelNum"));
                    return;
                }
                SDigitalChannel mc = new SDigitalChannel((byte)z.GetNextValidChannelNo());
                mc.ChannelNo = (byte)z.GetNextValidChannelNo();
                selZn.AddChannel(BytesConverter.StructToBytes(mc));
                zoneList.SaveZone(selZn);
                TreeNode nd = new TreeNode(mc.ChannelAlias);
                nd.Name = z.ZoneNo + "nd3_CH_" + mc.ChannelNo;
                nd.Tag = mc;
                m_selEditCh = nd;
                nd.ImageKey = nd.SelectedImageKey = "digit.ico";
                m_selEditZn.Nodes.Add(nd);
                m_selEditZn.Expand();
            }

            m_selEditZn.Tag = selZn;
            Glob.m_ZoneMnt.DoChange(selZn);
        }

        /// <summary>
        /// Deletes the channel in m_selEditCh, the clicked one, the same way
        /// delCHToolStripMenuItem_Click deletes the right-clicked one.
        /// </summary>
        public void ButtonDelChClick(object sender, EventArgs e)
        {
            SZone selZn = (SZone)m_selEditCh.Parent.Tag;
            if (m_selEditCh.Tag is SAnalogChannel)
            {
                CurrRadio = Glob.DelChannel(CurrRadio, ref selZn, ((SAnalogChannel)m_selEditCh.Tag).ChannelNo);
                Glob.m_AnalChaMnt.DoChange(m_selEditCh.Tag);
            }
            else
            {
                CurrRadio = Glob.DelChannel(CurrRadio, ref selZn, ((SDigitalChannel)m_selEditCh.Tag).ChannelNo);
                Glob.m_DiglChaMnt.DoChange(m_selEditCh.Tag);
            }
            TreeNode tn = m_selEditCh.Parent;
            tn.Nodes.Remove(m_selEditCh);
            tn.Tag = selZn;
            Glob.m_ZoneMnt.DoChange(selZn);
        }


        /// <summary>
        /// Looks up the channel node by its exact built name ("1nd3_CH_1" must not find
        /// "1nd3_CH_10"). The result is null if no node matches.
        /// </summary>
        public void SetSelectChannelNode(byte zoneNo, byte channelNo)
        {
            string name = GetCHNodeName(zoneNo, channelNo);
            // Find with true searches every level for a node whose Name is the whole key.
            TreeNode[] nd = treeMenu.Nodes.Find(name, true);
            this.m_selEditCh = nd.Length > 0 ? nd[0] : null;
        }

        /// <summary>
        /// Points m_selEditNd at the contact node for cNo. GetNode matches by substring and takes
        /// the first node in tree order, so "nd2_ContMan1" is also found inside names such as
        /// "nd2_ContMan12". The field becomes null when no node matches.
        /// </summary>
        public void SetSelectContactNode(byte cNo)
        {
            string name = GetContNodeName(cNo);
            TreeNode nd = GetNode(name);
            this.m_selEditNd = nd;
        }
        #endregion

        #region Import csv channel (narrow ,wide)

        /// <summary>
        /// Deletes every non-digit character: "Slot 2" gives "2", and text without digits gives an
        /// empty string.
        /// </summary>
        public string RemoveNotNumber(string text)
        {
            return System.Text.RegularExpressions.Regex.Replace(text, @"[^\d]*", "");
        }

        /// <summary>
        /// Imports ImMaxRow rows of CSV cells as new channels of the zone in m_selEditZn. Each
        /// row's type text picks analog or digital. chtype keeps its value between rows, so a row
        /// with other type text is read as the type of the row before it, and rows before the first
        /// recognized one add nothing. Each channel takes the next free number, and its cells are
        /// mapped to settings. Its bytes go into the Tag's zone copy, SaveZone stores that copy,
        /// and a node is added.
        /// </summary>
        public void ImportAddChannel(string[,] ImpData, int ImMaxRow)
        {
            SZone selZn = (SZone)m_selEditZn.Tag;
            string rData; //Import Data 

            byte AdData;
            int chtype = 0;//1 is analog 2 is digital

            for (int i = 0; i < ImMaxRow; i++)
            {
                rData = ImpData[i, col_attr];
                switch (rData)
                {
                    // Type texts are matched exactly, in English or Chinese; anything else leaves
                    // chtype as it was.
                    case "Analog Channel":
                    case "模拟信道":
                        chtype = 1;
                        break;
                    case "Digit Channel":
                    case "数字信道":
                        chtype = 2;
                        break;
                }
                if (chtype == 1)
                {
                    SZoneList zoneList = CurrRadio.ZoneList;
                    SZone z = zoneList.GetZoneByNo(selZn.ZoneNo);
                    int cnt = Glob.GetChannelCount(z);
                    // The import stops at the first row that would go past 16 channels. Rows added
                    // before that stay and are shown.
                    if (Constant.MAX_CHANNEL == cnt)
                    {
                        Glob.Print(Glob.GetString("WM_MaxChannelNum"));
                        break;
                    }
                    SAnalogChannel mc = new SAnalogChannel((byte)z.GetNextValidChannelNo());
                    mc.ChannelNo = (byte)z.GetNextValidChannelNo();
                    mc.ChannelAlias = ImpData[i, col_name];
                    double freq = 0;
                    // TryParse sets freq to 0 when a cell does not parse. The TX parse reuses the
                    // same variable.
                    double.TryParse(ImpData[i, col_rxfreq], out freq);
                    mc.RxFreq = BitConverter.GetBytes(freq);
                    double.TryParse(ImpData[i, col_txfreq], out freq);
                    mc.TxFreq = BitConverter.GetBytes(freq);
                    rData = ImpData[i, col_accesspolitics];
                    // Access policy texts map to 1, 2 and 3; unknown text gives 1.
                    switch (rData)
                    {
                        case "impolite":
                        case "始终":
                            AdData = 1;
                            break;
                        case "polite to pl":
                        case "亚音匹配时":
                            AdData = 2;
                            break;
                        case "polite to all":
                        case "信道空闲时":
                            AdData = 3;
                            break;
                        default:
                            AdData = 1;
                            break;
                    }
                    mc.SetAnalogOtherProp(EmAnalogOtherProp.Polite, AdData);
                    rData = ImpData[i, col_band];
                    // Bandwidth "12.5KHz" gives 0 and "25KHz" gives 1; anything else gives 0.
                    switch (rData)
                    {
                        case "12.5KHz":
                            AdData = 0;
                            break;
                        case "25KHz":
                            AdData = 1;
                            break;
                        default:
                            AdData = 0;
                            break;
                    }
                    mc.SetAnalogOtherProp(EmAnalogOtherProp.Wide, AdData);
                    rData = ImpData[i, col_power];
                    switch (rData)
                    {

                        case "Low":
                        case "低":
                            AdData = 0;
                            break;
                        case "High":
                        case "高":
                            AdData = 1;
                            break;
                        default:
                            AdData = 0;
                            break;
                    }
                    mc.SetAnalogOtherProp(EmAnalogOtherProp.TransmitPowerSwitch, AdData);

                    rData = ImpData[i, col_txsql];
                    // Squelch types: carrier 0, CTCSS 1, CDCSS 2, inverted CDCSS 4; unknown text
                    // gives 0. The RX mapping below is the same.
                    switch (rData)
                    {
                        case "载波":
                        case "Carrier":
                            AdData = 0;
                            break;
                        case "亚音频":
                        case "CTCSS":
                            AdData = 1;
                            break;
                        case "亚音数码":
                        case "CDCSS":
                            AdData = 2;
                            break;
                        case "反向亚音数码":
                        case "CDCSS Revert":
                            AdData = 4;
                            break;
                        default:
                            AdData = 0;
                            break;
                    }
                    mc.SetAnalogOtherProp(EmAnalogOtherProp.TxPLDplType, AdData);

                    rData = ImpData[i, col_rxsql];
                    switch (rData)
                    {
                        case "载波":
                        case "Carrier":
                            AdData = 0;
                            break;
                        case "亚音频":
                        case "CTCSS":
                            AdData = 1;
                            break;
                        case "亚音数码":
                        case "CDCSS":
                            AdData = 2;
                            break;
                        case "反向亚音数码":
                        case "CDCSS Revert":
                            AdData = 4;
                            break;
                        default:
                            AdData = 0;
                            break;
                    }
                    mc.SetSQLAlarm(EmAnalogSQLAndAlarm.RxSQLType, AdData);

                    rData = ImpData[i, col_alarm];
                    // ON gives 1, and OFF or unknown text gives 0; the next two columns use the
                    // same mapping.
                    switch (rData)
                    {
                        case "OFF":
                        case "关闭":
                            AdData = 0;
                            break;
                        case "ON":
                        case "开启":
                            AdData = 1;
                            break;
                        default:
                            AdData = 0;
                            break;
                    }
                    mc.SetSQLAlarm(EmAnalogSQLAndAlarm.DcdcAlarm, AdData);

                    rData = ImpData[i, col_alarmconfirm];
                    switch (rData)
                    {
                        case "OFF":
                        case "关闭":
                            AdData = 0;
                            break;
                        case "ON":
                        case "开启":
                            AdData = 1;
                            break;
                        default:
                            AdData = 0;
                            break;
                    }

                    mc.SetSQLAlarm(EmAnalogSQLAndAlarm.ConfirmTone, AdData);
                    rData = ImpData[i, col_alarmcall];
                    switch (rData)
                    {
                        case "OFF":
                        case "关闭":
                            AdData = 0;
                            break;
                        case "ON":
                        case "开启":
                            AdData = 1;
                            break;
                        default:
                            AdData = 0;
                            break;
                    }

                    mc.SetSQLAlarm(EmAnalogSQLAndAlarm.CallAlarmOnOff, AdData);
                    byte rxTone, txTone;
                    int SqlType;
                    // The tone type is read back from the channel, so the squelch column set above
                    // decides which tone column is used. CTCSS reads col_rxctc, the two CDCSS
                    // types read col_rxdcs, and other types leave the tone at 0.
                    SqlType = mc.GetSQLAlarm(EmAnalogSQLAndAlarm.RxSQLType);
                    switch (SqlType)
                    {
                        case 1:
                            rData = ImpData[i, col_rxctc];//rx
                            // The cell text is looked up in the "CTCSSCode" list of Glob.Comb, and
                            // the value is parsed as a byte; a value that does not parse gives 0.
                            byte.TryParse(Glob.Comb.GetComboxItemValue("CTCSSCode", rData), out rxTone);
                            mc.RxPLDpl = rxTone;
                            break;
                        case 2:
                        case 4:
                            rData = ImpData[i, col_rxdcs];//rx
                            byte.TryParse(Glob.Comb.GetComboxItemValue("CDCSSCode", rData), out rxTone);
                            mc.RxPLDpl = rxTone;
                            break;
                        default:
                            mc.RxPLDpl = 0;
                            break;
                    }
                    // The TX tone follows the TX squelch type in the same way.
                    SqlType = mc.GetAnalogOtherProp(EmAnalogOtherProp.TxPLDplType);//tx
                    switch (SqlType)
                    {
                        case 1:
                            rData = ImpData[i, col_txctc];//tx
                            byte.TryParse(Glob.Comb.GetComboxItemValue("CTCSSCode", rData), out txTone);
                            mc.TxPLDpl = txTone;
                            break;
                        case 2:
                        case 4:
                            rData = ImpData[i, col_txdcs];//tx
                            byte.TryParse(Glob.Comb.GetComboxItemValue("CDCSSCode", rData), out txTone);
                            mc.TxPLDpl = txTone;
                            break;
                        default:
                            mc.TxPLDpl = 0;
                            break;
                    }

                    // Each row is saved to the zone list right away, so the rows before a capacity
                    // stop stay stored.
                    selZn.AddChannel(BytesConverter.StructToBytes(mc));
                    zoneList.SaveZone(selZn);
                    TreeNode nd = new TreeNode(mc.ChannelAlias);
                    nd.Name = z.ZoneNo + "nd3_CH_" + mc.ChannelNo;
                    nd.Tag = mc;
                    m_selEditCh = nd;
                    nd.ImageKey = nd.SelectedImageKey = "analog.ico";
                    m_selEditZn.Nodes.Add(nd);
                    m_selEditZn.Expand();
                }
                else if (chtype == 2)
                {
                    SZoneList zoneList = CurrRadio.ZoneList;
                    SZone z = zoneList.GetZoneByNo(selZn.ZoneNo);
                    int cnt = Glob.GetChannelCount(z);
                    if (Constant.MAX_CHANNEL == cnt)
                    {
                        Glob.Print(Glob.GetString("WM_MaxChannelNum"));
                        break;
                    }
                    SDigitalChannel mc = new SDigitalChannel((byte)z.GetNextValidChannelNo());
                    mc.ChannelNo = (byte)z.GetNextValidChannelNo();
                    mc.ChannelAlias = ImpData[i, col_name];
                    double freq = 0;
                    double.TryParse(ImpData[i, col_rxfreq], out freq);
                    mc.RxFreq = BitConverter.GetBytes(freq);
                    double.TryParse(ImpData[i, col_txfreq], out freq);
                    mc.TxFreq = BitConverter.GetBytes(freq);

                    rData = ImpData[i, col_accesspolitics];
                    switch (rData)
                    {
                        case "impolite":
                        case "始终":
                            AdData = 1;
                            break;
                        case "polite to pl":
                        case "亚音匹配时":
                            AdData = 2;
                            break;
                        case "polite to all":
                        case "信道空闲时":
                            AdData = 3;
                            break;
                        default:
                            AdData = 1;
                            break;
                    }
                    mc.SetAnalogOtherProp(EmDigOtherProp.Polite, AdData);
                    rData = ImpData[i, col_power];
                    switch (rData)
                    {

                        case "Low":
                        case "低":
                            AdData = 0;
                            break;
                        case "High":
                        case "高":
                            AdData = 1;
                            break;
                        default:
                            AdData = 0;
                            break;
                    }
                    mc.SetAnalogOtherProp(EmDigOtherProp.TransmitPowerSwitch, AdData);
                    rData = ImpData[i, col_cc];
                    // The col_cc cell is parsed as a byte; it gives 0 when it does not parse.
                    byte.TryParse(rData, out AdData);
                    mc.SetScanCCode(EmScanCCode.scCtIndex, AdData);
                    rData = ImpData[i, col_slot];
                    rData = RemoveNotNumber(rData);
                    // Only a slot cell whose digits are exactly "2" sets mode 1; "1", "Slot 1" or
                    // an empty cell give 0.
                    if (rData == "2") { rData = "1"; } else { rData = "0"; }
                    byte.TryParse(rData, out AdData);
                    mc.SetScanCCode(EmScanCCode.scMode, AdData);
                    //Contact 
                    rData = ImpData[i, col_contact];
                    // The contact is found by name among CttIndex 1 up to the highest index in
                    // use, and the first match wins. With no match, DefContact keeps its default.
                    int ContactCount = CurrRadio.GetMaxContactCttIndex();
                    for (int j = 1; j < ContactCount + 1; j++)
                    {
                        if (CurrRadio.GetContactName(j) == rData)
                        {
                            mc.DefContact = (byte)j;
                            break;
                        }
                    }
                    rData = ImpData[i, col_glist];
                    // The digits of the group list cell give the GCallIndex: "GroupList3" gives 3,
                    // and a cell without digits gives 0.
                    rData = RemoveNotNumber(rData);
                    byte.TryParse(rData, out AdData);
                    mc.SetGCallAlarm(EmDigGCallAndAlarm.GCallIndex, AdData);
                    rData = ImpData[i, col_alarm];
                    switch (rData)
                    {
                        case "OFF":
                        case "关闭":
                            AdData = 0;
                            break;
                        case "ON":
                        case "开启":
                            AdData = 1;
                            break;
                        default:
                            AdData = 0;
                            break;
                    }
                    mc.SetGCallAlarm(EmDigGCallAndAlarm.GrpCallAlarm, AdData);
                    rData = ImpData[i, col_alarmconfirm];
                    switch (rData)
                    {
                        case "OFF":
                        case "关闭":
                            AdData = 0;
                            break;
                        case "ON":
                        case "开启":
                            AdData = 1;
                            break;
                        default:
                            AdData = 0;
                            break;
                    }
                    // The col_alarmconfirm cell, ON or OFF, sets UrgencySys for digital rows.
                    mc.UrgencySys = AdData;
                    selZn.AddChannel(BytesConverter.StructToBytes(mc));
                    zoneList.SaveZone(selZn);
                    TreeNode nd = new TreeNode(mc.ChannelAlias);
                    nd.Name = z.ZoneNo + "nd3_CH_" + mc.ChannelNo;
                    nd.Tag = mc;
                    m_selEditCh = nd;
                    nd.ImageKey = nd.SelectedImageKey = "digit.ico";
                    m_selEditZn.Nodes.Add(nd);
                    m_selEditZn.Expand();
                }

            }
            // The Tag takes the zone copy that collected every imported row, and zone listeners
            // are told once.
            m_selEditZn.Tag = selZn;
            Glob.m_ZoneMnt.DoChange(selZn);
        }
        #endregion
    }
}
