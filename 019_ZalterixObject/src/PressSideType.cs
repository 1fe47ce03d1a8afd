/*
 * Press side choice: Undefined (-1), Both, Gear, Operator or Split.
 */
namespace Zalterix.Object
{
	public enum PressSideType
	{
		Undefined = -1,
		Both = 0,
		Gear = 1,
		Operator = 2,
        Split = 3
	}


}
