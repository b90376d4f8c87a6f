// Stand-in for the library that the form imports, namespace SGP.XSpace: the conjured items per cell, the animation threads and a plain front view.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SGP.XSpace {
	public interface IXThread {
	}

	public class XThreadAbortException : Exception {
	}

	public static class XSpace {
		public static readonly Dictionary<(int, int, int), List<string>> Cells = new Dictionary<(int, int, int), List<string>>();
		private static readonly List<Thread> threads = new List<Thread>();

		private class XThread : IXThread {
		}

		public static void StartAnimationThread(Action<IXThread> animation) {
			var thread = new Thread(() => animation(new XThread())) { IsBackground = true };
			lock (threads)
				threads.Add(thread);
			thread.Start();
		}

		public static void JoinAnimationThreads() {
			Thread[] others;
			lock (threads) {
				threads.Remove(Thread.CurrentThread);
				others = threads.ToArray();
			}
			foreach (Thread thread in others)
				thread.Join();
		}
	}

	public class XViewportInputPanel : Panel {
		private const int CellSize = 14;
		private readonly AutoResetEvent keyPressed = new AutoResetEvent(false);
		public Func<Point> Sprite;

		public XViewportInputPanel() {
			SetStyle(ControlStyles.Selectable, true);
			DoubleBuffered = true;
			var repaint = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
			repaint.Tick += (sender, e) => Invalidate();
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			keyPressed.Set();
			base.OnKeyDown(e);
		}

		public void WaitForKey() {
			keyPressed.Reset();
			keyPressed.WaitOne();
		}

		protected override void OnPaint(PaintEventArgs e) {
			lock (XSpace.Cells)
				foreach (var cell in XSpace.Cells.Keys)
					Fill(e.Graphics, Brushes.SteelBlue, cell.Item1, cell.Item3);
			if (Sprite != null) {
				Point wizard = Sprite();
				Fill(e.Graphics, Brushes.Red, wizard.X, wizard.Y);
			}
		}

		private void Fill(Graphics graphics, Brush brush, int x, int z) {
			graphics.FillRectangle(brush, Width / 2 + x * CellSize, Height - (z + 2) * CellSize, CellSize - 1, CellSize - 1);
		}
	}
}
