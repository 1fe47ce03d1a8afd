/*
 * Colorbar kind: None, SpectroDens or SpectroEdge, numbered 0 to 2.
 */
namespace Zalterix.Object
{


	public enum ColorbarType
	{
		None = 0,
		SpectroDens = 1,
		SpectroEdge = 2
	}


}
