namespace Zalterix.Object
{
	/// <summary>
	/// User Type
	/// </summary>
	public enum UserType
	{
		/// <summary>
		/// Default full feature QA Dashboard
		/// </summary>
		ChromaQA = 0,
		/// <summary>
		/// Spot color only
		/// </summary>
		Spot = 1
	};
}
