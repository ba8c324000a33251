/*
 * Holds shared, read-only colours that forms and controls assign to BackColor and ForeColor. The
 * static fields are created once, when the class is first used, and every user sees the same
 * values.
 */
using System.Drawing;

namespace CleanUI
{
	/// <summary>
	/// The program's palette of blues, from Lightest (white) to Darkest.
	/// </summary>
	public class ColorFactory
	{
		public static readonly Color Lightest = Color.White;
		public static readonly Color Color1 = Color.FromArgb(210, 236, 255);
		public static readonly Color Color2 = Color.FromArgb(0, 60, 165);
		public static readonly Color Color4 = Color.FromArgb(183, 211, 252);
		public static readonly Color Color5 = Color.FromArgb(0, 40, 120);
		public static readonly Color Color6 = Color.Blue;
		/// <summary>
		/// Color9 and Color10 repeat the values of Color1 and Color2, and Color11 repeats Color4,
		/// so changing one of a pair leaves the other as it was.
		/// </summary>
		public static readonly Color Color9 = Color.FromArgb(210, 236, 255);
		public static readonly Color Color10 = Color.FromArgb(0, 60, 165);
		public static readonly Color Color11 = Color.FromArgb(183, 211, 252);
		public static readonly Color Color15 = Color.FromArgb(142, 182, 217);
		public static readonly Color Darkest = Color.FromArgb(0, 30, 90);
	}
}
