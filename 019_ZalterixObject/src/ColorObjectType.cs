/*
 * Classifies color objects; Undefined is -1 and the real kinds run from 0 to 6.
 */
namespace Zalterix.Object
{

	public enum ColorObjectType
	{
		Undefined = -1,
		Standard = 0,
		Target = 1,
		Trial = 2,
		Tolerance = 3,
        Substrate = 4,
        ProcessColor = 5,
        TestPatch = 6
	};

	

}
