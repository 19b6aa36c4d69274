using System;
using System.Text;
using ZENTANIX.Pol.CpsCore;

namespace ZENTANIX.Pol.RW
{
    /// <summary>
    /// The radio's requests. Request: 0x68, command, address (u32 LE), length (u16 LE), data
    /// (writes only), the low 8 bits of the sum of the bytes before it. Reply: 0x68, the same
    /// command and address, length (u16 LE), data, sum. Commands: I identify (data: the custom
    /// ID), R/W read and write the memory image, T/U read and write the power tune block.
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
        /// The data of the reply, null when the radio does not answer it in time.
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
            return SerialLink.Exchange(req, read => ReadReply(read, req));
        }

        /// <summary>
        /// The data of the reply to the request. A late reply to an earlier request (another
        /// command or address) and bytes out of step are skipped.
        /// </summary>
        private static byte[] ReadReply(SerialLink.ReadBytes read, byte[] req)
        {
            while (true)
            {
                byte[] frame = read(1);
                if (frame[0] != HEAD)
                {
                    continue;
                }
                frame = Join(frame, read(7));
                frame = Join(frame, read(BitConverter.ToUInt16(frame, 6) + 1));
                if (frame[frame.Length - 1] == Sum(frame, frame.Length - 1) && frame[1] == req[1] && BitConverter.ToInt32(frame, 2) == BitConverter.ToInt32(req, 2))
                {
                    byte[] data = new byte[frame.Length - 9];
                    Array.Copy(frame, 8, data, 0, data.Length);
                    return data;
                }
            }
        }

        private static byte[] Join(byte[] a, byte[] b)
        {
            byte[] all = new byte[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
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
