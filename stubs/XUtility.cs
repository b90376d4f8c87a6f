// Stand-in for the library that the form imports, namespace SGP.XUtility: a dialog that shows an exception's text.
using System;
using System.Windows.Forms;

namespace SGP.XUtility {
	public class XRtlExceptionDialog : Form {
		public DialogResult ShowDialog(Exception ex) {
			Text = ex.GetType().Name;
			Controls.Add(new TextBox { Text = ex.ToString(), Multiline = true, ReadOnly = true, Dock = DockStyle.Fill });
			return ShowDialog();
		}
	}
}
