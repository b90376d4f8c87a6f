using System;
using SGP;
using SGP.Baltie;
using SGP.XSpace;
using SGP.XUtility;

namespace BaltieProject {
	/// <summary>
	/// Form whose Main opens the window; the base class calls Animation, which resets every Baltie,
	/// runs the build once and then closes the application.
	/// </summary>
	public class BaltieProjectForm : BaltieForm {
		/// <summary>
		/// Set by InitializeBalties at the start of Animation, so it is null until then;
		/// MainAnimationThread is its only user.
		/// </summary>
		private Baltie baltie0;
		public BaltieProjectForm() {
			InitializeInstance();
		}

		[System.Diagnostics.DebuggerHidden]
		public static void Main() {
			// Visual styles are enabled before the form is built, and Run blocks until the
			// application exits.
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.DoEvents();
			System.Windows.Forms.Application.Run(new BaltieProjectForm());
		}

		[System.Diagnostics.DebuggerHidden]
		protected override void Animation(IXThread thisThread) {
			// Runs first, so baltie0 is set before the build; every Baltie is then placed at the
			// origin, facing direction 0.
			InitializeBalties();
			foreach (Baltie baltie in BaltieSpace.Balties) {
				baltie.SetPosition(0,0,0);
				baltie.Direction = 0.0f;
			}
			// With a debugger attached, exceptions reach it; otherwise thread aborts end quietly
			// and any other exception is shown in a dialog.
			if (System.Diagnostics.Debugger.IsAttached)
				MainAnimationThread();
			else try { MainAnimationThread(); }
			catch (System.Threading.ThreadAbortException) { }
			catch (XThreadAbortException) { }
			catch (Exception ex) { new XRtlExceptionDialog().ShowDialog(ex); }
			// Other animation threads are joined before the application exits.
			XSpace.JoinAnimationThreads();
			System.Windows.Forms.Application.Exit();
		}

		[System.Diagnostics.DebuggerHidden]
		private void InitializeInstance() {
			PrepareBaltieSprite();
			Text = "Budova_zachrana_3 - SGP Baltie 4 C#";
		}

		[System.Diagnostics.DebuggerHidden]
		private void InitializeBalties() {
			baltie0 = this.Baltie;
		}

		private void MainAnimationThread() {
			// The whole building is repeated five times; each pass ends displaced sideways at its
			// starting level.
			for (int i = 0; i < 5; i++) {
				baltie0.Speed = 10;
				// Five storeys: each pass lays three block rows, frames the windows, then climbs
				// one level with GoUp.
				for (int j = 0; j < 5; j++) {
					// Three rows per storey: each row places five items in each of five cells,
					// backs up the same five cells, then sidesteps one cell left.
					for (int j2 = 0; j2 < 3; j2++) {
						baltie0.Show();
						for (int j3 = 0; j3 < 5; j3++) {
							baltie0.Conjure("SGP.50.sgpm");
							baltie0.Conjure("SGP.52.sgpm");
							baltie0.Conjure("SGP.74.sgpm");
							baltie0.Conjure("SGP.109.sgpm");
							baltie0.Conjure("SGP.32.sgpm");
							baltie0.Go();
						}
						for (int j4 = 0; j4 < 5; j4++) {
							baltie0.Recede();
						}
						baltie0.TurnLeft();
						baltie0.Go();
						baltie0.TurnRight();
					}
					baltie0.Go();
					// One lap of a 5-by-3 rectangle, two sides a pass, placing a block to the right at
					// each step.
					for (int j5 = 0; j5 < 2; j5++) {
						for (int j6 = 0; j6 < 5; j6++) {
							baltie0.TurnRight();
							baltie0.Conjure("SGP.48.sgpm");
							baltie0.TurnLeft();
							baltie0.Go();
						}
						baltie0.TurnRight();
						baltie0.Go();
						for (int j7 = 0; j7 < 3; j7++) {
							baltie0.TurnRight();
							baltie0.Conjure("SGP.48.sgpm");
							baltie0.TurnLeft();
							baltie0.Go();
						}
						baltie0.TurnRight();
						baltie0.Go();
					}
					// The right turns here total four, so after climbing, Baltie faces the same
					// way as before GoUp.
					baltie0.GoUp();
					baltie0.TurnRight();
					baltie0.Go(3);
					baltie0.TurnRight();
					baltie0.Go();
					baltie0.TurnRight(2);
				}
				// Each TurnLeft, Go, TurnRight sidesteps one cell left while keeping the heading,
				// so the items below land in a line.
				baltie0.Conjure("SGP.41.sgpm");
				baltie0.TurnLeft();
				baltie0.Go();
				baltie0.TurnRight();
				baltie0.Conjure("SGP.47.sgpm");
				baltie0.TurnLeft();
				baltie0.Go();
				baltie0.TurnRight();
				baltie0.Conjure("SGP.40.sgpm");
				baltie0.TurnLeft();
				baltie0.Go();
				baltie0.TurnRight();
				baltie0.Go();
				baltie0.TurnRight();
				baltie0.Conjure("SGP.44.sgpm");
				// With the placement just before it, this gives five SGP.44 items side by side.
				for (int j8 = 0; j8 < 4; j8++) {
					baltie0.TurnLeft();
					baltie0.Go();
					baltie0.TurnRight();
					baltie0.Conjure("SGP.44.sgpm");
				}
				baltie0.TurnLeft();
				baltie0.Go();
				baltie0.TurnRight();
				baltie0.Go();
				baltie0.TurnRight();
				baltie0.Conjure("SGP.41.sgpm");
				baltie0.TurnLeft();
				baltie0.Go();
				baltie0.TurnRight();
				baltie0.Conjure("SGP.47.sgpm");
				baltie0.TurnLeft();
				baltie0.Go();
				baltie0.TurnRight();
				baltie0.Conjure("SGP.40.sgpm");
				baltie0.TurnLeft();
				baltie0.Go();
				baltie0.TurnRight();
				// The two right turns reverse the heading, so the next five sidesteps run back the
				// other way.
				baltie0.TurnRight();
				for (int j9 = 0; j9 < 5; j9++) {
					baltie0.TurnLeft();
					baltie0.Go();
					baltie0.TurnRight();
					baltie0.Conjure("SGP.44.sgpm");
				}
				// This climb is the sixth level, which GoDown(6) later undoes.
				baltie0.GoUp();
				baltie0.TurnLeft();
				baltie0.Go();
				baltie0.TurnRight();
				baltie0.Go(2);
				baltie0.TurnRight();
				baltie0.Conjure("SGP.42.sgpm");
				// Six steps separate the two SGP.42 placements; the two right turns after them
				// reverse the heading.
				for (int j10 = 0; j10 < 6; j10++) {
					baltie0.Go();
				}
				baltie0.TurnRight();
				baltie0.TurnRight();
				baltie0.Conjure("SGP.42.sgpm");
				baltie0.TurnRight();
				baltie0.Go();
				baltie0.TurnLeft();
				// Each step places an SGP.43 item in the cell to the left and then restores the
				// heading.
				for (int j11 = 0; j11 < 5; j11++) {
					baltie0.Go();
					baltie0.TurnLeft();
					baltie0.Conjure("SGP.43.sgpm");
					baltie0.TurnRight();
				}
				// Go(5) walks on to where the next pass builds, and GoDown(6) undoes the six levels
				// climbed (five storeys plus the roof).
				baltie0.Go(5);
				baltie0.GoDown(6);
			}
			((XViewportInputPanel)Panel).WaitForKey();
		}
	}
}
