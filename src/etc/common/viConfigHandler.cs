/*
 * Keeps program settings in one XML file with no cache. Every read loads the file again through
 * LoadDocument, finds the first matching add element with FindKey and returns its value attribute.
 * Every write loads, edits and saves the whole document. The path is the only state shared between
 * calls, so changes made to the file by other means show up on the next read. The typed readers
 * parse the text from ReadString, and the typed writers format with ToString before calling
 * WriteString.
 */
using System;
using System.IO;
using System.Xml;

namespace etc.common
{
	/// <summary>
	/// The program's settings, kept as &lt;add key value/&gt; lines in the appSettings of the XML
	/// file at ConfigurationPath. A missing file or key reads as the given default; every write
	/// saves the file at once.
	/// </summary>
	public class viConfigHandler
	{
		/// <summary>
		/// Null until a caller sets it; while it is null, reads work on an empty in-memory
		/// document.
		/// </summary>
		private static string m_strConfigurationPath = null;

		public static string ConfigurationPath
		{
			get { return m_strConfigurationPath; }
			set { m_strConfigurationPath = value; }
		}

		private static XmlDocument LoadDocument()
		{
			XmlDocument doc = new XmlDocument();
			// A null path or a missing file gives an empty skeleton, so FindKey matches nothing
			// and every read returns its default.
			if( m_strConfigurationPath != null && File.Exists(m_strConfigurationPath) )
				doc.Load(m_strConfigurationPath);
			else
				doc.LoadXml("<configuration><appSettings/></configuration>");
			return doc;
		}

		private static XmlElement FindKey(XmlDocument doc, string key)
		{
			foreach( XmlElement item in doc.SelectNodes("/configuration/appSettings/add") )
			{
				// The first match wins, so when a key appears twice the later copies are never
				// read or updated.
				if( item.GetAttribute("key") == key )
					return item;
			}
			return null;
		}

		public static string ReadString(string key, string defaultValue)
		{
			XmlElement item = FindKey(LoadDocument(), key);
			return item != null ? item.GetAttribute("value") : defaultValue;
		}

		public static bool ReadBool(string key, bool defaultValue)
		{
			bool value;
			// The empty-string default fails TryParse, so a missing key returns defaultValue;
			// "true" in any case parses, while "1" or "yes" also returns the default.
			return bool.TryParse(ReadString(key, ""), out value) ? value : defaultValue;
		}

		public static int ReadInt(string key, int defaultValue)
		{
			int value;
			// "12" gives 12, while "abc" or a number outside the int range returns defaultValue.
			return int.TryParse(ReadString(key, ""), out value) ? value : defaultValue;
		}

		public static void WriteString(string key, string value)
		{
			XmlDocument doc = LoadDocument();
			XmlElement item = FindKey(doc, key);
			if( item == null )
			{
				XmlNode settings = doc.SelectSingleNode("/configuration/appSettings");
				if( settings == null )
					settings = doc.DocumentElement.AppendChild(doc.CreateElement("appSettings"));
				item = (XmlElement)settings.AppendChild(doc.CreateElement("add"));
				item.SetAttribute("key", key);
			}
			item.SetAttribute("value", value);
			doc.Save(m_strConfigurationPath);
		}

		public static void WriteBool(string key, bool value)
		{
			// bool.ToString writes "True" or "False", and ReadBool parses both back.
			WriteString(key, value.ToString());
		}

		public static void WriteInt(string key, int value)
		{
			WriteString(key, value.ToString());
		}
	}
}
