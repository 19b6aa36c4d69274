/*
 * Edits a digital channel the same way WfmAnalog edits an analog one, through AddField getter and
 * setter pairs over m_Ch. Several fields draw their choices from the current radio through static
 * functions: colour codes 0 to 15, group lists, digital contacts and emergency alarm systems.
 * Handlers on the contact and group list managers' ViewElementChanged events call Fill, so those
 * choices follow changes to the radio's lists. SetDigChannel must be given a channel before any
 * field is read.
 */
using System.Collections.Generic;
using ZENTANIX.Dal;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of a digital channel. Its contact and group lists follow the radio's.
    /// </summary>
    public class WfmDigit : WfmChannel
    {
        private SDigitalChannel m_Ch;

        public WfmDigit()
            : base("GR_DigitCH", EmChannelMode.Digital, Glob.m_DiglChaMnt)
        {
            AddField("GR_CCode", ColourCodes, () => m_Ch.GetScanCCode(EmScanCCode.Index), v => m_Ch.SetScanCCode(EmScanCCode.Index, (byte)v), false);
            AddField("GR_ZJSlot", "DigZJSlot", () => m_Ch.GetScanCCode(EmScanCCode.Scanning), v => m_Ch.SetScanCCode(EmScanCCode.Scanning, (byte)v));
            // Read through GetSQLAlarm but written through SetGCallAlarm, both on the same
            // GCallIndex sub-field.
            AddField("GR_GroupList", GroupLists, () => m_Ch.GetSQLAlarm(EmDigGCallAndAlarm.GCallIndex), v => m_Ch.SetGCallAlarm(EmDigGCallAndAlarm.GCallIndex, (byte)v), false);
            // DefContact is a ushort, so the chosen value is narrowed to ushort rather than byte.
            AddField("GR_Contact", Contacts, () => m_Ch.DefContact, v => m_Ch.DefContact = (ushort)v, false);
            AddField("GR_UrgSys", AlarmSystems, () => m_Ch.UrgencySys, v => m_Ch.UrgencySys = (byte)v, false);
            AddField("GR_Power", "TPower", () => m_Ch.GetAnalogOtherProp(EmDigOtherProp.Power), v => m_Ch.SetAnalogOtherProp(EmDigOtherProp.Power, (byte)v));
            AddField("GR_AccessWay", "AccessWay", () => m_Ch.GetAnalogOtherProp(EmDigOtherProp.AccessKeyMode), v => m_Ch.SetAnalogOtherProp(EmDigOtherProp.AccessKeyMode, (byte)v));
            AddField("GR_PCallType", "PCallWay", () => m_Ch.GetAnalogOtherProp(EmDigOtherProp.OPenMsgType), v => m_Ch.SetAnalogOtherProp(EmDigOtherProp.OPenMsgType, (byte)v));
            AddField("GR_IsAlarm", "EmergencySlientMode", () => m_Ch.GetSQLAlarm(EmDigGCallAndAlarm.GrpCallAlarm), v => m_Ch.SetGCallAlarm(EmDigGCallAndAlarm.GrpCallAlarm, (byte)v));
            // These anonymous handlers keep no reference, so they stay attached as long as the
            // managers live.
            Glob.m_DigCallMnt.ViewElementChanged += delegate { Fill(); };
            Glob.m_GrpListMnt.ViewElementChanged += delegate { Fill(); };
        }

        private static ComboItem[] ColourCodes()
        {
            List<ComboItem> items = new List<ComboItem>();
            // Sixteen items, whose value and text both run from 0 to 15.
            for (int i = 0; i < 16; i++)
            {
                items.Add(Item(i, i.ToString()));
            }
            return items.ToArray();
        }

        /// <summary>
        /// "-" (0), then the radio's group lists from 1, named as the zone summary names them.
        /// </summary>
        private static ComboItem[] GroupLists()
        {
            List<ComboItem> items = new List<ComboItem>();
            // The bound is inclusive. With 3 group lists this adds 4 items with values 0 to 3,
            // named by GetGroupName(-1) through GetGroupName(2); value 0 is the "-" of the summary
            // above.
            for (int i = 0; i <= MainFrm.CurrRadio.GetValidGroupListCount(); i++)
            {
                items.Add(Item(i, Glob.GetGroupName(i - 1)));
            }
            return items.ToArray();
        }

        /// <summary>
        /// "-" (0), then the radio's digital contacts by CttIndex.
        /// </summary>
        private static ComboItem[] Contacts()
        {
            List<ComboItem> items = new List<ComboItem> { Item(0, "-") };
            foreach (SContact c in MainFrm.CurrRadio.ContactList)
            {
                // The list is read as filled from the front. The first entry with CallType 0 or
                // CttIndex 0 ends the scan, and entries after it are not offered.
                if (c.CallType == 0 || c.CttIndex == 0)
                {
                    break;
                }
                // Lower call types are skipped without stopping the scan.
                if (c.CallType >= (byte)EmContactProp.DigPrivate)
                {
                    // The value is the contact's CttIndex, the number DefContact stores, not its
                    // position in the list.
                    items.Add(Item(c.CttIndex, c.ContactName));
                }
            }
            return items.ToArray();
        }

        /// <summary>
        /// "-" (0), then the radio's emergency alarm systems from 1.
        /// </summary>
        private static ComboItem[] AlarmSystems()
        {
            List<ComboItem> items = new List<ComboItem>();
            // The bound is inclusive, as in GroupLists, but here the name index is i itself, so
            // GetUrgAlarmSysName(0) supplies the text of value 0.
            for (int i = 0; i <= MainFrm.CurrRadio.GetValidUrgAlarmCount(); i++)
            {
                items.Add(Item(i, MainFrm.CurrRadio.GetUrgAlarmSysName(i)));
            }
            return items.ToArray();
        }

        public void SetDigChannel(SDigitalChannel channel)
        {
            m_Ch = channel;
            ShowChannel();
        }

        protected override object Channel
        {
            get { return m_Ch; }
        }

        protected override byte ChannelNo
        {
            get { return m_Ch.ChannelNo; }
        }

        protected override string Alias
        {
            get { return m_Ch.ChannelAlias; }
            set { m_Ch.ChannelAlias = value; }
        }

        protected override byte[] RxFreq
        {
            get { return m_Ch.RxFreq; }
            set { m_Ch.RxFreq = value; }
        }

        protected override byte[] TxFreq
        {
            get { return m_Ch.TxFreq; }
            set { m_Ch.TxFreq = value; }
        }
    }
}
