/*
 * Wraps the Windows registry so callers can store, read and remove values by subkey path and value
 * name, under either the current-user or the local-machine hive. Every Save, Load and Delete call
 * opens its key through GetKey and disposes it straight away, so no key handle is held between
 * calls. Saving creates a missing key. Loading and deleting never create one: a missing key means
 * the default is returned or there is nothing to do. Integer arrays are packed into a binary value
 * on save and unpacked on load, and booleans are stored as a DWORD of 1 or 0.
 */
using System;
using Microsoft.Win32;

namespace DevuvuzelatorUI
{
    public class Utils
    {
        /// <summary>
        /// Static helpers only; each CU and LM overload differs only in the hive it passes to the
        /// shared core method.
        /// </summary>
        public static class SettingsHelp
        {
            // Functions to help retrieve registry keys
            public static RegistryKey GetKey(RegistryKey BaseKey, string SubKey, bool CreateIfMissing, bool WriteAccessNeeded)
            {
                // Normalises the path before use, so ' Software\App\ ' becomes 'Software\App'; a
                // null SubKey throws on Trim, and only one trailing backslash is removed.
                SubKey = SubKey.Trim();
                // A blank path returns null instead of opening the hive root itself, and every
                // caller below checks for that null.
                if (SubKey.Length == 0) return null;
                if (SubKey.EndsWith("\\")) SubKey = SubKey.Substring(0, SubKey.Length - 1);
                // CreateSubKey opens an existing key or builds any missing levels of the path;
                // without write access the returned key is read-only.
                if (CreateIfMissing)    // We need to be able to delete keys/values (and therefore ReadWriteAccess)
                    return BaseKey.CreateSubKey(SubKey, (WriteAccessNeeded) ? RegistryKeyPermissionCheck.ReadWriteSubTree : RegistryKeyPermissionCheck.ReadSubTree);
                // if (!CreateIfMissing) but we need to Write Access (don't return null here since it might be null anyway if doesn't exist)
                return BaseKey.OpenSubKey(SubKey, (WriteAccessNeeded) ? RegistryKeyPermissionCheck.ReadWriteSubTree : RegistryKeyPermissionCheck.Default);
            }

            // Functions to help manage registry keys
            private static void DeleteValue(string SubKey, string ValueName, RegistryKey BaseKey)
            {
                // The key is opened for writing but never created, so deleting from a path that
                // does not exist leaves the registry untouched.
                using (RegistryKey rkSubKey = GetKey(BaseKey, SubKey, false, true))
                {
                    if (rkSubKey == null) return;                                                   // Key does not exists yet
                    // Passing false makes a missing value a no-op instead of raising
                    // ArgumentException.
                    rkSubKey.DeleteValue(ValueName, false);
                }
            }
            public static void DeleteValueCU(string SubKey, string ValueName)
            {
                DeleteValue(SubKey, ValueName, Registry.CurrentUser);
            }
            public static void DeleteValueLM(string SubKey, string ValueName)
            {
                DeleteValue(SubKey, ValueName, Registry.LocalMachine);
            }
            public static void DeleteKey(string SubKey, string KeyName, RegistryKey BaseKey)
            {
                // An empty name returns before any key is opened; a null name throws
                // NullReferenceException here.
                if (KeyName.Length == 0) return;
                using (RegistryKey rkSubKey = GetKey(BaseKey, SubKey, false, true))
                {
                    if (rkSubKey == null) return;                                                   // Key does not exists yet
                    try
                    {
                        // Removes the named child and everything below it; any exception, such as
                        // a missing child or denied access, is swallowed, so the caller cannot
                        // tell whether anything was deleted.
                        rkSubKey.DeleteSubKeyTree(KeyName);
                    }
                    catch { ;}
                }
            }
            public static void DeleteKeyCU(string SubKey, string KeyName)
            {
                DeleteKey(SubKey, KeyName, Registry.CurrentUser);
            }
            public static void DeleteKeyLM(string SubKey, string KeyName)
            {
                DeleteKey(SubKey, KeyName, Registry.LocalMachine);
            }

