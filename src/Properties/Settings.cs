/*
 * The plug-in's user settings (download folders, the "don't show today" date of the mobile
 * notice, sign-in options and the saved encrypted credentials), kept per user by the .NET
 * settings system; Save() writes them to the user's config file.
 */
using System;
using System.Configuration;

namespace Evvinor.Plugin.MusicStore.Properties
{
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DownloadMusicFolder
        {
            get { return DefaultFolder((string)(this["DownloadMusicFolder"]), Environment.SpecialFolder.MyMusic); }
            set { this["DownloadMusicFolder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DownloadVideoFolder
        {
            get { return DefaultFolder((string)(this["DownloadVideoFolder"]), Environment.SpecialFolder.MyVideos); }
            set { this["DownloadVideoFolder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("2000-01-01")]
        public DateTime DonotPopupNoticeDate
        {
            get { return ((DateTime)(this["DonotPopupNoticeDate"])); }
            set { this["DonotPopupNoticeDate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoSignInOption
        {
            get { return ((bool)(this["AutoSignInOption"])); }
            set { this["AutoSignInOption"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SaveIDOption
        {
            get { return ((bool)(this["SaveIDOption"])); }
            set { this["SaveIDOption"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserID
        {
            get { return ((string)(this["UserID"])); }
            set { this["UserID"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserPwd
        {
            get { return ((string)(this["UserPwd"])); }
            set { this["UserPwd"] = value; }
        }

        /// <summary>
        /// A download folder not chosen yet is the store's folder under the user's music or videos folder.
        /// </summary>
        private static string DefaultFolder(string folder, Environment.SpecialFolder userFolder)
        {
            return string.IsNullOrEmpty(folder) ? System.IO.Path.Combine(Environment.GetFolderPath(userFolder), "MusicStore") : folder;
        }
    }
}
