using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BmpDataReadTest
{
    /// <summary>
    /// Reads and writes keys of the INI file at FilePath ("[section]" lines, then "key=value"
    /// lines).
    /// </summary>
    public static class IniHelper
    {
        public static string FilePath;

        /// <summary>
        /// The key's value, "" when the file, the section or the key is missing.
        /// </summary>
        public static string GetIniKeyValue(string section, string key)
        {
            List<string> lines = ReadLines();
            int i = FindKey(lines, section, key);
            return i < 0 ? "" : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sets the key, adding the section and the key when they are missing.
        /// </summary>
        public static void WriteIniKey(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int i = FindKey(lines, section, key);
            if (i >= 0)
            {
                lines[i] = key + "=" + value;
            }
            else
            {
                int s = lines.IndexOf("[" + section + "]");
                if (s < 0)
                {
                    lines.Add("[" + section + "]");
                    s = lines.Count - 1;
                }
                lines.Insert(s + 1, key + "=" + value);
            }
            File.WriteAllLines(FilePath, lines.ToArray(), Encoding.UTF8);
        }

        private static List<string> ReadLines()
        {
            List<string> lines = new List<string>();
            if (File.Exists(FilePath))
            {
                foreach (string l in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    lines.Add(l.Trim());
                }
            }
            return lines;
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].StartsWith("["))
                {
                    inSection = lines[i] == "[" + section + "]";
                }
                else if (inSection && lines[i].Contains("=") && lines[i].Split('=')[0].Trim() == key)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
