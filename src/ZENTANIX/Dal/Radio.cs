using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ZENTANIX.Pol;

namespace ZENTANIX.Dal
{
    /// <summary>
    /// The radio's model and band. FreqRange 0 to 4 picks the band (see Glob.SetFreqType).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SDevice
    {
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.NAME_LEN)]
        [UTextName("PG_Model")]
        public string Model { get; set; }
        [TypeConverter(typeof(BandConverter))]
        [UTextName("PG_FreqRange")]
        public byte FreqRange { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SBasicSet
    {
        [UTextName("PG_InternalMicGain1")]
        public byte InternalMicGain1 { get; set; }
        [UTextName("PG_InternalMicGain2")]
        public byte InternalMicGain2 { get; set; }
        /// <summary>
        /// The password asked before the radio is read; empty for none.
        /// </summary>
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.PWD_LEN)]
        [UTextName("PG_ReadPwd")]
        public string ReadPwd { get; set; }
        /// <summary>
        /// The password asked before the radio is written; empty for none.
        /// </summary>
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.PWD_LEN)]
        [UTextName("PG_WritePwd")]
        public string WritePwd { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SToneSet
    {
        [field: MarshalAs(UnmanagedType.U1)]
        [UTextName("PG_KeyTone")]
        public bool KeyTone { get; set; }
        [field: MarshalAs(UnmanagedType.U1)]
        [UTextName("PG_PowerOnTone")]
        public bool PowerOnTone { get; set; }
        [field: MarshalAs(UnmanagedType.U1)]
        [UTextName("PG_CallTone")]
        public bool CallTone { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SMenuSet
    {
        /// <summary>
        /// Seconds the menu stays open without a key press.
        /// </summary>
        [UTextName("PG_MenuHangTime")]
        public byte MenuHangTime { get; set; }
        [field: MarshalAs(UnmanagedType.U1)]
        [UTextName("PG_ShowChannelAlias")]
        public bool ShowChannelAlias { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SKeySet
    {
        /// <summary>
        /// The function number of each side key.
        /// </summary>
        [UTextName("PG_SideKey1")]
        public byte SideKey1 { get; set; }
        [UTextName("PG_SideKey2")]
        public byte SideKey2 { get; set; }
        /// <summary>
        /// Tenths of a second a key is held for a long press.
        /// </summary>
        [UTextName("PG_LongPressTime")]
        public byte LongPressTime { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SDtmfSys
    {
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.PWD_LEN)]
        [UTextName("PG_OwnID")]
        public string OwnID { get; set; }
        /// <summary>
        /// Milliseconds each DTMF tone lasts.
        /// </summary>
        [UTextName("PG_ToneDuration")]
        public byte ToneDuration { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SDtmfCodeSeq
    {
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.NAME_LEN)]
        [UTextName("PG_Code1")]
        public string Code1 { get; set; }
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.NAME_LEN)]
        [UTextName("PG_Code2")]
        public string Code2 { get; set; }
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.NAME_LEN)]
        [UTextName("PG_Code3")]
        public string Code3 { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SRemoteCtrl
    {
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.PWD_LEN)]
        [UTextName("PG_KillCode")]
        public string KillCode { get; set; }
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.PWD_LEN)]
        [UTextName("PG_StunCode")]
        public string StunCode { get; set; }
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.PWD_LEN)]
        [UTextName("PG_ReviveCode")]
        public string ReviveCode { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SDmrSet
    {
        [UTextName("PG_RadioID")]
        public uint RadioID { get; set; }
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.NAME_LEN)]
        [UTextName("PG_RadioName")]
        public string RadioName { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SDmrMsg
    {
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.MSG_LEN)]
        [UTextName("PG_Message1")]
        public string Message1 { get; set; }
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.MSG_LEN)]
        [UTextName("PG_Message2")]
        public string Message2 { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SDmrEncrypt
    {
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.NAME_LEN)]
        [UTextName("PG_Key1")]
        public string Key1 { get; set; }
        [field: MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.NAME_LEN)]
        [UTextName("PG_Key2")]
        public string Key2 { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SChannelEncrypt
    {
        [field: MarshalAs(UnmanagedType.U1)]
        [UTextName("PG_Enabled")]
        public bool Enabled { get; set; }
        /// <summary>
        /// Which DMR encryption key is used, from 1.
        /// </summary>
        [UTextName("PG_KeyIndex")]
        public byte KeyIndex { get; set; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SGpsSet
    {
        [field: MarshalAs(UnmanagedType.U1)]
        [UTextName("PG_GpsOn")]
        public bool GpsOn { get; set; }
        /// <summary>
        /// Seconds between position reports.
        /// </summary>
        [UTextName("PG_ReportInterval")]
        public byte ReportInterval { get; set; }
    }

    /// <summary>
    /// The radio's whole memory image, Constant.MAX_EEFROM_ADDR bytes when marshalled. It is a
    /// struct: copies share the arrays inside, so a change to an array element reaches every
    /// copy, while a change to a field must be stored back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SRadio
    {
        public SDevice Device;
        public SBasicSet BasicSet;
        public SToneSet ToneSet;
        public SMenuSet MenuSet;
        public SKeySet KeySet;
        public SDtmfSys DtmfSys;
        public SDtmfCodeSeq DtmfCodeSeq;
        public SRemoteCtrl RemoteCtrl;
        public SDmrSet DmrSet;
        public SDmrMsg DmrMsg;
        public SDmrEncrypt DmrEncrypt;
        public SChannelEncrypt ChannelEncrypt;
        public SGpsSet GpsSet;
        public SZoneList ZoneList;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.MAX_CONTACT)]
        public SContact[] ContactList;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.MAX_SCAN)]
        public SScan[] ScanList;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.MAX_GROUP)]
        public SGroup[] Groups;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.MAX_ALARM)]
        public SAlarmSys[] AlarmSys;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.MAX_PTT)]
        public SPttDTMFCode[] PttDTMF;

        /// <summary>
        /// An empty radio of the model: no zones, contacts or lists.
        /// </summary>
        public SRadio(string model)
            : this()
        {
            SDevice dev = new SDevice();
            dev.Model = model;
            Device = dev;
            ZoneList.Zones = new SZone[Constant.MAX_ZONE];
            for (int i = 0; i < ZoneList.Zones.Length; i++)
            {
                ZoneList.Zones[i] = new SZone(null);
            }
            ContactList = new SContact[Constant.MAX_CONTACT];
            ScanList = new SScan[Constant.MAX_SCAN];
            for (int i = 0; i < ScanList.Length; i++)
            {
                ScanList[i] = EmptyScan();
            }
            Groups = new SGroup[Constant.MAX_GROUP];
            for (int i = 0; i < Groups.Length; i++)
            {
                Groups[i] = EmptyGroup();
            }
            AlarmSys = new SAlarmSys[Constant.MAX_ALARM];
            PttDTMF = new SPttDTMFCode[Constant.MAX_PTT];
        }

        private static SScan EmptyScan()
        {
            SScan s = new SScan(0);
            s.ScanName = new byte[Constant.LIST_NAME_LEN];
            return s;
        }

        private static SGroup EmptyGroup()
        {
            SGroup g = new SGroup(0);
            g.GroupName = new byte[Constant.LIST_NAME_LEN];
            return g;
        }

        /// <summary>
        /// Gives a radio without a contact list an empty one.
        /// </summary>
        public void CheckNullContact()
        {
            if (ContactList == null)
            {
                ContactList = new SContact[Constant.MAX_CONTACT];
            }
        }

        public void StoreZone(SZone zone)
        {
            ZoneList.SaveZone(zone);
        }

        /// <summary>
        /// Removes the zone; the zones after it move up one slot and are numbered by their new
        /// position.
        /// </summary>
        public void DelZone(byte zoneNo)
        {
            SZone[] zones = ZoneList.Zones;
            int n = 0;
            for (int i = 0; i < zones.Length; i++)
            {
                if (zones[i].ZoneNo != 0 && zones[i].ZoneNo != zoneNo)
                {
                    SZone z = zones[i];
                    z.ZoneNo = (byte)(n + 1);
                    zones[n++] = z;
                }
            }
            for (; n < zones.Length; n++)
            {
                zones[n] = new SZone(null);
            }
        }

        private bool IsUsedContact(int i)
        {
            return ContactList[i].CallType != 0 && ContactList[i].CttIndex != 0;
        }

        private int GetContactCount()
        {
            int n = 0;
            while (n < ContactList.Length && IsUsedContact(n))
            {
                n++;
            }
            return n;
        }

        /// <summary>
        /// The highest CttIndex in use, 0 when there is no contact.
        /// </summary>
        public int GetMaxContactCttIndex()
        {
            int max = 0;
            for (int i = 0; i < GetContactCount(); i++)
            {
                max = Math.Max(max, ContactList[i].CttIndex);
            }
            return max;
        }

        /// <summary>
        /// The name of the contact with the CttIndex, "-" when there is none.
        /// </summary>
        public string GetContactName(int cttIndex)
        {
            for (int i = 0; i < GetContactCount(); i++)
            {
                if (ContactList[i].CttIndex == cttIndex)
                {
                    return ContactList[i].ContactName;
                }
            }
            return "-";
        }

        public void AddContact(SContact contact)
        {
            int n = GetContactCount();
            if (n < ContactList.Length)
            {
                ContactList[n] = contact;
            }
        }

        /// <summary>
        /// Removes the contact with the CttIndex; the contacts after it move up and keep their
        /// CttIndex. The contact also leaves every group list, whose members after it move up.
        /// </summary>
        public void DelContact(int cttIndex)
        {
            int n = GetContactCount();
            int i = 0;
            while (i < n && ContactList[i].CttIndex != cttIndex)
            {
                i++;
            }
            if (i == n)
            {
                return;
            }
            Array.Copy(ContactList, i + 1, ContactList, i, n - i - 1);
            ContactList[n - 1] = new SContact();
            foreach (SGroup g in Groups)
            {
                int k = Array.IndexOf(g.Members, (ushort)cttIndex);
                if (k >= 0)
                {
                    Array.Copy(g.Members, k + 1, g.Members, k, g.Members.Length - k - 1);
                    g.Members[g.Members.Length - 1] = 0;
                }
            }
        }

        public int GetValidUrgAlarmCount()
        {
            int n = 0;
            while (n < AlarmSys.Length && !string.IsNullOrEmpty(AlarmSys[n].SysName))
            {
                n++;
            }
            return n;
        }

        public void AddAlarmSys(SAlarmSys alarm)
        {
            int n = GetValidUrgAlarmCount();
            if (n < AlarmSys.Length)
            {
                AlarmSys[n] = alarm;
            }
        }

        /// <summary>
        /// The name of the alarm system at the position (from 1), "-" for none.
        /// </summary>
        public string GetUrgAlarmSysName(int no)
        {
            if (no < 1 || no > GetValidUrgAlarmCount())
            {
                return "-";
            }
            return AlarmSys[no - 1].SysName;
        }

        /// <summary>
        /// Removes the alarm system at the position (from 1); the systems after it move up, and
        /// the digital channels' UrgencySys follow them.
        /// </summary>
        public SRadio DelUrgAlarm(int no)
        {
            int n = GetValidUrgAlarmCount();
            if (no >= 1 && no <= n)
            {
                Array.Copy(AlarmSys, no, AlarmSys, no - 1, n - no);
                AlarmSys[n - 1] = new SAlarmSys();
                FollowDeletedList(no, false);
            }
            return this;
        }

        public int GetValidScanListCount()
        {
            int n = 0;
            while (n < ScanList.Length && ScanList[n].ScanName[0] != 0)
            {
                n++;
            }
            return n;
        }

        /// <summary>
        /// Removes the scan list at the position (from 1); the lists after it move up.
        /// </summary>
        public void DelScanList(int no)
        {
            int n = GetValidScanListCount();
            if (no < 1 || no > n)
            {
                return;
            }
            Array.Copy(ScanList, no, ScanList, no - 1, n - no);
            ScanList[n - 1] = EmptyScan();
        }

        public int GetValidGroupListCount()
        {
            int n = 0;
            while (n < Groups.Length && Groups[n].GroupName[0] != 0)
            {
                n++;
            }
            return n;
        }

        /// <summary>
        /// Removes the group list at the position (from 1) among the first count lists; the
        /// lists after it move up, and the digital channels' group list numbers follow them.
        /// </summary>
        public SRadio DelGroupListNew(int no, int count)
        {
            if (no >= 1 && no <= count && count <= Groups.Length)
            {
                Array.Copy(Groups, no, Groups, no - 1, count - no);
                Groups[count - 1] = EmptyGroup();
                FollowDeletedList(no, true);
            }
            return this;
        }

        /// <summary>
        /// After the group list (or alarm system) at the position no has gone, a digital channel
        /// that pointed at it points at none (0), and one that pointed after it keeps its list.
        /// </summary>
        private void FollowDeletedList(int no, bool groupList)
        {
            foreach (SZone z in ZoneList.Zones)
            {
                foreach (SChannel c in z.Channels)
                {
                    if (c.IsEmpty() || c.GetChannelType() != ChannelType.Digital)
                    {
                        continue;
                    }
                    SDigitalChannel d = (SDigitalChannel)BytesConverter.BytesToStuct(c.ChanDatas, typeof(SDigitalChannel));
                    int v = groupList ? d.GetSQLAlarm(EmDigGCallAndAlarm.GCallIndex) : d.UrgencySys;
                    v = v == no ? 0 : (v > no ? v - 1 : v);
                    if (groupList)
                    {
                        d.SetGCallAlarm(EmDigGCallAndAlarm.GCallIndex, (byte)v);
                    }
                    else
                    {
                        d.UrgencySys = (byte)v;
                    }
                    Array.Copy(BytesConverter.StructToBytes(d), c.ChanDatas, Constant.CHANNEL_SIZE);
                }
            }
        }

        public int GetValidPttTempCount()
        {
            int n = 0;
            while (n < PttDTMF.Length && PttDTMF[n].DualToneIndex >= 1 && PttDTMF[n].DualToneIndex <= 4)
            {
                n++;
            }
            return n;
        }
    }
}
