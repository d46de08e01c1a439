// Stand-in for the Rebex.Net session state, event-argument and delegate types (Rebex SFTP), used by Class_SFTP.
using System;
using System.Collections.Generic;

namespace Rebex.Net
{
    public enum SftpState
    {
        Disconnected,
        Connected,
        Ready
    }

    public class SftpCommandSentEventArgs : EventArgs { }

    public class SftpResponseReadEventArgs : EventArgs { }

    /// <summary>Progress of a file transfer; <see cref="Finished"/> on the last report.</summary>
    public class SftpTransferProgressEventArgs : EventArgs
    {
        public SftpTransferProgressEventArgs(bool finished)
        {
            Finished = finished;
        }

        public bool Finished { get; }
    }

    /// <summary>One prompt of the server; <see cref="Response"/> is the answer.</summary>
    public class SshAuthenticationRequestItem
    {
        public bool IsSecret { get; set; }
        public string Response { get; set; }
    }

    public class SshAuthenticationRequestEventArgs : EventArgs
    {
        public IList<SshAuthenticationRequestItem> Items { get; } = new List<SshAuthenticationRequestItem>();
    }

    public delegate void SftpCommandSentEventHandler(object sender, SftpCommandSentEventArgs e);
    public delegate void SftpResponseReadEventHandler(object sender, SftpResponseReadEventArgs e);
    public delegate void SftpTransferProgressEventHandler(object sender, SftpTransferProgressEventArgs e);
    public delegate void SshAuthenticationRequestEventHandler(object sender, SshAuthenticationRequestEventArgs e);
}
