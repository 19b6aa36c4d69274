/*
 * Exercises the analog and digital channel editors on a new radio. Each test opens a channel node
 * under the first zone, drives the editor's controls, and then looks for the same value in the
 * radio's stored channel bytes, in the tree node's Tag and Text, and in the zone summary grid.
 * Slot reads the raw bytes of a channel of zone 0. Pick selects a combo value by control name.
 * Type sets a text box, passes it to Ui.Call with "Commit" and returns the text shown afterwards.
 * Summary reads one cell of the summary grid.
 */
using System;
using System.Windows.Forms;
using JCommon;
using Xunit;
using ZENTANIX.Dal;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX.Tests
{
    /// <summary>
    /// The channel editors: edits stored at once, the mode list, refused values, deletion.
    /// </summary>
    public class ChannelEditorTests
    {
        private static byte[] Slot(int i)
        {
            // The bytes of channel i in the first zone; the mode test reads the channel type from
            // the first of them.
            return MainFrm.CurrRadio.ZoneList.Zones[0].Channels[i].ChanDatas;
        }

        /// <summary>
        /// Clicks the zone (the summary shows it), then its channel; returns the channel's node.
        /// </summary>
        private static TreeNode Open(int i)
        {
            Ui.Click(Ui.Node("nd2_Zn1"), MouseButtons.Left);
            TreeNode node = Ui.Node("nd2_Zn1").Nodes[i];
            Ui.Click(node, MouseButtons.Left);
            return node;
        }

        private static void Pick(Form editor, string key, int value)
        {
            // The key is the control's Name among the editor's Controls, and the cast fails if
            // that control is not a ComboBox.
            Glob.Comb.SelectValue((ComboBox)editor.Controls[key], value);
        }

        private static string Type(Form editor, string key, string text)
        {
            TextBox t = (TextBox)editor.Controls[key];
            t.Text = text;
            Ui.Call(editor, "Commit", t);
            // The text is read after the commit, so a refused entry shows up as the earlier text
            // coming back.
            return t.Text;
        }

        private static string Summary(MainFrm main, int row, int col)
        {
            return Ui.Find<DataGridView>(Ui.Get<WfmZoneSummary>(main, "m_znSumfrm")).Rows[row].Cells[col].Value.ToString();
        }

        [Fact]
        public void AnalogEditIsStoredIntoRadioTreeAndSummaryAndShowingStoresNothing()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                // Counts zone-manager change events raised only while the channel is opened, to
                // show that opening it stores nothing.
                int stores = 0;
                EventHandler<ViewElementChangedEventArgs> count = (s, e) => stores++;
                Glob.m_ZoneMnt.ViewElementChanged += count;
                TreeNode node = Open(0);
                Glob.m_ZoneMnt.ViewElementChanged -= count;
                Assert.Equal(0, stores);
                WfmAnalog ana = Ui.Get<WfmAnalog>(main, "m_Anafrm");
                Assert.False(ana.Controls["UI_RxTone"].Enabled);

                Type(ana, "GR_CHName", "Alpha");
                Pick(ana, "GR_SQL", 1);
                Pick(ana, "UI_RxTone", 3);
                Type(ana, "GR_RXFreq", "440.5");

                SAnalogChannel ch = Glob.ConvertToAnaChannel(Slot(0));
                Assert.Equal("Alpha", ch.ChannelAlias);
                Assert.Equal(1, ch.GetSQLAlarm(EmAnalogSQLAndAlarm.RxSQLType));
                Assert.Equal(3, ch.RxPLDpl);
                // The stored bytes are turned back into the number that was typed.
                Assert.Equal(440.5, Channel.ConvertFreq(ch.RxFreq));
                Assert.Equal("Alpha", node.Text);
                Assert.Equal(3, ((SAnalogChannel)node.Tag).RxPLDpl);
                // The zone in the parent node's Tag must hold the same bytes as the radio.
                Assert.Equal(Slot(0), ((SZone)node.Parent.Tag).Channels[0].ChanDatas);
                Assert.Equal("Alpha", Summary(main, 0, 1));
                Assert.Equal("74.4", Summary(main, 0, 19));
            });
        }

        [Fact]
        public void DigitalEditIsStoredAndTheContactListFollowsTheRadio()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                // The contact is added before the editor opens, so the contact choices, built from
                // the radio's list, can offer value 2.
                MainFrm.CurrRadio.AddContact(new SContact(2, (byte)EmContactProp.DigPrivate));
                TreeNode node = Open(1);
                WfmDigit dig = Ui.Get<WfmDigit>(main, "m_Digfrm");
                Pick(dig, "GR_Contact", 2);
                Pick(dig, "GR_ZJSlot", 1);

                SDigitalChannel ch = Glob.ConvertToDigChannel(Slot(1));
                Assert.Equal(2, ch.DefContact);
                Assert.Equal(1, ch.GetScanCCode(EmScanCCode.Scanning));
                Assert.Equal(2, ((SDigitalChannel)node.Tag).DefContact);
                Assert.Equal("CAL2", Summary(main, 1, 14));
            });
        }

        [Fact]
        public void ModeListSwitchesTheChannelBothWays()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                TreeNode node = Open(0);
                WfmAnalog ana = Ui.Get<WfmAnalog>(main, "m_Anafrm");
                WfmDigit dig = Ui.Get<WfmDigit>(main, "m_Digfrm");
                // The channel type is read from the first stored byte.
                Assert.Equal(ChannelType.Analog, (ChannelType)Slot(0)[0]);

                Pick(ana, "GR_CHType", (int)EmChannelMode.Digital);
                // DoEvents processes the queued window messages from the mode change before the
                // checks run.
                Application.DoEvents();
                Assert.Equal(ChannelType.Digital, (ChannelType)Slot(0)[0]);
                Assert.IsType<SDigitalChannel>(node.Tag);
                Assert.Equal("DigCH1", node.Text);
                Assert.Equal(Glob.GetString("GR_DigitCH"), Summary(main, 0, 2));
                Assert.False(ana.Visible);
                Assert.True(dig.Visible);

                Pick(dig, "GR_CHType", (int)EmChannelMode.Analog);
                Application.DoEvents();
                Assert.Equal(ChannelType.Analog, (ChannelType)Slot(0)[0]);
                Assert.IsType<SAnalogChannel>(node.Tag);
                Assert.False(dig.Visible);
                Assert.True(ana.Visible);
            });
        }

        [Fact]
        public void BadFrequencyOrLongAliasIsRefusedAndTheStoredValueShownAgain()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Open(1);
                WfmDigit dig = Ui.Get<WfmDigit>(main, "m_Digfrm");
                byte[] before = Slot(1);
                string shown = dig.Controls["GR_TxFreq"].Text;
                // A value one above Glob.MaxFreq must be refused, with the box showing its earlier
                // text again.
                Assert.Equal(shown, Type(dig, "GR_TxFreq", (Glob.MaxFreq + 1).ToString()));
                Assert.Equal("Digital2", Type(dig, "GR_CHName", "ABCDEFGHIJKLMNOP"));
                // Neither refusal may change the stored bytes, and each shows one message, two in
                // all.
                Assert.Equal(before, Slot(1));
                Assert.Equal(2, Ui.Messages.Count);
            });
        }

        [Fact]
        public void DeletingTheShownChannelHidesItsEditor()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Open(0);
                WfmAnalog ana = Ui.Get<WfmAnalog>(main, "m_Anafrm");
                // The delete button's handler is invoked directly while the channel is still
                // shown.
                Ui.Call(main, "ButtonDelChClick", null, EventArgs.Empty);
                Assert.False(ana.Visible);
            });
        }
    }
}
