/*
 * A borderless, topmost pop-up that rises from the bottom edge of the primary screen's working
 * area, stays, sinks back and hides. Show records the texts and durations, sets the Appearing
 * state and starts a 10 ms timer. Timer_Tick reads the stopwatch, moves the window through Place
 * and restarts the stopwatch at each state change. CloseNotifier stops the timer and hides the
 * form, either after the slide-out or on a click on the close bitmap. SetCloseBitmap must be
 * called before a close area is drawn or clickable, and SetBackgroundBitmap resizes the form to
 * its image.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ViCSiM
{
	/// <summary>
	/// A small pop-up near the bottom right of the screen: it slides in, stays, slides out and
	/// closes when its close bitmap is clicked. It never takes the focus.
	/// </summary>
	public class TaskbarNotifier : Form
	{
		private enum State { Hidden, Appearing, Visible, Disappearing }

		private const int CLOSE_MARGIN = 6;

		private Image m_CloseBitmap;
		private string m_Title = string.Empty;
		private string m_Text = string.Empty;
		private State m_State = State.Hidden;
		private int m_ShowMs, m_StayMs, m_HideMs;
		private Stopwatch m_Clock = new Stopwatch();
		private Timer m_Timer = new Timer();

		public TaskbarNotifier()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			Size = new Size(250, 100);
			m_Timer.Interval = 10;
			m_Timer.Tick += Timer_Tick;
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		public void SetBackgroundBitmap(Image image, Color transparencyColor)
		{
			BackgroundImage = image;
			Size = image.Size;
			TransparencyKey = transparencyColor;
		}

		public void SetCloseBitmap(Image image, Color transparencyColor)
		{
			Bitmap bitmap = new Bitmap(image);
			bitmap.MakeTransparent(transparencyColor);
			m_CloseBitmap = bitmap;
		}

		private Rectangle CloseBounds
		{
			// The close area sits CLOSE_MARGIN pixels in from the top and right edges; it reads
			// m_CloseBitmap, so each caller checks that for null first.
			get { return new Rectangle(Width - m_CloseBitmap.Width - CLOSE_MARGIN, CLOSE_MARGIN, m_CloseBitmap.Width, m_CloseBitmap.Height); }
		}

		/// <summary>
		/// Shows title and text: slides in over showMs, stays stayMs, slides out over hideMs.
		/// </summary>
		public void Show(string title, string text, int showMs, int stayMs, int hideMs)
		{
			m_Title = title;
			m_Text = text;
			// Clamping to at least 1 ms keeps the fractions ms / m_ShowMs and ms / m_HideMs in
			// Timer_Tick from dividing by zero; stayMs needs no clamp because it is only compared.
			m_ShowMs = Math.Max(1, showMs);
			m_StayMs = stayMs;
			m_HideMs = Math.Max(1, hideMs);
			m_State = State.Appearing;
			m_Clock.Restart();
			// A Show while the pop-up is already up starts the slide-in again from fully hidden.
			Place(0.0);
			if (!Visible)
			{
				Show();
			}
			Invalidate();
			m_Timer.Start();
		}

		/* 0.0 = 画面の下に隠れる, 1.0 = 全て見える */
		private void Place(double shown)
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			// shown is the visible fraction: with Height 100 and shown 0.25 the top edge sits 25
			// pixels above the bottom of the working area, 8 pixels in from its right edge.
			Location = new Point(area.Right - Width - 8, area.Bottom - (int)(Height * shown));
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			long ms = m_Clock.ElapsedMilliseconds;
			switch (m_State)
			{
				case State.Appearing:
					// With m_ShowMs 500 and 250 ms elapsed this gives 0.5, so half the height
					// shows; Min caps late ticks at fully shown.
					Place(Math.Min(1.0, (double)ms / m_ShowMs));
					if (ms >= m_ShowMs)
					{
						m_State = State.Visible;
						m_Clock.Restart();
					}
					break;
				case State.Visible:
					if (ms >= m_StayMs)
					{
						m_State = State.Disappearing;
						m_Clock.Restart();
					}
					break;
				case State.Disappearing:
					Place(Math.Max(0.0, 1.0 - (double)ms / m_HideMs));
					if (ms >= m_HideMs)
					{
						CloseNotifier();
					}
					break;
			}
		}

		private void CloseNotifier()
		{
			m_Timer.Stop();
			m_State = State.Hidden;
			Hide();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_CloseBitmap != null && CloseBounds.Contains(e.Location))
			{
				CloseNotifier();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_CloseBitmap != null)
			{
				e.Graphics.DrawImage(m_CloseBitmap, CloseBounds);
			}
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				TextRenderer.DrawText(e.Graphics, m_Title, bold, new Rectangle(10, 8, Width - 40, 18), Color.Black, TextFormatFlags.EndEllipsis);
			}
			TextRenderer.DrawText(e.Graphics, m_Text, Font, new Rectangle(10, 30, Width - 20, Height - 38), Color.Black, TextFormatFlags.WordBreak);
		}
	}
}
