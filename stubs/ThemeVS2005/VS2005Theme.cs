// Stand-in for the DockPanelSuite VS2005 theme package (not served here). DockPanelSuite 3.x
// shows no content without a theme; this one draws plainly with the colours and fonts of the
// skin it is given: a tab strip, a caption with close and auto-hide buttons, and an auto-hide
// strip. Splitters, windows and indicators come from the library's built-in defaults.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	public class VS2005Theme : ThemeBase
	{
		public VS2005Theme(DockPanelSkin skin)
		{
			Skin = skin;

			// everything but the strips and the caption from the library's default theme
			var defaults = (ThemeBase)Activator.CreateInstance(typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
			foreach (PropertyInfo factory in typeof(DockPanelExtender).GetProperties())
			{
				factory.SetValue(Extender, factory.GetValue(defaults.Extender, null), null);
			}
			ColorPalette = defaults.ColorPalette;
			ImageService = defaults.ImageService;
			PaintingService = defaults.PaintingService;

			Extender.DockPaneStripFactory = new Factory();
			Extender.DockPaneCaptionFactory = new Factory();
			Extender.AutoHideStripFactory = new Factory();
		}

		private class Factory : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IAutoHideStripFactory
		{
			public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PaneStrip(pane); }
			public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PaneCaption(pane); }
			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
		}

		/// <summary>
		/// This stub fills tabs with gradient.StartColor only, whereas the library's VS2005 theme
		/// paints them as a gradient from StartColor to EndColor.
		/// </summary>
		private static void FillTab(Graphics g, Rectangle rect, TabGradient gradient, string text, Font font, bool vertical)
		{
			using (var brush = new SolidBrush(gradient.StartColor))
			{
				g.FillRectangle(brush, rect);
			}
			g.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
			if (!vertical)
			{
				TextRenderer.DrawText(g, text, font, rect, gradient.TextColor, flags);
				return;
			}
			GraphicsState saved = g.Save();
			g.TranslateTransform(rect.Right, rect.Top);
			g.RotateTransform(90);
			using (var brush = new SolidBrush(gradient.TextColor))
			using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
			{
				g.DrawString(text, font, brush, new RectangleF(0, 0, rect.Height, rect.Width), format);
			}
			g.Restore(saved);
		}

		/// <summary>
		/// Tabs of the contents of one pane, left to right; a document pane also gets a close
		/// button for its active content.
		/// </summary>
		private class PaneStrip : DockPaneStripBase
		{
			private const int TAB_GAP = 2;

			public PaneStrip(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			}

			private DockPaneStripSkin StripSkin { get { return DockPane.DockPanel.Theme.Skin.DockPaneStripSkin; } }

			private bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

			private Rectangle CloseBounds { get { return new Rectangle(Width - Height, 0, Height, Height); } }

			protected override int MeasureHeight()
			{
				return (IsDocument || Tabs.Count > 1) ? StripSkin.TextFont.Height + 8 : 0;
			}

			/// <summary>
			/// This stub only repaints, whereas the library's VS2005 strip scrolls its tabs so that
			/// the tab of the given content comes into view; here, tabs beyond the right edge are
			/// simply clipped.
			/// </summary>
			protected override void EnsureTabVisible(IDockContent content)
			{
				Invalidate();
			}

			private void LayoutTabs()
			{
				int x = 0;
				foreach (Tab tab in Tabs)
				{
					int width = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? string.Empty, StripSkin.TextFont).Width + 16;
					tab.Rectangle = new Rectangle(x, 2, width, Height - 2);
					x += width + TAB_GAP;
				}
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				LayoutTabs();
				return tab.Rectangle ?? Rectangle.Empty;
			}

			protected override int HitTest(Point point)
			{
				LayoutTabs();
				for (int i = 0; i < Tabs.Count; i++)
				{
					if (Tabs[i].Rectangle.HasValue && Tabs[i].Rectangle.Value.Contains(point))
					{
						return i;
					}
				}
				return -1;
			}

			/// <summary>
			/// This stub returns the whole pane rectangle for any index, whereas the library's
			/// VS2005 strip traces the tab shape together with the pane for the drag outline.
			/// </summary>
			public override GraphicsPath GetOutline(int index)
			{
				var path = new GraphicsPath();
				path.AddRectangle(DockPane.RectangleToScreen(DockPane.DisplayingRectangle));
				return path;
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				if (IsDocument && e.Button == MouseButtons.Left && CloseBounds.Contains(e.Location) && DockPane.ActiveContent != null)
				{
					DockPane.CloseActiveContent();
				}
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				DockPaneStripGradient gradient = IsDocument ? StripSkin.DocumentGradient : StripSkin.ToolWindowGradient;
				using (var brush = new SolidBrush(gradient.DockStripGradient.StartColor))
				{
					e.Graphics.FillRectangle(brush, ClientRectangle);
				}
				LayoutTabs();
				foreach (Tab tab in Tabs)
				{
					bool active = tab.Content == DockPane.ActiveContent;
					FillTab(e.Graphics, tab.Rectangle.Value, active ? gradient.ActiveTabGradient : gradient.InactiveTabGradient,
						tab.Content.DockHandler.TabText, StripSkin.TextFont, false);
				}
				if (IsDocument && DockPane.ActiveContent != null)
				{
					TextRenderer.DrawText(e.Graphics, "×", StripSkin.TextFont, CloseBounds, SystemColors.ControlText,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				}
			}
		}

		/// <summary>
		/// The caption of a tool window pane: its text, an auto-hide button and a close button.
		/// </summary>
		private class PaneCaption : DockPaneCaptionBase
		{
			public PaneCaption(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			}

			private DockPaneStripToolWindowGradient Gradient { get { return DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient; } }

			private Font CaptionFont { get { return DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.TextFont; } }

			private Rectangle CloseBounds { get { return new Rectangle(Width - Height, 0, Height, Height); } }

			private Rectangle PinBounds { get { return new Rectangle(Width - 2 * Height, 0, Height, Height); } }

			protected override int MeasureHeight()
			{
				return CaptionFont.Height + 6;
			}

			protected override void OnRefreshChanges()
			{
				Invalidate();
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				if (e.Button != MouseButtons.Left)
				{
					return;
				}
				if (CloseBounds.Contains(e.Location) && DockPane.ActiveContent != null)
				{
					DockPane.CloseActiveContent();
				}
				else if (PinBounds.Contains(e.Location))
				{
					DockPane.DockState = DockHelper.ToggleAutoHideState(DockPane.DockState);
				}
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				TabGradient gradient = DockPane.IsActivated ? Gradient.ActiveCaptionGradient : Gradient.InactiveCaptionGradient;
				using (var brush = new LinearGradientBrush(ClientRectangle.Width > 0 ? ClientRectangle : new Rectangle(0, 0, 1, 1), gradient.StartColor, gradient.EndColor, gradient.LinearGradientMode))
				{
					e.Graphics.FillRectangle(brush, ClientRectangle);
				}
				Rectangle text = new Rectangle(4, 0, Math.Max(0, PinBounds.Left - 4), Height);
				TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, CaptionFont, text, gradient.TextColor,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
				TextFormatFlags center = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
				TextRenderer.DrawText(e.Graphics, DockPane.IsAutoHide ? "▸" : "▾", CaptionFont, PinBounds, gradient.TextColor, center);
				TextRenderer.DrawText(e.Graphics, "×", CaptionFont, CloseBounds, gradient.TextColor, center);
			}
		}

		/// <summary>
		/// Tabs of the auto-hidden contents along the edges of the dock panel.
		/// </summary>
		private class AutoHideStrip : AutoHideStripBase
		{
			private static readonly DockState[] STATES = { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide };

			public AutoHideStrip(DockPanel panel) : base(panel)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			}

			private AutoHideStripSkin StripSkin { get { return DockPanel.Theme.Skin.AutoHideStripSkin; } }

			protected override int MeasureHeight()
			{
				return StripSkin.TextFont.Height + 8;
			}

			protected override void OnLayout(LayoutEventArgs e)
			{
				base.OnLayout(e);
				// The strip spans the whole panel; kept behind the dock windows it shows only at
				// the edges, where they leave room for it (no window region is needed).
				if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
				{
					SendToBack();
				}
			}

			private static bool IsVertical(DockState state)
			{
				return state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
			}

			/* すべてのタブの位置を順に返す */
			private System.Collections.Generic.IEnumerable<Tuple<DockState, Tab, Rectangle>> Layout()
			{
				foreach (DockState state in STATES)
				{
					Rectangle strip = GetTabStripRectangle(state);
					int pos = IsVertical(state) ? strip.Top : strip.Left;
					foreach (Pane pane in GetPanes(state))
					{
						foreach (Tab tab in pane.AutoHideTabs)
						{
							int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? string.Empty, StripSkin.TextFont).Width + 16;
							Rectangle rect = IsVertical(state) ? new Rectangle(strip.Left, pos, strip.Width, length) : new Rectangle(pos, strip.Top, length, strip.Height);
							pos += length + 2;
							yield return Tuple.Create(state, tab, rect);
						}
					}
				}
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				foreach (var item in Layout())
				{
					if (item.Item2 == tab)
					{
						return item.Item3;
					}
				}
				return Rectangle.Empty;
			}

			protected override IDockContent HitTest(Point point)
			{
				foreach (var item in Layout())
				{
					if (item.Item3.Contains(point))
					{
						return item.Item2.Content;
					}
				}
				return null;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				using (var brush = new SolidBrush(StripSkin.DockStripGradient.StartColor))
				{
					e.Graphics.FillRectangle(brush, ClientRectangle);
				}
				foreach (var item in Layout())
				{
					FillTab(e.Graphics, item.Item3, StripSkin.TabGradient, item.Item2.Content.DockHandler.TabText, StripSkin.TextFont, IsVertical(item.Item1));
				}
			}
		}
	}
}
