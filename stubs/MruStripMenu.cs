// Stand-in for the outside JWC.MruStripMenu library: a most recently used file list shown under a
// menu item and kept in the registry under HKEY_CURRENT_USER.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace JWC
{
    /// <summary>
    /// Most recently used file list. Entries are numbered from 0, newest first.
    /// </summary>
    public class MruStripMenu
    {
        /// <summary>
        /// Called with the entry's number and path when the user clicks an entry.
        /// </summary>
        public delegate void ClickedHandler(int number, string filename);

        private ToolStripMenuItem recentFileMenuItem;
        private ClickedHandler clickedHandler;
        private string registryKeyName;
        private List<string> files = new List<string>();
        private int maxEntries = 4;

        public MruStripMenu(ToolStripMenuItem recentFileMenuItem, ClickedHandler clickedHandler, string registryKeyName, bool loadFromRegistry)
        {
            this.recentFileMenuItem = recentFileMenuItem;
            this.clickedHandler = clickedHandler;
            this.registryKeyName = registryKeyName;
            if (loadFromRegistry)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKeyName))
                {
                    for (int i = 1; key != null && key.GetValue("File" + i) != null; i++)
                    {
                        files.Add((string)key.GetValue("File" + i));
                    }
                }
            }
            Rebuild();
        }

        /// <summary>
        /// Largest number of entries kept; lowering it drops the oldest ones.
        /// </summary>
        public int MaxEntries
        {
            get { return maxEntries; }
            set
            {
                maxEntries = value;
                Rebuild();
            }
        }

        /// <summary>
        /// Puts the file at the top, moving it there when it is listed already.
        /// </summary>
        public void AddFile(string filename)
        {
            files.Remove(filename);
            files.Insert(0, filename);
            Rebuild();
        }

        public void SetFirstFile(int number)
        {
            AddFile(files[number]);
        }

        public void RemoveFile(int number)
        {
            files.RemoveAt(number);
            Rebuild();
        }

        public void RemoveAll()
        {
            files.Clear();
            Rebuild();
        }

        /// <summary>
        /// Replaces the list kept in the registry with the current one.
        /// </summary>
        public void SaveToRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(registryKeyName, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryKeyName))
            {
                for (int i = 0; i < files.Count; i++)
                {
                    key.SetValue("File" + (i + 1), files[i]);
                }
            }
        }

        private void Rebuild()
        {
            if (files.Count > maxEntries)
            {
                files.RemoveRange(maxEntries, files.Count - maxEntries);
            }
            recentFileMenuItem.DropDownItems.Clear();
            for (int i = 0; i < files.Count; i++)
            {
                int number = i;
                ToolStripMenuItem item = new ToolStripMenuItem("&" + (i + 1) + " " + files[i]);
                item.Click += delegate { clickedHandler(number, files[number]); };
                recentFileMenuItem.DropDownItems.Add(item);
            }
            recentFileMenuItem.Enabled = files.Count > 0;
        }
    }
}
