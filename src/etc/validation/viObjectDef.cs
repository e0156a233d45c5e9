using System;
using System.Collections;
using System.ComponentModel;

namespace etc.validation
{
	/// <summary>
	/// A node of the validation schema: message, segment (a loop when it holds segments),
	/// element (a composite when it holds subelements) or subelement. Editing a property marks
	/// it Changed.
	/// </summary>
	public abstract class viObjectDef : IEnumerable
	{
		private static int m_nLastId = 0;
		private int m_nId;
		private string m_strName = "";
		private bool m_bChanged = false;
		private ArrayList m_arrChildren = new ArrayList();

		protected viObjectDef()
		{
			m_nId = ++m_nLastId;
		}

		[Browsable(false)]
		public int Id
		{
			get { return m_nId; }
		}

		[Browsable(false)]
		public int Count
		{
			get { return m_arrChildren.Count; }
		}

		internal ArrayList Children
		{
			get { return m_arrChildren; }
		}

		public string Name
		{
			get { return m_strName; }
			set { SetValue(ref m_strName, value); }
		}

		public bool Changed
		{
			get { return m_bChanged; }
			set { m_bChanged = value; }
		}

		protected void SetValue<T>(ref T field, T value)
		{
			if( !object.Equals(field, value) )
			{
				field = value;
				m_bChanged = true;
			}
		}

		public bool IsLoop()
		{
			if( this is viSegmentDef )
			{
				foreach( viObjectDef child in m_arrChildren )
				{
					if( child is viSegmentDef )
						return true;
				}
			}
			return false;
		}

		public abstract bool isAddable(Type type);

		/// <summary>
		/// A deep copy: every object of it gets a new Id.
		/// </summary>
		internal virtual viObjectDef Copy()
		{
			viObjectDef copy = (viObjectDef)MemberwiseClone();
			copy.m_nId = ++m_nLastId;
			copy.m_arrChildren = new ArrayList();
			foreach( viObjectDef child in m_arrChildren )
				copy.m_arrChildren.Add(child.Copy());
			return copy;
		}

		public IEnumerator GetEnumerator()
		{
			return m_arrChildren.GetEnumerator();
		}

		public override string ToString()
		{
			return m_strName;
		}
	}

	public class viMessageDef : viObjectDef
	{
		private bool m_bSuppressMultipleNotifications = false;
		private vi997Def m_997Def = new vi997Def();

		public viMessageDef()
		{
			Name = "Message";
			Changed = false;
		}

		public bool SuppressMultipleNotifications
		{
			get { return m_bSuppressMultipleNotifications; }
			set { SetValue(ref m_bSuppressMultipleNotifications, value); }
		}

		[Browsable(false)]
		public vi997Def X12997Def
		{
			get { return m_997Def; }
			set { m_997Def = value; }
		}

		public override bool isAddable(Type type)
		{
			return type == typeof(viSegmentDef);
		}

		internal override viObjectDef Copy()
		{
			viMessageDef copy = (viMessageDef)base.Copy();
			copy.m_997Def = new vi997Def(m_997Def);
			return copy;
		}
	}

	public class viSegmentDef : viObjectDef
	{
		private string m_strTag = "";
		private bool m_bMandatory = false;
		private int m_nMaxUse = 1;

		/// <summary>
		/// The segment ID, such as N1.
		/// </summary>
		public string Tag
		{
			get { return m_strTag; }
			set { SetValue(ref m_strTag, value); }
		}

		public bool Mandatory
		{
			get { return m_bMandatory; }
			set { SetValue(ref m_bMandatory, value); }
		}

		/// <summary>
		/// How often the segment may repeat; for a loop, how often the loop may repeat.
		/// </summary>
		public int MaxUse
		{
			get { return m_nMaxUse; }
			set { SetValue(ref m_nMaxUse, value); }
		}

		public override bool isAddable(Type type)
		{
			return type == typeof(viSegmentDef) || type == typeof(viElementDef);
		}
	}

	public enum viDataType
	{
		AN, ID, N, N0, N1, N2, N3, N4, N5, N6, N7, N8, N9, R, DT, TM
	}

	/// <summary>
	/// The rules that an element and a subelement share.
	/// </summary>
	public abstract class viValueDef : viObjectDef
	{
		private bool m_bMandatory = false;
		private int m_nMinLength = 0;
		private int m_nMaxLength = 0;
		private viDataType m_dataType = viDataType.AN;
		private string m_strCodeList = "";
		private string m_strScript = "";

		public bool Mandatory
		{
			get { return m_bMandatory; }
			set { SetValue(ref m_bMandatory, value); }
		}

		public int MinLength
		{
			get { return m_nMinLength; }
			set { SetValue(ref m_nMinLength, value); }
		}

		/// <summary>
		/// 0 = no limit.
		/// </summary>
		public int MaxLength
		{
			get { return m_nMaxLength; }
			set { SetValue(ref m_nMaxLength, value); }
		}

		public viDataType DataType
		{
			get { return m_dataType; }
			set { SetValue(ref m_dataType, value); }
		}

		/// <summary>
		/// The allowed values, comma-separated; empty = any.
		/// </summary>
		public string CodeList
		{
			get { return m_strCodeList; }
			set { SetValue(ref m_strCodeList, value); }
		}

		/// <summary>
		/// The name of a schema script run on each non-empty value; empty = none.
		/// </summary>
		public string Script
		{
			get { return m_strScript; }
			set { SetValue(ref m_strScript, value); }
		}
	}

	public class viElementDef : viValueDef
	{
		public override bool isAddable(Type type)
		{
			return type == typeof(viSubElementDef);
		}
	}

	public class viSubElementDef : viValueDef
	{
		public override bool isAddable(Type type)
		{
			return false;
		}
	}

	/// <summary>
	/// A schema script: the body of a C# method string Name(string value).
	/// </summary>
	public class viScript
	{
		private string m_strName = "";
		private string m_strCode = "";

		public viScript()
		{
		}

		public viScript(string name, string code)
		{
			m_strName = name;
			m_strCode = code;
		}

		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}

		public string Code
		{
			get { return m_strCode; }
			set { m_strCode = value; }
		}
	}
}
