using System;
using System.Collections.Generic;
using System.IO;

namespace BLSoft
{
    /// <summary>
    /// Reads and writes "key=value" lines under "[section]" headers in one ini file. The file is
    /// read once, as the IniFile is made; each write saves it whole, keeping every line that it
    /// does not change.
    /// </summary>
    public class IniFile
    {
        private string path;
        private List<string> lines;

        public IniFile(string path)
        {
            this.path = path;
            lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        //value of the key in its section, or the default where the file, section or key is missing
        public string ReadValue(string section, string key, string defaultValue)
        {
            int end;
            int index = Find(section, key, out end);
            if (index < 0)
                return defaultValue;

            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        public int ReadValue(string section, string key, int defaultValue)
        {
            int value;
            return int.TryParse(ReadValue(section, key, string.Empty), out value) ? value : defaultValue;
        }

        public bool ReadValue(string section, string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(ReadValue(section, key, string.Empty), out value) ? value : defaultValue;
        }

        //replace the key's line, or add the key at the end of its section, or add the section
        public void WriteValue(string section, string key, object value)
        {
            int end;
            int index = Find(section, key, out end);
            string line = key + "=" + value;
            if (index >= 0)
                lines[index] = line;
            else if (end >= 0)
                lines.Insert(end, line);
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(line);
            }
            File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Returns the index of the key's line in its section, or -1. end is set to the index just
        /// after the section's last non-blank line, or -1 where the section is missing.
        /// </summary>
        private int Find(string section, string key, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;

                if (inSection && line.Length > 0)
                    end = i + 1;
            }
            return -1;
        }
    }
}
