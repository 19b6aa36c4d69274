/*
 * Drives the list editors of a new radio through the tree's context menus. Contacts, emergency
 * alarm systems, scan lists, group lists and PTT codes are added, edited through their editors'
 * controls, deleted and filled up to their limits, with checks on the radio's arrays, the tree
 * nodes and the messages shown. Menu and Delete reproduce a right-click on a node followed by a
 * menu choice, and ListName reads a fixed-length GB2312 name buffer. The last test checks that
 * deletes leave the other items, and the channels that point at them, consistent.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZENTANIX.Dal;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX.Tests
{
    /// <summary>
    /// Contacts, alarm systems, scan lists, group lists and PTT codes: added through the tree's
    /// menus, edited in their editors, deleted, and refused past their limits.
    /// </summary>
    public class ListEditorTests
    {
        /// <summary>
        /// Right-clicks the node and clicks the item of the menu that opens.
        /// </summary>
        private static void Menu(TreeNode node, string item)
        {
            Ui.Click(node, MouseButtons.Right);
            ToolStripMenuItem mi = Ui.Get<ToolStripMenuItem>(Ui.Main, item);
            // Climbs through OwnerItem to the top drop-down, so the whole menu that opened is
            // closed before the click, whether or not the item sits in a submenu.
            ToolStripDropDown menu = (ToolStripDropDown)mi.Owner;
            while (menu.OwnerItem != null)
            {
                menu = (ToolStripDropDown)menu.OwnerItem.Owner;
            }
            menu.Close();
            mi.PerformClick();
        }

        /// <summary>
        /// Right-clicks the node and deletes it (Mono raises the strip's Click for its item).
        /// </summary>
        private static void Delete(TreeNode node)
        {
            Ui.Click(node, MouseButtons.Right);
            // Every delete goes through this one strip, whichever kind of node was clicked.
            ContextMenuStrip strip = Ui.Get<ContextMenuStrip>(Ui.Main, "delUrgSyscontextMenuStrip");
            strip.Close();
            Ui.Call(Ui.Main, "delUrgSyscontextMenuStrip_Click", strip, EventArgs.Empty);
        }

        private static string ListName(byte[] name)
        {
            // Names sit in fixed-size buffers padded with zero bytes, and the trailing nulls are
            // trimmed off.
            return Encoding.GetEncoding("GB2312").GetString(name).TrimEnd('\0');
        }

        [Fact]
        public void ContactsAreAddedEditedDeletedAndLimited()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Menu(Ui.Node("DigContact"), "addDigGroupCallToolStripMenuItem");
                WfmContact ed = Ui.Get<WfmContact>(main, "m_Contfrm");
                // Edits to the controls are expected to reach the radio at once, with no commit
                // step in between.
                Ui.Get<TextBox>(ed, "m_txtName").Text = "Team";
                Ui.Get<NumericUpDown>(ed, "m_numID").Value = 1234;
                Assert.Equal(Glob.GetString("UI_GCall"), Ui.Get<TextBox>(ed, "m_txtType").Text);
                // The new group call lands at index 1, after the contact the new radio already
                // holds at index 0.
                SContact c = MainFrm.CurrRadio.ContactList[1];
                Assert.Equal("Team", c.ContactName);
                Assert.Equal(1234u, c.CallID);
                TreeNode node = Ui.Node("nd2_ContMan2");
                Assert.Equal("Team", node.Text);

                Menu(node, "delContactMenuItem");
                // The deleted entry stays in the array with CttIndex 0.
                Assert.Equal(0, MainFrm.CurrRadio.ContactList[1].CttIndex);
                Assert.Null(Ui.Node("nd2_ContMan2"));
                Assert.False(ed.Visible);

                // With a contact built from 1000 at index 1, the next add must be refused with the
                // limit message for 1000, and no other message.
                MainFrm.CurrRadio.ContactList[1] = new SContact(1000, (byte)EmContactProp.AnalogAll);
                Menu(Ui.Node("AnaContact"), "AddAnaPrivateCall");
                Assert.Equal(string.Format(Glob.GetString("WM_MaxContact"), 1000), Assert.Single(Ui.Messages));
            });
        }

        [Fact]
        public void AlarmSystemsAreAddedEditedDeletedAndLimited()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Menu(Ui.Node("AlarmSys"), "AddUrgSysToolStripMenuItem");
                Menu(Ui.Node("AlarmSys"), "AddUrgSysToolStripMenuItem");
                TreeNode root = Ui.Node("AlarmSys");
                Assert.Equal(root.Nodes[0].Text, MainFrm.CurrRadio.AlarmSys[0].SysName);
                WfmUgrAlarm ed = Ui.Get<WfmUgrAlarm>(main, "m_Alafrm");
                // The editor now shows the second system, the one added last, so these edits go to
                // node 1.
                Ui.Get<TextBox>(ed, "m_txtName").Text = "Fire";
                Ui.Get<ComboBox>(ed, "m_cmbType").SelectedIndex = 1;
                Ui.Get<NumericUpDown>(ed, "m_numMdc").Value = 77;
                Assert.Equal("nd2_AlaSys_77", root.Nodes[1].Name);

                // Deleting node 0 moves the edited system to index 0, with its name, type and MDC
                // ID kept.
                Delete(root.Nodes[0]);
                SAlarmSys a = MainFrm.CurrRadio.AlarmSys[0];
                Assert.Equal("Fire", a.SysName);
                Assert.Equal(1, a.AlarmType);
                Assert.Equal(77, a.MdcID);
                Assert.Equal(1, MainFrm.CurrRadio.GetValidUrgAlarmCount());
                Assert.Equal("Fire", ((TreeNode)Assert.Single(root.Nodes)).Text);
                Assert.False(ed.Visible);

                // Filling indexes 1 to 7 gives eight systems, so one more add is refused.
                for (int i = 1; i < 8; i++)
                {
                    MainFrm.CurrRadio.AlarmSys[i] = new SAlarmSys(i + 1);
                }
                Menu(root, "AddUrgSysToolStripMenuItem");
                Assert.Equal(Glob.GetString("WM_MaxUrgAlarm"), Assert.Single(Ui.Messages));
            });
        }

        [Fact]
        public void ScanListsAreAddedEditedDeletedRenumberedAndLimited()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Menu(Ui.Node("ScanRoot"), "addScanListToolStripMenuItem1");
                Menu(Ui.Node("ScanRoot"), "addScanListToolStripMenuItem1");
                Assert.Equal(2, MainFrm.CurrRadio.GetValidScanListCount());
                WfmScanList ed = Ui.Get<WfmScanList>(main, "m_Scafrm");
                TextBox name = Ui.Get<TextBox>(ed, "m_txtName");
                name.Text = "Near";
                // The stored value of the checked member is checked after the deletion below.
                Ui.Get<CheckedListBox>(ed, "m_lstMembers").SetItemChecked(1, true);

                TreeNode root = Ui.Node("ScanRoot");
                Delete(root.Nodes[0]);
                // The remaining list is renumbered to 1 and keeps the edits made to it.
                Assert.Equal("nd2_ScanList_1", ((TreeNode)Assert.Single(root.Nodes)).Name);
                Assert.Equal("Near", ListName(MainFrm.CurrRadio.ScanList[0].ScanName));
                // 1 << 8 | 2 is 258.
                Assert.Equal(1 << 8 | 2, MainFrm.CurrRadio.ScanList[0].Members[0]);
                Assert.Equal(1, MainFrm.CurrRadio.GetValidScanListCount());
                Assert.False(ed.Visible);

                // A later edit goes to the list's new position; a name too long is refused.
                Ui.Click(root.Nodes[0], MouseButtons.Left);
                name.Text = "Far";
                // ElevenBytes has 11 characters, one more than the limit of 10 in the message, so
                // leaving the box refuses it and puts Far back.
                name.Text = "ElevenBytes";
                Ui.Call(name, "OnLeave", EventArgs.Empty);
                Assert.Equal(string.Format(Glob.GetString("WM_NameTooLong"), 10), Assert.Single(Ui.Messages));
                Assert.Equal("Far", name.Text);
                Assert.Equal("Far", ListName(MainFrm.CurrRadio.ScanList[0].ScanName));
                Assert.Equal("Far", root.Nodes[0].Text);

                // Filling indexes 1 to 15 gives sixteen lists, and the refusal is the second
                // message, after the name message.
                for (int i = 1; i < 16; i++)
                {
                    MainFrm.CurrRadio.ScanList[i] = new SScan(i + 1);
                }
                Menu(root, "addScanListToolStripMenuItem1");
                Assert.Equal(Glob.GetString("WM_MaxScanlist"), Ui.Messages[1]);
            });
        }

        [Fact]
        public void GroupListsAreAddedEditedDeletedRenumberedAndLimited()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Menu(Ui.Node("DigGroupList"), "addDigGrpListToolStripMenuItem");
                Menu(Ui.Node("DigGroupList"), "addDigGrpListToolStripMenuItem");
                Assert.Equal(2, MainFrm.CurrRadio.GetValidGroupListCount());
                WfmGroupList ed = Ui.Get<WfmGroupList>(main, "m_grpfrm");
                TextBox name = Ui.Get<TextBox>(ed, "m_txtName");
                name.Text = "Crew";
                CheckedListBox members = Ui.Get<CheckedListBox>(ed, "m_lstMembers");
                // A new radio offers exactly one candidate member, ContactList[0].
                Assert.Equal(MainFrm.CurrRadio.ContactList[0].ContactName, Assert.Single(members.Items).ToString());
                members.SetItemChecked(0, true);
                // An empty name is refused when leaving the box, and Crew is put back.
                name.Text = "";
                Ui.Call(name, "OnLeave", EventArgs.Empty);
                Assert.Equal(Glob.GetString("WM_ZoneNameEmpty"), Assert.Single(Ui.Messages));
                Assert.Equal("Crew", name.Text);

                TreeNode root = Ui.Node("DigGroupList");
                Delete(root.Nodes[0]);
                Assert.Equal("nd3_GroupList_1", ((TreeNode)Assert.Single(root.Nodes)).Name);
                Assert.Equal("Crew", ListName(MainFrm.CurrRadio.Groups[0].GroupName));
                // Group members are stored as contact CttIndex values.
                Assert.Equal(MainFrm.CurrRadio.ContactList[0].CttIndex, MainFrm.CurrRadio.Groups[0].Members[0]);
                Assert.Equal(1, MainFrm.CurrRadio.GetValidGroupListCount());
                Assert.False(ed.Visible);

                // Filling indexes 1 to 249 gives 250 group lists, the limit named in the message.
                for (int i = 1; i < 250; i++)
                {
                    MainFrm.CurrRadio.Groups[i] = new SGroup(i + 1);
                }
                Menu(root, "addDigGrpListToolStripMenuItem");
                Assert.Equal(string.Format(Glob.GetString("WM_MaxGrpList"), 250), Ui.Messages[1]);
            });
        }

        [Fact]
        public void PttCodesAreAddedEditedAndLimited()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Menu(Ui.Node("PTTCode"), "addPttTempToolStripMenuItem1");
                Assert.Equal(1, MainFrm.CurrRadio.GetValidPttTempCount());
                WfmDtmfPttTemp ed = Ui.Get<WfmDtmfPttTemp>(main, "m_Pttfrm");
                Ui.Get<NumericUpDown>(ed, "m_numTone").Value = 3;
                Ui.Get<TextBox>(ed, "m_txtCode").Text = "123#";
                SPttDTMFCode p = MainFrm.CurrRadio.PttDTMF[0];
                Assert.Equal(3, p.DualToneIndex);
                Assert.Equal("123#", p.Code);

                // Filling indexes 1 to 31 gives 32 PTT codes, so the next add is refused.
                for (int i = 1; i < 32; i++)
                {
                    MainFrm.CurrRadio.PttDTMF[i] = new SPttDTMFCode("1");
                }
                Menu(Ui.Node("PTTCode"), "addPttTempToolStripMenuItem1");
                Assert.Equal(Glob.GetString("WM_MaxPttCode"), Assert.Single(Ui.Messages));
            });
        }

        [Fact]
        public void DeletesLeaveTheOtherItemsAndTheChannelsPointingAsBefore()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                TreeNode alarms = Ui.Node("AlarmSys");
                TreeNode groups = Ui.Node("DigGroupList");
                // Three systems and three group lists, then two digital private contacts.
                for (int i = 0; i < 3; i++)
                {
                    Menu(alarms, "AddUrgSysToolStripMenuItem");
                    Menu(groups, "addDigGrpListToolStripMenuItem");
                }
                Menu(Ui.Node("DigContact"), "AddDigPcallPToolStripMenuItem");
                Menu(Ui.Node("DigContact"), "AddDigPcallPToolStripMenuItem");
                CheckedListBox members = Ui.Get<CheckedListBox>(Ui.Get<WfmGroupList>(main, "m_grpfrm"), "m_lstMembers");
                // Group list 3 gets the first three contacts as members.
                Ui.Click(groups.Nodes[2], MouseButtons.Left);
                for (int i = 0; i < 3; i++)
                {
                    members.SetItemChecked(i, true);
                }
                Ui.Click(Ui.Node("nd2_Zn1"), MouseButtons.Left);
                Ui.Click(Ui.Node("nd2_Zn1").Nodes[1], MouseButtons.Left);
                WfmDigit dig = Ui.Get<WfmDigit>(main, "m_Digfrm");
                // The second channel of the first zone is pointed at alarm system 3 and group list
                // 3.
                Glob.Comb.SelectValue((ComboBox)dig.Controls["GR_UrgSys"], 3);
                Glob.Comb.SelectValue((ComboBox)dig.Controls["GR_GroupList"], 3);
                Func<SDigitalChannel> digital2 = () => Glob.ConvertToDigChannel(MainFrm.CurrRadio.ZoneList.Zones[0].Channels[1].ChanDatas);

                // A deleted contact leaves the group lists; the members after it move up.
                Menu(Ui.Node("nd2_ContMan2"), "delContactMenuItem");
                // With contacts 1, 2 and 3 as members, deleting contact 2 leaves 1 and 3 in order
                // and a trailing 0.
                Assert.Equal(new ushort[] { 1, 3, 0 }, MainFrm.CurrRadio.Groups[2].Members.Take(3));

                // The system clicked is deleted, though a new one takes an MDC ID in use.
                Delete(alarms.Nodes[0]);
                Menu(alarms, "AddUrgSysToolStripMenuItem");
                Ui.Get<TextBox>(Ui.Get<WfmUgrAlarm>(main, "m_Alafrm"), "m_txtName").Text = "NewOne";
                // Node 2 is now the newly added system, so deleting it removes the one clicked and
                // leaves the tree matching AlarmSys in order.
                Delete(alarms.Nodes[2]);
                Assert.Equal(alarms.Nodes.Cast<TreeNode>().Select(n => n.Text), MainFrm.CurrRadio.AlarmSys.Take(MainFrm.CurrRadio.GetValidUrgAlarmCount()).Select(a => a.SysName));
                // The channel pointed at system 3. Deleting the system before it moves that to 2,
                // and deleting the later addition changes nothing.
                Assert.Equal(2, digital2().UrgencySys);

                // Channels follow the compacted group lists; the deleted list's channels point at none.
                Delete(groups.Nodes[0]);
                // Deleting list 1 moves the channel's list 3 down to 2.
                Assert.Equal(2, digital2().GetSQLAlarm(EmDigGCallAndAlarm.GCallIndex));
                Delete(groups.Nodes[1]);
                // Node 1 is now the channel's list, so deleting it leaves the channel at 0, none.
                Assert.Equal(0, digital2().GetSQLAlarm(EmDigGCallAndAlarm.GCallIndex));
            });
        }
    }
}
