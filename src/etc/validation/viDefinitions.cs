using System;
using System.Collections;

namespace etc.validation
{
	/// <summary>
	/// A validation schema: its message tree, its scripts, and the copy that Paste inserts.
	/// </summary>
	public class viDefinitions
	{
		private viMessageDef m_message = new viMessageDef();
		private ArrayList m_arrScripts = new ArrayList();
		private viObjectDef m_copy = null;

		public viMessageDef Message
		{
			get { return m_message; }
			set { m_message = value; }
		}

		/// <summary>
		/// The schema's scripts (viScript).
		/// </summary>
		public ArrayList Scripts
		{
			get { return m_arrScripts; }
		}

		public viObjectDef AddInto(viObjectDef parent, viObjectDef obj)
		{
			return AddInto(parent, -1, obj);
		}

		/// <summary>
		/// Inserts a copy of obj among parent's children at offset (-1 or past the end: appended)
		/// and returns the copy. A null parent takes a message, which replaces the root.
		/// </summary>
		public viObjectDef AddInto(viObjectDef parent, int offset, viObjectDef obj)
		{
			viObjectDef copy = obj.Copy();
			if( parent == null && copy is viMessageDef )
			{
				m_message = (viMessageDef)copy;
				return copy;
			}
			if( parent == null || !parent.isAddable(obj.GetType()) )
				throw new Exception("A " + TypeName(obj) + " cannot be added to " + (parent == null ? "the schema" : "a " + TypeName(parent)) + ".");
			if( offset < 0 || offset > parent.Count )
				parent.Children.Add(copy);
			else
				parent.Children.Insert(offset, copy);
			return copy;
		}

		private static string TypeName(viObjectDef obj)
		{
			return obj.GetType().Name.Substring(2, obj.GetType().Name.Length - 5).ToLower();
		}

		public void Remove(viObjectDef obj)
		{
			Remove(m_message, obj);
		}

		private bool Remove(viObjectDef parent, viObjectDef obj)
		{
			if( parent.Children.Contains(obj) )
			{
				parent.Children.Remove(obj);
				return true;
			}
			foreach( viObjectDef child in parent )
			{
				if( Remove(child, obj) )
					return true;
			}
			return false;
		}

		public void Copy(viObjectDef obj)
		{
			m_copy = obj.Copy();
		}

		public viObjectDef CopyReady()
		{
			return m_copy;
		}

		public viObjectDef PasteInto(viObjectDef parent)
		{
			return PasteInto(parent, -1);
		}

		public viObjectDef PasteInto(viObjectDef parent, int offset)
		{
			if( m_copy == null )
				throw new Exception("Nothing has been copied.");
			return AddInto(parent, offset, m_copy);
		}
	}
}
