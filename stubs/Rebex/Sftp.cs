// Stand-in for Rebex.Net.Sftp (Rebex SFTP, paid licence), used by Class_SFTP.
// Keeps Rebex's separate Connect and Login and hands every call on to SSH.NET's SftpClient.
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Renci.SshNet;
using SshCommon = Renci.SshNet.Common;

namespace Rebex.Net
{
    /// <summary>
    /// SFTP session: <see cref="Connect"/> checks that the server answers, <see cref="Login"/> opens the SSH.NET session.
    /// </summary>
    public class Sftp : IDisposable
    {
        #region Fields

        string host;
        int port;
        SftpClient client;

        #endregion

        #region Events

        public event SftpCommandSentEventHandler CommandSent;
        public event SftpResponseReadEventHandler ResponseRead;
        public event SftpTransferProgressEventHandler TransferProgress;
        /// <summary>Raised for keyboard-interactive prompts; the stand-in logs in by password only, so it is not raised.</summary>
        public event SshAuthenticationRequestEventHandler AuthenticationRequest;

        #endregion

        /// <summary>Disconnected, Connected (after <see cref="Connect"/>) or Ready (after <see cref="Login"/>).</summary>
        public SftpState State { get; private set; }

        #region Session

        public void Connect(string serverName, int serverPort)
        {
            Call(() => { using (var probe = new TcpClient()) probe.Connect(serverName, serverPort); });
            host = serverName;
            port = serverPort;
            State = SftpState.Connected;
        }

        public void Login(string userName, string password)
        {
            if (State == SftpState.Disconnected)
                throw new SftpException("Not connected.", SftpExceptionStatus.ConnectionClosed, null);
            var session = new SftpClient(host, port, userName, password);
            try
            {
                Call(() => session.Connect());
            }
            catch
            {
                session.Dispose();
                throw;
            }
            client = session;
            State = SftpState.Ready;
        }

        /// <summary>Closes the session; a second call does nothing.</summary>
        public void Disconnect()
        {
            if (client != null)
            {
                try { client.Disconnect(); } catch (Exception) { }
                client.Dispose();
                client = null;
            }
            State = SftpState.Disconnected;
        }

        public void Dispose()
        {
            Disconnect();
        }

        #endregion

        #region Directories

        public string GetCurrentDirectory() => Call(() => Client.WorkingDirectory);

        public void ChangeDirectory(string path) => Call(() => Client.ChangeDirectory(Full(path)));

        public void CreateDirectory(string path) => Call(() => Client.CreateDirectory(Full(path)));

        public void RemoveDirectory(string path) => Call(() => Client.DeleteDirectory(Full(path)));

        /// <summary>Lists the current directory without "." and "..".</summary>
        public SftpItemCollection GetList() => Call(() => new SftpItemCollection(
            Client.ListDirectory(Client.WorkingDirectory).Where(f => f.Name != "." && f.Name != "..").Select(f => new SftpItem(f)).ToList()));

        #endregion

        #region Files

        public long GetFileLength(string remotePath) => Call(() => Client.GetAttributes(Full(remotePath)).Size);

        public void DeleteFile(string remotePath) => Call(() => Client.DeleteFile(Full(remotePath)));

        public void SetAttributes(string path, SftpAttributes attributes) => Call(() =>
        {
            var current = Client.GetAttributes(Full(path));
            attributes.ApplyTo(current);
            Client.SetAttributes(Full(path), current);
        });

        /// <summary>Copies the remote file from <paramref name="remoteOffset"/> into the stream; <paramref name="length"/> -1 = to its end.</summary>
        public long GetFile(string remotePath, Stream outputStream, long remoteOffset, long length) => Call(() =>
        {
            using (var input = Client.OpenRead(Full(remotePath)))
            {
                input.Seek(remoteOffset, SeekOrigin.Begin);
                return Copy(input, outputStream, length);
            }
        });

        public long GetFile(string remotePath, string localPath)
        {
            using (var output = File.Create(localPath))
                return GetFile(remotePath, output, 0, -1);
        }

        /// <summary>Writes the stream from its position into the remote file at <paramref name="remoteOffset"/>; <paramref name="length"/> -1 = to its end.</summary>
        public long PutFile(Stream sourceStream, string remotePath, long remoteOffset, long length) => Call(() =>
        {
            using (var output = Client.Open(Full(remotePath), remoteOffset == 0 ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.Write))
            {
                output.Seek(remoteOffset, SeekOrigin.Begin);
                return Copy(sourceStream, output, length);
            }
        });

        public long PutFile(string localPath, string remotePath)
        {
            using (var input = File.OpenRead(localPath))
                return PutFile(input, remotePath, 0, -1);
        }

        #endregion

        #region Helpers

        SftpClient Client
        {
            get
            {
                if (client == null || !client.IsConnected)
                    throw new SftpException("Not logged in.", SftpExceptionStatus.ConnectionClosed, null);
                return client;
            }
        }

        /// <summary>A relative path is taken from the current directory (SSH.NET opens files from the home directory).</summary>
        string Full(string path) => path.StartsWith("/") ? path : Client.WorkingDirectory.TrimEnd('/') + "/" + path;

        long Copy(Stream from, Stream to, long length)
        {
            var buffer = new byte[32768];
            long done = 0;
            int read;
            while ((length < 0 || done < length)
                && (read = from.Read(buffer, 0, length < 0 ? buffer.Length : (int)Math.Min(buffer.Length, length - done))) > 0)
            {
                to.Write(buffer, 0, read);
                done += read;
                TransferProgress?.Invoke(this, new SftpTransferProgressEventArgs(false));
            }
            TransferProgress?.Invoke(this, new SftpTransferProgressEventArgs(true));
            return done;
        }

        /// <summary>Turns SSH.NET and socket errors into <see cref="SftpException"/>; an SFTP status from the server is a ProtocolError.</summary>
        T Call<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SshCommon.SftpException e) { throw new SftpException(e.Message, SftpExceptionStatus.ProtocolError, e); }
            catch (SshCommon.SshConnectionException e) { throw new SftpException(e.Message, SftpExceptionStatus.ConnectionClosed, e); }
            catch (SshCommon.SshException e) { throw new SftpException(e.Message, SftpExceptionStatus.UnclassifiableError, e); }
            catch (SocketException e) { throw new SftpException(e.Message, SftpExceptionStatus.ConnectFailure, e); }
        }

        void Call(Action action) => Call(() => { action(); return 0; });

        #endregion
    }
}
