using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using JCommon;
using ZENTANIX.Dal;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Base of the settings editors: one PropertyGrid showing a section of MainFrm.CurrRadio. A
    /// change is stored into the radio at once, a text longer than its field refused; a new radio
    /// (ViewMng.GetInstance().DoChange) reloads the section.
    /// </summary>
    public abstract class WfmSection : WfmBase
    {
        private readonly PropertyGrid m_Grid;
        private readonly string m_TitleKey;

        protected WfmSection(string titleKey)
        {
            m_TitleKey = titleKey;
            ClientSize = new Size(420, 320);
            m_Grid = new PropertyGrid();
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.ToolbarVisible = false;
            m_Grid.PropertyValueChanged += new PropertyValueChangedEventHandler(m_Grid_PropertyValueChanged);
            Controls.Add(m_Grid);
            ViewMng.GetInstance().ViewElementChanged += new EventHandler<ViewElementChangedEventArgs>(Radio_ViewElementChanged);
            Glob.m_LangMnt.ViewElementChanged += new EventHandler<ViewElementChangedEventArgs>(m_LangMnt_ViewElementChanged);
            Text = Glob.GetString(m_TitleKey);
            m_Grid.SelectedObject = GetSection(MainFrm.CurrRadio);
        }

        /// <summary>
        /// The section, boxed: the grid edits the box, which is then stored back.
        /// </summary>
        protected abstract object GetSection(SRadio radio);

        protected abstract void SetSection(ref SRadio radio, object section);

        protected virtual void OnStored()
        {
        }

        private void m_Grid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            int max = TooLongText(m_Grid.SelectedObject);
            if (max >= 0)
            {
                Glob.Print(string.Format(Glob.GetString("WM_NameTooLong"), max));
                // The stored section is shown again once the grid's own change has ended; replaced
                // inside it, the grid kept showing the old text after the next edit.
                BeginInvoke(new MethodInvoker(() => m_Grid.SelectedObject = GetSection(MainFrm.CurrRadio)));
                return;
            }
            SRadio radio = MainFrm.CurrRadio;
            SetSection(ref radio, m_Grid.SelectedObject);
            MainFrm.CurrRadio = radio;
            OnStored();
        }

        /// <summary>
        /// The bytes a text field of the section holds (its size less the closing zero) when its
        /// text, counted in the bytes that the radio file stores, is longer; -1 when all fit.
        /// </summary>
        private static int TooLongText(object section)
        {
            foreach (FieldInfo f in section.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                MarshalAsAttribute m = (MarshalAsAttribute)Attribute.GetCustomAttribute(f, typeof(MarshalAsAttribute));
                string text = f.GetValue(section) as string;
                if (m != null && text != null && Encoding.Default.GetByteCount(text) > m.SizeConst - 1)
                {
                    return m.SizeConst - 1;
                }
            }
            return -1;
        }

        private void Radio_ViewElementChanged(object sender, ViewElementChangedEventArgs e)
        {
            m_Grid.SelectedObject = GetSection(MainFrm.CurrRadio);
        }

        private void m_LangMnt_ViewElementChanged(object sender, ViewElementChangedEventArgs e)
        {
            Text = Glob.GetString(m_TitleKey);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ViewMng.GetInstance().ViewElementChanged -= Radio_ViewElementChanged;
            Glob.m_LangMnt.ViewElementChanged -= m_LangMnt_ViewElementChanged;
            base.OnFormClosed(e);
        }
    }

    /// <summary>
    /// A field's name in the settings editors: the UText text under the key, in the language of
    /// the moment it is read.
    /// </summary>
    public class UTextNameAttribute : DisplayNameAttribute
    {
        public UTextNameAttribute(string key)
            : base(key)
        {
        }

        public override string DisplayName
        {
            get { return Glob.GetString(DisplayNameValue); }
        }
    }

    /// <summary>
    /// Shows a band number as the band's name from the FreqRange combo list.
    /// </summary>
    public class BandConverter : ByteConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ComboItem[] items = Glob.Comb.GetItems("FreqRange");
            byte[] values = new byte[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                values[i] = byte.Parse(items[i].Value);
            }
            return new StandardValuesCollection(values);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is byte)
            {
                return Glob.Comb.GetComboxItemText("FreqRange", value.ToString());
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string band = value is string ? Glob.Comb.GetComboxItemValue("FreqRange", (string)value) : "";
            return band.Length > 0 ? byte.Parse(band) : base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Editor of the radio's model and band. Another band loads that band's default radio.
    /// </summary>
    public class WfmBasInfo : WfmSection
    {
        private WfmBasInfo()
            : base("nd1_BaseInfo")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.Device;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.Device = (SDevice)section;
        }

        protected override void OnStored()
        {
            if (MainFrm.CurrRadio.Device.FreqRange != MainFrm.Com_FreqIndex)
            {
                MainFrm.Com_FreqIndex = MainFrm.CurrRadio.Device.FreqRange;
                Glob.StartForm.FreqRangChange();
            }
        }
    }

    /// <summary>
    /// Editor of the radio's basic settings.
    /// </summary>
    public class WfmBaseSet : WfmSection
    {
        private WfmBaseSet()
            : base("nd1_BaseSet")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.BasicSet;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.BasicSet = (SBasicSet)section;
        }
    }

    /// <summary>
    /// Editor of the radio's alert tones.
    /// </summary>
    public class WfmToneSet : WfmSection
    {
        private WfmToneSet()
            : base("nd1_AlertTone")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.ToneSet;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.ToneSet = (SToneSet)section;
        }
    }

    /// <summary>
    /// Editor of the radio's menu settings.
    /// </summary>
    public class WfmMenuSet : WfmSection
    {
        private WfmMenuSet()
            : base("nd1_menuSet")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.MenuSet;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.MenuSet = (SMenuSet)section;
        }
    }

    /// <summary>
    /// Editor of the radio's side keys.
    /// </summary>
    public class WfmBtnSet : WfmSection
    {
        private WfmBtnSet()
            : base("nd1_BtnKeySet")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.KeySet;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.KeySet = (SKeySet)section;
        }
    }

    /// <summary>
    /// Editor of the radio's DTMF system.
    /// </summary>
    public class WfmDtmfSys : WfmSection
    {
        private WfmDtmfSys()
            : base("nd2_DTMFSys")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.DtmfSys;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.DtmfSys = (SDtmfSys)section;
        }
    }

    /// <summary>
    /// Editor of the radio's DTMF code sequences.
    /// </summary>
    public class WfmDTMFCodeSeq : WfmSection
    {
        private WfmDTMFCodeSeq()
            : base("nd2_DTMFCodesSeq")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.DtmfCodeSeq;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.DtmfCodeSeq = (SDtmfCodeSeq)section;
        }
    }

    /// <summary>
    /// Editor of the radio's remote control codes.
    /// </summary>
    public class WfmRemoteCtrl : WfmSection
    {
        private WfmRemoteCtrl()
            : base("nd2_RemoteCtrl")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.RemoteCtrl;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.RemoteCtrl = (SRemoteCtrl)section;
        }
    }

    /// <summary>
    /// Editor of the radio's DMR settings.
    /// </summary>
    public class WfmDMRSet : WfmSection
    {
        private WfmDMRSet()
            : base("nd1_DmrBSSet")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.DmrSet;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.DmrSet = (SDmrSet)section;
        }
    }

    /// <summary>
    /// Editor of the radio's DMR messages.
    /// </summary>
    public class WfmDmrMsg : WfmSection
    {
        private WfmDmrMsg()
            : base("nd1_DefMsg")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.DmrMsg;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.DmrMsg = (SDmrMsg)section;
        }
    }

    /// <summary>
    /// Editor of the radio's DMR encryption keys.
    /// </summary>
    public class WfmDmrEncrypt : WfmSection
    {
        private WfmDmrEncrypt()
            : base("nd1_DMREncrypt")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.DmrEncrypt;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.DmrEncrypt = (SDmrEncrypt)section;
        }
    }

    /// <summary>
    /// Editor of the radio's channel encryption.
    /// </summary>
    public class WfmChannelEncrypt : WfmSection
    {
        private WfmChannelEncrypt()
            : base("nd1_EncryptSet")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.ChannelEncrypt;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.ChannelEncrypt = (SChannelEncrypt)section;
        }
    }

    /// <summary>
    /// Editor of the radio's GPS settings.
    /// </summary>
    public class WfmGPSSystem : WfmSection
    {
        private WfmGPSSystem()
            : base("nd1_GPSSystem")
        {
        }

        protected override object GetSection(SRadio radio)
        {
            return radio.GpsSet;
        }

        protected override void SetSection(ref SRadio radio, object section)
        {
            radio.GpsSet = (SGpsSet)section;
        }
    }
}
