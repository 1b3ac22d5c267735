/*
 * A control that stacks titled pages. The headers of the pages up to and including the selected
 * one sit at the top, the rest sit at the bottom, and the selected page fills the space between
 * them. TabPageCollection reports every insert, remove and clear to its owning panel through
 * PagesChanged, which keeps the panel's child controls and selection index in step, and layout
 * shows only the selected page. Mouse tracking highlights the header under the pointer. A mouse
 * press raises TabPageMouseDown before a left click changes the selection. BeginEdit lays a
 * TextBox over a header, and EndEdit commits or discards it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ALRINO
{
	/// <summary>
	/// A stack of titled pages: the headers of the pages above the selected one at the top, those
	/// below it at the bottom, and the selected page between them. A left click on a header selects
	/// its page; every mouse press on a header is reported first, with the page as sender.
	/// </summary>
	public class GroupPanel : Control
	{
		/// <summary>
		/// Its Owner is this panel, so every change to the list comes back through PagesChanged.
		/// </summary>
		private TabPageCollection m_Pages;
		/// <summary>
		/// -1 means no page is selected; HeaderBounds then stacks every header from the top.
		/// </summary>
		private int m_Selected = -1;
		/// <summary>
		/// Header under the mouse, or -1; it is drawn in HotTrackColor only when HotTrack is set.
		/// </summary>
		private int m_Hot = -1;
		/// <summary>
		/// Non-null only while a title is being edited.
		/// </summary>
		private TextBox m_Editor;

		public event EventHandler SelectedIndexChanged;
		public event LabelEditEventHandler AfterLabelEdit;
		public event MouseEventHandler TabPageMouseDown;

		public GroupPanel()
		{
			// ResizeRedraw is needed because the bottom headers are placed from Height and move on
			// every resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			TabPages = new TabPageCollection();
		}

		public Color ColorLeft { get; set; } = SystemColors.ControlLight;
		public Color ColorRight { get; set; } = SystemColors.ControlLight;
		public Image DownImage { get; set; }
		public Image UpImage { get; set; }
		public bool HotTrack { get; set; }
		public Color HotTrackColor { get; set; } = SystemColors.HotTrack;
		public ImageList ImageList { get; set; }
		/// <summary>
		/// Becomes the MaxLength of the title editor in BeginEdit.
		/// </summary>
		public int LabelMaxLenght { get; set; } = 32767;
		public int TabHeight { get; set; } = 20;
		public Color TransparentColor { get; set; } = Color.Magenta;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TabPageCollection TabPages
		{
			get { return m_Pages; }
			// Clearing the old collection removes its pages from the panel's controls (OnClear)
			// before the new one is taken.
			set
			{
				if (m_Pages != null)
					m_Pages.Clear();
				m_Pages = value;
				m_Pages.Owner = this;
				// Pages already in the new collection were added before Owner was set, so
				// PagesChanged never saw them; they are added here.
				foreach (TabPage tp in m_Pages)
					Controls.Add(tp);
				PerformLayout();
			}
		}

		public int SelectedIndex
		{
			get { return m_Selected; }
			set
			{
				// Indexes past the end clamp to the last page; with no pages this gives -1.
				if (value >= m_Pages.Count)
					value = m_Pages.Count - 1;
				if (value == m_Selected)
					return;
				m_Selected = value;
				PerformLayout();
				Invalidate();
				// The sender is the newly selected page, not the panel, and going to -1 raises no
				// event.
				if (m_Selected != -1 && SelectedIndexChanged != null)
					SelectedIndexChanged(m_Pages[m_Selected], EventArgs.Empty);
			}
		}

		public TabPage SelectedTab
		{
			get { return m_Selected == -1 ? null : m_Pages[m_Selected]; }
			// A page not in the collection has IndexOf -1, so assigning it clears the selection.
			set { SelectedIndex = value == null ? -1 : m_Pages.IndexOf(value); }
		}

		// Called by the collection when pages come and go
		internal void PagesChanged(TabPage added, TabPage removed, int removedIndex)
		{
			// Called after the list has changed, so Count already includes or excludes the page.
			if (added != null)
				Controls.Add(added);
			if (removed != null)
			{
				Controls.Remove(removed);
				// This keeps the same page selected. For example, if page 3 is selected and page 1
				// is removed, the selection becomes 2. Removing the selected page itself keeps the
				// index, so the next page takes its place.
				if (removedIndex < m_Selected)
					m_Selected--;
			}
			if (m_Selected >= m_Pages.Count)
				m_Selected = m_Pages.Count - 1;		// a removed selection falls back without an event
			PerformLayout();
			Invalidate();
		}

		internal Rectangle HeaderBounds(int i)
		{
			// Example with Height 200, TabHeight 20, 4 pages and page 1 selected: the headers are
			// at 0, 20, 200-2*20=160 and 180.
			int top = i <= m_Selected || m_Selected == -1 ? i * TabHeight : Height - (m_Pages.Count - i) * TabHeight;
			return new Rectangle(0, top, Width, TabHeight);
		}

		private int HeaderAt(Point p)
		{
			// Returns the first match; headers overlap only when Height is below the total header
			// height.
			for (int i = 0; i < m_Pages.Count; i++)
				if (HeaderBounds(i).Contains(p))
					return i;
			return -1;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			for (int i = 0; i < m_Pages.Count; i++)
			{
				TabPage tp = m_Pages[i];
				((Control)tp).Visible = i == m_Selected;		// TabPage hides its Visible
				// In the example above, the page spans from 40 with height 200-4*20=120, ending at
				// 160 where the bottom headers begin; the height never goes below 0.
				if (i == m_Selected)
					tp.Bounds = new Rectangle(0, (i + 1) * TabHeight, Width, Math.Max(0, Height - m_Pages.Count * TabHeight));
			}
			base.OnLayout(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			for (int i = 0; i < m_Pages.Count; i++)
			{
				Rectangle r = HeaderBounds(i);
				using (LinearGradientBrush b = new LinearGradientBrush(r, ColorLeft, ColorRight, LinearGradientMode.Horizontal))
					e.Graphics.FillRectangle(b, r);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
				// Headers below the selection get UpImage and those above get DownImage; the
				// selected header gets no arrow.
				Image arrow = i > m_Selected ? UpImage : DownImage;
				int w = 0;
				if (arrow != null && i != m_Selected)
				{
					// A copy is drawn so that MakeTransparent leaves the caller's image untouched;
					// w reserves the arrow's width plus 4 so the title stops short of it.
					Bitmap bm = new Bitmap(arrow);
					bm.MakeTransparent(TransparentColor);
					w = bm.Width + 4;
					e.Graphics.DrawImage(bm, r.Right - w, r.Y + (r.Height - bm.Height) / 2);
				}
				Color c = HotTrack && i == m_Hot ? HotTrackColor : ForeColor;
				// The selected page's title is drawn bold.
				Font f = i == m_Selected ? new Font(Font, FontStyle.Bold) : Font;
				TextRenderer.DrawText(e.Graphics, m_Pages[i].Text, f, new Rectangle(r.X + 4, r.Y, r.Width - 8 - w, r.Height), c,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			int hot = HeaderAt(e.Location);
			// Repaints only when the hot header changes, not on every move.
			if (hot != m_Hot)
			{
				m_Hot = hot;
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			m_Hot = -1;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Base first, so the panel's own MouseDown handlers run before TabPageMouseDown.
			base.OnMouseDown(e);
			int i = HeaderAt(e.Location);
			if (i == -1)
				return;
			TabPage tp = m_Pages[i];
			if (TabPageMouseDown != null)
				TabPageMouseDown(tp, e);
			// The handler may have removed the page; Contains keeps a removed page from being
			// selected.
			if (e.Button == MouseButtons.Left && m_Pages.Contains(tp))
				SelectedTab = tp;		// a right press leaves the selection, and shows the panel's ContextMenu
		}

		// Label editing of a page's title in place; AfterLabelEdit may cancel it
		internal void BeginEdit(TabPage tp)
		{
			// Any edit in progress is committed first, so at most one editor exists.
			EndEdit(false);
			m_Editor = new TextBox();
			m_Editor.MaxLength = LabelMaxLenght;
			m_Editor.Text = tp.Text;
			m_Editor.Bounds = HeaderBounds(tp.Index);
			// The page rides on the editor so EndEdit knows whose title to set.
			m_Editor.Tag = tp;
			m_Editor.KeyDown += delegate(object s, KeyEventArgs k)
			{
				if (k.KeyCode == Keys.Enter || k.KeyCode == Keys.Escape)
				{
					// Enter commits and Escape cancels; the key press itself is swallowed.
					k.SuppressKeyPress = true;
					EndEdit(k.KeyCode == Keys.Escape);
				}
			};
			m_Editor.LostFocus += delegate { EndEdit(false); };
			Controls.Add(m_Editor);
			m_Editor.BringToFront();
			m_Editor.Focus();
			m_Editor.SelectAll();
		}

		internal void EndEdit(bool cancel)
		{
			// m_Editor is cleared before the editor is removed, so any EndEdit call made during
			// removal finds null and returns.
			TextBox ed = m_Editor;
			if (ed == null)
				return;
			TabPage tp = (TabPage)ed.Tag;
			// A cancelled edit reports a null label and does not raise AfterLabelEdit.
			LabelEditEventArgs e = new LabelEditEventArgs(tp.Index, cancel ? null : ed.Text);
			if (!cancel && AfterLabelEdit != null)
				AfterLabelEdit(this, e);
			// When a handler sets CancelEdit, the editor stays open with its text for another try.
			if (!cancel && e.CancelEdit)
				return;			// keep editing
			m_Editor = null;
			// The handler saw the untrimmed text; the title is stored trimmed.
			if (!cancel)
				tp.Text = ed.Text.Trim();
			Controls.Remove(ed);
			ed.Dispose();
			Invalidate();
		}
	}

	/// <summary>
	/// A page of a GroupPanel; its title is the page's Text.
	/// </summary>
	public class TabPage : System.Windows.Forms.TabPage
	{
		public TabPage() { }
		public TabPage(string text) : base(text) { }

		/// <summary>
		/// Null when the page is not inside a GroupPanel; Index is then -1, while CenterPoint and
		/// BeginEdit need a panel.
		/// </summary>
		private GroupPanel Panel { get { return Parent as GroupPanel; } }

		public int Index { get { return Panel == null ? -1 : Panel.TabPages.IndexOf(this); } }

		// The middle of the page's header, in the panel's coordinates
		public Point CenterPoint
		{
			get
			{
				// A header at (0, 20) of size 200×20 gives the point (100, 30).
				Rectangle r = Panel.HeaderBounds(Index);
				return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
			}
		}

		public void AddControl(Control c)
		{
			c.Dock = DockStyle.Fill;
			Controls.Add(c);
		}

		public void BeginEdit()
		{
			Panel.BeginEdit(this);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			// Titles are painted by the panel, so a title change repaints the panel.
			if (Panel != null)
				Panel.Invalidate();
		}
	}

	public class TabPageCollection : CollectionBase
	{
		/// <summary>
		/// Set by the GroupPanel.TabPages setter; while it is null, changes reach no panel.
		/// </summary>
		internal GroupPanel Owner;

		public TabPage this[int index] { get { return (TabPage)List[index]; } }

		public int Add(TabPage tp) { return List.Add(tp); }
		public void Remove(TabPage tp) { List.Remove(tp); }
		public new void Remove(int index) { RemoveAt(index); }
		public int IndexOf(TabPage tp) { return List.IndexOf(tp); }
		public bool Contains(TabPage tp) { return List.Contains(tp); }

		protected override void OnInsertComplete(int index, object value)
		{
			if (Owner != null)
				Owner.PagesChanged((TabPage)value, null, -1);
		}

		/// <summary>
		/// The old index lets the panel shift its selection.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			if (Owner != null)
				Owner.PagesChanged(null, (TabPage)value, index);
		}

		protected override void OnClear()
		{
			// OnClear runs while List still holds the pages, so they are removed from the controls
			// here; OnClearComplete then clamps the selection to -1.
			if (Owner != null)
				foreach (TabPage tp in List)
					Owner.Controls.Remove(tp);
		}

		protected override void OnClearComplete()
		{
			if (Owner != null)
				Owner.PagesChanged(null, null, -1);
		}
	}
}
