// Stand-in for Rebex.Net.SftpException and SftpExceptionStatus (Rebex SFTP), used by Class_SFTP.
using System;

namespace Rebex.Net
{
    /// <summary>Kind of an SFTP failure; Class_SFTP tolerates <see cref="ProtocolError"/> (an error status from the server).</summary>
    public enum SftpExceptionStatus
    {
        ProtocolError,
        ConnectFailure,
        ConnectionClosed,
        UnclassifiableError
    }

    /// <summary>An SFTP failure with its <see cref="Status"/>.</summary>
    public class SftpException : Exception
    {
        public SftpException(string message, SftpExceptionStatus status, Exception innerException)
            : base(message, innerException)
        {
            Status = status;
        }

        public SftpExceptionStatus Status { get; }
    }
}
