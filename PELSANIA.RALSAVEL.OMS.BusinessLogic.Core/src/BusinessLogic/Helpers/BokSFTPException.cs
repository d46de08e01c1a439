/*
 * Exception that carries an integer error code next to its message; Class_SFTP throws it with
 * codes -1 to -4.
 */
using System;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
	public class BokSFTPException : Exception
	{
		private int errorCode;
		protected BokSFTPException()
		{
		}
		public 			BokSFTPException(int value, string message) : base(message)
		{
			errorCode = value;
		}
		public int ErrorCode        { get { return errorCode; } }
	}
}
