/*
 * Holds a fixed table of fourteen API error codes, each with a description and empty details. The
 * table is built once and shared through a single instance that is created on first use. The
 * private constructor sizes the array from errorCount and fills it through BuildList. Callers
 * reach the table only through GlobalErrorCodeList and then look up entries by index with
 * GetErrorCode.
 */
namespace Zalterix.Object.Api
{
    [System.Runtime.Serialization.DataContract]
	public class ErrorCodeList
	{
		/// <summary>
		/// Must equal the number of entries BuildList fills, because it both sizes the array and
		/// sets the upper bound checked in GetErrorCode.
		/// </summary>
		private const int errorCount = 14;

		private ErrorCode[] m_errorCodes;

		private static ErrorCodeList m_errorCodeList;
        
		private ErrorCodeList()       
		{
			this.m_errorCodes = new ErrorCode[errorCount];
			BuildList ();
  
    }

		/// <summary>
		/// Creates the instance on the first read and returns that same instance on every later
		/// read.
		/// </summary>
		public static ErrorCodeList GlobalErrorCodeList
		{
			get 
			{ 
				if(m_errorCodeList == null) 
				{ 
					m_errorCodeList = new ErrorCodeList(); 
				} 
				return m_errorCodeList; 
			}

		}

		/// <summary>
		/// Each ErrorCodeId equals its array position, so the id doubles as the lookup index: the
		/// entry at position 13 has id 13.
		/// </summary>
		private void BuildList()
		{
			this.m_errorCodes[0] = new ErrorCode()  { Description = "Ok", Details = "", ErrorCodeId = 0 };
			this.m_errorCodes[1] = new ErrorCode()  { Description = "Exception", Details = "", ErrorCodeId = 1 };
			this.m_errorCodes[2] = new ErrorCode()  { Description = "Invalid UserName or Database", Details = "", ErrorCodeId = 2 };
			this.m_errorCodes[3] = new ErrorCode()  { Description = "Invalid API Source Type.", Details = "", ErrorCodeId = 3 };
			this.m_errorCodes[4] = new ErrorCode()  { Description = "No API activations are available for this database.", Details = "", ErrorCodeId = 4 };
			this.m_errorCodes[5] = new ErrorCode()  { Description = "API access is not enabled for this database.", Details = "", ErrorCodeId = 5 };
			this.m_errorCodes[6] = new ErrorCode()  { Description = "API direct users cannot activate a machine", Details = "", ErrorCodeId = 6 };
			this.m_errorCodes[7] = new ErrorCode()  { Description = "This machine is already activated.", Details = "", ErrorCodeId = 7 };
			this.m_errorCodes[8] = new ErrorCode()  { Description = "This database already has the maximum number of activated machines.", Details = "", ErrorCodeId = 8 };
			this.m_errorCodes[9] = new ErrorCode()	{ Description = "Must be an Admin User to access the API.", Details = "", ErrorCodeId = 9 };
			this.m_errorCodes[10] = new ErrorCode()	{ Description = "This method is only accessable from Auto Agent App.", Details = "", ErrorCodeId = 10 };
			this.m_errorCodes[11] = new ErrorCode() { Description = "Invalid Password.", Details = "", ErrorCodeId = 11 };
			this.m_errorCodes[12] = new ErrorCode() { Description = "Error saving Auto Agent Status.", Details = "", ErrorCodeId = 12 };
            this.m_errorCodes[13] = new ErrorCode() { Description = "Invalid API credentials", Details = "", ErrorCodeId = 13 };
        }

		/// <summary>
		/// An index of 14 or more throws System.Exception; a smaller index returns the entry at
		/// that position, so GetErrorCode(9) yields the Admin User error.
		/// </summary>
		public ErrorCode GetErrorCode(int index)
		{
			if(index >= errorCount) 
			{
				throw(new System.Exception("Error index is out of range.  Error codes indices are from 0 to "+errorCount.ToString()));
			}
			return( this.m_errorCodes[index] );
		}
	}
}
