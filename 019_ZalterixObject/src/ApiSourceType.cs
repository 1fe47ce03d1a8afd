/*
 * Names where an API call comes from: Zalterix, AutoAgent or ApiDirect.
 */
namespace Zalterix.Object
{
	public enum ApiSourceType
	{
		Zalterix = 0,
		AutoAgent = 1,
		ApiDirect = 2
	}
}
