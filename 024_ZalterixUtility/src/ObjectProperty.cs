/*
 * Holds a property's name, value and type name as a serializable record.
 */
using System;
using System.Xml.Serialization;

namespace Zalterix.Utility
{
	[Serializable()]
	public class ObjectProperty
	{
		public String PropertyName { get; set; }
		public object PropertyValue { get; set; }
		public String PropertyType { get; set; }
	}
}