            // Functions to help Save registry keys in either HKLM or HKCU
            public static void Save(string SubKey, string ValueName, object Value, RegistryKey BaseKey)
            {
                // Creates the whole path when it is missing, so a first save needs no setup; null
                // comes back only for a blank path, and then nothing is written.
                using (RegistryKey rk = GetKey(BaseKey, SubKey, true, true))
                {
                    if (rk == null) return;
                    // SetValue picks the registry kind from the runtime type (string as REG_SZ,
                    // string[] as REG_MULTI_SZ, byte[] as REG_BINARY, int as REG_DWORD) and
                    // overwrites any earlier value of any kind.
                    rk.SetValue(ValueName, Value);
                }
            }
            public static void SaveCU(string SubKey, string ValueName, string Value)
            {
                Save(SubKey, ValueName, Value, Registry.CurrentUser);
            }
            public static void SaveLM(string SubKey, string ValueName, string Value)
            {
                Save(SubKey, ValueName, Value, Registry.LocalMachine);
            }
            public static void SaveCU(string SubKey, string ValueName, string[] Value)
            {
                Save(SubKey, ValueName, Value, Registry.CurrentUser);
            }
            public static void SaveLM(string SubKey, string ValueName, string[] Value)
            {
                Save(SubKey, ValueName, Value, Registry.LocalMachine);
            }
            public static void SaveCU(string SubKey, string ValueName, byte[] Value)
            {
                Save(SubKey, ValueName, Value, Registry.CurrentUser);
            }
            public static void SaveCU(string SubKey, string ValueName, int[] Value)
            {
                // The ints are stored as REG_BINARY, four bytes each, and are read back by the
                // int[] loaders.
                Save(SubKey, ValueName, IntArrayToByteArray(Value), Registry.CurrentUser);
            }
            public static void SaveLM(string SubKey, string ValueName, int[] Value)
            {
                Save(SubKey, ValueName, IntArrayToByteArray(Value), Registry.LocalMachine);
            }
            public static void SaveLM(string SubKey, string ValueName, byte[] Value)
            {
                Save(SubKey, ValueName, Value, Registry.LocalMachine);
            }
            public static void SaveCU(string SubKey, string ValueName, int Value)
            {
                Save(SubKey, ValueName, Value, Registry.CurrentUser);
            }
            public static void SaveLM(string SubKey, string ValueName, int Value)
            {
                Save(SubKey, ValueName, Value, Registry.LocalMachine);
            }
            public static void SaveCU(string SubKey, string ValueName, bool Value)
            {
                // Booleans are written as DWORD 1 or 0 so that the bool loaders can cast the
                // stored value to int.
                Save(SubKey, ValueName, Value ? 1 : 0, Registry.CurrentUser);
            }
            public static void SaveLM(string SubKey, string ValueName, bool Value)
            {
                Save(SubKey, ValueName, Value ? 1 : 0, Registry.LocalMachine);
            }

