using System;
using System.Windows.Forms;

using etc.validation;

namespace etc.gui
{
	/// <summary>
	/// One schema object as placed in the tree: the object, the token of its parent and its
	/// tree node. Two tokens are equal when they hold the same object under equal parents.
	/// </summary>
	public class viGUIToken
	{
		public viObjectDef m_mapObj;
		public viGUIToken m_tokenParent;
		public TreeNode m_treeNode = null;
		public bool m_bDeleted = true;

		public viGUIToken(viObjectDef mapObj, viGUIToken tokenParent)
		{
			m_mapObj = mapObj;
			m_tokenParent = tokenParent;
		}

		public viGUIToken(viGUIToken token)
		{
			m_mapObj = token.m_mapObj;
			m_tokenParent = token.m_tokenParent;
			m_treeNode = token.m_treeNode;
			m_bDeleted = token.m_bDeleted;
		}

		public static bool operator ==(viGUIToken left, viGUIToken right)
		{
			if( ReferenceEquals(left, right) )
				return true;
			if( ReferenceEquals(left, null) || ReferenceEquals(right, null) )
				return false;
			return left.m_mapObj.Id == right.m_mapObj.Id && left.m_tokenParent == right.m_tokenParent;
		}

		public static bool operator !=(viGUIToken left, viGUIToken right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			return this == (obj as viGUIToken);
		}

		public override int GetHashCode()
		{
			return m_mapObj.Id;
		}
	}
}
