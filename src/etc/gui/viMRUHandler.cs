/*
 * ReadFiles splits a pipe-joined setting, and AddRecentlyUsedFile rewrites that setting and
 * rebuilds the submenu; each submenu entry raises MRUItemClicked with its own text as the file.
 * MruItem must be set before RebuildMenu or AddRecentlyUsedFile runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using etc.common;

namespace etc.gui
{
	/// <summary>
	/// The "Recent Projects" menu: the most recently used files, newest first, kept in the
	/// settings under RecentProjects. Nothing is read before RebuildMenu, since the handler is
	/// created before the settings' path is known.
	/// </summary>
	public class viMRUHandler
	{
		public delegate void MRUItemClickedHandler(object sender, MRUItemClickedEventArgs e);

		public class MRUItemClickedEventArgs : EventArgs
		{
			private string m_strFile;

			public MRUItemClickedEventArgs(string file)
			{
				m_strFile = file;
			}

			public string File
			{
				get { return m_strFile; }
			}
		}

		private const int m_nMaxFiles = 6;
		private MenuItem m_mruItem = null;

		public event MRUItemClickedHandler MRUItemClicked;

		public MenuItem MruItem
		{
			get { return m_mruItem; }
			set { m_mruItem = value; }
		}

		private ArrayList ReadFiles()
		{
			ArrayList files = new ArrayList();
			// An empty setting or doubled pipes produce empty strings, which are skipped.
			foreach( string file in viConfigHandler.ReadString("RecentProjects", "").Split('|') )
			{
				if( file != "" )
					files.Add(file);
			}
			return files;
		}

		public void AddRecentlyUsedFile(string file)
		{
			ArrayList files = ReadFiles();
			// Removing first moves a file that is already listed to the front instead of listing
			// it twice; the match is case-sensitive.
			files.Remove(file);
			files.Insert(0, file);
			// Example: six files plus a new one make seven, so RemoveRange(6, 1) drops the oldest.
			if( files.Count > m_nMaxFiles )
				files.RemoveRange(m_nMaxFiles, files.Count - m_nMaxFiles);
			viConfigHandler.WriteString("RecentProjects", string.Join("|", (string[])files.ToArray(typeof(string))));
			RebuildMenu();
		}

		public void RebuildMenu()
		{
			m_mruItem.MenuItems.Clear();
			foreach( string file in ReadFiles() )
				m_mruItem.MenuItems.Add(new MenuItem(file, new EventHandler(OnItemClick)));
			// An empty list leaves the submenu disabled.
			m_mruItem.Enabled = m_mruItem.MenuItems.Count > 0;
		}

		private void OnItemClick(object sender, EventArgs e)
		{
			if( MRUItemClicked != null )
				MRUItemClicked(this, new MRUItemClickedEventArgs(((MenuItem)sender).Text));
		}
	}
}
