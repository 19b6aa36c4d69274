/*
 * Exercises zone and channel editing through the tree's right-click menus and through the zone
 * summary form. After each step it checks that the radio data, the tree nodes and the summary grid
 * agree. Helpers read the current radio's channels back as "number:alias" strings and the grid as
 * comma-joined rows, and they call private handlers by name through Ui.Call. The context-menu
 * handlers act on the node last right-clicked, so RightClick must come before Menu. AnswerZone
 * must be queued before the handler that opens AddEditZone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.GridCtrl;
using Xunit;
using ZENTANIX.Dal;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX.Tests
{
    /// <summary>
    /// Zones and channels in the tree, and the zone summary with its export and import.
    /// </summary>
    public class ZoneTests
    {
        private static void Menu(MainFrm main, string handler, string item = null)
        {
            // With an item name, that menu item is passed as the sender. This is needed for
            // handlers such as RghtmenuZnToolStripMenuItem_Click, which serve several items.
            Ui.Call(main, handler, item == null ? null : Ui.Get<ToolStripMenuItem>(main, item), EventArgs.Empty);
        }

        private static void RightClick(TreeNode node)
        {
            Ui.Click(node, MouseButtons.Right);
        }

        private static void AnswerZone(string name)
        {
            // Queues an answer for the next AddEditZone: it sets the name and presses the accept
            // button.
            Ui.Answer<AddEditZone>(f =>
            {
                f.ZoneName = name;
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        /// <summary>
        /// "number:name" of each channel of the zone, in slot order.
        /// </summary>
        private static string Names(byte zoneNo)
        {
            SZone z = MainFrm.CurrRadio.ZoneList.GetZoneByNo(zoneNo);
            // Only the first GetChannelCount slots are taken. Every channel, digital ones
            // included, is decoded with ConvertToAnaChannel for its number and alias, and the
            // tests rely on this giving names such as 2:Digital2.
            return string.Join(" ", z.Channels.Take(Glob.GetChannelCount(z)).Select(c => Glob.ConvertToAnaChannel(c.ChanDatas)).Select(c => c.ChannelNo + ":" + c.ChannelAlias));
        }

        private static WfmZoneSummary Summary(MainFrm main)
        {
            // Clicking zone 1's node opens the summary or brings it up to date.
            Ui.Click(Ui.Node("nd2_Zn1"), MouseButtons.Left);
            return Ui.Get<WfmZoneSummary>(main, "m_znSumfrm");
        }

        private static List<string> Rows(WfmZoneSummary sum)
        {
            // Each row becomes its cell values joined by commas, so whole grids can be compared as
            // lists of strings.
            return Ui.Find<DataGridView>(sum).Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();
        }

        private static void Press(WfmZoneSummary sum, string button, int row = -1)
        {
            // For a row of zero or more, that row's first cell is made current first; this is the
            // row the delete handler removes.
            if (row >= 0)
            {
                DataGridView grid = Ui.Find<DataGridView>(sum);
                grid.CurrentCell = grid.Rows[row].Cells[0];
            }
            Ui.Call(sum, button, null, EventArgs.Empty);
        }

        /// <summary>
        /// Zone 1 of two analog and two digital channels, with settings other than the defaults
        /// in each field the import reads.
        /// </summary>
        private static WfmZoneSummary MixedZone(MainFrm main)
        {
            MainFrm.CurrRadio.AddContact(new SContact(2, 1));
            // The zone is built outside the radio with number 1 and then stored. InitZones then
            // rebuilds the tree under nd1_Zone from the radio.
            SZone z = new SZone("Zone/1") { ZoneNo = 1 };
            // Each channel is added to the zone as its struct bytes.
            Action<object> add = c => z.AddChannel(BytesConverter.StructToBytes(c));
            add(new SAnalogChannel(1) { ChannelAlias = "Ana A", RxFreq = BitConverter.GetBytes(410.12345), TxFreq = BitConverter.GetBytes(415.5), OtherProp = new byte[] { 0, 0, 4, 3 }, SQLAlarm = new byte[] { 1, 1, 0, 1 }, RxPLDpl = 5, TxPLDpl = 10 });
            add(new SDigitalChannel(2) { DefContact = 2, OtherProp = new byte[] { 2, 0, 0, 0 }, ScanCCode = new byte[] { 7, 1 }, GCallAlarm = new byte[] { 0, 0, 1, 0 } });
            add(new SAnalogChannel(3) { OtherProp = new byte[] { 1, 1, 1, 2 }, SQLAlarm = new byte[] { 2, 0, 1, 0 }, RxPLDpl = 3, TxPLDpl = 12 });
            add(new SDigitalChannel(4));
            MainFrm.CurrRadio.StoreZone(z);
            Ui.Call(main, "InitZones", Ui.Node("nd1_Zone"));
            return Summary(main);
        }

        [Fact]
        public void AddRenameAndDeleteZones()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                TreeNode root = Ui.Node("nd1_Zone");
                // A right-click on the root sets the target for Add Zone. The two adds give Zone2
                // and Zone3 after the default zone.
                RightClick(root);
                AnswerZone("Zone2");
                Menu(main, "addZoneToolStripMenuItem_Click");
                AnswerZone("Zone3");
                Menu(main, "addZoneToolStripMenuItem_Click");
                RightClick(root.Nodes[2]);
                AnswerZone("Third");
                // The rename acts on the third node, Zone3, because of the right-click just before
                // it.
                Menu(main, "renameZoneToolStripMenuItem_Click");
                Assert.Equal("Third", root.Nodes[2].Text);

                // After zone 1 is deleted, a channel added to the first zone goes to Zone2.
                RightClick(root.Nodes[0]);
                Menu(main, "delZoneToolStripMenuItem_Click");
                RightClick(root.Nodes[0]);
                Menu(main, "RghtmenuZnToolStripMenuItem_Click", "addAnalogToolStripMenuItem");
                // The zone list closes up after the delete: Zone2 and Third move to the first two
                // slots, and the third slot is left with an empty name.
                Assert.Equal(new[] { "Zone2", "Third", "" }, MainFrm.CurrRadio.ZoneList.Zones.Take(3).Select(z => z.ZoneName));
                // The new channel is numbered 1 with the default alias AnaCH1, and the analog
                // editor opens on it.
                Assert.Equal("1:AnaCH1", Names(1));
                Assert.Single(root.Nodes[0].Nodes);
                Assert.True(Ui.Get<WfmAnalog>(main, "m_Anafrm").Visible);
                // Deleting the two remaining zones empties the tree and hides the channel editor
                // that was showing a channel of theirs.
                for (int i = 0; i < 2; i++)
                {
                    RightClick(root.Nodes[0]);
                    Menu(main, "delZoneToolStripMenuItem_Click");
                }
                Assert.Empty(root.Nodes);
                Assert.False(Ui.Get<WfmAnalog>(main, "m_Anafrm").Visible);
            });
        }

        [Fact]
        public void ZoneNameAndCountLimits()
        {
            MainFrm main = Ui.NewRadio();
            List<string> refused = new List<string>();
            Ui.Run(() =>
            {
                RightClick(Ui.Node("nd1_Zone"));
                Ui.Answer<AddEditZone>(f =>
                {
                    // A blank name and a 16-character name are each refused with a message while
                    // the dialog stays open. The 15-character name is accepted, which matches the
                    // 15 named in the message.
                    foreach (string bad in new[] { " ", "ABCDEFGHIJKLMNOP" })
                    {
                        f.ZoneName = bad;
                        // The message box answer is queued for each attempt; it records the text
                        // and closes the box.
                        Ui.Answer(m => m.GetType().Name == "MessageBoxForm", m =>
                        {
                            refused.Add(Ui.Get<string>(m, "msgbox_text"));
                            m.Close();
                        });
                        ((Button)f.AcceptButton).PerformClick();
                        // Visible is still true after a refusal, which shows the dialog was not
                        // closed.
                        refused.Add(f.Visible.ToString());
                    }
                    f.ZoneName = "ABCDEFGHIJKLMNO";
                    ((Button)f.AcceptButton).PerformClick();
                });
                Menu(main, "addZoneToolStripMenuItem_Click");
                Assert.Equal(new[] { Glob.GetString("WM_ZoneNameEmpty"), "True", string.Format(Glob.GetString("WM_NameTooLong"), 15), "True" }, refused);
                Assert.Equal("ABCDEFGHIJKLMNO", MainFrm.CurrRadio.ZoneList.Zones[1].ZoneName);

                SZone[] zones = MainFrm.CurrRadio.ZoneList.Zones;
                // Every slot from the third on gets a zone numbered slot index plus one. Together
                // with the two existing zones, this fills all 64 slots that the asserts expect.
                for (int i = 2; i < zones.Length; i++)
                {
                    zones[i] = new SZone("Z") { ZoneNo = (byte)(i + 1) };
                }
                // The tree is rebuilt from the filled list before one more add is tried.
                Ui.Call(main, "InitZones", Ui.Node("nd1_Zone"));
                RightClick(Ui.Node("nd1_Zone"));
                Menu(main, "addZoneToolStripMenuItem_Click");
                // The add is refused with the maximum-count message naming 64, and the tree keeps
                // its 64 nodes.
                Assert.Equal(string.Format(Glob.GetString("WM_MaxAddZoneFormat"), 64), Assert.Single(Ui.Messages));
                Assert.Equal(64, Ui.Node("nd1_Zone").Nodes.Count);
            });
        }

        [Fact]
        public void AddCopyPasteAndDeleteChannelsInTheTree()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                TreeNode zone = Ui.Node("nd2_Zn1");
                // The summary is opened first so the test can check that it follows the edits made
                // later in the tree.
                WfmZoneSummary sum = Summary(main);
                RightClick(zone);
                // Adds a digital channel. Next to the default Analog1 and Digital2, it is numbered
                // 3.
                Menu(main, "RghtmenuZnToolStripMenuItem_Click", "addDigitToolStripMenuItem");
                RightClick(zone.Nodes[0]);
                // Copies channel 1, Analog1. The paste on the zone adds it as number 4 with the
                // alias AnaCH4, not Analog1.
                Menu(main, "copyCHToolStripMenuItem_Click");
                RightClick(zone);
                Menu(main, "pasteOneToolStripMenuItem_Click");
                Assert.Equal("1:Analog1 2:Digital2 3:DigCH3 4:AnaCH4", Names(1));
                // The open summary follows the tree's adds, pastes and renames.
                AnswerZone("Renamed");
                Menu(main, "renameZoneToolStripMenuItem_Click");
                // Four rows: the two default channels, the added digital channel and the pasted
                // copy.
                Assert.Equal(4, Rows(sum).Count);
                Assert.Equal("Renamed", Ui.Find<TextBox>(sum).Text);
                // The pasted copy keeps every setting after the number and the name.
                SChannel[] chs = MainFrm.CurrRadio.ZoneList.Zones[0].Channels;
                Assert.Equal(chs[0].ChanDatas.Skip(18), chs[3].ChanDatas.Skip(18));

                // Deleting channel 2 keeps the others in order, in the radio and in the tree.
                RightClick(zone.Nodes[1]);
                // Deletes the second node, Digital2.
                Menu(main, "delCHToolStripMenuItem_Click");
                Assert.Equal("1:Analog1 3:DigCH3 4:AnaCH4", Names(1));
                // Numbers are not closed up after a delete: the remaining channels keep 1, 3 and
                // 4.
                Assert.Equal(new[] { "Analog1", "DigCH3", "AnaCH4" }, zone.Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        [Fact]
        public void SummaryAddDeleteDoubleClickAndClear()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                WfmZoneSummary sum = Summary(main);
                ComboBox attr = Ui.Get<ComboBox>(sum, "comboBox_ChAttr");
                // Attribute index 1 adds an analog channel and index 0 a digital one, as the names
                // AnaCH3 and DigCH4 show.
                attr.SelectedIndex = 1;
                Press(sum, "button_AddCh_Click");
                attr.SelectedIndex = 0;
                Press(sum, "button_AddCh_Click");
                Assert.Equal("1:Analog1 2:Digital2 3:AnaCH3 4:DigCH4", Names(1));
                Assert.Equal(4, Rows(sum).Count);
                Assert.Equal(4, Ui.Node("nd2_Zn1").Nodes.Count);

                // Row 1 is Digital2; deleting it leaves channels 1, 3 and 4 in the radio and three
                // rows in the grid.
                Press(sum, "button_DeleteCh_Click", 1);
                Assert.Equal("1:Analog1 3:AnaCH3 4:DigCH4", Names(1));
                Assert.Equal(3, Rows(sum).Count);

                DataGridView grid = Ui.Find<DataGridView>(sum);
                // A double-click on a cell of the third row, DigCH4, opens it in the digital
                // editor and makes its node m_selEditCh.
                Ui.Call(sum, "m_Grid_CellDoubleClicked", null, new GridParamCellEventArgs(grid.Rows[2].Cells[1]));
                Assert.True(Ui.Get<WfmDigit>(main, "m_Digfrm").Visible);
                Assert.Equal("DigCH4", Ui.Get<TreeNode>(main, "m_selEditCh").Text);

                // Clear removes every channel from the radio, the grid and the tree.
                Press(sum, "button_ClearCh_Click");
                Assert.Empty(Names(1));
                Assert.Empty(Rows(sum));
                Assert.Empty(Ui.Node("nd2_Zn1").Nodes);
            });
        }

        [Fact]
        public void ChannelNumbersAndTheSixteenChannelLimit()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                WfmZoneSummary sum = Summary(main);
                Ui.Get<ComboBox>(sum, "comboBox_ChAttr").SelectedIndex = 1;
                // Ten analog channels after the two defaults take the numbers 3 to 12.
                for (int i = 0; i < 10; i++)
                {
                    Press(sum, "button_AddCh_Click");
                }
                // Number 1, freed, is taken again by the next channel, which goes last.
                Press(sum, "button_DeleteCh_Click", 0);
                Press(sum, "button_AddCh_Click");
                Assert.EndsWith(" 12:AnaCH12 1:AnaCH1", Names(1));
                // Row 11 is the re-added channel 1, so the zone is left as Digital2 followed by
                // AnaCH3 to AnaCH12, eleven channels.
                Press(sum, "button_DeleteCh_Click", 11);
                Assert.Equal("2:Digital2" + string.Concat(Enumerable.Range(3, 10).Select(n => " " + n + ":AnaCH" + n)), Names(1));

                // Five more adds bring the zone to 16 channels, the limit.
                for (int i = 0; i < 5; i++)
                {
                    Press(sum, "button_AddCh_Click");
                }
                // With 16 channels, the tree add, the paste of the copied Digital2 and the summary
                // add are each refused with the same message.
                RightClick(Ui.Node("nd2_Zn1").Nodes[0]);
                Menu(main, "copyCHToolStripMenuItem_Click");
                RightClick(Ui.Node("nd2_Zn1"));
                Menu(main, "RghtmenuZnToolStripMenuItem_Click", "addAnalogToolStripMenuItem");
                Menu(main, "pasteOneToolStripMenuItem_Click");
                Press(sum, "button_AddCh_Click");
                Assert.Equal(16, Names(1).Split().Length);
                Assert.Equal(Enumerable.Repeat(Glob.GetString("WM_MaxChannelNum"), 3), Ui.Messages);
            });
        }

        /// <summary>
        /// The .xlsx holds the CSV's lines cell by cell; the CSV imported gives the same grid.
        /// </summary>
        [Fact]
        public void ExportCsvAndXlsxThenImportCsv()
        {
            MainFrm main = Ui.NewRadio();
            // One base name, with the extension added for each format. Both files are deleted
            // first so that only the exports below can create them.
            string file = Path.Combine(Path.GetTempPath(), "zentanix_zone.");
            File.Delete(file + "csv");
            File.Delete(file + "xlsx");
            Ui.Run(() =>
            {
                WfmZoneSummary sum = MixedZone(main);
                List<string> before = Rows(sum);
                // Each export takes its path from the file dialog, and the xlsx one must produce a
                // workbook that XSSFWorkbook can open.
                foreach (string ext in new[] { "csv", "xlsx" })
                {
                    Ui.AnswerFileDialog(file + ext);
                    Press(sum, "button_ExportCh_Click");
                }
                using (FileStream fs = File.OpenRead(file + "xlsx"))
                {
                    NPOI.SS.UserModel.ISheet sheet = new NPOI.XSSF.UserModel.XSSFWorkbook(fs).GetSheetAt(0);
                    // Each sheet row, its string cells joined by commas, must equal the CSV line
                    // with the same index.
                    Assert.Equal(File.ReadAllLines(file + "csv"), Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => string.Join(",", sheet.GetRow(r).Cells.Select(c => c.StringCellValue))));
                        // The header row's LastCellNum is one past its last cell index, so the
                        // export has 23 columns.
                        Assert.Equal(23, sheet.GetRow(0).LastCellNum);
                }

                // Clearing and then importing must give the same rows. Because MixedZone uses
                // values other than the defaults, any field the import drops shows up as a
                // difference.
                Press(sum, "button_ClearCh_Click");
                Ui.AnswerFileDialog(file + "csv");
                Press(sum, "button_ImportCh_Click");
                Assert.Equal(before, Rows(sum));
                Assert.Equal(4, Ui.Node("nd2_Zn1").Nodes.Count);

                // A blank line is passed over and a line shorter than the header is read as far as
                // it goes; a file of three columns and more rows than a zone holds fills the zone.
                string analog = Glob.GetString("GR_AnalogCH");
                // Appends a blank line and a line of only three columns for channel 5.
                File.AppendAllLines(file + "csv", new[] { "", "5,Short," + analog });
                Ui.AnswerFileDialog(file + "csv");
                Press(sum, "button_ImportCh_Click");
                // The import replaces the zone with the file's channels: the first four rows are
                // unchanged and Short becomes the fifth node.
                Assert.Equal(before, Rows(sum).Take(4));
                Assert.Equal("Short", Ui.Node("nd2_Zn1").Nodes[4].Text);
                // A header plus 17 channel lines, one more than a zone holds: 16 are imported and
                // the limit message is shown once.
                File.WriteAllLines(file + "csv", new[] { "No,Name,Type" }.Concat(Enumerable.Range(1, 17).Select(n => n + ",Ch" + n + "," + analog)));
                Ui.AnswerFileDialog(file + "csv");
                Press(sum, "button_ImportCh_Click");
                Assert.Equal(16, Rows(sum).Count);
                Assert.Equal(16, Ui.Node("nd2_Zn1").Nodes.Count);
                Assert.Equal(Glob.GetString("WM_MaxChannelNum"), Assert.Single(Ui.Messages));
            });
        }
    }
}
