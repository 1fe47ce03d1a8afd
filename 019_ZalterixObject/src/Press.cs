/*
 * Holds a serializable named press with a copy constructor and a name-only equality check.
 */
using System.Runtime.Serialization;

namespace Zalterix.Object
{
	[DataContract]
	public class Press : Base
	{
		[DataMember]
		public string Name { get; set; }

		private void init()
		{
			Id = -1;
			Name = string.Empty;
		}

		public Press()
		{
			init();
		}

		public Press (Press inCopy)
		{
			init();
			copy (inCopy);

			Name = inCopy.Name;
		}

		/// <summary>
		/// Compares Name alone with case-sensitive string.Equals and ignores Id. A null argument
		/// gives false, while a null Name on this instance throws.
		/// </summary>
		public bool Equals (Press inPress)
		{
			if (inPress == null)
				return false;

			if (!Name.Equals(inPress.Name))
				return false;

			return true;
		}

	}
}
