// Stand-in for StoreLib's music-store settings: HKCU\Software\Evvinor\MusicStore, with an environment variable of the same name as fallback.
using System;
using Microsoft.Win32;

namespace Evvinor.Plugin.StoreLib.Utils
{
    public static class StoreRegistryUtil
    {
        private const string MusicStoreKey = @"Software\Evvinor\MusicStore";

        /// <summary>
        /// The registry value name (Windows only); where there is none, the environment variable
        /// name; otherwise null.
        /// </summary>
        public static object GetMusicStoreValue(string name)
        {
            object value = null;
            if (IsRegistryAvailable)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(MusicStoreKey))
                {
                    if (key != null)
                        value = key.GetValue(name);
                }
            }

            return value ?? Environment.GetEnvironmentVariable(name);
        }

        /// <summary>
        /// Sets name for this process's environment and, on Windows, in the registry; null removes it.
        /// </summary>
        public static void SetMusicStoreValue(string name, object value)
        {
            Environment.SetEnvironmentVariable(name, value == null ? null : value.ToString());

            if (IsRegistryAvailable)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(MusicStoreKey))
                {
                    if (value == null)
                        key.DeleteValue(name, false);
                    else
                        key.SetValue(name, value);
                }
            }
        }

        private static bool IsRegistryAvailable
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }
    }
}
