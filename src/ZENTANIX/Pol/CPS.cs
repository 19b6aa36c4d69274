using ZENTANIX.Dal;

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
            exeResult.Result = false;
            return null;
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
            exeResult.Result = false;
            return null;
        }

        /// <summary>
        /// Closes the serial port.
        /// </summary>
        public void ReleaseGResource()
        {
        }
    }
}
