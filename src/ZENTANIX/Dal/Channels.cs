using System;
using System.Runtime.InteropServices;

namespace ZENTANIX.Dal
{
    /// <summary>
    /// The kind of a channel slot, held in the first byte of its data.
    /// </summary>
    public enum ChannelType : byte
    {
        Analog = 0,
        Digital = 1
    }

    /// <summary>
    /// Indexes into SAnalogChannel.OtherProp. The second name of a pair is the one the zone
    /// summary reads.
    /// </summary>
    public enum EmAnalogOtherProp
    {
        Wide = 0,
        BandWidth = 0,
        TransmitPowerSwitch = 1,
        Power = 1,
        TxPLDplType = 2,
        IsShowTx = 2,
        Polite = 3,
        AccessKeyMode = 3
    }

    /// <summary>
    /// Indexes into SAnalogChannel.SQLAlarm.
    /// </summary>
    public enum EmAnalogSQLAndAlarm
    {
        RxSQLType = 0,
        RxSQLMode = 0,
        DcdcAlarm = 1,
        TxDelayMode = 1,
        ConfirmTone = 2,
        RxLossMode = 2,
        CallAlarmOnOff = 3,
        RxAlarmMode = 3
    }

    /// <summary>
    /// Indexes into SDigitalChannel.OtherProp.
    /// </summary>
    public enum EmDigOtherProp
    {
        Polite = 0,
        AccessKeyMode = 0,
        TransmitPowerSwitch = 1,
        Power = 1,
        OPenMsgType = 2
    }

    /// <summary>
    /// Indexes into SDigitalChannel.ScanCCode: the colour code and the time slot.
    /// </summary>
    public enum EmScanCCode
    {
        scCtIndex = 0,
        Index = 0,
        scMode = 1,
        Scanning = 1
    }

    /// <summary>
    /// Indexes into SDigitalChannel.GCallAlarm.
    /// </summary>
    public enum EmDigGCallAndAlarm
    {
        GCallIndex = 0,
        TxDuration = 1,
        GrpCallAlarm = 2,
        RxAlarmMode = 2
    }

    public static class Channel
    {
        /// <summary>
        /// The frequency, in MHz, that a new channel starts with.
        /// </summary>
        public static double DefaultFreq = 400.025;

        /// <summary>
        /// A channel frequency is the 8 bytes of a double in MHz.
        /// </summary>
        public static double ConvertFreq(byte[] freq)
        {
            return BitConverter.ToDouble(freq, 0);
        }

        /// <summary>
        /// Returns a copy of the array with one value changed, so copies of a channel never
        /// share a change.
        /// </summary>
        internal static byte[] SetByte(byte[] arr, int index, byte value)
        {
            byte[] copy = (byte[])arr.Clone();
            copy[index] = value;
            return copy;
        }
    }

    /// <summary>
    /// An analog channel as the radio stores it in a zone's channel slot (Constant.CHANNEL_SIZE
    /// bytes).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SAnalogChannel
    {
        public byte ChType;
        public byte ChannelNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ChannelAlias;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] RxFreq;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TxFreq;
        /// <summary>
        /// Index into the CTCSSCode or CDCSSCode list, as the receive squelch type says.
        /// </summary>
        public byte RxPLDpl;
        public byte TxPLDpl;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] OtherProp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SQLAlarm;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Reserved;

        public SAnalogChannel(byte channelNo)
        {
            ChType = (byte)ChannelType.Analog;
            ChannelNo = channelNo;
            ChannelAlias = "AnaCH" + channelNo;
            RxFreq = BitConverter.GetBytes(Channel.DefaultFreq);
            TxFreq = BitConverter.GetBytes(Channel.DefaultFreq);
            RxPLDpl = 0;
            TxPLDpl = 0;
            // 25 kHz, high power, no transmit tone, transmit at any time.
            OtherProp = new byte[] { 1, 1, 0, 1 };
            SQLAlarm = new byte[4];
            Reserved = new byte[4];
        }

        public byte GetAnalogOtherProp(EmAnalogOtherProp prop)
        {
            return OtherProp[(int)prop];
        }

        public void SetAnalogOtherProp(EmAnalogOtherProp prop, byte value)
        {
            OtherProp = Channel.SetByte(OtherProp, (int)prop, value);
        }

        public byte GetSQLAlarm(EmAnalogSQLAndAlarm prop)
        {
            return SQLAlarm[(int)prop];
        }

        public void SetSQLAlarm(EmAnalogSQLAndAlarm prop, byte value)
        {
            SQLAlarm = Channel.SetByte(SQLAlarm, (int)prop, value);
        }
    }

    /// <summary>
    /// A digital channel, the same size as SAnalogChannel.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SDigitalChannel
    {
        public byte ChType;
        public byte ChannelNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ChannelAlias;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] RxFreq;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TxFreq;
        /// <summary>
        /// CttIndex of the contact called by default, 0 for none.
        /// </summary>
        public ushort DefContact;
        /// <summary>
        /// Position (from 1) of the emergency alarm system, 0 for none.
        /// </summary>
        public byte UrgencySys;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] OtherProp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] ScanCCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] GCallAlarm;
        public byte Reserved;

        public SDigitalChannel(byte channelNo)
        {
            ChType = (byte)ChannelType.Digital;
            ChannelNo = channelNo;
            ChannelAlias = "DigCH" + channelNo;
            RxFreq = BitConverter.GetBytes(Channel.DefaultFreq);
            TxFreq = BitConverter.GetBytes(Channel.DefaultFreq);
            DefContact = 1;
            UrgencySys = 0;
            // Transmit at any time, high power.
            OtherProp = new byte[] { 1, 1, 0, 0 };
            // Colour code 1, slot 1.
            ScanCCode = new byte[] { 1, 0 };
            GCallAlarm = new byte[4];
            Reserved = 0;
        }

        public byte GetAnalogOtherProp(EmDigOtherProp prop)
        {
            return OtherProp[(int)prop];
        }

        public void SetAnalogOtherProp(EmDigOtherProp prop, byte value)
        {
            OtherProp = Channel.SetByte(OtherProp, (int)prop, value);
        }

        public byte GetScanCCode(EmScanCCode prop)
        {
            return ScanCCode[(int)prop];
        }

        public void SetScanCCode(EmScanCCode prop, byte value)
        {
            ScanCCode = Channel.SetByte(ScanCCode, (int)prop, value);
        }

        public byte GetSQLAlarm(EmDigGCallAndAlarm prop)
        {
            return GCallAlarm[(int)prop];
        }

        public void SetGCallAlarm(EmDigGCallAndAlarm prop, byte value)
        {
            GCallAlarm = Channel.SetByte(GCallAlarm, (int)prop, value);
        }
    }
}
