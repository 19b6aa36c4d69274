using System;
using System.IO;
using System.Windows.Forms;
using ZENTANIX.Dal;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX.Pol
{
    /// <summary>
    /// The outcome of an operation and the message that tells of it.
    /// </summary>
    public class ExecResult
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Keeps the radio in files (its memory image) and reaches the radio itself.
    /// </summary>
    public partial class CPSService
    {
        private static readonly CPSService s_Service = new CPSService();

        private CPSService()
        {
        }

        public static CPSService Service
        {
            get { return s_Service; }
        }

        /// <summary>
        /// Reads the radio from the file, asking for one when the name is empty. A file that is
        /// not a memory image of MAX_EEFROM_ADDR bytes is refused and the radio kept.
        /// </summary>
        public ExecResult LoadRadioDataFromFile(ref SRadio radio, ref string fileName)
        {
            ExecResult result = new ExecResult();
            if (string.IsNullOrEmpty(fileName))
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Data file (*.dat)|*.dat|All files (*.*)|*.*";
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    result.Message = "";
                    return result;
                }
                fileName = dlg.FileName;
            }
            try
            {
                byte[] data = File.ReadAllBytes(fileName);
                if (data.Length != Constant.MAX_EEFROM_ADDR)
                {
                    result.Message = string.Format(Glob.GetString("WM_FileSizeError"), fileName, data.Length, Constant.MAX_EEFROM_ADDR);
                    return result;
                }
                radio = (SRadio)BytesConverter.BytesToStuct(data, typeof(SRadio));
                result.Result = true;
                result.Message = fileName;
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Writes the radio's memory image to a file the user picks.
        /// </summary>
        public ExecResult SaveAs(SRadio radio)
        {
            ExecResult result = new ExecResult();
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Data file (*.dat)|*.dat";
            dlg.DefaultExt = "dat";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                result.Message = "";
                return result;
            }
            File.WriteAllBytes(dlg.FileName, BytesConverter.StructToBytes(radio));
            result.Result = true;
            result.Message = Glob.GetString("WM_SaveSucc") + dlg.FileName;
            return result;
        }
    }
}
