/*
 * Stores, reads and deletes string values under a per-product, per-type key beneath a fixed base
 * path in HKEY_LOCAL_MACHINE. Each public method opens the machine hive in the 64-bit or 32-bit
 * view according to the operating system, builds the path base\product\type, and catches every
 * exception, writing its message to the console and returning its default result.
 * DeleteRegisteredDetails uses GetParent to reach the base key from the product key.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace GeneralLib.RegUtil
{
    public class RegUtils
    {
        /// <summary>
        /// Base path shared by all three public methods; product and type keys are appended beneath
        /// it.
        /// </summary>
        private static readonly string gardalin = @"Software\Microsoft\.NETFramework\v4.0.30319\AppPaths";

        //returns true if the product and type registry did not previously exist. otherwise false. 
        public static bool RegisterApplication(string productName, string type, Dictionary<string, String> regData)
        {
            bool result = false;
            try
            {
                RegistryKey rk;
                if (Environment.Is64BitOperatingSystem)
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                else
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);

                RegistryKey productLocation;

                string path = string.Format(@"{0}\{1}\{2}", gardalin, productName, type);

                // An existing key is left untouched and the method returns false without writing
                // any values.
                if (rk.OpenSubKey(path) == null)
                {
                    productLocation = rk.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);

                    if (productLocation != null)
                    {
                        foreach (KeyValuePair<string, string> kvp in regData)
                        {
                            productLocation.SetValue(kvp.Key, kvp.Value);
                        }

                        // Set only after every value is written, so an exception midway leaves the
                        // key partly filled and the method returns false.
                        result = true;
                    }
                }
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }
            return result;
        }

        //returns the registry values under product/type as a dictionary
        public static Dictionary<string, string> GetRegisteredDetails(string productName, string type)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            try
            {
                RegistryKey rk;
                if (Environment.Is64BitOperatingSystem)
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                else
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);

                string path = string.Format(@"{0}\{1}\{2}", gardalin, productName, type);
                // A missing key yields an empty dictionary, as does any exception before the loop.
                if (rk.OpenSubKey(path) != null)
                {
                    RegistryKey productLocation = rk.OpenSubKey(path);

                    foreach (string s in productLocation.GetValueNames())
                    {
                        result.Add(s, productLocation.GetValue(s).ToString());
                    }
                }
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }
            return result;
        }

        //parent get
        private static RegistryKey GetParent(object value)
        {
            string rawRegistryKeyString = ((RegistryKey)value).Name;
            int firstindex = rawRegistryKeyString.IndexOf(@"\");
            int lastindex = rawRegistryKeyString.LastIndexOf(@"\");

            // Name includes the hive, e.g. HKEY_LOCAL_MACHINE\A\B\C: first backslash at 18, last
            // at 22, so Substring(19, 4) gives A\B\, the path between the hive and the last
            // segment, with its trailing backslash.
            string rawParentPath = rawRegistryKeyString.Substring(firstindex + 1, lastindex - firstindex);

            // Opened writable through Registry.LocalMachine so the caller can delete a subkey of
            // the returned key.
            RegistryKey rtKey = Registry.LocalMachine.OpenSubKey(rawParentPath, true);

            if (rtKey != null)
            {
                return rtKey;
            }
            return null;
        }

        //deletes the type key under the product, then the product key itself if it has no other subkeys
        public static bool DeleteRegisteredDetails(string productName, string type)
        {
            RegistryKey target = null;
            string rawRegistryKeyString;
            RegistryKey parent;
            RegistryKey rk;

            bool result = false;

            try
            {
                if (Environment.Is64BitOperatingSystem)
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                else
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);

                rawRegistryKeyString = string.Format(@"{0}\{1}", gardalin, productName);

                if (rk.OpenSubKey(rawRegistryKeyString) != null)
                {
                    target = rk.OpenSubKey(rawRegistryKeyString, true);

                    if (target != null)
                    {
                        // DeleteSubKey throws if type does not exist or still has subkeys; the
                        // exception is caught and the method returns false.
                        target.DeleteSubKey(type);
                        // Set before the product key is removed, so the method returns true even
                        // if that second deletion fails.
                        result = true;

                        parent = GetParent(target);
                        // DeleteSubKey throws when the product key still holds other type keys;
                        // that exception is caught, so the product key stays and the result
                        // remains true.
                        parent.DeleteSubKey(productName);
                    }
                }
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }
            return result;
        }
    }
}
