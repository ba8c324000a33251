using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Reaches the program's own controls and handlers the way a user's click would.
	/// </summary>
	static class Ui
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, Any).GetValue(owner);
		}

		public static object Call(object owner, string name, params object[] args)
		{
			return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>A click on a control that has no PerformClick, such as a Label.</summary>
		public static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", Any).Invoke(control, new object[] { EventArgs.Empty });
		}

		public static void ClickLink(LinkLabel link)
		{
			typeof(LinkLabel).GetMethod("OnLinkClicked", Any).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
		}

		public static MenuItem Menu(Menu parent, string text)
		{
			foreach (MenuItem item in parent.MenuItems) {
				if (item.Text == text) return item;
			}
			return null;
		}

		public static T OpenForm<T>() where T : Form
		{
			foreach (Form f in Application.OpenForms) {
				if (f is T) return (T)f;
			}
			return null;
		}

		/// <summary>
		/// Answers each message box that the action shows with the given button, from a timer
		/// that runs inside the message box's own loop. Returns how many boxes were answered.
		/// </summary>
		public static int Answering(DialogResult answer, Action action)
		{
			int answered = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += delegate {
				foreach (Form f in Application.OpenForms) {
					if (!f.Modal) continue;
					answered++;
					foreach (Control c in f.Controls) {
						Button b = c as Button;
						if (b != null && b.Text == answer.ToString()) { b.PerformClick(); return; }
					}
					f.Close();
					return;
				}
			};
			timer.Start();
			try { action(); } finally { timer.Stop(); timer.Dispose(); }
			return answered;
		}
	}
}
