/*
 * Runs the project form with a timer that fakes an Enter key every 100 ms, then checks the items
 * left in XSpace.Cells and where the wizard ended.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaltieProject;
using SGP.XSpace;
using Xunit;

public class BuildTest {
	[Fact]
	public void BuildsTheHouseThenEndsOnAKey() {
		Application.EnableVisualStyles();
		Application.DoEvents();
		var form = new BaltieProjectForm();
		form.Baltie.SetPosition(3, 3, 3);
		form.Baltie.Direction = 90;
		// OnKeyDown is protected, so reflection calls it; on the panel it sets the event that
		// WaitForKey blocks on.
		MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
		var keys = new Timer { Interval = 100, Enabled = true };
		keys.Tick += (sender, e) => onKeyDown.Invoke(form.Panel, new object[] { new KeyEventArgs(Keys.Enter) });
		Application.Run(form);
		keys.Dispose();

		// Cells is static and never cleared here, so these counts assume nothing was conjured
		// earlier in the process.
		Assert.Equal(184, XSpace.Cells.Count);
		Assert.Equal(2390, XSpace.Cells.Values.Sum(items => items.Count));
		Assert.Equal((-4, 2, 0, 180f), (form.Baltie.X, form.Baltie.Y, form.Baltie.Z, form.Baltie.Direction));
		string[] seven = { "SGP.50.sgpm", "SGP.52.sgpm", "SGP.74.sgpm", "SGP.109.sgpm", "SGP.32.sgpm", "SGP.48.sgpm", "SGP.48.sgpm" };
		Assert.Equal(seven.Concat(seven).Concat(seven), XSpace.Cells[(1, 0, 0)]);
	}
}
