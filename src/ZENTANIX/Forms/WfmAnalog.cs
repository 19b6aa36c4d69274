/*
 * Edits an analog channel through the fields that WfmChannel offers. Each AddField call pairs a
 * label key with a getter and a setter over m_Ch, and most of them read or write one sub-field of
 * the channel's grouped properties. SetAnalogChannel must be given a channel before any field is
 * read, because every getter and setter goes through m_Ch. The overridden properties hand the base
 * class the channel's number, alias and frequencies.
 */
using ZENTANIX.Dal;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of an analog channel.
    /// </summary>
    public class WfmAnalog : WfmChannel
    {
        private SAnalogChannel m_Ch;

        public WfmAnalog()
            : base("GR_AnalogCH", EmChannelMode.Analog, Glob.m_AnalChaMnt)
        {
            // The setter narrows the int it receives to byte before storing it in the sub-field.
            AddField("GR_BandWidth", "BandWidth", () => m_Ch.GetAnalogOtherProp(EmAnalogOtherProp.BandWidth), v => m_Ch.SetAnalogOtherProp(EmAnalogOtherProp.BandWidth, (byte)v));
            AddField("GR_Power", "TPower", () => m_Ch.GetAnalogOtherProp(EmAnalogOtherProp.Power), v => m_Ch.SetAnalogOtherProp(EmAnalogOtherProp.Power, (byte)v));
            AddField("GR_SQL", "RXSqlMode", () => m_Ch.GetSQLAlarm(EmAnalogSQLAndAlarm.RxSQLType), v => m_Ch.SetSQLAlarm(EmAnalogSQLAndAlarm.RxSQLType, (byte)v));
            // The tone choices are passed as a function rather than a list, so they are worked out
            // from whatever receive squelch type the channel holds when the function is called.
            AddField("UI_RxTone", () => Codes(m_Ch.GetSQLAlarm(EmAnalogSQLAndAlarm.RxSQLType)), () => m_Ch.RxPLDpl, v => m_Ch.RxPLDpl = (byte)v, true);
            AddField("GR_TxSQL", "RXSqlMode", () => m_Ch.GetAnalogOtherProp(EmAnalogOtherProp.TxPLDplType), v => m_Ch.SetAnalogOtherProp(EmAnalogOtherProp.TxPLDplType, (byte)v));
            AddField("UI_TxTone", () => Codes(m_Ch.GetAnalogOtherProp(EmAnalogOtherProp.TxPLDplType)), () => m_Ch.TxPLDpl, v => m_Ch.TxPLDpl = (byte)v, true);
            AddField("GR_AccessWay", "AnaAccessWay", () => m_Ch.GetAnalogOtherProp(EmAnalogOtherProp.Polite), v => m_Ch.SetAnalogOtherProp(EmAnalogOtherProp.Polite, (byte)v));
            AddField("GR_IsAlarm", "EmergencySlientMode", () => m_Ch.GetSQLAlarm(EmAnalogSQLAndAlarm.DcdcAlarm), v => m_Ch.SetSQLAlarm(EmAnalogSQLAndAlarm.DcdcAlarm, (byte)v));
            AddField("GR_AlarmACK", "EmergencySlientMode", () => m_Ch.GetSQLAlarm(EmAnalogSQLAndAlarm.ConfirmTone), v => m_Ch.SetSQLAlarm(EmAnalogSQLAndAlarm.ConfirmTone, (byte)v));
            AddField("GR_UrgCall", "EmergencySlientMode", () => m_Ch.GetSQLAlarm(EmAnalogSQLAndAlarm.CallAlarmOnOff), v => m_Ch.SetSQLAlarm(EmAnalogSQLAndAlarm.CallAlarmOnOff, (byte)v));
        }

        /// <summary>
        /// The codes of the squelch type, as the zone summary reads them: none for carrier (0),
        /// CTCSS for 1, CDCSS above.
        /// </summary>
        private static ComboItem[] Codes(byte sqlType)
        {
            // Any type above 1 selects CDCSSCode, not only 2.
            return Glob.Comb.GetItems(sqlType == 0 ? "" : sqlType == 1 ? "CTCSSCode" : "CDCSSCode");
        }

        public void SetAnalogChannel(SAnalogChannel channel)
        {
            m_Ch = channel;
            // The channel is stored first, because the getters that showing it runs all read m_Ch.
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
