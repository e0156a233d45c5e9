/*
 * A Windows Forms Splitter that shows or hides one assigned control and draws a 3D border over its
 * client area on every paint. The properties only store values, and the two that change the
 * drawing call Invalidate so the border is repainted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace etc.gui
{
	/// <summary>
	/// Its only value is the default of VisualStyle, and setting it does nothing but repaint.
	/// </summary>
	public enum VisualStyles
	{
		Mozilla
	}

	/// <summary>
	/// A splitter that hides its ControlToHide and shows it again at its former size. Of the
	/// designer's settings only the collapse and the 3D border style are drawn here.
	/// </summary>
	public class CollapsibleSplitter : Splitter
	{
		private int m_nAnimationDelay = 20;
		private int m_nAnimationStep = 20;
		private Border3DStyle m_borderStyle3D = Border3DStyle.Flat;
		private Control m_controlToHide = null;
		private bool m_bExpandParentForm = false;
		private bool m_bUseAnimations = false;
		private VisualStyles m_visualStyle = VisualStyles.Mozilla;

		public int AnimationDelay
		{
			get { return m_nAnimationDelay; }
			set { m_nAnimationDelay = value; }
		}

		public int AnimationStep
		{
			get { return m_nAnimationStep; }
			set { m_nAnimationStep = value; }
		}

		public Border3DStyle BorderStyle3D
		{
			get { return m_borderStyle3D; }
			// Invalidate makes the next OnPaint draw the border in the new style.
			set { m_borderStyle3D = value; Invalidate(); }
		}

		public Control ControlToHide
		{
			get { return m_controlToHide; }
			set { m_controlToHide = value; }
		}

		public bool ExpandParentForm
		{
			get { return m_bExpandParentForm; }
			set { m_bExpandParentForm = value; }
		}

		public bool UseAnimations
		{
			get { return m_bUseAnimations; }
			set { m_bUseAnimations = value; }
		}

		public VisualStyles VisualStyle
		{
			get { return m_visualStyle; }
			set { m_visualStyle = value; Invalidate(); }
		}

		public void ToggleSplitter()
		{
			// Does nothing when no ControlToHide is set. A hidden docked control takes no layout
			// space, so the controls next to it grow into the freed area.
			if( m_controlToHide != null )
				m_controlToHide.Visible = !m_controlToHide.Visible;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The base painting runs first, and the border is then drawn over the whole client
			// rectangle.
			base.OnPaint(e);
			ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, m_borderStyle3D);
		}
	}
}
