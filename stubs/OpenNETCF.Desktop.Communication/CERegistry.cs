// Stand-in for OpenNETCF.Desktop.Communication's device registry: a plain file Registry.txt in the device
// folder (see RAPI), one "[key path]" line per key followed by "name=value" lines; numeric values read as uint.
using System;
using System.Collections.Generic;
using System.IO;

namespace OpenNETCF.Desktop.Communication
{
    public static class CERegistry
    {
        public static CERegistryKey LocalMachine
        {
            get { return new CERegistryKey(String.Empty); }
        }
    }

    public class CERegistryKey : IDisposable
    {
        private readonly string path;

        internal CERegistryKey(string path)
        {
            this.path = path;
        }

        private static List<string> Lines()
        {
            string file = Path.Combine(RAPI.DeviceRoot, "Registry.txt");
            return File.Exists(file) ? new List<string>(File.ReadAllLines(file)) : new List<string>();
        }

        private List<KeyValuePair<string, string>> Values()
        {
            List<KeyValuePair<string, string>> values = null;
            foreach (string line in Lines())
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    if (values != null)
                        break;
                    if (String.Equals(text.Substring(1, text.Length - 2), path, StringComparison.OrdinalIgnoreCase))
                        values = new List<KeyValuePair<string, string>>();
                }
                else if (values != null && text.Contains("="))
                {
                    int i = text.IndexOf('=');
                    values.Add(new KeyValuePair<string, string>(text.Substring(0, i), text.Substring(i + 1)));
                }
            }
            return values;
        }

        /// <summary>
        /// The writable argument is ignored, and a key opens only where Registry.txt has a section
        /// for its path; nothing here can write a value.
        /// </summary>
        public CERegistryKey OpenSubKey(string name, bool writable)
        {
            CERegistryKey key = new CERegistryKey(path.Length == 0 ? name : path + "\\" + name);
            return key.Values() == null ? null : key;
        }

        public object GetValue(string name, object defaultValue)
        {
            // A value written as digits comes back as uint and any other text as string, whatever
            // type the device registry would give it.
            foreach (KeyValuePair<string, string> value in Values() ?? new List<KeyValuePair<string, string>>())
            {
                if (String.Equals(value.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    uint number;
                    if (UInt32.TryParse(value.Value, out number))
                        return number;
                    return value.Value;
                }
            }
            return defaultValue;
        }

        public string[] GetValueNames()
        {
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, string> value in Values() ?? new List<KeyValuePair<string, string>>())
                names.Add(value.Key);
            return names.ToArray();
        }

        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }
    }
}
