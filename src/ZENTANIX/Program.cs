/*
 * Sets message-style and logging options, logs a constant, then runs MainFrm on an STA thread. Any
 * exception that reaches Main is shown in a message box rather than left unhandled.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Components;
using ZENTANIX.Pol;
using System.Core.Commons;

namespace ZENTANIX
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                MsgUtil.MsgStyle = AnimateMsgStyle.Flash;
                LoggerSwitch.ErrorOutputOn = LoggerSwitch.WarnOutputOn = LoggerSwitch.FatalOutputOn = true;
                System.Core.Commons.Log.Warn("MaxEFrom:" + Constant.MAX_EEFROM_ADDR);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainFrm());
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
    }
}
