/*
 * Declares an empty data contract type with no serialized members.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object.Api
{
	[DataContract]
	public class ApiAdmin
	{

	}
}
