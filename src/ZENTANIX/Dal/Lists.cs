using System;
using System.Runtime.InteropServices;
using System.Text;
using ZENTANIX.Pol;

namespace ZENTANIX.Dal
{
    /// <summary>
    /// A contact's CallType. Analog kinds are 1 to 3, digital kinds 4 and up.
    /// </summary>
    public enum EmContactProp : byte
    {
        AnalogPrivate = 1,
        AnalogGroup = 2,
        AnalogAll = 3,
        DigPrivate = 4,
        DigGroup = 5,
        DigalAll = 6,
        DigNoAddr = 7,
        DigPttID = 8,
        DigSelCall = 9,
        DigSPData = 10,
        DigFullVoice = 11
    }

    public enum EmAlarmAndID
    {
        AlarmType,
        MDC
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SContact
    {
        /// <summary>
        /// The contact's number, from 1; 0 marks the end of the used contacts.
        /// </summary>
        public ushort CttIndex;
        public byte CallType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.NAME_LEN)]
        public string ContactName;
        public uint CallID;

        public SContact(int cttIndex, byte callType)
        {
            CttIndex = (ushort)cttIndex;
            CallType = callType;
            ContactName = "CAL" + cttIndex;
            CallID = (uint)cttIndex;
        }

        public uint GetContactID()
        {
            return CallID;
        }

        public void SetContactID(uint id)
        {
            CallID = id;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SAlarmSys
    {
        /// <summary>
        /// An empty name marks the end of the used alarm systems.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.NAME_LEN)]
        public string SysName;
        public byte AlarmType;
        public ushort MdcID;

        public SAlarmSys(int no)
        {
            SysName = "Sys" + no;
            AlarmType = 0;
            MdcID = (ushort)no;
        }

        public int GetAlarmAndID(EmAlarmAndID item)
        {
            return item == EmAlarmAndID.MDC ? MdcID : AlarmType;
        }

        public void SetAlarmAndID(EmAlarmAndID item, int value)
        {
            if (item == EmAlarmAndID.MDC)
            {
                MdcID = (ushort)value;
            }
            else
            {
                AlarmType = (byte)value;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SScan
    {
        /// <summary>
        /// GB2312 bytes; an all-zero name marks the end of the used scan lists.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.LIST_NAME_LEN)]
        public byte[] ScanName;
        /// <summary>
        /// Member channels: zone number in the high byte, channel number in the low byte; 0 is
        /// unused.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.MAX_CHANNEL)]
        public ushort[] Members;

        public SScan(int no)
        {
            ScanName = SGroup.NameBytes("Scan" + no);
            Members = new ushort[Constant.MAX_CHANNEL];
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SGroup
    {
        /// <summary>
        /// GB2312 bytes; an all-zero name marks the end of the used group lists.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.LIST_NAME_LEN)]
        public byte[] GroupName;
        /// <summary>
        /// CttIndex of each member contact; 0 is unused.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.MAX_CHANNEL)]
        public ushort[] Members;

        public SGroup(int no)
        {
            GroupName = NameBytes("Group" + no);
            Members = new ushort[Constant.MAX_CHANNEL];
        }

        /// <summary>
        /// A list name as its LIST_NAME_LEN GB2312 bytes, padded with zeros.
        /// </summary>
        public static byte[] NameBytes(string name)
        {
            byte[] b = new byte[Constant.LIST_NAME_LEN];
            byte[] src = Encoding.GetEncoding("GB2312").GetBytes(name);
            Array.Copy(src, b, Math.Min(src.Length, b.Length));
            return b;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SPttDTMFCode
    {
        /// <summary>
        /// Which dual tone set sends the code, 1 to 4; any other value marks an unused code.
        /// </summary>
        public byte DualToneIndex;
        /// <summary>
        /// The DTMF digits sent.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.NAME_LEN)]
        public string Code;

        public SPttDTMFCode(string code)
        {
            DualToneIndex = 1;
            Code = code ?? "";
        }
    }
}
