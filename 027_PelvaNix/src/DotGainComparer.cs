/*
 * Compares DotGain objects by percent so that the highest sorts first, and equal percents give 0.
 * Both arguments must be DotGain objects, or the cast throws.
 */
using System.Collections;

namespace PelvaNix
{
    public class DotGainComparer : IComparer
    {
        public int Compare( object obj1, object obj2 )
        {
            
            DotGain dg1 = (DotGain)obj1;
            DotGain dg2 = (DotGain)obj2;     
        
            if(dg1.percent < dg2.percent) 
                return 1;
            else if(dg1.percent > dg2.percent) 
                return -1;

            return 0;
        }
    }
}
