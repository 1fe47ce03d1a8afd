/*
 * Reasons a token validation can fail, collected in TokenValidation.Errors.
 */
namespace Zalterix.Utility
{
	public enum TokenValidationStatus
	{
		Expired,
		WrongUser,
		WrongGuid
	}
}
