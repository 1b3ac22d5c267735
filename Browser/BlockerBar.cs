/*
 * Paints a header strip: it fills the padded area with the title background, draws the optional
 * image vertically centred at the left, then the title in 12-point bold in the remaining space,
 * cut with an ellipsis. Each property setter invalidates, so any change repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRINO
{
	/// <summary>
	/// A title bar: an optional image and a bold title on its own background, inside the padding.
	/// </summary>
	public class BlockerBar : Control
	{
		private string m_Title = "";
		private Color m_TitleBack = SystemColors.Control;
		private Color m_TitleColor = SystemColors.ControlText;
		private Image m_TitleImage;

		public BlockerBar()
		{
			// ResizeRedraw is needed because the painted rectangle depends on Width and Height.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public string Title { get { return m_Title; } set { m_Title = value; Invalidate(); } }
		public Color TitleBackgroundColor { get { return m_TitleBack; } set { m_TitleBack = value; Invalidate(); } }
		public Color TitleColor { get { return m_TitleColor; } set { m_TitleColor = value; Invalidate(); } }
		public Image TitleImage { get { return m_TitleImage; } set { m_TitleImage = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// For example, Padding (5,0,5,5) on a 555×35 bar gives a 545×30 rectangle at (5,0).
			Rectangle r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
			using (SolidBrush b = new SolidBrush(m_TitleBack))
				e.Graphics.FillRectangle(b, r);
			if (m_TitleImage != null)
			{
				e.Graphics.DrawImage(m_TitleImage, r.X, r.Y + (r.Height - m_TitleImage.Height) / 2);
				// Text starts after the image plus a 4-pixel gap.
				r.X += m_TitleImage.Width + 4;
				r.Width -= m_TitleImage.Width + 4;
			}
			using (Font f = new Font(Font.FontFamily, 12F, FontStyle.Bold))
				TextRenderer.DrawText(e.Graphics, m_Title, f, r, m_TitleColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}
}
