/*
 * Numbered identifiers for the deployment environments the code distinguishes between.
 */
namespace Zalterix.Utility
{
	public enum EnvironmentType
	{
		Production = 0,
		MainBranch = 1,
		Release = 2,
		SpectroVisionBeta = 3,
		Environment1 = 4,
		Environment2 = 5,
		Local = 6
	}
}
