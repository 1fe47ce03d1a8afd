/*
 * Carries the recipients, subject and body of one email message.
 */
using System;

namespace Zalterix.Utility
{
	public class AwsEmail
	{
		public String[] ToEmails { get; set; }
		public String Subject { get; set; }
		public String Body { get; set; }
	}
}
