/*
 * Adds a Replace overload that matches occurrences under a given StringComparison.
 */
using System;
using System.Collections.Generic;

namespace Zalterix.Utility
{
	public static class Extensions
	{
		public static string Replace(this string source , string oldString , string newString , StringComparison comp)
		{
			int index = source.IndexOf(oldString , comp);

			if (index >= 0)
			{
				source = source.Remove(index , oldString.Length);
				source = source.Insert(index , newString);
				int next = index + newString.Length;

				// Recursing only on text after the inserted part keeps replacements from being
				// re-scanned; an empty oldString stops after one insert at index zero.
				if (oldString.Length > 0 && source.IndexOf(oldString , next , comp) != -1)
					source = source.Substring(0 , next) + Replace(source.Substring(next) , oldString , newString , comp);
			}

			return source;
		}
	}
}
