using System;
using System.Collections;
using System.Windows.Forms;

using etc.parser;

namespace etc.validation
{
	/// <summary>
	/// What a validation run reports to its handlers and its output.
	/// </summary>
	public interface viEventSink
	{
		void OnData(string segmName, ArrayList data);
		void OnProgress(int tick);
		void OnProgressMax(int maxTick);
		void OnLog(string log);
		void OnLog(string log, viSegment segm);
	}

	/// <summary>
	/// The run's named parameters: License, Input, Output, OutputFormat. A missing one reads "".
	/// </summary>
	public class viInputParams
	{
		private Hashtable m_params = new Hashtable();

		public string this[string name]
		{
			get { return m_params.ContainsKey(name) ? (string)m_params[name] : ""; }
			set { m_params[name] = value; }
		}
	}

	public enum viInfoType
	{
		Error,
		Warning,
		Information
	}

	/// <summary>
	/// One notification of a run. SegmentNumber is the segment's one-based number in the file
	/// (0 when it concerns no segment).
	/// </summary>
	public class viInfo
	{
		public viInfoType Type;
		public string Segment = "";
		public string Message = "";
		public string Position = "";
		public int SegmentNumber = 0;
		public string TransactionNumber = "";
		public string Data = "";
		/// <summary>
		/// For the 997's AK3: the syntax error code and the segment's one-based position in its set.
		/// </summary>
		public string SyntaxCode = "";
		public int SetPosition = 0;

		public viInfo(viInfoType type, string message)
		{
			Type = type;
			Message = message;
		}

		/// <summary>
		/// The seven columns of the lists and the text report: Count, Segment, Message,
		/// Position, Segment Number, Transaction Number, Data.
		/// </summary>
		public string[] Columns(int count)
		{
			return new string[] { count.ToString(), Segment, Message, Position, SegmentNumber > 0 ? SegmentNumber.ToString() : "", TransactionNumber, Data };
		}
	}

	public interface viInfoHandler
	{
		void Notify(viInfo info);
	}

	/// <summary>
	/// Collects a run's notifications and hands each to every handler. With suppression on, a
	/// notification whose message and segment repeat an earlier one's is dropped.
	/// </summary>
	public class viInfoList
	{
		private bool m_bSuppress;
		private ArrayList m_arrInfos = new ArrayList();
		private ArrayList m_arrHandlers = new ArrayList();
		private Hashtable m_seen = new Hashtable();

		public viInfoList(bool suppressMultipleNotifications)
		{
			m_bSuppress = suppressMultipleNotifications;
		}

		public void AddHandler(viInfoHandler handler)
		{
			m_arrHandlers.Add(handler);
		}

		public ArrayList Infos
		{
			get { return m_arrInfos; }
		}

		public void Add(viInfo info)
		{
			if( m_bSuppress && info.Type != viInfoType.Information )
			{
				string key = info.Message + "\n" + info.Segment;
				if( m_seen.ContainsKey(key) )
					return;
				m_seen[key] = info;
			}
			m_arrInfos.Add(info);
			foreach( viInfoHandler handler in m_arrHandlers )
				handler.Notify(info);
		}

		public bool HasErrors
		{
			get { return Has(viInfoType.Error); }
		}

		public bool HasWarnings
		{
			get { return Has(viInfoType.Warning); }
		}

		private bool Has(viInfoType type)
		{
			foreach( viInfo info in m_arrInfos )
			{
				if( info.Type == type )
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Every notification as a line of the Output tab, whose text counts them.
	/// </summary>
	public class viValidationTextBoxHandler : viInfoHandler
	{
		private TextBox m_textBox;
		private TabPage m_tabPage;
		private int m_nCount = 0;

		public viValidationTextBoxHandler(TextBox textBox, TabPage tabPage)
		{
			m_textBox = textBox;
			m_tabPage = tabPage;
		}

		public void Notify(viInfo info)
		{
			m_nCount++;
			string line = info.Type + ": " + info.Message;
			if( info.SegmentNumber > 0 )
				line += " (segment " + info.SegmentNumber + " " + info.Segment + (info.Position != "" ? ", position " + info.Position : "") + ")";
			m_textBox.AppendText(line + "\r\n");
			m_tabPage.Text = "Output [" + m_nCount + "]";
		}
	}

	/// <summary>
	/// One list item per notification of the given type, its Tag the segment number (the grid
	/// row); the tab text counts them.
	/// </summary>
	public class viValidationListHandler : viInfoHandler
	{
		private ListView m_listView;
		private TabPage m_tabPage;
		private viInfoType m_type;
		private string m_strTitle;

		protected viValidationListHandler(ListView listView, TabPage tabPage, viInfoType type, string title)
		{
			m_listView = listView;
			m_tabPage = tabPage;
			m_type = type;
			m_strTitle = title;
		}

		public void Notify(viInfo info)
		{
			if( info.Type != m_type )
				return;
			ListViewItem item = new ListViewItem(info.Columns(m_listView.Items.Count + 1));
			if( info.SegmentNumber > 0 )
				item.Tag = info.SegmentNumber;
			m_listView.Items.Add(item);
			m_tabPage.Text = m_strTitle + " [" + m_listView.Items.Count + "]";
		}
	}

	public class viValidationErrorListHandler : viValidationListHandler
	{
		public viValidationErrorListHandler(ListView listView, TabPage tabPage) : base(listView, tabPage, viInfoType.Error, "Errors")
		{
		}
	}

	public class viValidationWarningListHandler : viValidationListHandler
	{
		public viValidationWarningListHandler(ListView listView, TabPage tabPage) : base(listView, tabPage, viInfoType.Warning, "Warnings")
		{
		}
	}
}
