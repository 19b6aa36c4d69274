/*
 * Checks the property-grid editors that the main window opens from tree nodes and menu items. The
 * open form is reached through MainFrm's private m_Dict cache, which is keyed by editor type name.
 * Edit changes a property through its descriptor and then raises the grid's change event. That
 * leaves it to the editor's own handler whether the value is stored in MainFrm.CurrRadio or
 * refused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Xunit;
using ZENTANIX.Dal;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX.Tests
{
    /// <summary>
    /// The settings editors that OpenWfm builds and caches by type name.
    /// </summary>
    public class SettingsTests
    {
        private static Dictionary<string, object> Cache()
        {
            // The cache is looked up again on every call, because closing the editors removes
            // their entries.
            return Ui.Get<Dictionary<string, object>>(typeof(MainFrm), "m_Dict");
        }

        /// <summary>
        /// Changes a property as the grid does, then raises the grid's change event and lets
        /// what the editor posts after it run.
        /// </summary>
        private static void Edit(Form editor, string property, object value)
        {
            PropertyGrid grid = Ui.Find<PropertyGrid>(editor);
            object section = grid.SelectedObject;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(section)[property];
            // The previous value is taken before the change so it can go into the event args, as
            // the grid itself supplies it.
            object old = pd.GetValue(section);
            pd.SetValue(section, value);
            Ui.Call(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(null, old));
            Application.DoEvents();
        }

        [Fact]
        public void ANodeOpensItsEditorWhichStoresEditsAndOpensAgainAfterClosing()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Ui.Click(Ui.Node("AlertTone"), MouseButtons.Left);
                Form editor = (Form)Cache()["WfmToneSet"];
                Assert.True(editor.Visible);
                Assert.True(MainFrm.CurrRadio.ToneSet.KeyTone);
                Edit(editor, "KeyTone", false);
                Assert.False(MainFrm.CurrRadio.ToneSet.KeyTone);

                // Close All removes the editor from the cache, so the next click on the node
                // builds and shows a new one.
                Ui.Call(main, "CloseAllToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.False(Cache().ContainsKey("WfmToneSet"));
                Ui.Click(Ui.Node("AlertTone"), MouseButtons.Left);
                Assert.True(((Form)Cache()["WfmToneSet"]).Visible);

                // The key settings menu item reaches its editor through the shared menuItemClicked
                // handler, with the item passed as the sender.
                Ui.Call(main, "menuItemClicked", Ui.Get<ToolStripMenuItem>(main, "menuBtnKey"), EventArgs.Empty);
                Assert.True(((Form)Cache()["WfmBtnSet"]).Visible);
            });
        }

        [Fact]
        public void AnotherBandInBasicInfoLoadsThatBandsDefaultRadio()
        {
            MainFrm main = Ui.NewRadio();
            Ui.Run(() =>
            {
                Ui.Click(Ui.Node("BaseInfo"), MouseButtons.Left);
                // Choosing band 3 loads that band's default radio. The band index, the device
                // range, the minimum frequency and a rebuilt zone tree all follow.
                Edit((Form)Cache()["WfmBasInfo"], "FreqRange", (byte)3);
                Assert.Equal(3, MainFrm.Com_FreqIndex);
                Assert.Equal(3, MainFrm.CurrRadio.Device.FreqRange);
                Assert.Equal(134, Glob.MinFreq);
                Assert.True(Ui.Node("nd2_Zn1").Nodes.Count > 0);
            });
        }

        [Fact]
        public void ATextLongerThanItsFieldInBytesIsRefusedAndTheStoredOneShownAgain()
        {
            Ui.NewRadio();
            Ui.Run(() =>
            {
                Ui.Click(Ui.Node("DefMsg"), MouseButtons.Left);
                Form editor = (Form)Cache()["WfmDmrMsg"];
                SDmrMsg stored = MainFrm.CurrRadio.DmrMsg;
                // Both the 44-character ASCII text and the 11-character text are refused. Each
                // refusal leaves both the radio and the grid's object at the stored value.
                Edit(editor, "Message2", new string('A', 44));
                Edit(editor, "Message1", new string('\u4e2d', 11));
                Assert.Equal(stored, MainFrm.CurrRadio.DmrMsg);
                Assert.Equal(stored, Ui.Find<PropertyGrid>(editor).SelectedObject);
                // Ten of the same character are accepted where eleven were not. That places the
                // byte limit, which the message gives as 31, between the two lengths.
                Edit(editor, "Message1", new string('\u4e2d', 10));
                Assert.Equal(new string('\u4e2d', 10), MainFrm.CurrRadio.DmrMsg.Message1);
                string refused = string.Format(Glob.GetString("WM_NameTooLong"), 31);
                Assert.Equal(new[] { refused, refused }, Ui.Messages);
            });
        }
    }
}
