using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace FENNORIO.Common
{
    /// <summary>
    /// Keeps the last folder used for each kind of file and the recent lists in the user's registry,
    /// under HKEY_CURRENT_USER\Software\FENNORIO (Mono keeps it under ~/.mono/registry). Recent lists
    /// hold the newest entry first.
    /// </summary>
    public static class RegistryAccess
    {
        private const string ROOT_KEY = @"Software\FENNORIO\";
        private const int MAX_RECENT_ENTRIES = 10;

        /// <summary>
        /// The folder last used for this kind of file, or the user's documents folder.
        /// </summary>
        public static string GetDefaultPath(FileLocations location)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ROOT_KEY + "DefaultPaths"))
            {
                return (string)key.GetValue(location.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            }
        }

        public static void SetDefaultPath(FileLocations location, string path)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ROOT_KEY + "DefaultPaths"))
            {
                key.SetValue(location.ToString(), path);
            }
        }

        public static List<string> GetRecentFiles(FileLocations location)
        {
            return GetList("RecentFiles", location.ToString());
        }

        public static void SetRecentFile(FileLocations location, string fileName)
        {
            AddToList("RecentFiles", location.ToString(), fileName);
        }

        public static List<string> GetRecentItems(string listName)
        {
            return GetList("RecentItems", listName);
        }

        public static void SetRecentItem(string listName, string item)
        {
            AddToList("RecentItems", listName, item);
        }

        private static List<string> GetList(string keyName, string listName)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ROOT_KEY + keyName))
            {
                return new List<string>((key.GetValue(listName) as string[]) ?? new string[0]);
            }
        }

        /// <summary>
        /// Puts the entry at the head of the list, drops an older copy of it and the entries past
        /// the maximum.
        /// </summary>
        private static void AddToList(string keyName, string listName, string entry)
        {
            List<string> list = GetList(keyName, listName);
            list.Remove(entry);
            list.Insert(0, entry);
            if (list.Count > MAX_RECENT_ENTRIES)
            {
                list.RemoveRange(MAX_RECENT_ENTRIES, list.Count - MAX_RECENT_ENTRIES);
            }

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ROOT_KEY + keyName))
            {
                key.SetValue(listName, list.ToArray(), RegistryValueKind.MultiString);
            }
        }
    }
}
