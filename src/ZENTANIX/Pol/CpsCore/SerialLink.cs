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
        /// Sends the bytes and reads count bytes back, each read waiting at most Timeout. Any
        /// failure (no port, no answer) closes the port, so the next call opens it again.
        /// </summary>
        public static byte[] Exchange(byte[] request, Func<byte[], int> replyLength)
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
                byte[] reply = new byte[0];
                int len;
                while ((len = replyLength(reply)) > reply.Length)
                {
                    int had = reply.Length;
                    Array.Resize(ref reply, len);
                    while (had < len)
                    {
                        had += s_Port.Read(reply, had, len - had);
                    }
                }
                return reply;
            }
            catch (Exception)
            {
                Close();
                return null;
            }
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
