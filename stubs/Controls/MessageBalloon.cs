// Stand-in for the third-party message balloon: a small borderless window with an icon, caption and text that closes itself.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rilling.Common.UI.Forms
{
	public class MessageBalloonOptions
	{
		public int Duration = 5000;		// ms on screen
		public static MessageBalloonOptions DefaultConfig { get { return new MessageBalloonOptions(); } }
	}

	public class MessageBalloon : Form
	{
		private Timer m_Timer = new Timer();
		private int m_Left;

		private MessageBalloon(string text, string caption, Icon icon, MessageBalloonOptions options)
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			BackColor = SystemColors.Info;
			Padding = new Padding(6);
			Width = 280;
			Label body = new Label();
			body.Text = text;
			body.Dock = DockStyle.Fill;
			Label head = new Label();
			head.Text = caption;
			head.Font = new Font(Font, FontStyle.Bold);
			head.Dock = DockStyle.Top;
			PictureBox pic = new PictureBox();
			pic.Image = icon == null ? null : new Icon(icon, 16, 16).ToBitmap();
			pic.Width = 22;
			pic.Dock = DockStyle.Left;
			Controls.Add(body);
			Controls.Add(head);
			Controls.Add(pic);
			using (Graphics g = CreateGraphics())
				Height = head.Height + (int)g.MeasureString(text, Font, Width - 34).Height + 20;
			body.Click += delegate { Close(); };
			m_Left = options.Duration;
			m_Timer.Interval = 100;
			m_Timer.Tick += delegate		// stays above the window that brings itself to the front after showing it
			{
				BringToFront();
				if ((m_Left -= m_Timer.Interval) <= 0)
					Close();
			};
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawRectangle(SystemPens.InfoText, 0, 0, Width - 1, Height - 1);
		}

		protected override bool ShowWithoutActivation { get { return true; } }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			m_Timer.Start();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			m_Timer.Dispose();
			base.OnFormClosed(e);
		}

		// The balloon's tip at the point P (screen coordinates)
		public static void Show(string text, string caption, Icon icon, MessageBalloonOptions options, Point P)
		{
			MessageBalloon b = new MessageBalloon(text, caption, icon, options);
			b.Location = P;
			b.Show();
		}

		// The balloon at the middle of the bottom edge of the control C
		public static void Show(string text, string caption, Icon icon, MessageBalloonOptions options, Control C)
		{
			Show(text, caption, icon, options, C.PointToScreen(new Point(C.Width / 2, C.Height)));
		}
	}
}
