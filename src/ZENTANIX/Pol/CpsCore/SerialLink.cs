using System;
using System.IO.Ports;
using BmpDataReadTest;

namespace ZENTANIX.Pol.CpsCore
{
    /// <summary>
    /// The serial port the radio is reached through: the port saved under [System] port in
    /// setting.ini, opened when first needed and kept open until Close.
    /// </summary>
    public static class SerialLink
    {
        public const string INI_KEY = "port";

        /// <summary>
        /// Milliseconds a reply may take before the radio counts as not answering.
        /// </summary>
        public static int Timeout = 1000;

        private static SerialPort s_Port;

        /// <summary>
        /// The port saved in setting.ini; the first port the system names when none is saved.
        /// </summary>
        public static string PortName
        {
            get
            {
                string name = IniHelper.GetIniKeyValue("System", INI_KEY);
                if (name.Length == 0)
                {
                    string[] names = SerialPort.GetPortNames();
                    name = names.Length > 0 ? names[0] : "COM1";
                }
                return name;
            }
        }

        /// <summary>
        /// Reads exactly count bytes, each read waiting at most Timeout.
        /// </summary>
        public delegate byte[] ReadBytes(int count);

        /// <summary>
        /// Sends the request, then lets readReply read the reply. Null when there is no port or
        /// no answer. A port left open from before (a radio since replugged) is opened again once.
        /// </summary>
        public static byte[] Exchange(byte[] request, Func<ReadBytes, byte[]> readReply)
        {
            bool wasOpen = s_Port != null;
            byte[] reply = TryExchange(request, readReply);
            return reply == null && wasOpen ? TryExchange(request, readReply) : reply;
        }

        /// <summary>
        /// Any failure closes the port, so the next call opens it again.
        /// </summary>
        private static byte[] TryExchange(byte[] request, Func<ReadBytes, byte[]> readReply)
        {
            try
            {
                if (s_Port == null || s_Port.PortName != PortName)
                {
                    Close();
                    s_Port = new SerialPort(PortName, 115200, Parity.None, 8, StopBits.One);
                    s_Port.Open();
                }
                s_Port.ReadTimeout = Timeout;
                s_Port.WriteTimeout = Timeout;
                s_Port.DiscardInBuffer();
                s_Port.Write(request, 0, request.Length);
                return readReply(ReadExact);
            }
            catch (Exception)
            {
                Close();
                return null;
            }
        }

        private static byte[] ReadExact(int count)
        {
            byte[] bytes = new byte[count];
            for (int had = 0; had < count; )
            {
                had += s_Port.Read(bytes, had, count - had);
            }
            return bytes;
        }

        public static void Close()
        {
            if (s_Port != null)
            {
                try
                {
                    s_Port.Close();
                }
                catch (Exception)
                {
                }
                s_Port = null;
            }
        }
    }
}
