/*
 * Collects validation failures; a token counts as validated only when none were recorded.
 */
using System.Collections.Generic;

namespace Zalterix.Utility
{
	public class TokenValidation
	{
		public readonly List<TokenValidationStatus> Errors = new List<TokenValidationStatus>();
		public bool Validated { get { return Errors.Count == 0; } }
	}
}
