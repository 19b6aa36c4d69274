using System;
using System.Runtime.InteropServices;

namespace ZENTANIX.Dal
{
    /// <summary>
    /// Turns the radio's structs into the bytes the radio keeps, and back.
    /// </summary>
    public static class BytesConverter
    {
        public static byte[] StructToBytes(object obj)
        {
            int size = Marshal.SizeOf(obj);
            byte[] bytes = new byte[size];
            IntPtr p = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(obj, p, false);
                Marshal.Copy(p, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
            return bytes;
        }

        /// <summary>
        /// Reads a struct of the type from the start of the bytes, which must hold at least its
        /// size.
        /// </summary>
        public static object BytesToStuct(byte[] bytes, Type type)
        {
            int size = Marshal.SizeOf(type);
            if (bytes.Length < size)
            {
                throw new ArgumentException("Need " + size + " bytes for " + type.Name + ", got " + bytes.Length);
            }
            IntPtr p = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(bytes, 0, p, size);
                return Marshal.PtrToStructure(p, type);
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }
    }
}
