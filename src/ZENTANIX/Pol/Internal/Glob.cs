using System;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using JCommon;
using ZENTANIX.Dal;

namespace ZENTANIX.Pol.Internal
{
    public delegate void DelPrintHandle(object msg);
    public delegate void DelMsgHandle(string msg, bool result);
    public delegate void DelUrlVisitHandle(string itemName);
    public delegate void TaskDefaultHandler();

    public enum EmChannelMode
    {
        Analog,
        Digital
    }

    public enum EditType
    {
        ADD,
        EDIT
    }

    /// <summary>
    /// Raised by a channel editor whose mode list asks for the other kind of channel.
    /// </summary>
    public class ChanChangedEventArgs : EventArgs
    {
        public ChanChangedEventArgs(EmChannelMode type)
        {
            CType = type;
        }

        public EmChannelMode CType { get; private set; }
    }

    /// <summary>
    /// What the whole program shares: the main window, the change notices, the texts of the
    /// current language, the message outlets and the band limits.
    /// </summary>
    public static class Glob
    {
        public static MainFrm StartForm;

        /// <summary>
        /// Raised with an editor's type name when it has closed.
        /// </summary>
        public static ViewMng FrmClosed = new ViewMng("FrmClosed");
        /// <summary>
        /// Raised with the new language ("zh-CN" or "en-US").
        /// </summary>
        public static ViewMng m_LangMnt = new ViewMng("Lang");
        /// <summary>
        /// Raised when an analog channel is deleted or changes mode.
        /// </summary>
        public static ViewMng m_AnalChaMnt = new ViewMng("AnalogChannel");
        /// <summary>
        /// Raised when a digital channel is deleted or changes mode.
        /// </summary>
        public static ViewMng m_DiglChaMnt = new ViewMng("DigitalChannel");
        /// <summary>
        /// Raised with a zone whose channels changed.
        /// </summary>
        public static ViewMng m_ZoneMnt = new ViewMng("Zone");
        /// <summary>
        /// Raised when the contacts change.
        /// </summary>
        public static ViewMng m_DigCallMnt = new ViewMng("DigitalCall");
        /// <summary>
        /// Raised when a scan list is deleted.
        /// </summary>
        public static ViewMng m_ScanMnt = new ViewMng("Scan");
        /// <summary>
        /// Raised when the group lists change.
        /// </summary>
        public static ViewMng m_GrpListMnt = new ViewMng("GroupList");

        public static readonly ComboList Comb = new ComboList();

        /// <summary>
        /// Lowest and highest frequency, in MHz, of the band SetFreqType set.
        /// </summary>
        public static double MinFreq = 400;
        public static double MaxFreq = 470;

        private static readonly double[,] s_Bands = { { 400, 470 }, { 400, 480 }, { 220, 260 }, { 134, 174 }, { 350, 400 } };
        private static readonly ResourceManager s_Res = new ResourceManager("ZENTANIX.UText", typeof(Glob).Assembly);
        private static CultureInfo s_Culture = new CultureInfo(GetSetupLangs());
        private static DelPrintHandle s_MsgHandler;
        private static DelMsgHandle s_StatusHandler;
        private static DelUrlVisitHandle s_UrlHandler;

        /// <summary>
        /// "zh-CN" when the system's language is Chinese, else "en-US".
        /// </summary>
        public static string GetSetupLangs()
        {
            return CultureInfo.CurrentUICulture.Name.StartsWith("zh", StringComparison.OrdinalIgnoreCase) ? "zh-CN" : "en-US";
        }

        public static string CurrentLang
        {
            get { return s_Culture.Name; }
        }

        /// <summary>
        /// Makes GetString and the combo lists answer in the language.
        /// </summary>
        public static void ReloadResource(string lang)
        {
            s_Culture = new CultureInfo(lang);
        }

        /// <summary>
        /// The text under the key in the current language; the key itself when there is none.
        /// </summary>
        public static string GetString(string key)
        {
            return s_Res.GetString(key, s_Culture) ?? key;
        }

