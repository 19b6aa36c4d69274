/*
 * Drives the main window's read, write and tune commands against a radio.py process that StandIn
 * starts on a temporary link path, then checks both what the UI reports and the bytes that process
 * keeps in its memory file. Each test builds a fresh radio with Ui.NewRadio and does its UI work
 * inside Ui.Run. Answers to the dialogs a command will open are queued with Ui.Answer before the
 * handler is called, and Ui.Messages is compared at the end. StandIn writes its link into the INI
 * key that SerialLink reads, so it must exist before any read or write handler runs.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZENTANIX.Dal;
using ZENTANIX.Pol;
using ZENTANIX.Pol.CpsCore;
using ZENTANIX.Pol.Internal;
using ZENTANIX.Pol.RW;

namespace ZENTANIX.Tests
{
    /// <summary>
    /// Serial port, read, write and tune against the stand-in radio (stubs/radio.py on a pty; the
    /// tests run with stubs/ptyshim.so preloaded, as run-tests.sh does).
    /// </summary>
    public class RadioLinkTests
    {
        /// <summary>
        /// Radio ID from the test configuration. A StandIn given this ID is answered normally,
        /// while one given "OTHER-ID" makes every command end in the timeout message.
        /// </summary>
        private static readonly string s_Id = ConfigurationManager.AppSettings["ID"];

        /// <summary>
        /// A stand-in radio on a temp link path and memory file, with the port set to its link.
        /// </summary>
        private sealed class StandIn : IDisposable
        {
            /// <summary>
            /// A new GUID per instance lets two StandIns run at once, as the tune test does,
            /// without sharing a link or a memory file.
            /// </summary>
            public readonly string Link = Path.Combine(Path.GetTempPath(), "zentanix_radio_" + Guid.NewGuid().ToString("N"));
            public readonly Process Proc;

            /// <summary>
            /// When memory is given, its bytes are written to the memory file before radio.py
            /// starts, so the process begins with that content; otherwise no file is written here.
            /// </summary>
            public StandIn(string id, byte[] memory = null)
            {
                if (memory != null)
                {
                    File.WriteAllBytes(Mem, memory);
                }
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "stubs", "radio.py")))
                {
                    // Walks up from the base directory to the first ancestor that holds
                    // stubs/radio.py. TrimEnd('/') is needed because GetDirectoryName of a path
                    // ending in a slash returns that same directory.
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                }
                // The arguments to radio.py are the link, the memory file, the ID and the def.dat
                // next to the application. They are joined with single spaces and no quoting, so
                // none of these paths may contain a space.
                string args = string.Join(" ", Path.Combine(dir, "stubs", "radio.py"), Link, Mem, id, Path.Combine(Application.StartupPath, "def.dat"));
                Proc = Process.Start(new ProcessStartInfo("python3", args) { UseShellExecute = false });
                // Polls up to 100 times at 50 ms, about five seconds, for radio.py to create the
                // link. If the link never appears, construction still goes on without an error.
                for (int i = 0; i < 100 && !File.Exists(Link); i++)
                {
                    Thread.Sleep(50);
                }
                // Points the serial link's INI setting at this link, so the next port that is
                // opened talks to this process. A StandIn created later takes the setting over.
                BmpDataReadTest.IniHelper.WriteIniKey("System", SerialLink.INI_KEY, Link);
            }

            public string Mem
            {
                get { return Link + ".bin"; }
            }

            public byte[] Memory
            {
                get { return File.ReadAllBytes(Mem); }
            }

            /// <summary>
            /// The memory cut or zero-padded to MAX_EEFROM_ADDR bytes. This drops the tune block
            /// that MemoryOf places after it, so the result can be compared with StructToBytes of a
            /// radio.
            /// </summary>
            public byte[] Image
            {
                get
                {
                    byte[] image = Memory;
                    Array.Resize(ref image, Constant.MAX_EEFROM_ADDR);
                    return image;
                }
            }

            public void Dispose()
            {
                // The service resource is released before the process is killed. Waiting for exit
                // before the deletes means the process no longer holds the files when they go.
                CPSService.Service.ReleaseGResource();
                Proc.Kill();
                Proc.WaitForExit();
                File.Delete(Link);
                File.Delete(Mem);
            }
        }

        /// <summary>
        /// Memory in the layout the tune test reads: the radio's struct bytes at offset 0, zero
        /// bytes up to MAX_EEFROM_ADDR, then TUNE_LEN zero bytes for the tune block. CopyTo throws
        /// if the struct is longer than MAX_EEFROM_ADDR.
        /// </summary>
        private static byte[] MemoryOf(SRadio radio)
        {
            byte[] mem = new byte[Constant.MAX_EEFROM_ADDR + RadioRW.TUNE_LEN];
            BytesConverter.StructToBytes(radio).CopyTo(mem, 0);
            return mem;
        }

        private static void AnswerPassword(string pwd)
        {
            // Queues an answer for the next WfmPwdInput: it types pwd and presses the accept
            // button. It has to be queued before the handler that opens the dialog.
            Ui.Answer<WfmPwdInput>(f =>
            {
                Ui.Find<TextBox>(f).Text = pwd;
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        [Fact]
        public void WriteThenReadGoesThroughTheRadiosMemory()
        {
            MainFrm main = Ui.NewRadio();
            using (StandIn radio = new StandIn(s_Id))
            {
                Ui.Run(() =>
                {
                    // Clears the port that StandIn wrote, so the link used afterwards can only
                    // come from what the SetComm answer types in.
                    BmpDataReadTest.IniHelper.WriteIniKey("System", SerialLink.INI_KEY, "");
                    Ui.Answer<SetComm>(f =>
                    {
                        Ui.Find<ComboBox>(f).Text = radio.Link;
                        ((Button)f.AcceptButton).PerformClick();
                    });
                    // Opening the serial port settings consumes the queued SetComm answer.
                    Ui.Call(main, "serialPortSettingToolStripMenuItem_Click", null, EventArgs.Empty);
                    SRadio r = MainFrm.CurrRadio;
                    r.ZoneList.Zones[0].ZoneName = "Written";
                    SBasicSet set = r.BasicSet;
                    set.ReadPwd = "1234";
                    r.BasicSet = set;
                    // The edited BasicSet and radio are assigned back before writing, so the write
                    // carries both the zone name and the read password.
                    MainFrm.CurrRadio = r;
                    Ui.Call(main, "tsbtnWrite_Click", null, EventArgs.Empty);
                    // After the write, the radio's memory, cut to image size, must match the
                    // current radio byte for byte.
                    Assert.Equal(BytesConverter.StructToBytes(MainFrm.CurrRadio), radio.Image);
                    // OpenNewClick resets to a new radio first, so the zone name seen after
                    // reading can only have come from the radio. The read then asks for the
                    // password that was just written.
                    Ui.Call(main, "OpenNewClick", null, EventArgs.Empty);
                    AnswerPassword("1234");
                    Ui.Call(main, "tsbtnRead_Click", null, EventArgs.Empty);
                    Assert.Equal("Written", Ui.Node("nd2_Zn1").Text);
                    Assert.Equal("1234", MainFrm.CurrRadio.BasicSet.ReadPwd);
                    Assert.Equal(new[] { Glob.GetString("WM_WriteSucc"), Glob.GetString("UI_ReadSucc") }, Ui.Messages.ToArray());
                });
            }
        }

        [Fact]
        public void AnotherRadioOrNoAnswerGivesTheTimeoutMessage()
        {
            MainFrm main = Ui.NewRadio();
            string timeout = Glob.GetString("WM_CommunicateTimeout");
            // A radio with another ID; the write and the read must both end with the timeout text
            // shown in red in the status bar.
            using (StandIn radio = new StandIn("OTHER-ID"))
            {
                byte[] mem = radio.Memory;
                Ui.Run(() =>
                {
                    Ui.Call(main, "tsbtnWrite_Click", null, EventArgs.Empty);
                    Ui.Call(main, "tsbtnRead_Click", null, EventArgs.Empty);
                    ToolStripStatusLabel status = Ui.Get<ToolStripStatusLabel>(main, "statusMsg");
                    Assert.Equal(timeout, status.Text);
                    Assert.Equal(System.Drawing.Color.Red, status.ForeColor);
                });
                // The write to the other radio left its memory exactly as it was.
                Assert.Equal(mem, radio.Memory);
                // A radio that does not answer at all.
                Process.Start("kill", "-STOP " + radio.Proc.Id).WaitForExit();
                // SIGSTOP suspends radio.py, so the port stays open but nothing answers. The
                // timeout is shortened to 200 ms for this read only and set back to 1000
                // afterwards.
                SerialLink.Timeout = 200;
                Ui.Run(() => Ui.Call(main, "tsbtnRead_Click", null, EventArgs.Empty));
                SerialLink.Timeout = 1000;
            }
            // Three timeouts in order: the write and the read to the other radio, then the read
            // that got no answer.
            Assert.Equal(new[] { timeout, timeout, timeout }, Ui.Messages.ToArray());
        }

        [Fact]
        public void WrongPasswordsAreRefused()
        {
            MainFrm main = Ui.NewRadio();
            SRadio r = MainFrm.CurrRadio;
            SBasicSet set = r.BasicSet;
            // The read and write passwords differ, so giving one where the other is asked for must
            // fail.
            set.ReadPwd = "1111";
            set.WritePwd = "2222";
            r.BasicSet = set;
            // The radio process starts from this memory, so it holds those two passwords.
            byte[] mem = MemoryOf(r);
            using (StandIn radio = new StandIn(s_Id, mem))
            {
                Ui.Run(() =>
                {
                    // The write password is given to a read, then the read password to a write,
                    // and each is refused.
                    AnswerPassword("2222");
                    Ui.Call(main, "tsbtnRead_Click", null, EventArgs.Empty);
                    AnswerPassword("1111");
                    Ui.Call(main, "tsbtnWrite_Click", null, EventArgs.Empty);
                    // No password but the radio's own opens it.
                    AnswerPassword("9999999");
                    Ui.Call(main, "tsbtnRead_Click", null, EventArgs.Empty);
                    AnswerPassword("9999999");
                    Ui.Call(main, "tsbtnWrite_Click", null, EventArgs.Empty);
                });
                // None of the four refused commands changed the radio's memory.
                Assert.Equal(mem, radio.Memory);
            }
            string read = Glob.GetString("WM_ReadPwdError"), write = Glob.GetString("WM_WritePwdError");
            Assert.Equal(new[] { read, write, read, write }, Ui.Messages.ToArray());
        }

        /// <summary>
        /// A radio with another ID has its tune block neither written nor read.
        /// </summary>
        [Fact]
        public void TuneReadsEditsAndWritesTheTuneBlockOfTheRightRadioOnly()
        {
            MainFrm main = Ui.NewRadio();
            decimal readBack = -1, kept = -1;
            byte[] otherMem = null, otherAfter = null;
            using (StandIn radio = new StandIn(s_Id))
            {
                Ui.Run(() =>
                {
                    // The asserts treat the dialog's first button as reading the tune block into
                    // the fields and the second as writing the fields back. Sequence: read, set
                    // 99, write, set 0, read again, so readBack is 99 only if 99 reached the
                    // radio.
                    Ui.Answer<TunePwr>(f =>
                    {
                        NumericUpDown nud = Ui.FindAll<NumericUpDown>(f)[3];
                        Button[] buttons = Ui.FindAll<Button>(f).ToArray();
                        buttons[0].PerformClick();
                        nud.Value = 99;
                        buttons[1].PerformClick();
                        nud.Value = 0;
                        buttons[0].PerformClick();
                        readBack = nud.Value;
                        // A second StandIn moves the INI port to its own link while the dialog is
                        // still open, so the next write and read go to the radio with the other
                        // ID.
                        using (StandIn other = new StandIn("OTHER-ID"))
                        {
                            otherMem = other.Memory;
                            buttons[1].PerformClick();
                            buttons[0].PerformClick();
                            // kept stays 99 because the failed read leaves the field as it was.
                            kept = nud.Value;
                            otherAfter = other.Memory;
                        }
                        f.Close();
                    });
                    Ui.Call(main, "tuneToolStripMenuItem_Click", null, EventArgs.Empty);
                });
                // Byte 3 of the tune block, which follows MAX_EEFROM_ADDR, holds the 99 written
                // through the fourth field.
                Assert.Equal(99, radio.Memory[Constant.MAX_EEFROM_ADDR + 3]);
            }
            Assert.Equal(99, readBack);
            Assert.Equal(99, kept);
            Assert.Equal(otherMem, otherAfter);
            string timeout = Glob.GetString("WM_CommunicateTimeout");
            // Only the write reports success, while the successful tune reads add no message. The
            // other radio's write and read each add a timeout.
            Assert.Equal(new[] { Glob.GetString("WM_WriteSucc"), timeout, timeout }, Ui.Messages.ToArray());
        }
    }
}
