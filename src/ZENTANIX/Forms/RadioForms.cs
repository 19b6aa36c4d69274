using System;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using BmpDataReadTest;
using ZENTANIX.Dal;
using ZENTANIX.Pol;
using ZENTANIX.Pol.CpsCore;
using ZENTANIX.Pol.Internal;
using ZENTANIX.Pol.RW;

namespace ZENTANIX
{
    /// <summary>
    /// Picks the serial port the radio is reached through: one the system names, or a device path
    /// typed in. OK saves it in setting.ini.
    /// </summary>
    public class SetComm : FieldDialog
    {
        private ComboBox m_cmbPort;

        public SetComm()
            : this(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown })
        {
        }

        private SetComm(ComboBox port)
            : base(Glob.GetString("UI_SerialPort"), "UI_Port", port)
        {
            m_cmbPort = port;
            m_cmbPort.Items.AddRange(SerialPort.GetPortNames());
            m_cmbPort.Text = SerialLink.PortName;
        }

        protected override bool Accept()
        {
            IniHelper.WriteIniKey("System", SerialLink.INI_KEY, m_cmbPort.Text.Trim());
            return true;
        }
    }

    /// <summary>
    /// Reads or writes the radio's whole memory image block by block on a worker thread, with a
    /// progress bar, then closes with OK and OperateResult set; a read leaves the radio in
    /// StruRadio.
    /// </summary>
    public class ProgressForm : Form
    {
        private ProgressBar m_bar;
        private EnumOperRadio m_Type;

        public ProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ControlBox = false;
            ClientSize = new Size(360, 50);
            m_bar = new ProgressBar { Location = new Point(12, 14), Width = 336, Maximum = Constant.MAX_EEFROM_ADDR };
            Controls.Add(m_bar);
        }

        public SRadio StruRadio { get; set; }

        public OperateResult OperateResult { get; private set; }

        public void SetTitle(string title)
        {
            Text = title;
        }

        public void SetOptype(EnumOperRadio type)
        {
            m_Type = type;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The title set after construction gives a caption; the bar keeps its full height.
            ClientSize = new Size(360, 50);
        }

        /// <summary>
        /// The dialog closes only when the transfer has ended.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = OperateResult == null;
            base.OnFormClosing(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            byte[] image = m_Type == EnumOperRadio.Write ? BytesConverter.StructToBytes(StruRadio) : new byte[Constant.MAX_EEFROM_ADDR];
            Thread t = new Thread(() => Transfer(image));
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Runs on the worker thread; stops at the first block the radio does not answer.
        /// </summary>
        private void Transfer(byte[] image)
        {
            bool ok = true;
            for (int addr = 0; ok && addr < image.Length; addr += RadioRW.BLOCK)
            {
                int len = Math.Min(RadioRW.BLOCK, image.Length - addr);
                if (m_Type == EnumOperRadio.Write)
                {
                    byte[] block = new byte[len];
                    Array.Copy(image, addr, block, 0, len);
                    ok = RadioRW.Write(addr, block);
                }
                else
                {
                    byte[] block = RadioRW.Read(addr, len);
                    ok = block != null;
                    if (ok)
                    {
                        block.CopyTo(image, addr);
                    }
                }
                int done = addr + len;
                BeginInvoke(new MethodInvoker(() => m_bar.Value = done));
            }
            BeginInvoke(new MethodInvoker(() =>
            {
                OperateResult = new OperateResult();
                OperateResult.Result = ok ? ReadMemResultType.Success : ReadMemResultType.Fail;
                OperateResult.Message = ok ? "" : Glob.GetString("WM_CommunicateTimeout");
                if (ok && m_Type == EnumOperRadio.Read)
                {
                    StruRadio = (SRadio)BytesConverter.BytesToStuct(image, typeof(SRadio));
                }
                DialogResult = DialogResult.OK;
            }));
        }
    }

    /// <summary>
    /// Asks for the radio's password.
    /// </summary>
    public class WfmPwdInput : FieldDialog
    {
        private TextBox m_txtPwd;

        public WfmPwdInput()
            : this(new TextBox { PasswordChar = '*', MaxLength = Constant.PWD_LEN - 1 })
        {
        }

        private WfmPwdInput(TextBox pwd)
            : base(Glob.GetString("UI_Password"), "UI_Password", pwd)
        {
            m_txtPwd = pwd;
        }

        public string PwdResut { get; private set; }

        protected override bool Accept()
        {
            PwdResut = m_txtPwd.Text;
            return true;
        }
    }

    /// <summary>
    /// Reads the radio's power tune values (a low and a high power value for each tune point),
    /// shows them for editing and writes them back. Write waits for a read.
    /// </summary>
    public class TunePwr : Form
    {
        private NumericUpDown[] m_nudValues = new NumericUpDown[RadioRW.TUNE_LEN];
        private Button m_btnWrite;

        public TunePwr()
        {
            Text = Glob.GetString("UI_Tune");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            int rows = RadioRW.TUNE_LEN / 2;
            ClientSize = new Size(300, 90 + rows * 28);
            Controls.Add(new Label { Text = Glob.GetString("UI_TunePoint"), Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = Glob.GetString("UI_LowPwr"), Location = new Point(100, 12), AutoSize = true });
            Controls.Add(new Label { Text = Glob.GetString("UI_HighPwr"), Location = new Point(190, 12), AutoSize = true });
            for (int i = 0; i < m_nudValues.Length; i++)
            {
                int y = 40 + i / 2 * 28;
                if (i % 2 == 0)
                {
                    Controls.Add(new Label { Text = (i / 2 + 1).ToString(), Location = new Point(12, y + 3), AutoSize = true });
                }
                m_nudValues[i] = new NumericUpDown { Location = new Point(100 + i % 2 * 90, y), Width = 80, Maximum = 255 };
                Controls.Add(m_nudValues[i]);
            }
            Button read = new Button { Text = Glob.GetString("UI_ReadCPS"), Location = new Point(30, 50 + rows * 28) };
            m_btnWrite = new Button { Text = Glob.GetString("WM_WriteCPS"), Location = new Point(120, 50 + rows * 28), Enabled = false };
            Button close = new Button { Text = Glob.GetString("UI_Cancel"), Location = new Point(210, 50 + rows * 28), DialogResult = DialogResult.Cancel };
            read.Click += new EventHandler(read_Click);
            m_btnWrite.Click += new EventHandler(write_Click);
            Controls.AddRange(new Control[] { read, m_btnWrite, close });
            CancelButton = close;
        }

        /// <summary>
        /// Whether the radio reports the custom ID of the settings, as Read and Write require;
        /// if not, the timeout message is shown and the tune block is left alone.
        /// </summary>
        private static bool IdMatches()
        {
            if (CPSService.Service.ReadCustomID(new ExecResult()) != System.Configuration.ConfigurationManager.AppSettings["ID"])
            {
                Glob.Print(Glob.GetString("WM_CommunicateTimeout"), false);
                return false;
            }
            return true;
        }

        private void read_Click(object sender, EventArgs e)
        {
            if (!IdMatches())
            {
                return;
            }
            byte[] data = RadioRW.ReadTune();
            if (data == null)
            {
                Glob.Print(Glob.GetString("WM_CommunicateTimeout"), false);
                return;
            }
            for (int i = 0; i < data.Length; i++)
            {
                m_nudValues[i].Value = data[i];
            }
            m_btnWrite.Enabled = true;
            Glob.PrintMsg(Glob.GetString("UI_ReadSucc"), true);
        }

        private void write_Click(object sender, EventArgs e)
        {
            if (!IdMatches())
            {
                return;
            }
            byte[] data = new byte[m_nudValues.Length];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = (byte)m_nudValues[i].Value;
            }
            if (RadioRW.WriteTune(data))
            {
                Glob.Print(Glob.GetString("WM_WriteSucc"), true);
            }
            else
            {
                Glob.Print(Glob.GetString("WM_WriteFail"), false);
            }
        }
    }
}