            // Functions to Load registry keys from either HKLM or HKCU
            public static object Load(string SubKey, string ValueName, object DefaultValue, RegistryKey BaseKey)
            {
                // Opened read-only and never created, so reading a setting that was never saved
                // changes nothing and yields DefaultValue.
                using (RegistryKey rk = GetKey(BaseKey, SubKey, false, false))
                {
                    if (rk == null) return DefaultValue;
                    // GetValue also falls back to DefaultValue when the key exists but the value
                    // does not.
                    return rk.GetValue(ValueName, DefaultValue);
                }
            }
            public static string LoadCU(string SubKey, string ValueName, string DefaultValue)
            {
                // The typed loaders cast the stored object directly, so a value saved as another
                // kind, for example a DWORD read as string, throws InvalidCastException.
                return (string)Load(SubKey, ValueName, DefaultValue, Registry.CurrentUser);
            }
            public static string LoadLM(string SubKey, string ValueName, string DefaultValue)
            {
                return (string)Load(SubKey, ValueName, DefaultValue, Registry.LocalMachine);
            }
            public static string[] LoadCU(string SubKey, string ValueName, string[] DefaultValue)
            {
                return (string[])Load(SubKey, ValueName, DefaultValue, Registry.CurrentUser);
            }
            public static string[] LoadLM(string SubKey, string ValueName, string[] DefaultValue)
            {
                return (string[])Load(SubKey, ValueName, DefaultValue, Registry.LocalMachine);
            }
            public static byte[] LoadCU(string SubKey, string ValueName, byte[] DefaultValue)
            {
                return (byte[])Load(SubKey, ValueName, DefaultValue, Registry.CurrentUser);
            }
            public static byte[] LoadLM(string SubKey, string ValueName, byte[] DefaultValue)
            {
                return (byte[])Load(SubKey, ValueName, DefaultValue, Registry.LocalMachine);
            }
            public static int[] LoadCU(string SubKey, string ValueName, int[] DefaultValue)
            {
                // The default is packed to bytes first so that stored and default values both pass
                // through ByteArrayToIntArray; a null default throws inside IntArrayToByteArray.
                return ByteArrayToIntArray((byte[])Load(SubKey, ValueName, IntArrayToByteArray(DefaultValue), Registry.CurrentUser));
            }
            public static int[] LoadLM(string SubKey, string ValueName, int[] DefaultValue)
            {
                return ByteArrayToIntArray((byte[])Load(SubKey, ValueName, IntArrayToByteArray(DefaultValue), Registry.LocalMachine));
            }
            public static int LoadCU(string SubKey, string ValueName, int DefaultValue)
            {
                return (int)Load(SubKey, ValueName, DefaultValue, Registry.CurrentUser);
            }
            public static int LoadLM(string SubKey, string ValueName, int DefaultValue)
            {
                return (int)Load(SubKey, ValueName, DefaultValue, Registry.LocalMachine);
            }
            public static bool LoadCU(string SubKey, string ValueName, bool DefaultValue)
            {
                // Only a stored 1 reads as true; 0, 2 or any other number reads as false.
                return 1 == (int)Load(SubKey, ValueName, DefaultValue ? 1 : 0, Registry.CurrentUser);
            }
            public static bool LoadLM(string SubKey, string ValueName, bool DefaultValue)
            {
                return 1 == (int)Load(SubKey, ValueName, DefaultValue ? 1 : 0, Registry.LocalMachine);
            }

            // Additional conversion functions to save an integer list
            private static byte[] IntArrayToByteArray(int[] ArrayConvert)
            {
                // Four bytes per int, so 3 ints give 12 bytes.
                int byteLength = ArrayConvert.Length * sizeof(int) / sizeof(byte);
                byte[] returnBytes = new byte[byteLength];
                // BlockCopy copies raw memory in the machine's byte order, so on little-endian
                // Windows {1, 256} becomes 01 00 00 00 00 01 00 00.
                Buffer.BlockCopy(ArrayConvert, 0, returnBytes, 0, byteLength);
                return returnBytes;
            }

            // Additional conversion functions to save an integer list
            private static int[] ByteArrayToIntArray(byte[] ArrayConvert)
            {
                int byteLength = ArrayConvert.Length;
                // Integer division gives one int per four bytes. A length that is not a multiple
                // of four, for example 6 bytes, makes the copy below throw ArgumentException,
                // because 6 bytes do not fit into one int.
                int[] returnInts = new int[byteLength / sizeof(int) * sizeof(byte)];
                Buffer.BlockCopy(ArrayConvert, 0, returnInts, 0, byteLength);
                return returnInts;
            }
        }
    }
}
