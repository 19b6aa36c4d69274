using System.Runtime.InteropServices;
using ZENTANIX.Dal;

namespace ZENTANIX.Pol
{
    /// <summary>
    /// The radio's sizes and counts.
    /// </summary>
    public static class Constant
    {
        public const int MAX_ZONE = 64;
        public const int MAX_CHANNEL = 16;
        public const int CHANNEL_SIZE = 48;
        public const int MAX_CONTACT = 1000;
        public const int MAX_SCAN = 16;
        public const int MAX_GROUP = 250;
        public const int MAX_ALARM = 8;
        public const int MAX_PTT = 32;
        public const int ZONE_NAME_LEN = 16;
        public const int NAME_LEN = 16;
        public const int LIST_NAME_LEN = 10;
        public const int PWD_LEN = 8;
        public const int MSG_LEN = 32;

        /// <summary>
        /// Bytes of the radio's memory image: the size of the marshalled SRadio, and of a radio
        /// file.
        /// </summary>
        public static readonly int MAX_EEFROM_ADDR = Marshal.SizeOf(typeof(SRadio));
    }
}
