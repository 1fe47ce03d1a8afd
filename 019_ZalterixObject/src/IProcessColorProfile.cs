/*
 * Describes a process color profile: its name, anilox lookup id, group ids, targets and
 * tolerances.
 */
namespace Zalterix.Object
{
	public interface IProcessColorProfile
	{
        string Name { get; set; }
        int AniloxLutId { get; set; }
        int[] GroupIds { get; set; }        
        ColorObject[] Targets { get; set; }
        Tolerance[] Tolerances { get; set; }
    
	}
}
