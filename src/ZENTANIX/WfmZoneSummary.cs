/*
 * Shows the channels of one zone as a read-only grid of 23 columns, one row per channel, and
 * passes add, delete, clear and open actions on to the main form through Glob.StartForm. SetZone
 * decodes each channel's bytes as an analog or a digital struct and turns their fields into
 * display text. It runs again when the zone monitor reports a zone, or after InitializeGrid
 * rebuilds the columns for a new language. Export writes the grid's cell texts, not the raw
 * channel bytes, to .csv or .xlsx under a header from GetGridTitle. Import reads either format
 * back by column position into ImportData, deletes the zone's channels and hands the rows to the
 * main form; m_zn is the shared state that all of these read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Windows.GridCtrl;
using ZENTANIX.Dal;
using ZENTANIX.Pol;
using ZENTANIX.Pol.Internal;
using System.Data.OleDb;
using JCommon;
using System.IO;

namespace ZENTANIX
{
    public partial class WfmZoneSummary : Form
    {
        /// <summary>
        /// Replaced by each InitializeGrid call. Its rows are filled only by SetZone and are read
        /// back cell by cell by both exports, so an exported file holds exactly the texts the grid
        /// shows.
        /// </summary>
        private GridParam m_Grid;
        /// <summary>
        /// The zone whose channels are shown. SetZone sets it, and a radio change replaces it with
        /// an empty SZone. The add, delete, clear and double-click handlers act only while its
        /// ZoneName is not empty.
        /// </summary>
        private SZone m_zn;
        /// <summary>
        /// Filled by GetGridTitle just before each export with the 23 header texts in the current
        /// language, in grid column order.
        /// </summary>
        public List<string> GridTitleText = new List<string>();
        /// <summary>
        /// 23 is the number of grid columns built in InitializeGrid and written by the export.
        /// Import makes one row for each data row of its file and fills row r, column c by
        /// position, so a changed column count must change here as well.
        /// </summary>
        public string[,] ImportData = new string[Constant.MAX_CHANNEL, 23];//目前所有参数23个，假如不超过16个通道
        /// <summary>
        /// Row last double-clicked; SetZone makes it the current row again after refilling, so a
        /// refresh keeps the user's place. It starts at 0.
        /// </summary>
        private int currSel = 0;
        /// <summary>
        /// Channel index being deleted: taken from the grid's current row in button_DeleteCh_Click
        /// and from the loop counter in button_ClearCh_Click.
        /// </summary>
        private int currRowIndex = 0;
        /// <summary>
        /// Data rows read by the last import; a value of 0 ends the import with a message.
        /// </summary>
        int ImportMaxRow = 0;

        /// <summary>
        /// InitializeGrid must follow InitializeComponent, because it fills pl1 and
        /// comboBox_ChAttr, which InitializeComponent creates. The three handlers tie radio
        /// changes, zone selection and language changes to this form.
        /// </summary>
        public WfmZoneSummary()
        {
            InitializeComponent();
            InitializeGrid();
            ViewMng.GetInstance().ViewElementChanged += new EventHandler<ViewElementChangedEventArgs>(WfmZoneSummary_ViewElementChanged);
            Glob.m_ZoneMnt.ViewElementChanged += new EventHandler<ViewElementChangedEventArgs>(m_ZoneMnt_ViewElementChanged);
            Glob.m_LangMnt.ViewElementChanged += new EventHandler<ViewElementChangedEventArgs>(m_LangMnt_ViewElementChanged);
        }

        /// <summary>
        /// SetLang reapplies the form's resources in the new language. The grid is then rebuilt so
        /// its headers use the new strings, and SetZone refills it because the rebuilt grid starts
        /// empty.
        /// </summary>
        void m_LangMnt_ViewElementChanged(object sender, ViewElementChangedEventArgs e)
        {
            ChangLanguage.SetLang(e.Element.ToString(), this, typeof(WfmZoneSummary));
            InitializeGrid();
            SetZone(m_zn);
        }

        /// <summary>
        /// The event element is cast to SZone before SetZone runs, so an element of another type
        /// throws here, outside SetZone's try block.
        /// </summary>
        void m_ZoneMnt_ViewElementChanged(object sender, ViewElementChangedEventArgs e)
        {
            SZone z = (SZone)e.Element;
            SetZone(z);
        }

        /// <summary>
        /// Clears pl1 first, so repeated calls replace the grid rather than stack a second one. The
        /// column order built here is the contract for SetZone's AddRow arguments, for both exports
        /// and for import: index n must mean the same field in each.
        /// </summary>
        private void InitializeGrid()
        {
            // Refills the attribute combo from the "cmbChAttr" list in the current language; its
            // selected index is what button_AddCh_Click hands to the main form.
            ComboBox[] cmbArray = new ComboBox[] { comboBox_ChAttr };
            Glob.UpdateCombobox(cmbArray, new string[] { "cmbChAttr" });

            pl1.Controls.Clear();
            DataShownGridColumn title_No = new DataShownGridColumn("No", Glob.GetString("GR_CHNumber"));
            DataShownGridColumn title_CHName = new DataShownGridColumn("ID", Glob.GetString("GR_CHName"));
            DataShownGridColumn title_Type = new DataShownGridColumn { Name = "Type", Text = Glob.GetString("GR_CHType"), Editable = false };
            DataShownGridColumn title_bandWidth = new DataShownGridColumn { Name = "Bandwidth", Text = Glob.GetString("GR_BandWidth"), Editable = false };
            DataShownGridColumn title_ctcss = new DataShownGridColumn { Name = "CCode", Text = Glob.GetString("GR_CCode"), Editable = false };
            DataShownGridColumn title_dpl = new DataShownGridColumn { Name = "ZJSlot", Text = Glob.GetString("GR_ZJSlot"), Editable = false };
            DataShownGridColumn title_RX = new DataShownGridColumn { Name = "RXFreq", Text = Glob.GetString("GR_RXFreq"), Editable = false };
            DataShownGridColumn title_RX_SQL = new DataShownGridColumn { Name = "RXSQL", Text = Glob.GetString("GR_SQL"), Editable = false };
            DataShownGridColumn title_Group = new DataShownGridColumn { Name = "GroupList", Text = Glob.GetString("GR_GroupList"), Editable = false };
            DataShownGridColumn title_Alarm = new DataShownGridColumn { Name = "IsAlarm", Text = Glob.GetString("GR_IsAlarm"), Editable = false };
            DataShownGridColumn title_AlarmRegister = new DataShownGridColumn { Name = "AlarmAck", Text = Glob.GetString("GR_AlarmACK"), Editable = false };
            DataShownGridColumn title_UrgCall = new DataShownGridColumn { Name = "UrgCall", Text = Glob.GetString("GR_UrgCall"), Editable = false };
            DataShownGridColumn title_TX = new DataShownGridColumn { Name = "TXFreq", Text = Glob.GetString("GR_TxFreq"), Editable = false };
            DataShownGridColumn title_TX_SQL = new DataShownGridColumn { Name = "TXSQL", Text = Glob.GetString("GR_TxSQL"), Editable = false };
            DataShownGridColumn title_Contact = new DataShownGridColumn { Name = "CallContact", Text = Glob.GetString("GR_Contact"), Editable = false };
            DataShownGridColumn title_UrgSys = new DataShownGridColumn { Name = "UrgSys", Text = Glob.GetString("GR_UrgSys"), Editable = false };
            DataShownGridColumn title_Power = new DataShownGridColumn { Name = "power", Text = Glob.GetString("GR_Power"), Editable = false };
            DataShownGridColumn title_AccessWay = new DataShownGridColumn { Name = "AccessWay", Text = Glob.GetString("GR_AccessWay"), Editable = false };
            DataShownGridColumn title_PCall = new DataShownGridColumn { Name = "PCallType", Text = Glob.GetString("GR_PCallType"), Editable = false };
            DataShownGridColumn Title_RXCTCSS = new DataShownGridColumn { Name = "RXCTCSS", Text = Glob.GetString("GR_RXCTCSS"), Editable = false };
            DataShownGridColumn Title_RXCDCSS = new DataShownGridColumn { Name = "RXCDCSS", Text = Glob.GetString("GR_RXCDCSS"), Editable = false };
            DataShownGridColumn Title_TXCTCSS = new DataShownGridColumn { Name = "RXCTCSS", Text = Glob.GetString("GR_TXCTCSS"), Editable = false };
            DataShownGridColumn Title_TXCDCSS = new DataShownGridColumn { Name = "RXCDCSS", Text = Glob.GetString("GR_TXCDCSS"), Editable = false };
            // The 23 columns in order; indexes 19 to 22 hold the receive CTCSS, receive CDCSS,
            // transmit CTCSS and transmit CDCSS code texts.
            m_Grid = new GridParam(pl1,
                title_No,//0
                title_CHName,//1
                title_Type,//2
                title_bandWidth,//3
                title_ctcss,//4
                title_dpl,//5
                title_RX,//6
                title_RX_SQL,//7
                title_Group,//8
                title_Alarm,//9
                title_AlarmRegister,//10
                title_UrgCall,//11
                title_TX,//12
                title_TX_SQL,//13
                title_Contact,//14
                title_UrgSys,//15
                title_Power,//16
                title_AccessWay,//17
                title_PCall,//18
                Title_RXCTCSS,
                Title_RXCDCSS,
                Title_TXCTCSS,
                Title_TXCDCSS);
            // ConstructGrid builds the grid from these columns. The settings after it allow only
            // one selected row and cap the grid at MAX_CHANNEL rows.
            m_Grid.ConstructGrid();
            m_Grid.AllowMultiSelect = false;
            m_Grid.MaxRowsCount = Constant.MAX_CHANNEL;
            m_Grid.SelectMode = DataGridViewSelectionMode.RowHeaderSelect;
            m_Grid.ColumnPerCharWidth = 8;
            // Attached to the new grid on each rebuild, since the old grid and its handler are
            // discarded with pl1's controls.
            m_Grid.CellDoubleClicked += new EventHandler<GridParamCellEventArgs>(m_Grid_CellDoubleClicked);
            // Every rebuild starts with the first attribute selected, so an add right after a
            // language change uses index 0.
            comboBox_ChAttr.SelectedIndex = 0;
        }

        /// <summary>
        /// Clears the grid before the try block, so a zone with no channels shows only its name.
        /// Row r is built from m_zn.Channels[r] and shows the number r + 1.
        /// m_Grid_CellDoubleClicked and button_DeleteCh_Click rely on this mapping when they index
        /// Channels by grid row. A decoding or lookup exception is printed, and the rows added
        /// before it stay.
        /// </summary>
        public void SetZone(SZone zn)
        {
            m_zn = zn;
            m_Grid.Clear();
            try
            {
                txtZoneName.Text = m_zn.ZoneName;
                if (m_zn.Channels == null)
                {
                    return;
                }
                // The loop covers the count from GetChannelCount, but it can stop sooner at an
                // empty slot, as below.
                int iChCount = Glob.GetChannelCount(m_zn);
                for (int iCh = 0; iCh < iChCount; ++iCh)
                {
                    // Any type other than Analog falls through to the digital decoding after this
                    // block.
                    ChannelType emChType = m_zn.Channels[iCh].GetChannelType();
                    if (emChType == ChannelType.Analog)//模拟通道
                    {
                        SAnalogChannel sAnaCh = (SAnalogChannel)BytesConverter.BytesToStuct(m_zn.Channels[iCh].ChanDatas, typeof(SAnalogChannel));
                        // A ChannelNo of 0 or above MAX_CHANNEL marks an empty slot. break, not
                        // continue, ends the listing, so no channel after the first empty slot
                        // appears in the grid.
                        if (sAnaCh.ChannelNo == 0 || sAnaCh.ChannelNo > Constant.MAX_CHANNEL)//大于16则为空通道
                        {
                            break;
                        }
                        // The RX squelch mode chooses the receive code column: 1 shows RxPLDpl as
                        // a CTCSS code in column 19, above 1 shows it as a CDCSS code in column
                        // 20, and 0 leaves both at "-". A mode of 2, for example, gives "-" in
                        // column 19 and the CDCSS text in column 20. IsShowTx picks between
                        // columns 21 and 22 for TxPLDpl the same way.
                        byte byRXCTCSS = sAnaCh.GetSQLAlarm(EmAnalogSQLAndAlarm.RxSQLMode);
                        byte byTXCTCSS = sAnaCh.GetAnalogOtherProp(EmAnalogOtherProp.IsShowTx);
                        // Arguments follow grid columns 0 to 22, with "-" where a column has no
                        // analog meaning. Frequencies pass through Channel.ConvertFreq and show
                        // five decimals. Coded fields show the item text that Glob.Comb finds in
                        // the named list for the stored value.
                        m_Grid.AddRow(new Param { ParamName = "No", ParamValue = (iCh + 1).ToString(), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = sAnaCh.ChannelAlias, EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "Msg", ParamValue = Glob.GetString("GR_AnalogCH"), EditType = CtrlStyle.TextBox, ReadOnly = true, MaxLength = 20 },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("BandWidth", sAnaCh.GetAnalogOtherProp(EmAnalogOtherProp.BandWidth).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Channel.ConvertFreq(sAnaCh.RxFreq).ToString("f5"), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("RXSqlMode", sAnaCh.GetSQLAlarm(EmAnalogSQLAndAlarm.RxSQLMode).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("EmergencySlientMode", sAnaCh.GetSQLAlarm(EmAnalogSQLAndAlarm.TxDelayMode).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("EmergencySlientMode", sAnaCh.GetSQLAlarm(EmAnalogSQLAndAlarm.RxLossMode).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("EmergencySlientMode", sAnaCh.GetSQLAlarm(EmAnalogSQLAndAlarm.RxAlarmMode).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Channel.ConvertFreq(sAnaCh.TxFreq).ToString("f5"), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("RXSqlMode", sAnaCh.GetAnalogOtherProp(EmAnalogOtherProp.IsShowTx).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("TPower", sAnaCh.GetAnalogOtherProp(EmAnalogOtherProp.Power).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("AnaAccessWay", sAnaCh.GetAnalogOtherProp(EmAnalogOtherProp.AccessKeyMode).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = (byRXCTCSS == 1) ? Glob.Comb.GetComboxItemText("CTCSSCode", sAnaCh.RxPLDpl.ToString()) : "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = (byRXCTCSS > 1) ? Glob.Comb.GetComboxItemText("CDCSSCode", sAnaCh.RxPLDpl.ToString()) : "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = (byTXCTCSS == 1) ? Glob.Comb.GetComboxItemText("CTCSSCode", sAnaCh.TxPLDpl.ToString()) : "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = (byTXCTCSS > 1) ? Glob.Comb.GetComboxItemText("CDCSSCode", sAnaCh.TxPLDpl.ToString()) : "-", EditType = CtrlStyle.TextBox, ReadOnly = true }
                                       );
                        // Skips the digital decoding below, which would otherwise read the same
                        // bytes a second time as another struct.
                        continue;
                    }
                    // Reached only for non-analog channels, whose bytes are read as an
                    // SDigitalChannel.
                    SDigitalChannel sDigCh = (SDigitalChannel)BytesConverter.BytesToStuct(m_zn.Channels[iCh].ChanDatas, typeof(SDigitalChannel));
                    if (sDigCh.ChannelNo == 0 || sDigCh.ChannelNo > Constant.MAX_CHANNEL)//大于16，为空通道
                    {
                        break;
                    }
                    // Digital rows leave the bandwidth column and the four code columns at "-".
                    // Column 4 shows the raw scan code index as a number. The group list name is
                    // looked up at GCallIndex minus 1, so a stored 3 asks GetGroupName for 2.
                    // Contact and urgency system names come from MainFrm.CurrRadio.
                    m_Grid.AddRow(new Param { ParamName = "No", ParamValue = (iCh + 1).ToString(), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = sDigCh.ChannelAlias, EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "Msg", ParamValue = Glob.GetString("GR_DigitCH"), EditType = CtrlStyle.TextBox, ReadOnly = true, MaxLength = 20 },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = sDigCh.GetScanCCode(EmScanCCode.Index).ToString(), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("DigZJSlot", sDigCh.GetScanCCode(EmScanCCode.Scanning).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Channel.ConvertFreq(sDigCh.RxFreq).ToString("f5"), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.GetGroupName(sDigCh.GetSQLAlarm(EmDigGCallAndAlarm.GCallIndex) - 1), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("EmergencySlientMode", sDigCh.GetSQLAlarm(EmDigGCallAndAlarm.RxAlarmMode).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Channel.ConvertFreq(sDigCh.TxFreq).ToString("f5"), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = MainFrm.CurrRadio.GetContactName(sDigCh.DefContact), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = MainFrm.CurrRadio.GetUrgAlarmSysName(sDigCh.UrgencySys), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("TPower", sDigCh.GetAnalogOtherProp(EmDigOtherProp.Power).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("AccessWay", sDigCh.GetAnalogOtherProp(EmDigOtherProp.AccessKeyMode).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = Glob.Comb.GetComboxItemText("PCallWay", sDigCh.GetAnalogOtherProp(EmDigOtherProp.OPenMsgType).ToString()), EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true },
                                        new Param { ParamName = "ID", ParamValue = "-", EditType = CtrlStyle.TextBox, ReadOnly = true }
                                        );

                }
                // Puts the user back on the row last double-clicked.
                m_Grid.CurrentRowIndex = currSel;
            }
            catch (Exception exp)
            {
                // Printing rather than rethrowing keeps the form open with whatever rows were
                // added before the failure.
                Glob.Print(exp.Message);
            }
        }

        private void WfmZoneSummary_ViewElementChanged(object sender, ViewElementChangedEventArgs e)
        {
            // A radio loaded or read replaces the one whose zone is shown. The user opens the
            // summary again from the tree.
            m_zn = new SZone();
            Hide();
        }

        /// <summary>
        /// The grid row index is used directly as an index into m_zn.Channels, which holds because
        /// SetZone adds rows in channel order from 0. The tree node is selected first, and then the
        /// analog or digital editor opens with the decoded struct.
        /// </summary>
        private void m_Grid_CellDoubleClicked(object sender, GridParamCellEventArgs e)
        {
            if (!string.IsNullOrEmpty(m_zn.ZoneName))
            {
                if (m_zn.Channels == null || m_zn.Channels.Length < e.GridCell.RowIndex)
                {
                    return;
                }
                // Stored so the next SetZone returns to this row.
                currSel = e.GridCell.RowIndex;
                ChannelType emChType = m_zn.Channels[e.GridCell.RowIndex].GetChannelType();
                if (emChType == ChannelType.Analog)
                {
                    SAnalogChannel sAnaChInfo = Glob.ConvertToAnaChannel(m_zn.Channels[e.GridCell.RowIndex].ChanDatas);
                    Glob.StartForm.SetSelectChannelNode(m_zn.ZoneNo, sAnaChInfo.ChannelNo);
                    Glob.StartForm.OpenWfm(typeof(WfmAnalog), sAnaChInfo);
                    return;
                }

                SDigitalChannel sDigChInfo = Glob.ConvertToDigChannel(m_zn.Channels[e.GridCell.RowIndex].ChanDatas);
                Glob.StartForm.SetSelectChannelNode(m_zn.ZoneNo, sDigChInfo.ChannelNo);
                Glob.StartForm.OpenWfm(typeof(WfmDigit), sDigChInfo);
            }
        }
        //添加通道
        private void button_AddCh_Click(object sender, EventArgs e)
        {
            // Refuses once the zone already holds MAX_CHANNEL channels. Otherwise the main form
            // adds the channel, using the attribute index chosen in the combo.
            if (!string.IsNullOrEmpty(m_zn.ZoneName))
            {
                int channelCount = Glob.GetChannelCount(m_zn);
                if (channelCount >= Constant.MAX_CHANNEL)
                {
                    Glob.Print(Glob.GetString("WM_MaxChannelNum"));
                    return;
                }

                Glob.StartForm.ButtonAddChClick(comboBox_ChAttr.SelectedIndex);
            }
        }

        /// <summary>
        /// Deletes the channel in the grid's current row. Its tree node is selected first, and
        /// ButtonDelChClick gets no channel of its own, only this click's sender and arguments.
        /// That makes the selection what ties the delete to this row, so the two calls must stay in
        /// this order.
        /// </summary>
        private void button_DeleteCh_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_zn.ZoneName))
            {
                int channelCount = Glob.GetChannelCount(m_zn);
                if (m_zn.Channels == null || channelCount == 0)
                {
                    return;
                }
                // The current grid row serves as the channel index, by the row-to-channel mapping
                // that SetZone builds.
                currRowIndex = m_Grid.CurrentRowIndex;
                ChannelType emChType = m_zn.Channels[currRowIndex].GetChannelType();
                if (emChType == ChannelType.Analog)
                {
                    SAnalogChannel sAnaChInfo = Glob.ConvertToAnaChannel(m_zn.Channels[currRowIndex].ChanDatas);
                    Glob.StartForm.SetSelectChannelNode(m_zn.ZoneNo, sAnaChInfo.ChannelNo);
                }
                else
                {
                    SDigitalChannel sDigChInfo = Glob.ConvertToDigChannel(m_zn.Channels[currRowIndex].ChanDatas);
                    Glob.StartForm.SetSelectChannelNode(m_zn.ZoneNo, sDigChInfo.ChannelNo);
                }
                Glob.StartForm.ButtonDelChClick(sender, e);
            }
        }

        /// <summary>
        /// Deletes every channel in turn with the same select-then-delete step as
        /// button_DeleteCh_Click. It covers indexes 0 up to the count taken before the loop. Import
        /// calls it as well, so imported rows replace the zone's channels instead of joining them.
        /// </summary>
        private void button_ClearCh_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_zn.ZoneName))
            {
                SZone zn = m_zn;
                int channelCount = Glob.GetChannelCount(zn);
                if (zn.Channels == null || channelCount == 0)
                {
                    return;
                }
                // The bound is the count read before any delete, not a fresh count on each pass.
                for (int i = 0; i < channelCount; i++)
                {
                    currRowIndex = i;
                    ChannelType emChType = zn.Channels[currRowIndex].GetChannelType();
                    if (emChType == ChannelType.Analog)
                    {
                        SAnalogChannel sAnaChInfo = Glob.ConvertToAnaChannel(zn.Channels[currRowIndex].ChanDatas);
                        Glob.StartForm.SetSelectChannelNode(zn.ZoneNo, sAnaChInfo.ChannelNo);
                    }
                    else
                    {
                        SDigitalChannel sDigChInfo = Glob.ConvertToDigChannel(zn.Channels[currRowIndex].ChanDatas);
                        Glob.StartForm.SetSelectChannelNode(zn.ZoneNo, sDigChInfo.ChannelNo);
                    }
                    Glob.StartForm.ButtonDelChClick(sender, e);
                }
            }
        }
        //导出excel文件
        private void button_ExportCh_Click(object sender, EventArgs e)
        {
            // Offers a file name built from the current time with "/" and ":" replaced by "_", so
            // a time part such as 10:20:30 becomes 10_20_30.
            string fromfile = "";
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Export File To Excel";
            saveFileDialog.Filter = "Excel file (*.csv)|*.csv|Excel file (*.xlsx)|*.xlsx";
            saveFileDialog.FileName = "ZoneInfo_" + DateTime.Now.ToString().Replace("/", "_").Replace(":", "_");
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            fromfile = saveFileDialog.FileName;
            // The extension test is case-sensitive, so any name whose extension is not exactly
            // ".csv", ".CSV" included, goes to the .xlsx writer.
            if (Path.GetExtension(fromfile) == ".csv")
            {
                DataTableToExcel_csv(fromfile);
            }
            else
            {
                DataExportToExcel_xls(fromfile);
            }
        }
        //导入excel文件
        private void button_ImportCh_Click(object sender, EventArgs e)
        {
            // Reads the chosen file into a DataTable by extension, as export writes it. Each row's
            // first 23 columns are copied into ImportData; the zone's channels are then deleted,
            // the grid is rebuilt and the rows go to the main form.
            string file;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Import File From Excel";
            ofd.Filter = "Excel file (*.csv)|*.csv|Excel file (*.xlsx)|*.xlsx";
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            file = ofd.FileName;
            DataTable inputDt = new DataTable();
            if (Path.GetExtension(file) == ".csv")
            {
                inputDt = ImportExcel_CSV(file);
            }
            else
            {
                inputDt = ImportExcel(file);
            }
            // For .csv the header line becomes column names and is not counted here, so this is
            // the number of channel lines.
            ImportMaxRow = inputDt.Rows.Count;//用于导入完成后通道的跳转
            if (ImportMaxRow == 0)
            {
                Glob.Print(Glob.GetString("WM_DATAEMPTY"));
                return;
            }
            // Replaces the MAX_CHANNEL-sized array with one sized to the rows read.
            ImportData = new string[ImportMaxRow, 23];
            for (int r = 0; r < ImportMaxRow; r++)
            {
                // Columns are taken by position 0 to 22, not by header text. A file must keep the
                // export's column order, and a header in another language still imports. Columns
                // that the file does not have are empty.
                for (int c = 0; c < 23; c++)
                {
                    // A DBNull cell from the spreadsheet path turns into an empty string through
                    // ToString.
                    ImportData[r, c] = c < inputDt.Columns.Count ? inputDt.Rows[r][c].ToString() : "";

                }
            }
            // Runs before any channel is added, so the zone is empty when ImportAddChannel starts;
            // an exception here is not caught by the try block below.
            button_ClearCh_Click(sender, e);
            // Leaves a fresh, empty grid with headers in the current language in place of the rows
            // of the deleted channels.
            InitializeGrid();
            try
            {
                // This receives the rows read, which can be more than a zone holds: the main form
                // adds channels until the zone is full.
                Glob.StartForm.ImportAddChannel(ImportData, ImportMaxRow);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

        }
        /// <summary>
        /// Uses the same 23 string keys, in the same order, as the column texts in InitializeGrid,
        /// so an export header lines up with its data. Import ignores the header texts.
        /// </summary>
        private void GetGridTitle()
        {
            GridTitleText.Clear();
            GridTitleText.Add(Glob.GetString("GR_CHNumber"));
            GridTitleText.Add(Glob.GetString("GR_CHName"));
            GridTitleText.Add(Glob.GetString("GR_CHType"));
            GridTitleText.Add(Glob.GetString("GR_BandWidth"));
            GridTitleText.Add(Glob.GetString("GR_CCode"));
            GridTitleText.Add(Glob.GetString("GR_ZJSlot"));
            GridTitleText.Add(Glob.GetString("GR_RXFreq"));
            GridTitleText.Add(Glob.GetString("GR_SQL"));
            GridTitleText.Add(Glob.GetString("GR_GroupList"));
            GridTitleText.Add(Glob.GetString("GR_IsAlarm"));
            GridTitleText.Add(Glob.GetString("GR_AlarmACK"));
            GridTitleText.Add(Glob.GetString("GR_UrgCall"));
            GridTitleText.Add(Glob.GetString("GR_TxFreq"));
            GridTitleText.Add(Glob.GetString("GR_TxSQL"));
            GridTitleText.Add(Glob.GetString("GR_Contact"));
            GridTitleText.Add(Glob.GetString("GR_UrgSys"));
            GridTitleText.Add(Glob.GetString("GR_Power"));
            GridTitleText.Add(Glob.GetString("GR_AccessWay"));
            GridTitleText.Add(Glob.GetString("GR_PCallType"));
            GridTitleText.Add(Glob.GetString("GR_RXCTCSS"));
            GridTitleText.Add(Glob.GetString("GR_RXCDCSS"));
            GridTitleText.Add(Glob.GetString("GR_TXCTCSS"));
            GridTitleText.Add(Glob.GetString("GR_TXCDCSS"));
        }
        /// <summary>
        /// 导入excel
        /// </summary>
        /// <returns></returns>
        private DataTable ImportExcel_CSV(string filePath)
        {
            // Splits each line on commas with no quote handling. A comma inside a field would
            // therefore split it in two; DataTableToExcel_csv strips commas from every value, so
            // each of its lines splits back into 23 fields.
            int NumberColum = 0;//列数
            bool isFirst = true;//是否是第一次读取数据      
            DataTable dt = new DataTable("myTableName");
            DataColumn dc;
            DataRow dr;
            string oneLine; string[] oneLineRec;//StreamReader读取出来的一行并且用,分开的
            using (StreamReader reader = new StreamReader(filePath))
            {
                while ((oneLine = reader.ReadLine()) != null)//开始读取CSV文件
                {
                    // Empty fields stay as empty strings, so "1,,3" gives three entries, the
                    // middle one "".
                    oneLineRec = oneLine.Split(new char[] { ',' });
                    if (isFirst)
                    {
                        isFirst = false;
                        // The header line fixes the column count. Each later line is read for at
                        // most this many fields: those missing from a shorter line stay empty, and
                        // a blank line is passed over.
                        NumberColum = oneLineRec.Length;
                        for (int i = 0; i < oneLineRec.Length; i++)//生成表头
                        {
                            // The header texts become column names; two equal header texts make
                            // Columns.Add throw DuplicateNameException.
                            dc = new DataColumn(oneLineRec[i]);//列名为表头第i个内容
                            dt.Columns.Add(dc);
                        }
                    }
                    else if (oneLine.Length > 0)//因为第一次读的时候生成表头了所以后面每次都开始生成数据行了         
                    {
                        dr = dt.NewRow();
                        // Both bounds apply: fields beyond the header's count are dropped, and a
                        // short line fills only the columns it has.
                        for (int j = 0; j < NumberColum && j < oneLineRec.Length; j++)
                        {
                            dr[j] = oneLineRec[j];//行内记录第j个单元
                        }
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Writes the header, then one line per channel with the 23 cell texts from the grid, for
        /// as many rows as GetChannelCount reports. Nothing is written when the count is 0. Text is
        /// encoded with Encoding.Default, the system's ANSI code page.
        /// </summary>
        public void DataTableToExcel_csv(string file)
        {
            int channelCount = Glob.GetChannelCount(m_zn);
            int columnsCount = 23;
            if (channelCount == 0)
            {
                Glob.Print(Glob.GetString("WM_DATAEMPTY"));
                return;
            }
            FileInfo inputFile = new FileInfo(file);
            string path = inputFile.DirectoryName;
            string name = inputFile.Name;
            // Only the file name is changed, with characters not allowed in file names swapped for
            // their full-width forms; "a:b.csv" becomes "a：b.csv". The directory is used as given.
            name = name.Replace("\\", "＼");
            name = name.Replace("/", "／");
            name = name.Replace(":", "：");
            name = name.Replace("*", "＊");
            name = name.Replace("?", "？");
            name = name.Replace("<", "＜");
            name = name.Replace(">", "＞");
            name = name.Replace("|", "｜");//处理一下特殊字符
            string outputASCII = "";
            // FileMode.Create overwrites an existing file with the same name.
            FileStream fs = new FileStream(path + "\\" + name, FileMode.Create);
            StreamWriter sw = new StreamWriter(new BufferedStream(fs), System.Text.Encoding.Default);
            GetGridTitle();
            for (int j = 0; j < columnsCount; j++)
            {
                outputASCII += GridTitleText[j] + ",";
            }
            // Drops the trailing comma and ends the line with "\n".
            outputASCII = outputASCII.Substring(0, outputASCII.Length - 1) + "\n";
            sw.Write(outputASCII);
            for (int rowNumber = 0; rowNumber < channelCount; rowNumber++)
            {
                string tempStr = "";
                for (int columnNumber = 0; columnNumber < columnsCount; columnNumber++)
                {
                    // Commas are removed from each value, so "a,b" is written as "ab" and the line
                    // keeps exactly 23 fields.
                    tempStr = tempStr + m_Grid.GetCellData(rowNumber, columnNumber).ParamValue.Replace(",", "") + ",";
                }
                tempStr = tempStr.Substring(0, tempStr.Length - 1) + "\n";
                sw.Write(tempStr);
            }
            // Closing the writer flushes the buffered stream before the file stream is closed.
            sw.Close();
            fs.Close();
        }        

        /// <summary>
        /// Writes the same header and 23 columns as DataTableToExcel_csv to the first sheet of an
        /// .xlsx workbook.
        /// </summary>
        public void DataExportToExcel_xls(string file)
        {
            // Nothing is written when the zone has no channels, as in the CSV export.
            int channelCount = Glob.GetChannelCount(m_zn);
            int columnsCount = 23;
            if (channelCount == 0)
            {
                Glob.Print(Glob.GetString("WM_DATAEMPTY"));
                return;
            }
            NPOI.XSSF.UserModel.XSSFWorkbook book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            // The zone name goes through CreateSafeSheetName so that it is valid as a sheet name.
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet(NPOI.SS.Util.WorkbookUtil.CreateSafeSheetName(m_zn.ZoneName));
            GetGridTitle();
            // The header is row 0, and channel n goes to row n + 1.
            NPOI.SS.UserModel.IRow head = sheet.CreateRow(0);
            for (int j = 0; j < columnsCount; j++)
            {
                head.CreateCell(j).SetCellValue(GridTitleText[j]);
            }
            for (int rowNumber = 0; rowNumber < channelCount; rowNumber++)
            {
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(rowNumber + 1);
                for (int columnNumber = 0; columnNumber < columnsCount; columnNumber++)
                {
                    // Cells are written as text, and unlike the CSV path their commas are kept.
                    row.CreateCell(columnNumber).SetCellValue(m_Grid.GetCellData(rowNumber, columnNumber).ParamValue);
                }
            }
            // FileMode.Create overwrites an existing workbook; the using block closes the stream
            // after the write.
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                book.Write(fs);
            }
        }

        /// <summary>
        /// Reads a workbook through OLE DB: the Jet provider for ".xls" and the ACE provider for
        /// other extensions. The import dialog offers only .csv and .xlsx, so the ACE path is the
        /// one normally taken. It lists the workbook's tables, selects every row of the first name
        /// listed and returns that result as a DataTable.
        /// </summary>
        private DataTable ImportExcel(string path)
        {
            DataSet ds = new DataSet();
            string strOleDBConn = "";
            OleDbConnectionStringBuilder connBuilder = new OleDbConnectionStringBuilder();
            connBuilder.DataSource = path;
            connBuilder["Extended Properties"] = "Excel 8.0";
            if (Path.GetExtension(path) == ".xls")
            {
                connBuilder.Provider = "Microsoft.Jet.OLEDB.4.0";//此连接只能操作Excel2007之前(.xls)文件
            }
            else
            {
                connBuilder.Provider = "Microsoft.ACE.OLEDB.12.0";//此连接可以操作.xls与.xlsx文件(支持Excel2003 和 Excel2007 的连接)
            }
            strOleDBConn = connBuilder.ConnectionString;
            using (OleDbConnection conn = new OleDbConnection(strOleDBConn))
            {
                conn.Open();
                // The restriction keeps only schema rows of type "Table"; if none come back,
                // excelSheets[0] below throws IndexOutOfRangeException.
                DataTable dt = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
                String[] excelSheets = new String[dt.Rows.Count];
                int i = 0;
                foreach (DataRow row in dt.Rows)
                {
                    excelSheets[i] = row["TABLE_NAME"].ToString();
                    i++;
                }
                // The table name goes in square brackets, so a sheet name containing spaces still
                // forms a valid query.
                OleDbDataAdapter da = new OleDbDataAdapter(String.Format("select * from [{0}]", excelSheets[0]), conn);
                da.Fill(ds);
            }
            return ds.Tables[0];
        }
    }
}
