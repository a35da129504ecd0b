/*
 * Adjusts four flags under the current user's Internet Settings ZoneMap key so that AutoDetect and
 * IntranetName become 0, and ProxyBypass and UNCAsIntranet become 1. Each value is written only
 * when its current reading differs from the target. If the key does not exist, nothing changes.
 */
using System;
using Microsoft.Win32;

namespace midaTra.Core.Security
{
    public class RegistryHelper
    {
        public bool SetAutoDetectMode()
        {
            bool result = false;

            // Opened writable. The result is null when the ZoneMap key is missing, and then
            // nothing is written.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap", true))
            {
                if (key != null)
                {
                    // AutoDetect
                    if (this.GetKeyValue(key, "AutoDetect"))
                    {
                        // Convert.ToInt32(false) gives 0 and Convert.ToInt32(true) gives 1, so the
                        // values are stored as integers rather than text.
                        key.SetValue("AutoDetect", Convert.ToInt32(false));
                    }

                    // IntranetName
                    if (this.GetKeyValue(key, "IntranetName"))
                    {
                        key.SetValue("IntranetName", Convert.ToInt32(false));
                    }

                    // ProxyBypass
                    if (!this.GetKeyValue(key, "ProxyBypass"))
                    {
                        // A missing ProxyBypass reads as false, so it is created with the value 1.
                        key.SetValue("ProxyBypass", Convert.ToInt32(true));
                    }

                    // UNCAsIntranet
                    if (!this.GetKeyValue(key, "UNCAsIntranet"))
                    {
                        key.SetValue("UNCAsIntranet", Convert.ToInt32(true));
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// A missing value reads as false. Otherwise Convert.ToBoolean maps 0 to false and any
        /// other number to true, and a string value must be "True" or "False", or the call throws.
        /// </summary>
        private bool GetKeyValue(RegistryKey registry, string keyName)
        {
            bool result = false;
            var value = registry.GetValue(keyName);
            if (value != null)
                result = Convert.ToBoolean(value);
            return result;
        }
    }
}
