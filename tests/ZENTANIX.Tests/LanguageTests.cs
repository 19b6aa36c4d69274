/*
 * Switches the language twice, to Chinese and then back to English, through the menu handler.
 * After each switch it checks that the choice is saved under the ini file's System section, and
 * that the texts of a menu, a tree node, a context menu item, the zone summary and the first
 * zone's stored name all follow it.
 */
using System;
using System.Windows.Forms;
using BmpDataReadTest;
using Xunit;

namespace ZENTANIX.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void ToolsSwitchesEveryTextAndTheChoiceIsSaved()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                WfmZoneSummary sum = Ui.Get<WfmZoneSummary>(main, "m_znSumfrm");
                foreach (string lang in new[] { "zh-CN", "en-US" })
                {
                    bool zh = lang == "zh-CN";
                    // Both menu items are passed to the same chsToolStripMenuItem_Click, so the
                    // language chosen comes from the sender.
                    Ui.Call(main, "chsToolStripMenuItem_Click", Ui.Get<ToolStripMenuItem>(main, zh ? "chsToolStripMenuItem" : "englishToolStripMenuItem"), EventArgs.Empty);
                    Assert.Equal(lang, IniHelper.GetIniKeyValue("System", "lang"));
                    Assert.Equal(zh ? "文件(&F)" : "&File", Ui.Get<ToolStripMenuItem>(main, "fileMenu").Text);
                    Assert.Equal(zh ? "区域" : "Zones", Ui.Node("nd1_Zone").Text);
                    Assert.Equal(zh ? "添加区域" : "Add Zone", Ui.Get<ToolStripMenuItem>(main, "addZoneToolStripMenuItem").Text);
                    Assert.Equal(zh ? "区域信息" : "Zone Summary", sum.Text);
                    // The default zone name is expected to change in the radio's stored data, not
                    // only on screen.
                    Assert.Equal(zh ? "区域1" : "Zone1", MainFrm.CurrRadio.ZoneList.Zones[0].ZoneName);
                }
            });
        }
    }
}
