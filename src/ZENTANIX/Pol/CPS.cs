using System;
using System.Runtime.InteropServices;
using System.Text;
using ZENTANIX.Dal;
using ZENTANIX.Pol.CpsCore;
using ZENTANIX.Pol.RW;

namespace ZENTANIX.Pol
{
    public enum CPS_TYPE
    {
        Read,
        Write
    }

    public enum EnumOperRadio
    {
        Read,
        Write
    }

    public enum ReadMemResultType
    {
        Success,
        Fail
    }

    /// <summary>
    /// The outcome of reading or writing the radio's memory.
    /// </summary>
    public class OperateResult
    {
        public ReadMemResultType Result { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Asks the radio for its passwords.
    /// </summary>
    public static class CPS
    {
        /// <summary>
        /// The radio's read or write password; exeResult.Result is false when the radio does not
        /// answer.
        /// </summary>
        public static string ReadPwds(ExecResult exeResult, CPS_TYPE type)
        {
            string field = type == CPS_TYPE.Read ? "<ReadPwd>k__BackingField" : "<WritePwd>k__BackingField";
            int addr = Marshal.OffsetOf(typeof(SRadio), "BasicSet").ToInt32() + Marshal.OffsetOf(typeof(SBasicSet), field).ToInt32();
            byte[] data = RadioRW.Read(addr, Constant.PWD_LEN);
            exeResult.Result = data != null;
            if (data == null)
            {
                return null;
            }
            // The field holds the password's bytes up to the closing zero.
            int len = Array.IndexOf(data, (byte)0);
            return Encoding.Default.GetString(data, 0, len < 0 ? data.Length : len);
        }
    }

    public partial class CPSService
    {
        /// <summary>
        /// The custom ID the radio reports; null, with exeResult.Result false, when it does not
        /// answer.
        /// </summary>
        public string ReadCustomID(ExecResult exeResult)
        {
            string id = RadioRW.Identify();
            exeResult.Result = id != null;
            return id;
        }

        /// <summary>
        /// Closes the serial port.
        /// </summary>
        public void ReleaseGResource()
        {
            SerialLink.Close();
        }
    }
}
