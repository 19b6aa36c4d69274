/*
 * Checks the main window's start-up state, its file commands and its menus by calling private
 * handlers through Ui.Call inside Ui.Run and reading private fields with Ui.Get. Most tests start
 * from Ui.NewRadio, so the default radio's tree is in place. In that tree, zone nd2_Zn1 holds one
 * analog and one digital channel and the digital contact list holds one entry. File dialogs are
 * answered in advance with Ui.AnswerFileDialog, before the handler that opens them is called.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BmpDataReadTest;
using Xunit;
using ZENTANIX.Pol;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX.Tests
{
    /// <summary>
    /// Start, New, Open, Save As, the View, Window and Help menus, and the data model's rules.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void StartShowsTheDefaultRadioInTheTree()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Assert.Equal(MainFrm.TYT_KEHU, main.Text);
                // Start-up has stored a language in the INI's System section.
                Assert.NotEqual("", IniHelper.GetIniKeyValue("System", "lang"));
                TreeNode zone = Ui.Node("nd2_Zn1");
                Assert.Equal(2, zone.Nodes.Count);
                Assert.Equal("analog.ico", zone.Nodes[0].ImageKey);
                Assert.Equal("digit.ico", zone.Nodes[1].ImageKey);
                Assert.Single(Ui.Node("DigContact").Nodes);
            });
        }

        [Fact]
        public void ClickOnAZoneShowsItsChannelsInTheSummary()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                // A left click on the zone node opens the summary in m_znSumfrm: one grid row per
                // channel, with the zone name in its text box.
                Ui.Click(Ui.Node("nd2_Zn1"), MouseButtons.Left);
                WfmZoneSummary sum = Ui.Get<WfmZoneSummary>(main, "m_znSumfrm");
                Assert.True(sum.Visible);
                DataGridView grid = Ui.Find<DataGridView>(sum);
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(MainFrm.CurrRadio.ZoneList.Zones[0].ZoneName, Ui.Find<TextBox>(sum).Text);
            });
        }

        [Fact]
        public void SaveAsThenOpenGivesTheSameRadio()
        {
            MainFrm main = Ui.NewRadio();
            string file = Path.Combine(Path.GetTempPath(), "zentanix_saved.dat");
            // The file is deleted first, so one left over from an earlier run cannot satisfy the
            // size check.
            File.Delete(file);
            Ui.Run(() =>
            {
                MainFrm.CurrRadio.ZoneList.Zones[0].ZoneName = "Saved";
                Ui.AnswerFileDialog(file);
                Ui.Call(main, "SaveAsToolStripMenuItem_Click", null, EventArgs.Empty);
                // A saved file is exactly MAX_EEFROM_ADDR bytes long; the tune block is not saved.
                Assert.Equal(Constant.MAX_EEFROM_ADDR, new FileInfo(file).Length);
                // OpenNewClick runs first, so the name "Saved" seen after opening can only have
                // come from the file.
                Ui.Call(main, "OpenNewClick", null, EventArgs.Empty);
                Ui.AnswerFileDialog(file);
                Ui.Call(main, "OpenFile", null, EventArgs.Empty);
                Assert.Equal("Saved", MainFrm.CurrRadio.ZoneList.Zones[0].ZoneName);
                Assert.Equal("Saved", Ui.Node("nd2_Zn1").Text);
            });
        }

        [Fact]
        public void AFileOfAnotherSizeIsRefusedAndTheRadioKept()
        {
            MainFrm main = Ui.NewRadio();
            string file = Path.Combine(Path.GetTempPath(), "zentanix_short.dat");
            // A file of 100 bytes instead of MAX_EEFROM_ADDR is refused; the single message shown
            // contains its size.
            File.WriteAllBytes(file, new byte[100]);
            Ui.Run(() =>
            {
                MainFrm.CurrRadio.ZoneList.Zones[0].ZoneName = "Kept";
                Ui.AnswerFileDialog(file);
                Ui.Call(main, "OpenFile", null, EventArgs.Empty);
                Assert.Equal("Kept", MainFrm.CurrRadio.ZoneList.Zones[0].ZoneName);
                Assert.Contains("100", Assert.Single(Ui.Messages));
            });
        }

        [Fact]
        public void ViewMenuHidesBarsAndWindowCloseAllClosesTheEditors()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                ToolStripMenuItem toolBar = Ui.Get<ToolStripMenuItem>(main, "toolBarToolStripMenuItem");
                // Each click toggles a bar. The status bar item is clicked a second time so the
                // bar is visible again for the following steps.
                toolBar.PerformClick();
                Assert.False(Ui.Get<ToolStrip>(main, "toolStrip").Visible);
                toolBar.PerformClick();
                Assert.True(Ui.Get<ToolStrip>(main, "toolStrip").Visible);
                Ui.Get<ToolStripMenuItem>(main, "statusBarToolStripMenuItem").PerformClick();
                Assert.False(Ui.Get<StatusStrip>(main, "statusStrip").Visible);
                Ui.Get<ToolStripMenuItem>(main, "statusBarToolStripMenuItem").PerformClick();

                Ui.Click(Ui.Node("nd2_Zn1"), MouseButtons.Left);
                Ui.Click(Ui.Node("DmrBSSet"), MouseButtons.Left);
                // The zone summary and the editor opened from DmrBSSet are the two visible MDI
                // children.
                Assert.Equal(2, Array.FindAll(main.MdiChildren, f => f.Visible).Length);
                Ui.Get<ToolStripMenuItem>(main, "closeAllToolStripMenuItem").PerformClick();
                Assert.DoesNotContain(main.MdiChildren, f => f.Visible);
            });
        }

        [Fact]
        public void AboutShowsTheNameAndVersion()
        {
            MainFrm main = Ui.Main;
            string shown = null;
            Ui.Run(() =>
            {
                Ui.Answer<About>(f =>
                {
                    shown = Ui.Find<Label>(f).Text;
                    f.Close();
                });
                Ui.Call(main, "aboutToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            Assert.Contains(MainFrm.TYT_KEHU, shown);
            // The label must end with a space and the assembly version in three parts: major,
            // minor and build.
            Assert.EndsWith(" " + typeof(MainFrm).Assembly.GetName().Version.ToString(3), shown);
        }

        [Fact]
        public void NewBringsTheDefaultRadioBackAndExitEndsWithAChannelEditorOpen()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Ui.Click(Ui.Node("nd2_Zn1"), MouseButtons.Left);
                Ui.Click(Ui.Node("nd2_Zn1").Nodes[0], MouseButtons.Left);
                Form editor = Ui.Get<Form>(main, "m_Anafrm");
                TextBox alias = (TextBox)editor.Controls["GR_CHName"];
                alias.Text = "EditA";
                // Commit applies the alias typed into GR_CHName.
                Ui.Call(editor, "Commit", alias);
                WfmZoneSummary sum = Ui.Get<WfmZoneSummary>(main, "m_znSumfrm");
                Assert.True(sum.Visible);
                // toolStripSplitButton1 acts as New: it hides the channel editor and the summary
                // and loads the default radio again.
                Ui.Get<ToolStripItem>(main, "toolStripSplitButton1").PerformClick();
                Assert.False(editor.Visible);
                Assert.False(sum.Visible);
                alias.Text = "EditB";
                // A commit on the editor that is now hidden changes nothing: both the tree and the
                // first channel keep the default alias Analog1.
                Ui.Call(editor, "Commit", alias);
                Assert.Equal("Analog1", Ui.Node("nd2_Zn1").Nodes[0].Text);
                Assert.Equal("Analog1", Glob.ConvertToAnaChannel(MainFrm.CurrRadio.ZoneList.Zones[0].Channels[0].ChanDatas).ChannelAlias);

                // Exit: the hidden editors do not cancel the main window's close. The test's own
                // handler, after MainFrm's, keeps the window for the other tests.
                bool cancelled = true;
                FormClosingEventHandler keep = (s, e) =>
                {
                    cancelled = e.Cancel;
                    e.Cancel = true;
                };
                // The handler is attached only for this one Close and removed straight after.
                main.FormClosing += keep;
                main.Close();
                main.FormClosing -= keep;
                Assert.False(cancelled);
            });
        }
    }
}
