/*
 * Pairs one integer with one string in a single object.
 */
using System;

namespace Zalterix.Utility
{
	public class IntString
	{
		public int IntProp { get; set; }
		public String StringProp { get; set; }
	}
}
