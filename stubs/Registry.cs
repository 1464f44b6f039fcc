// Stand-in for the Basic4PPC Registry library (Registry.dll): reads and writes registry
// values under a chosen root key through Microsoft.Win32.Registry (Mono keeps it in files).
using System;
using Microsoft.Win32;

namespace Registry
{
    /// <summary>
    /// Maps root choice 0 or 1 to the current-user or local-machine hive, then reads, writes or
    /// creates subkeys beneath that root.
    /// </summary>
    public class Registry
    {
        public const int rtCurrentUser = 0;
        public const int rtLocalMachine = 1;

        private RegistryKey root = global::Microsoft.Win32.Registry.CurrentUser;

        public void RootKey(int key)
        {
            if (key == rtCurrentUser)
                root = global::Microsoft.Win32.Registry.CurrentUser;
            else if (key == rtLocalMachine)
                root = global::Microsoft.Win32.Registry.LocalMachine;
            else
                throw new ArgumentException("Unknown root key: " + key);
        }

        public object GetValue(string subKey, string name)
        {
            using (RegistryKey key = root.OpenSubKey(subKey, false))
            {
                return key == null ? null : key.GetValue(name);
            }
        }

        public void SetStringValue(string subKey, string name, string value)
        {
            using (RegistryKey key = root.CreateSubKey(subKey))
            {
                key.SetValue(name, value, RegistryValueKind.String);
            }
        }

        public void CreateSubKey(string parentKey, string key)
        {
            string path = string.IsNullOrEmpty(parentKey) ? key : parentKey.TrimEnd('\\') + "\\" + key;
            root.CreateSubKey(path).Close();
        }
    }
}
