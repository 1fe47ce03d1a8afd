namespace Zalterix.Object
{
	/// <summary>
	/// Compares object names alphabetically.
	/// </summary>
	public class ColorObjectNameComparer : System.Collections.Generic.IComparer<ColorObject>
	{
		/// <summary>
		/// Does the comparison between two colorobjects
		/// </summary>
		/// <param name="colorObj1">First of two objects to compare</param>
		/// <param name="colorObj2">Second of two objects to compare</param>
		/// <returns>A 32 bit integer used for mathematical comparisons, either above, below, or equal sort values to indicate relational order of the passed in colorobjects.</returns>
		public int Compare(ColorObject colorObj1, ColorObject colorObj2)
		{
			// Ordinal-culture rules come from string.CompareTo, so ordering follows the current
			// culture; a null Name on the first object throws, while a null Name on the second
			// sorts it first.
			return colorObj1.Name.CompareTo(colorObj2.Name);
		}
	}
}
