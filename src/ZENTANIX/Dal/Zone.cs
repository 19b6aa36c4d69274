using System;
using System.Runtime.InteropServices;
using ZENTANIX.Pol;

namespace ZENTANIX.Dal
{
    /// <summary>
    /// One channel slot of a zone: the marshalled bytes of an SAnalogChannel or SDigitalChannel.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SChannel
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.CHANNEL_SIZE)]
        public byte[] ChanDatas;

        public ChannelType GetChannelType()
        {
            return (ChannelType)ChanDatas[0];
        }

        /// <summary>
        /// The channel number; 0 or above Constant.MAX_CHANNEL marks an empty slot.
        /// </summary>
        public byte GetChannelNo()
        {
            return ChanDatas[1];
        }

        public bool IsEmpty()
        {
            return ChanDatas == null || GetChannelNo() == 0 || GetChannelNo() > Constant.MAX_CHANNEL;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct SZone
    {
        /// <summary>
        /// The zone's number, its position in SZoneList.Zones plus one; 0 marks an unused slot.
        /// </summary>
        public byte ZoneNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constant.ZONE_NAME_LEN)]
        public string ZoneName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.MAX_CHANNEL)]
        public SChannel[] Channels;

        public SZone(string zoneName)
        {
            ZoneNo = 0;
            ZoneName = zoneName ?? "";
            Channels = NewChannels();
        }

        internal static SChannel[] NewChannels()
        {
            SChannel[] chs = new SChannel[Constant.MAX_CHANNEL];
            for (int i = 0; i < chs.Length; i++)
            {
                chs[i].ChanDatas = new byte[Constant.CHANNEL_SIZE];
            }
            return chs;
        }

        /// <summary>
        /// Puts the channel into the first empty slot. The Channels array is shared by the copies
        /// of the zone, so they all see the new channel.
        /// </summary>
        public void AddChannel(byte[] chanData)
        {
            for (int i = 0; i < Channels.Length; i++)
            {
                if (Channels[i].IsEmpty())
                {
                    Channels[i].ChanDatas = chanData;
                    return;
                }
            }
        }

        /// <summary>
        /// Overwrites, in the shared array, the slot that holds the channel with the same number.
        /// </summary>
        public void StoreChannel(byte[] chanData)
        {
            for (int i = 0; i < Channels.Length; i++)
            {
                if (!Channels[i].IsEmpty() && Channels[i].GetChannelNo() == chanData[1])
                {
                    Channels[i].ChanDatas = chanData;
                    return;
                }
            }
        }

        /// <summary>
        /// Removes the channel with the given number; the channels after it move up one slot.
        /// A new array is made, so other copies of the zone keep the channels they had.
        /// </summary>
        public void RemoveChannel(byte channelNo)
        {
            SChannel[] chs = NewChannels();
            int n = 0;
            foreach (SChannel ch in Channels)
            {
                if (!ch.IsEmpty() && ch.GetChannelNo() != channelNo)
                {
                    chs[n++] = ch;
                }
            }
            Channels = chs;
        }

        /// <summary>
        /// The lowest channel number, from 1, that no channel of the zone uses.
        /// </summary>
        public int GetNextValidChannelNo()
        {
            bool[] used = new bool[Constant.MAX_CHANNEL + 2];
            foreach (SChannel ch in Channels)
            {
                if (!ch.IsEmpty())
                {
                    used[ch.GetChannelNo()] = true;
                }
            }
            int no = 1;
            while (no <= Constant.MAX_CHANNEL && used[no])
            {
                no++;
            }
            return no;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SZoneList
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.MAX_ZONE)]
        public SZone[] Zones;

        /// <summary>
        /// The zone with the number, or an empty zone when there is none.
        /// </summary>
        public SZone GetZoneByNo(byte zoneNo)
        {
            foreach (SZone z in Zones)
            {
                if (z.ZoneNo == zoneNo)
                {
                    return z;
                }
            }
            return new SZone(null);
        }

        /// <summary>
        /// Stores the zone into the slot of the zone with the same number. The Zones array is
        /// shared by every copy of the radio, so the radio sees the change.
        /// </summary>
        public void SaveZone(SZone zone)
        {
            for (int i = 0; i < Zones.Length; i++)
            {
                if (Zones[i].ZoneNo == zone.ZoneNo)
                {
                    Zones[i] = zone;
                    return;
                }
            }
        }
    }
}
