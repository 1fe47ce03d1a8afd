/*
 * Token categories stored as the middle field of a SecurityToken.
 */
namespace Zalterix.Utility
{
	public enum SecurityTokenType
	{
		None = 0,
		API = 1,
		AuotmationAgent = 2,
		WebSite = 3
	}
}
