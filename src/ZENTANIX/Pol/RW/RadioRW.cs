using System;
using System.Text;
using ZENTANIX.Pol.CpsCore;

namespace ZENTANIX.Pol.RW
{
    /// <summary>
    /// The radio's requests. Request: 0x68, command, address (u32 LE), length (u16 LE), data
    /// (writes only), the low 8 bits of the sum of the bytes before it. Reply: 0x68, the same
    /// command, length (u16 LE), data, sum. Commands: I identify (data: the custom ID), R/W read
    /// and write the memory image, T/U read and write the power tune block.
    /// </summary>
    public static class RadioRW
    {
        public const byte HEAD = 0x68;
        public const int BLOCK = 1024;
        /// <summary>
        /// Bytes of the power tune block: a low and a high power value for each of 8 points.
        /// </summary>
        public const int TUNE_LEN = 16;

        /// <summary>
        /// The data of the reply, null when the radio does not answer or answers wrongly.
        /// </summary>
        public static byte[] Request(char cmd, int addr, int len, byte[] data)
        {
            int n = data == null ? 0 : data.Length;
            byte[] req = new byte[9 + n];
            req[0] = HEAD;
            req[1] = (byte)cmd;
            BitConverter.GetBytes(addr).CopyTo(req, 2);
            BitConverter.GetBytes((ushort)(data == null ? len : n)).CopyTo(req, 6);
            if (data != null)
            {
                data.CopyTo(req, 8);
            }
            req[req.Length - 1] = Sum(req, req.Length - 1);
            // The reply's length is known once its 4-byte head is in.
            byte[] reply = SerialLink.Exchange(req, r => r.Length < 4 ? 4 : 5 + BitConverter.ToUInt16(r, 2));
            if (reply == null || reply[0] != HEAD || reply[1] != (byte)cmd || reply[reply.Length - 1] != Sum(reply, reply.Length - 1))
            {
                return null;
            }
            byte[] result = new byte[reply.Length - 5];
            Array.Copy(reply, 4, result, 0, result.Length);
            return result;
        }

        public static string Identify()
        {
            byte[] id = Request('I', 0, 0, null);
            return id == null ? null : Encoding.ASCII.GetString(id);
        }

        public static byte[] Read(int addr, int len)
        {
            byte[] data = Request('R', addr, len, null);
            return data != null && data.Length == len ? data : null;
        }

        public static bool Write(int addr, byte[] data)
        {
            return Request('W', addr, 0, data) != null;
        }

        public static byte[] ReadTune()
        {
            byte[] data = Request('T', 0, TUNE_LEN, null);
            return data != null && data.Length == TUNE_LEN ? data : null;
        }

        public static bool WriteTune(byte[] data)
        {
            return Request('U', 0, 0, data) != null;
        }

        private static byte Sum(byte[] bytes, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
            {
                sum += bytes[i];
            }
            return (byte)sum;
        }
    }
}
