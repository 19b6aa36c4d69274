using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ZENTANIX.Pol.Internal
{
    /// <summary>
    /// One choice of a combo list: the value stored in the radio and its text.
    /// </summary>
    public class ComboItem
    {
        public string Value;
        public string TextZh;
        public string TextEn;

        public string Text
        {
            get { return Glob.CurrentLang == "zh-CN" ? TextZh : TextEn; }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// The named lists of choices, in Chinese and English, read from ComboItems.txt beside the
    /// program. Each line there is "list|value|Chinese text|English text"; the English text may
    /// be left out when it is the same.
    /// </summary>
    public class ComboList
    {
        private Dictionary<string, List<ComboItem>> m_Lists;

        private Dictionary<string, List<ComboItem>> Lists
        {
            get
            {
                if (m_Lists == null)
                {
                    m_Lists = Load(Application.StartupPath + "\\ComboItems.txt");
                }
                return m_Lists;
            }
        }

        private static Dictionary<string, List<ComboItem>> Load(string file)
        {
            var lists = new Dictionary<string, List<ComboItem>>();
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] f = line.Split('|');
                if (!lists.ContainsKey(f[0]))
                {
                    lists[f[0]] = new List<ComboItem>();
                }
                lists[f[0]].Add(new ComboItem { Value = f[1], TextZh = f[2], TextEn = f.Length > 3 ? f[3] : f[2] });
            }
            return lists;
        }

        public ComboItem[] GetItems(string listName)
        {
            List<ComboItem> items;
            return Lists.TryGetValue(listName, out items) ? items.ToArray() : new ComboItem[0];
        }

        /// <summary>
        /// The text of the value in the current language; the value itself when the list has
        /// no such value.
        /// </summary>
        public string GetComboxItemText(string listName, string value)
        {
            foreach (ComboItem item in GetItems(listName))
            {
                if (item.Value == value)
                {
                    return item.Text;
                }
            }
            return value;
        }

        /// <summary>
        /// The value whose text, in either language, is the given one; "" when there is none.
        /// </summary>
        public string GetComboxItemValue(string listName, string text)
        {
            foreach (ComboItem item in GetItems(listName))
            {
                if (item.TextZh == text || item.TextEn == text)
                {
                    return item.Value;
                }
            }
            return "";
        }

        /// <summary>
        /// Selects the combo box's item with the value; none when it has no such item.
        /// </summary>
        public void SelectValue(ComboBox cmb, object value)
        {
            cmb.SelectedIndex = -1;
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                ComboItem item = cmb.Items[i] as ComboItem;
                if (item != null && item.Value == value.ToString())
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// The value of the combo box's selected item as a byte, 0 when none is selected.
        /// </summary>
        public byte GetSelectedValue(ComboBox cmb)
        {
            ComboItem item = cmb.SelectedItem as ComboItem;
            byte value;
            return item != null && byte.TryParse(item.Value, out value) ? value : (byte)0;
        }
    }
}
