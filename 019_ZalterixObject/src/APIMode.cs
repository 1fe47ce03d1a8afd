/*
 * Chooses between User (0) and Admin (1) API access modes.
 */
namespace Zalterix.Object
{

	public enum APIMode
	{
		User = 0,
		Admin = 1
	}
}
