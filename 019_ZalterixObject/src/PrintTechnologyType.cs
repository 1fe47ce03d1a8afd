namespace Zalterix.Object
{
	/// <summary>
	/// Printing technology types.
	/// </summary>
	public enum PrintTechnologyType
	{
        /// <summary>
        /// Numbering starts at 1, so the default value of 0 matches no member.
        /// </summary>
        Other = 1,
		Flexo = 2,  
		Offset = 3, 
		Gravure = 4,  
	}


}