        public static void HookMsgHandler(DelPrintHandle handler)
        {
            s_MsgHandler = handler;
        }

        public static void HookStatusHandler(DelMsgHandle handler)
        {
            s_StatusHandler = handler;
        }

        public static void HookUrlHandler(DelUrlVisitHandle handler)
        {
            s_UrlHandler = handler;
        }

        /// <summary>
        /// Shows the message in a message box. An empty message shows nothing.
        /// </summary>
        public static void Print(object msg)
        {
            if (s_MsgHandler != null && msg != null && msg.ToString().Length > 0)
            {
                s_MsgHandler(msg);
            }
        }

        /// <summary>
        /// Shows the message in a message box and on the status bar, coloured by the result.
        /// </summary>
        public static void Print(object msg, bool result)
        {
            PrintMsg(msg == null ? "" : msg.ToString(), result);
            Print(msg);
        }

        /// <summary>
        /// Shows the message on the status bar.
        /// </summary>
        public static void PrintMsg(string msg, bool result)
        {
            if (s_StatusHandler != null)
            {
                s_StatusHandler(msg, result);
            }
        }

        /// <summary>
        /// Shows the help page of the item beside the editors.
        /// </summary>
        public static void ShowHelp(string itemName)
        {
            if (s_UrlHandler != null)
            {
                s_UrlHandler(itemName);
            }
        }

        /// <summary>
        /// Sets the band's limits from the radio's FreqRange ("0" to "4"); new channels start at
        /// the bottom of the band.
        /// </summary>
        public static void SetFreqType(string freqRange)
        {
            int band;
            if (!int.TryParse(freqRange, out band) || band < 0 || band >= s_Bands.GetLength(0))
            {
                band = 0;
            }
            MinFreq = s_Bands[band, 0];
            MaxFreq = s_Bands[band, 1];
            Channel.DefaultFreq = MinFreq + 0.025;
        }

        public static SAnalogChannel ConvertToAnaChannel(byte[] datas)
        {
            return (SAnalogChannel)BytesConverter.BytesToStuct(datas, typeof(SAnalogChannel));
        }

        public static SDigitalChannel ConvertToDigChannel(byte[] datas)
        {
            return (SDigitalChannel)BytesConverter.BytesToStuct(datas, typeof(SDigitalChannel));
        }

        /// <summary>
        /// The channels of the zone, counted up to the first empty slot.
        /// </summary>
        public static int GetChannelCount(SZone zone)
        {
            if (zone.Channels == null)
            {
                return 0;
            }
            int n = 0;
            while (n < zone.Channels.Length && !zone.Channels[n].IsEmpty())
            {
                n++;
            }
            return n;
        }

        /// <summary>
        /// Removes the channel from the zone and stores the zone into the radio, which is
        /// returned. The zone gets a new Channels array: the copies of the zone taken before keep
        /// theirs.
        /// </summary>
        public static SRadio DelChannel(SRadio radio, ref SZone zone, byte channelNo)
        {
            zone.RemoveChannel(channelNo);
            radio.StoreZone(zone);
            return radio;
        }

        /// <summary>
        /// The name of the group list at the index (from 0), "-" for none.
        /// </summary>
        public static string GetGroupName(int index)
        {
            SGroup[] groups = MainFrm.CurrRadio.Groups;
            if (groups == null || index < 0 || index >= groups.Length || groups[index].GroupName[0] == 0)
            {
                return "-";
            }
            return Encoding.GetEncoding("GB2312").GetString(groups[index].GroupName).TrimEnd('\0');
        }

        /// <summary>
        /// Fills each combo box with the items of the combo list of the same position.
        /// </summary>
        public static void UpdateCombobox(ComboBox[] cmbs, string[] listNames)
        {
            for (int i = 0; i < cmbs.Length && i < listNames.Length; i++)
            {
                cmbs[i].Items.Clear();
                cmbs[i].Items.AddRange(Comb.GetItems(listNames[i]));
            }
        }
    }
}
