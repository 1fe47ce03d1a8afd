/*
 * Kinds of color values, from Lab to PMS, with Undefined at -1.
 */
namespace Zalterix.Object
{


	public enum ColorValueType
	{
		Undefined = -1,
		Lab = 0,
		Ref31 = 1,
		Density = 2,
		RGB = 3,
		CMYKPlusN = 4,
		TVI = 5,
        Trap = 6,
        eColorValue_PMS = 7
	};



}
