// Stand-in for the library that the form imports, namespace SGP.Baltie: the wizard, the space of wizards and the form that runs them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SGP.XSpace;

namespace SGP.Baltie {
	public class BaltieForm : Form {
		public Panel Panel { get; } = new XViewportInputPanel { Dock = DockStyle.Fill };
		public Baltie Baltie { get; private set; }

		public BaltieForm() {
			Controls.Add(Panel);
			ActiveControl = Panel;
			Shown += (sender, e) => XSpace.XSpace.StartAnimationThread(Animation);
		}

		public void PrepareBaltieSprite() {
			Baltie = new Baltie((XViewportInputPanel)Panel);
			BaltieSpace.Balties.Add(Baltie);
		}

		protected virtual void Animation(IXThread thisThread) {
		}
	}

	public static class BaltieSpace {
		public static readonly List<Baltie> Balties = new List<Baltie>();
	}

	public class Baltie {
		private readonly XViewportInputPanel panel;
		public int X { get; private set; }
		public int Y { get; private set; }
		public int Z { get; private set; }
		public float Direction { get; set; }
		public int Speed { get; set; }

		public Baltie(XViewportInputPanel panel) {
			this.panel = panel;
		}

		private int Ahead(Func<double, double> axis) {
			return (int)Math.Round(axis(Direction * Math.PI / 180));
		}

		public void SetPosition(int x, int y, int z) {
			X = x;
			Y = y;
			Z = z;
		}

		public void Show() {
			panel.Sprite = () => new Point(X, Z);
		}

		public void Conjure(string name) {
			var cells = XSpace.XSpace.Cells;
			var cell = (X + Ahead(Math.Cos), Y + Ahead(Math.Sin), Z);
			lock (cells) {
				if (!cells.TryGetValue(cell, out List<string> items))
					cells[cell] = items = new List<string>();
				items.Add(name);
			}
		}

		public void Go(int n = 1) {
			X += n * Ahead(Math.Cos);
			Y += n * Ahead(Math.Sin);
		}

		public void Recede() {
			Go(-1);
		}

		public void GoUp() {
			Z++;
		}

		public void GoDown(int n) {
			Z -= n;
		}

		public void TurnLeft() {
			Direction = (Direction + 90) % 360;
		}

		public void TurnRight(int n = 1) {
			Direction = (Direction + 270 * n) % 360;
		}
	}
}
