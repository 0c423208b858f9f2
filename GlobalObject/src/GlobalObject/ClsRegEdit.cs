/*
 * Reads and writes named values under one registry subkey, using a root hive chosen by
 * EnumRegDomain. Both are fixed at construction. Each call opens the subkey again from the root
 * that GetRoot returns and disposes it at once, so no handle is kept between calls. Failures come
 * back as null or false instead of as exceptions.
 */
namespace DorreRen
{
    using Microsoft.Win32;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 读写注册表中某个子键下的键值。
    /// </summary>
    public class ClsRegEdit
    {
        private readonly string subKey;
        private readonly EnumRegDomain domain;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsRegEdit(string subKey, EnumRegDomain domain)
        {
            this.subKey = subKey;
            this.domain = domain;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private RegistryKey GetRoot()
        {
            // User maps to Registry.Users (HKEY_USERS), and any value not listed here falls to
            // Registry.CurrentUser.
            switch (this.domain)
            {
                case EnumRegDomain.ClassesRoot: return Registry.ClassesRoot;
                case EnumRegDomain.LocalMachine: return Registry.LocalMachine;
                case EnumRegDomain.User: return Registry.Users;
                case EnumRegDomain.CurrentConfig: return Registry.CurrentConfig;
                case EnumRegDomain.PerformanceData: return Registry.PerformanceData;
                default: return Registry.CurrentUser;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ReadRegeditKey(string name)
        {
            try
            {
                // OpenSubKey opens the subkey read-only and gives null when it is absent; GetValue
                // also gives null for a missing name.
                using (RegistryKey key = this.GetRoot().OpenSubKey(this.subKey))
                {
                    return key == null ? null : key.GetValue(name);
                }
            }
            catch
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteRegeditKey(string name, object value, EnumRegValueType type)
        {
            try
            {
                using (RegistryKey key = this.GetRoot().CreateSubKey(this.subKey))
                {
                    // The EnumRegValueType member name is parsed as a RegistryValueKind name, so
                    // the two enums must share member names or Enum.Parse throws and the method
                    // returns false; CreateSubKey first creates the subkey if it is missing.
                    key.SetValue(name, value, (RegistryValueKind)Enum.Parse(typeof(RegistryValueKind), type.ToString()));
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
