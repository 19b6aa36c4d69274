using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using JCommon;
using ZENTANIX.Dal;
using ZENTANIX.Pol;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// What both channel editors share: the alias, the frequencies and the mode list, then one
    /// combo box a field, one under the other. Each control is named by the key of its label. Every
    /// change is stored at once into the channel, its zone, the radio and the tree; showing a
    /// channel stores nothing.
    /// </summary>
    public abstract class WfmChannel : WfmBase
    {
        /// <summary>
        /// A combo box and the channel field it shows. A field without Set is the mode list.
        /// </summary>
        private class Field
        {
            public ComboBox Combo;
            public Func<ComboItem[]> Items;
            public Func<int> Get;
            public Action<int> Set;
            /// <summary>
            /// Its items follow another field's value, so they are filled again after a change.
            /// </summary>
            public bool Dependent;
        }

        public event EventHandler<ChanChangedEventArgs> ChannelChanged;

        private readonly List<Field> m_Fields = new List<Field>();
        private readonly Dictionary<Label, string> m_Labels = new Dictionary<Label, string>();
        private readonly string m_TitleKey;
        private readonly EmChannelMode m_Mode;
        private readonly TextBox m_txtAlias;
        private readonly TextBox m_txtRx;
        private readonly TextBox m_txtTx;
        private TreeNode m_ChNode;
        private byte m_ZoneNo;
        private bool m_HasCh;
        private bool m_Filling;

        protected WfmChannel(string titleKey, EmChannelMode mode, ViewMng deleted)
        {
            m_TitleKey = titleKey;
            m_Mode = mode;
            m_txtAlias = AddText("GR_CHName");
            AddField("GR_CHType", () => Glob.Comb.GetItems("ChMode"), () => (int)m_Mode, null, false);
            m_txtRx = AddText("GR_RXFreq");
            m_txtTx = AddText("GR_TxFreq");
            ApplyTexts();
            deleted.ViewElementChanged += new EventHandler<ViewElementChangedEventArgs>(Deleted_ViewElementChanged);
            // A radio loaded or read replaces the one whose channel is shown.
            ViewMng.GetInstance().ViewElementChanged += delegate
            {
                CloseCurrentData();
                Hide();
            };
            Glob.m_LangMnt.ViewElementChanged += delegate
            {
                ApplyTexts();
                Fill();
            };
        }

        protected abstract object Channel { get; }
        protected abstract byte ChannelNo { get; }
        protected abstract string Alias { get; set; }
        protected abstract byte[] RxFreq { get; set; }
        protected abstract byte[] TxFreq { get; set; }

        public void SetChanelMnnd(TreeNode node)
        {
            m_ChNode = node;
        }

        public void SetZone(SZone zone)
        {
            m_ZoneNo = zone.ZoneNo;
        }

        /// <summary>
        /// Lets go of the channel without storing it.
        /// </summary>
        public void CloseCurrentData()
        {
            m_HasCh = false;
        }

        /// <summary>
        /// Shows the channel the subclass has just taken.
        /// </summary>
        protected void ShowChannel()
        {
            m_HasCh = true;
            Fill();
        }

        /// <summary>
        /// Fills the controls again from the channel and the radio's lists.
        /// </summary>
        protected void Fill()
        {
            if (!m_HasCh)
            {
                return;
            }
            m_Filling = true;
            m_txtAlias.Text = Alias;
            m_txtRx.Text = FreqText(RxFreq);
            m_txtTx.Text = FreqText(TxFreq);
            foreach (Field f in m_Fields)
            {
                FillField(f);
            }
            m_Filling = false;
        }

        private void FillField(Field f)
        {
            f.Combo.Items.Clear();
            f.Combo.Items.AddRange(f.Items());
            f.Combo.Enabled = f.Combo.Items.Count > 0;
            Glob.Comb.SelectValue(f.Combo, f.Get());
        }

        private static string FreqText(byte[] freq)
        {
            return Dal.Channel.ConvertFreq(freq).ToString("f5");
        }

        /// <summary>
        /// Places the label and the control on the next row.
        /// </summary>
        private void Place(string key, Control c)
        {
            int y = 12 + m_Labels.Count * 30;
            Label lbl = new Label { Location = new Point(12, y + 3), Size = new Size(125, 20) };
            c.Name = key;
            c.Location = new Point(142, y);
            c.Width = 150;
            m_Labels[lbl] = key;
            Controls.Add(lbl);
            Controls.Add(c);
            ClientSize = new Size(310, y + 40);
        }

        private TextBox AddText(string key)
        {
            TextBox t = new TextBox();
            Place(key, t);
            t.Leave += delegate { Commit(t); };
            t.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Commit(t);
                }
            };
            return t;
        }

        protected void AddField(string key, string listName, Func<int> get, Action<int> set)
        {
            AddField(key, () => Glob.Comb.GetItems(listName), get, set, false);
        }

        protected void AddField(string key, Func<ComboItem[]> items, Func<int> get, Action<int> set, bool dependent)
        {
            Field f = new Field { Combo = new ComboBox(), Items = items, Get = get, Set = set, Dependent = dependent };
            f.Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            Place(key, f.Combo);
            f.Combo.SelectedIndexChanged += delegate { Changed(f); };
            m_Fields.Add(f);
        }

        /// <summary>
        /// An item of a list taken from the radio: the same text in both languages.
        /// </summary>
        protected static ComboItem Item(int value, string text)
        {
            return new ComboItem { Value = value.ToString(), TextZh = text, TextEn = text };
        }

        private void ApplyTexts()
        {
            Text = Glob.GetString(m_TitleKey);
            foreach (KeyValuePair<Label, string> l in m_Labels)
            {
                l.Key.Text = Glob.GetString(l.Value);
            }
        }

        private void Changed(Field f)
        {
            ComboItem item = f.Combo.SelectedItem as ComboItem;
            if (m_Filling || !m_HasCh || item == null)
            {
                return;
            }
            int value = int.Parse(item.Value);
            if (f.Set == null)
            {
                // MainFrm turns the channel into the other kind and opens the other editor.
                if (value != (int)m_Mode && ChannelChanged != null)
                {
                    ChannelChanged(this, new ChanChangedEventArgs((EmChannelMode)value));
                }
                return;
            }
            f.Set(value);
            m_Filling = true;
            foreach (Field d in m_Fields)
            {
                if (d.Dependent)
                {
                    FillField(d);
                }
            }
            m_Filling = false;
            Store();
        }

        /// <summary>
        /// Takes the text of the alias or a frequency. A frequency that is not a number or is
        /// outside the band, or an alias longer than its field, is refused and the stored value
        /// shown again.
        /// </summary>
        private void Commit(TextBox t)
        {
            if (m_Filling || !m_HasCh)
            {
                return;
            }
            if (t == m_txtAlias)
            {
                if (t.Text == Alias)
                {
                    return;
                }
                if (Encoding.Default.GetByteCount(t.Text) > Constant.NAME_LEN - 1)
                {
                    Glob.Print(string.Format(Glob.GetString("WM_NameTooLong"), Constant.NAME_LEN - 1));
                    t.Text = Alias;
                    return;
                }
                Alias = t.Text;
            }
            else
            {
                byte[] old = t == m_txtRx ? RxFreq : TxFreq;
                if (t.Text == FreqText(old))
                {
                    return;
                }
                double freq;
                if (!double.TryParse(t.Text, out freq) || freq < Glob.MinFreq || freq > Glob.MaxFreq)
                {
                    Glob.Print(string.Format(Glob.GetString("WM_FreqOutOfBand"), Glob.MinFreq, Glob.MaxFreq));
                    t.Text = FreqText(old);
                    return;
                }
                if (t == m_txtRx)
                {
                    RxFreq = BitConverter.GetBytes(freq);
                }
                else
                {
                    TxFreq = BitConverter.GetBytes(freq);
                }
                t.Text = FreqText(BitConverter.GetBytes(freq));
            }
            Store();
        }

        /// <summary>
        /// Stores the channel into its zone, taken fresh from the radio, the zone into the radio,
        /// both into the tree, and tells the zone summary.
        /// </summary>
        private void Store()
        {
            SRadio radio = MainFrm.CurrRadio;
            SZone zone = radio.ZoneList.GetZoneByNo(m_ZoneNo);
            zone.StoreChannel(BytesConverter.StructToBytes(Channel));
            radio.StoreZone(zone);
            MainFrm.CurrRadio = radio;
            m_ChNode.Tag = Channel;
            m_ChNode.Text = Alias;
            m_ChNode.Parent.Tag = zone;
            Glob.m_ZoneMnt.DoChange(zone);
        }

        /// <summary>
        /// A channel of this kind was deleted (or, with null, changed mode): the editor lets go
        /// and hides when that was the channel it shows.
        /// </summary>
        private void Deleted_ViewElementChanged(object sender, ViewElementChangedEventArgs e)
        {
            if (!m_HasCh)
            {
                return;
            }
            bool gone;
            if (e.Element == null)
            {
                gone = m_ChNode.TreeView == null;
            }
            else
            {
                // The second byte of a channel's data is its number, as SChannel reads it.
                gone = BytesConverter.StructToBytes(e.Element)[1] == ChannelNo && !ZoneHolds(ChannelNo);
            }
            if (gone)
            {
                CloseCurrentData();
                Visible = false;
            }
        }

        /// <summary>
        /// True when the shown channel's zone in the radio still holds a channel of the number.
        /// The element of a deletion notice carries no zone: a channel deleted from another zone
        /// leaves this one's channel in place.
        /// </summary>
        private bool ZoneHolds(byte channelNo)
        {
            foreach (SChannel ch in MainFrm.CurrRadio.ZoneList.GetZoneByNo(m_ZoneNo).Channels)
            {
                if (!ch.IsEmpty() && ch.GetChannelNo() == channelNo)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
