using System;
using System.Windows.Forms;

namespace CleanUI
{
	/// <summary>
	/// Entry point: runs the main window.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainScreen());
		}
	}
}
