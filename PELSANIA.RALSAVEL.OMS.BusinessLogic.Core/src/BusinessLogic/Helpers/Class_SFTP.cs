/*
 * Wraps one Rebex Sftp connection, opened in the constructor, for moving files between a local
 * directory and a directory on the server. WyslijPlikNaSerwerSFTP logs in, changes directory,
 * uploads with resume, compares sizes and deletes the local file on a match.
 * PobierzPlikiZSerwerSFTP does the reverse for every file in a remote directory and deletes each
 * remote copy once its size matches. Most private helpers behave like console commands: they do
 * nothing when disconnected or given an empty argument. Authentication prompts and an empty host
 * are answered from the console. Failures in the main paths surface as BokSFTPException codes -1
 * to -4 or as rethrown SftpException.
 */
using System.Text;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    using Rebex.Net;

    public class Class_SFTP : IDisposable
    {
        #region Fields

        /// <summary>
        /// Currently open SFTP connection.
        /// </summary>
        Rebex.Net.Sftp ftp;
        /// <summary>
        /// Disconnects only if the session is not already in the Disconnected state, then always
        /// disposes the Sftp object. ftp is created first in the constructor, so it is set even if
        /// Open fails.
        /// </summary>
        public void Dispose()
        {
            if (ftp.State != Rebex.Net.SftpState.Disconnected)
            {
                ftp.Disconnect();
            }
            ftp.Dispose();
        }

        /// <summary>
        /// Used to automatically report progress during file+SFTP transfers.
        /// </summary>
        DateTime lastReport = DateTime.MinValue;

        /// <summary>
        /// Path to a private key that is used for this session.
        /// </summary>
        string _privateKeyPath = "";

        #endregion

        #region Command processing
        /// <summary>
        /// Handlers are attached before Open, so any authentication request raised while connecting
        /// reaches AuthenticationRequest. Open's true/false result is not kept; after a failed
        /// open, later methods see the Disconnected state and return or throw code -3.
        /// </summary>
        public Class_SFTP(string serwerSFTP)
        {
            this.ftp = new Rebex.Net.Sftp();
            ftp.CommandSent += new Rebex.Net.SftpCommandSentEventHandler(CommandSent);
            ftp.ResponseRead += new Rebex.Net.SftpResponseReadEventHandler(ResponseRead);
            ftp.TransferProgress += new Rebex.Net.SftpTransferProgressEventHandler(TransferProgress);
            ftp.AuthenticationRequest += new Rebex.Net.SshAuthenticationRequestEventHandler(AuthenticationRequest);
            Open(serwerSFTP);
        }
        /// <summary>
        /// Reads a line key by key without echoing it, so a secret typed at a prompt is not shown.
        /// Enter ends input and Backspace drops the last character. Example: keys a, b, Backspace,
        /// c, Enter return "ac".
        /// </summary>
        public string ReadLine()
        {
            StringBuilder input = new StringBuilder();
            bool inputCompleted = false;

            while (!inputCompleted)
            {
                ConsoleKeyInfo key = Console.ReadKey(true);
                switch (key.Key)
                {
                    case ConsoleKey.Enter:
                        inputCompleted = true;
                        break;
                    case ConsoleKey.Backspace:
                        {
                            if (input.Length > 0)
                            {
                                input = input.Remove(input.Length - 1, 1);
                            }
                        }
                        break;
                    default:
                        {
                            // Characters below 32 are control keys and are dropped; Tab (char 9)
                            // is the one exception that is kept.
                            if ((key.KeyChar >= 32) || (key.Key == ConsoleKey.Tab))
                            {
                                input = input.Append(key.KeyChar);
                            }
                        }
                        break;
                }
            }

            return input.ToString();
        }
        #endregion

        #region SFTP event listeners
        /// <summary>
        /// Report raw SFTP communication (1/2)
        /// </summary>
        private void ResponseRead(object sender, Rebex.Net.SftpResponseReadEventArgs e)
        {
        }

        /// <summary>
        /// Report raw SFTP communication (2/2)
        /// </summary>
        private void CommandSent(object sender, Rebex.Net.SftpCommandSentEventArgs e)
        {
        }

        /// <summary>
        /// Report progress regularly during file transfers (for slow transfers only)
        /// </summary>
        private void TransferProgress(object sender, SftpTransferProgressEventArgs e)
        {
            // A finished transfer is ignored. Otherwise lastReport moves forward at most about
            // once a second; nothing else is reported.
            if (e.Finished)
                return;

            // Example: if the last report was 1.5 s ago, lastReport is reset to now; at 0.8 s it
            // is left alone. Transfer methods set lastReport to now before they start, so the
            // first update comes more than a second in.
            if ((DateTime.Now - this.lastReport).TotalSeconds > 1)
            {
                lastReport = DateTime.Now;
            }
        }

        /// <summary>
        /// Process authentication requests
        /// </summary>
        private void AuthenticationRequest(object sender, Rebex.Net.SshAuthenticationRequestEventArgs e)
        {
            // Answers every prompt the server sends in this request from the console and blocks
            // until a line is typed. Secret prompts use the non-echoing ReadLine above, and the
            // others use Console.ReadLine.
            foreach (SshAuthenticationRequestItem nextAuthenticationRequest in e.Items)
            {
                string value;

                if (nextAuthenticationRequest.IsSecret)
                    value = ReadLine();
                else
                    value = Console.ReadLine();

                nextAuthenticationRequest.Response = value;
            }
        }
        #endregion
        /// <summary>
        /// Disconnects without checking the state; Quit is the guarded form.
        /// </summary>
        void Close()
        {
            ftp.Disconnect();
        }

        /// <summary>
        /// Accepts "host", "host port", "host keyPath" or "host port keyPath", separated by single
        /// spaces. It returns false if already connected, if there are more than three tokens, or
        /// if Connect throws SftpException. Other exceptions propagate to the caller.
        /// </summary>
        bool Open(string host)
        {
            try
            {
                if (ftp.State != SftpState.Disconnected)
                {
                    return false; // already connected
                }

                // A missing or blank host is read from the console, so a constructor call with an
                // empty server name blocks on input.
                if (host == null || host.Trim().Length == 0)
                {
                    host = Console.ReadLine(); // connect to host (no parameter specified)
                }

                string[] tokens = host.Split(' ');
                if (tokens.Length < 0 || tokens.Length > 3)
                {
                    return false;
                }

                host = tokens[0];
                int port = 22; // default SFTP port

                switch (tokens.Length)
                {
                    // The second token is tried as a port first. Example: "host 2222" connects on
                    // 2222, while "host key.ppk" fails to parse (-1), so it falls back to port 22
                    // and stores the token as the key path. "host 70000" is out of range and is
                    // treated the same way.
                    case 2:
                        try
                        {
                            port = int.Parse(tokens[1]);
                        }
                        catch
                        {
                            port = -1;
                        }

                        // private key path specification
                        if (port <= 0 || port > 65535)
                        {
                            port = 22; // default SFTP port
                            _privateKeyPath = tokens[1];
                        }
                        break;
                    // With three tokens, a port that does not parse falls back to 22, but a parsed
                    // port is not range-checked here.
                    case 3:
                        // port specification
                        if (!int.TryParse(tokens[1], out port))
                            port = 22; // default SFTP port
                        // private key path specification
                        _privateKeyPath = tokens[2];
                        break;
                    default:
                        break;
                }

                // A single token leaves the port at 22.
                ftp.Connect(host, port);
                return true;
            }
            catch (SftpException)
            {

                return false;
            }
        }

        /// <summary>
        /// SftpException from a failed login is not caught here; PobierzPlikiZSerwerSFTP turns it
        /// into code -2.
        /// </summary>
        void Login(string user, string pass)
        {
            ftp.Login(user, pass);

        }

        void Pwd()
        {
            if (ftp.State == SftpState.Disconnected)
            {
            }
            else ftp.GetCurrentDirectory();
        }

        /// <summary>
        /// Both a dropped connection and a failed directory change become code -3 with different
        /// messages; the original SftpException is not attached as the inner exception.
        /// </summary>
        void Cd(string param)
        {
            if (ftp.State == SftpState.Disconnected)
            {
                throw new BokSFTPException(-3, "Błąd połączenia z serwerem sftp.");
            }

            try
            {
                ftp.ChangeDirectory(param);
            }
            catch (Rebex.Net.SftpException)
            {
                throw new BokSFTPException(-3, "Błąd ścieżki katalogowej na serwerze sftp.");
            }

        }

        void Quit()
        {
            if (ftp.State != SftpState.Disconnected) Close();
        }

        /// <summary>
        /// Mkdir, Rmdir, Rmtree and the other command-style helpers below return silently when
        /// disconnected or given an empty argument.
        /// </summary>
        void Mkdir(string param)
        {
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }

            if (param == null || param.Length == 0)
            {

                return;
            }

            ftp.CreateDirectory(param);
        }

        void Rmdir(string param)
        {
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }

            if (param == null || param.Length == 0)
            {

                return;
            }

            ftp.RemoveDirectory(param);
        }

        /// <summary>
        /// Works on the Sftp passed in, not the field. It enters the directory, deletes files,
        /// recurses into subdirectories using names relative to the current directory, and then
        /// returns to the original directory. Returning first is needed because path is resolved
        /// relative to that directory when the now-empty directory is removed.
        /// </summary>
        public void RemoveTree(Sftp ftp, string path)
        {
            string original = ftp.GetCurrentDirectory();
            ftp.ChangeDirectory(path);

            SftpItemCollection collection = ftp.GetList();
            for (int i = 0; i < collection.Count; i++)
            {
                if (collection[i].IsDirectory)
                    // recursively process subdirectories
                    RemoveTree(ftp, collection[i].Name);
                else
                    // delete file
                    ftp.DeleteFile(collection[i].Name);
            }

            ftp.ChangeDirectory(original);
            // remove source directory itself
            ftp.RemoveDirectory(path);
        }
        void Rmtree(string param)
        {
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }

            if (param == null || param.Length == 0)
            {

                return;
            }

            RemoveTree(ftp, param);

        }

        /// <summary>
        /// Sprawdza wielkość pliku na serwerze SFTP
        /// </summary>
        /// <param name="FileName">Nazwa pliku</param>
        /// <returns>Wielkość pliku w bajtach</returns>
        long CheckSizeOfFileOnSFTP(string FileName)
        {
            // Searches the listing of the current remote directory only, and the last entry with
            // that exact name wins. A file that is not found gives 0, the same as an empty file.
            long SizeOfFile = 0;
            SftpItemCollection collection = ftp.GetList();

            for (int i = 0; i < collection.Count; i++)
            {
                SftpItem item = collection[i];
                if (item.Name == FileName)
                {
                    SizeOfFile = item.Size;
                }
            }
            return SizeOfFile;
        }

        /// <summary>
        /// Lists whatever directory is current; the argument does not select it, so callers must Cd
        /// first, as PobierzPlikiZSerwerSFTP does.
        /// </summary>
        SftpItemCollection GetListOfFilesOnSFTPInCurrentDirectory(string serverPathWithSourceFiles)
        {
            return ftp.GetList();
        }

        /// <summary>
        /// Prints one line per entry: a type letter, the permission bits, the modification time,
        /// the size and the name.
        /// </summary>
        void Dir()
        {
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }

            lastReport = DateTime.Now;
            SftpItemCollection collection = ftp.GetList();

            SftpItem item;
            for (int i = 0; i < collection.Count; i++)
            {
                item = collection[i];

                if (item.IsSymlink)
                    Console.Write("s ");
                else if (item.IsDirectory)
                    Console.Write("d ");
                else
                    Console.Write("- ");

                // Keeps the low nine permission bits and prints them in octal, padded to four
                // digits. Example: 33188 & 511 = 420, which is "644" in octal and prints as
                // "0644".
                Console.Write(Convert.ToString((int)item.Permissions & 511, 8
                  ).PadLeft(4, '0') + " ");

                // The "u" format gives "yyyy-MM-dd HH:mm:ssZ"; the first 16 characters keep it
                // down to the minute.
                Console.Write(item.Modified.ToString("u").Substring(0, 16));
                Console.Write(item.Size.ToString().PadLeft(10, ' '));
                Console.Write(" {0}", item.Name);
                Console.WriteLine();
            }
        }

        void Ls()
        {
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }

            lastReport = DateTime.Now;
            ftp.GetList();
        }

        /// <summary>
        /// Transfers file from remote server to the current local directory.
        /// Local filename is having the same name as the remote one.
        /// </summary>
        void Get(string remotePath)
        {
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }
            if (remotePath == null || remotePath.Length == 0)
            {
                return;
            }

            // Saves into the process's current local directory under the remote file's name.
            // SftpException is rethrown with its stack intact; any other exception, such as a
            // local IO error, is swallowed.
            try
            {
                // start file transfer
                lastReport = DateTime.Now;
                ftp.GetFile(remotePath, Path.GetFileName(remotePath));
            }
            catch (Exception ex)
            {
                if (ex is SftpException)
                {
                    // rethrow SFTP exception
                    throw;
                }
            }
        }





        /// <summary>
        /// Transfers file from remote server to the current local directory and if download was interrupted 
        /// it continues. Local filename is having the same name as the remote one.
        /// </summary>
        /// <param name="remotePath">Ścieżka katalogowa z nazwą pliku na serwerze</param>
        /// <param name="localPathDirectory">Lokalny katalog docelowy</param>
        void GetResume(string remotePath, string localPathDirectory)
        {
            // Unlike Get, a missing connection or path throws BokSFTPException (-3 or -4) instead
            // of returning.
            if (ftp.State == SftpState.Disconnected)
            {
                throw new BokSFTPException(-3, "Błąd połączenia z serwerem sftp.");
            }

            if (remotePath == null || remotePath.Length == 0)
            {
                throw new BokSFTPException(-4, "Błąd przekazania ścieżki katalogowej na serwerze sftp.");
            }

            FileStream output = null;
            try
            {
                // Plain concatenation, so localPathDirectory must end with a separator. Example:
                // "C:\in\" + "a.csv" gives "C:\in\a.csv".
                string LocalFile = localPathDirectory + Path.GetFileName(remotePath);
                long remoteFileLength = ftp.GetFileLength(remotePath);

                // open exising local file
                output = File.Open(LocalFile,
                    FileMode.Append, FileAccess.Write, FileShare.Read);

                // Append mode creates the file if it is missing and puts the position at its end,
                // so output.Length is the number of bytes already downloaded. An equal length
                // means nothing to do; a longer local file is left untouched.
                if (output.Length == remoteFileLength)
                {
                    return;
                }
                else if (output.Length > remoteFileLength)
                {
                    return;
                }
                if (output.Length > 0)
                    Console.WriteLine("Download resumed at offset " +
                        output.Length + ".");


                // start file transfer
                lastReport = DateTime.Now;
                // Fetches from offset output.Length to the end (-1) and appends. Example: remote
                // 1000 bytes, local 400, so bytes 400 to 999 are written.
                ftp.GetFile(remotePath, output, output.Length, -1);

            }
            catch (Exception ex)
            {
                // Non-SFTP exceptions, such as failing to open the local file, are swallowed.
                // Callers then find out through their own size comparison.
                if (ex is SftpException)
                {
                    // rethrow SFTP exception
                    throw;
                }
            }
            finally
            {
                // close files so that no file handles are left opened
                if (output != null)
                    output.Close();
            }
        }

        /// <summary>--na serwer--
        /// Rekurencyjnie wywoluje procedury a tym samym wgrywa zawartosc folderu na serwer
        /// </summary>
        /// <param name="ftp"></param>
        /// <param name="localPath"></param>
        public void UploadDirectory(Rebex.Net.Sftp ftp, string localPath)
        {

            // Trailing separators are removed so GetFileName returns the last folder name.
            // Example: "C:\data\out\" gives "out", and that folder is created inside the current
            // remote directory.
            localPath = localPath.TrimEnd('\\', '/');
            string name = Path.GetFileName(localPath);

            // create new directory on the DESTINATION
            try
            {
                // An SftpException with status ProtocolError is ignored and the upload goes on
                // into the directory; any other status is rethrown.
                ftp.CreateDirectory(name);
            }
            catch (SftpException ex)
            {
                if (ex.Status != SftpExceptionStatus.ProtocolError)
                    throw;
            }

            // change remote directory to newly created one (MY_DIR)
            ftp.ChangeDirectory(name);

            // transfer files
            string[] files = Directory.GetFiles(localPath);
            // Each file is uploaded under its own name. A ProtocolError skips just that file, and
            // other SFTP errors stop the whole upload.
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    ftp.PutFile(files[i], Path.GetFileName(files[i]));
                }
                catch (SftpException ex)
                {
                    if (ex.Status != SftpExceptionStatus.ProtocolError)
                        throw;
                }
            }

            // upload directories
            string[] dirs = Directory.GetDirectories(localPath);
            // Each recursive call enters its own folder and ends with "..", so after the loop the
            // remote current directory is this folder again.
            for (int i = 0; i < dirs.Length; i++)
                UploadDirectory(ftp, dirs[i]);

            // change remote working directory back to parent directory,
            // otherwise we could be in wrong directory in the upper level
            ftp.ChangeDirectory("..");
        }

        /// <summary>
        /// A local directory that does not exist is ignored without an error.
        /// </summary>
        void PutDir(string localPath)
        {
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }

            if (localPath == null || localPath.Length == 0)
            {
                return;
            }

            if (!Directory.Exists(localPath))
            {

                return;
            }
            lastReport = DateTime.Now;
            UploadDirectory(ftp, localPath);

        }

        /// <summary>--z serwera----
        /// Rekurencyjnie wywoluje procedury a tym samym pobiera zawartosc zdalnego folderu
        /// </summary>
        public void DownloadDirectory(Rebex.Net.Sftp ftp, string remotePath)
        {
            // The local folder takes only the last segment of remotePath, while the remote side
            // changes into the full remotePath.
            remotePath = remotePath.TrimEnd('\\', '/');
            string name = Path.GetFileName(remotePath);

            try
            {
                // Any failure to create the local folder is ignored; a real problem shows up at
                // SetCurrentDirectory. That call changes the process-wide current directory, which
                // affects every thread in the process.
                Directory.CreateDirectory(name);
            }
            catch (Exception)
            {
                // directory may exist already,
                // in which case we don't care - simply proceed
            }

            // set as current directory for the local machine
            Directory.SetCurrentDirectory(name);

            // change remote directory to specified one (MY_DIR)
            ftp.ChangeDirectory(remotePath);

            // get remote directory listing
            SftpItemCollection collection = ftp.GetList();

            // download files
            for (int i = 0; i < collection.Count; i++)
            {
                // Files already present locally are skipped entirely, with no size or resume
                // check.
                if (collection[i].IsFile)
                {
                    try
                    {
                        if (!System.IO.File.Exists(collection[i].Name))
                            ftp.GetFile(collection[i].Name, collection[i].Name);
                    }
                    catch (SftpException ex)
                    {
                        if (ex.Status != SftpExceptionStatus.ProtocolError)
                            throw;
                    }
                }
            }

            // download directories
            for (int i = 0; i < collection.Count; i++)
            {
                // Subdirectories are handled after all files, and each call undoes its own local
                // and remote directory changes. After the top-level call, the remote side is one
                // level above remotePath.
                if (collection[i].IsDirectory)
                    DownloadDirectory(ftp, collection[i].Name);
            }

            // change local working directory back to parent directory,
            // otherwise we could be in wrong directory in the upper level
            Directory.SetCurrentDirectory("..");

            // change remote working directory back to parent directory,
            // otherwise we could be in wrong directory in the upper level
            ftp.ChangeDirectory("..");
        }

        /// <summary>--ze serwera----
        /// Wykonuje ściąganie folderu razem ze wszystkimi plikami z serwera
        /// </summary>
        /// <param name="remotePath"></param>
        void GetDir(string remotePath)
        {
            // Silent no-op when disconnected or given an empty path; otherwise downloads into the
            // process's current local directory.
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }

            if (remotePath == null || remotePath.Length == 0)
            {
                return;
            }

            lastReport = DateTime.Now;
            DownloadDirectory(ftp, remotePath);
        }

        #region Check for attributes
        /// <summary>
        /// Expects "mode path". Example: "755 file.txt" parses "755" as octal 493 and applies it.
        /// Only the first two space-separated tokens are used, so "644 my file" targets "my".
        /// </summary>
        void ChMod(string param)
        {
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }

            if (param == null || param.Length == 0)
            {
                return;
            }

            string[] parameters = param.Split(new char[] { ' ' });
            if (parameters.Length < 2)
            {
                return;
            }

            // A mode that is not valid octal throws FormatException, which is swallowed;
            // SftpException is rethrown.
            try
            {
                SftpAttributes attrs = new SftpAttributes();
                attrs.Permissions = (SftpPermissions)Convert.ToInt32(parameters[0], 8);
                ftp.SetAttributes(parameters[1], attrs);
            }
            catch (Exception ex)
            {
                if (ex is SftpException)
                    throw;
            }
        }

        /// <summary>
        /// Expects "uid.gid path". Example: "1000.100 data.txt" sets user 1000 and group 100.
        /// Non-numeric IDs throw FormatException, which is swallowed below.
        /// </summary>
        void ChOwn(string param)
        {
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }

            if (param == null || param.Length == 0)
            {
                return;
            }

            string[] parameters = param.Split(new char[] { ' ' });
            if (parameters.Length < 2)
            {
                return;
            }

            string[] ids = parameters[0].Split(new char[] { '.' });
            if (ids.Length < 2)
            {
                return;
            }

            try
            {
                SftpAttributes attrs = new SftpAttributes();
                attrs.SetUserAndGroup(Convert.ToInt32(ids[0]), Convert.ToInt32(ids[1]));
                ftp.SetAttributes(parameters[1], attrs);
            }
            catch (Exception ex)
            {
                if (ex is SftpException)
                    throw;
            }
        }
        #endregion

        /// <summary>
        /// Uploads a file from the current local directory to the remote direcrory
        /// using the same file name.
        /// </summary>
        void Put(string localPath)
        {
            if (ftp.State == SftpState.Disconnected)
            {
                return;
            }

            if (localPath == null || localPath.Length == 0)
            {
                return;
            }

            // The file is written into the current remote directory under its local file name.
            try
            {
                // start file transfer
                lastReport = DateTime.Now;
                ftp.PutFile(localPath, Path.GetFileName(localPath));
            }
            catch (Exception ex)
            {
                if (ex is SftpException)
                {
                    // rethrow SFTP exception
                    throw;
                }
            }
        }

        /// <summary>
        /// Transfers file from local computer to the remote server and if upload was interrupted it
        /// continues. Remote filename is having the same name as the local one.
        /// </summary>
        /// <param name="localPath">Lokalna ścieżka katalogowa z nazwą pliku</param>
        void PutResume(string localPath)
        {
            // Throws -3 when disconnected, but returns silently for an empty path.
            if (ftp.State == SftpState.Disconnected)
            {
                throw new BokSFTPException(-3, "Błąd połączenia z serwerem sftp.");
            }

            if (localPath == null || localPath.Length == 0) { return; }

            FileStream fileStreamOfThisComputer = null;
            try
            {
                // Targets a file with the same name in the current remote directory, so Cd must
                // come first.
                string RemoteFile = Path.GetFileName(localPath);
                long currentRemoteFileLength = 0;

                // check the length of the remote file
                try
                {
                    // A ProtocolError while reading the remote length leaves it at 0, so the whole
                    // file is uploaded from the start.
                    currentRemoteFileLength = ftp.GetFileLength(RemoteFile);
                }
                catch (SftpException ex)
                {
                    if (ex.Status != SftpExceptionStatus.ProtocolError)
                        throw;
                }

                // open exising local file
                fileStreamOfThisComputer = File.OpenRead(localPath);

                // Equal lengths mean the upload is already complete, and a remote file longer than
                // the local one is left alone. Otherwise the upload resumes. Example: local 1000
                // bytes and remote 400 moves the local stream to 400 and sends the remaining 600
                // bytes to remote offset 400.
                if (fileStreamOfThisComputer.Length == currentRemoteFileLength)
                {
                    return;
                }
                else if (fileStreamOfThisComputer.Length < currentRemoteFileLength)
                {

                    return;
                }
                // start file transfer
                lastReport = DateTime.Now;
                fileStreamOfThisComputer.Position = currentRemoteFileLength;
                ftp.PutFile(fileStreamOfThisComputer, RemoteFile, currentRemoteFileLength, -1);
            }
            catch (Exception ex)
            {
                // Non-SFTP exceptions, such as a missing local file, are swallowed; SftpException
                // is rethrown.
                if (ex is SftpException)
                {
                    // rethrow SFTP exception
                    throw;
                }
            }
            finally
            { // close files so that no file handles are left opened

                if (fileStreamOfThisComputer != null)

                    fileStreamOfThisComputer.Close();
            }
        }

        #region Funkcje metody wyzszej
        /// <summary>
        /// metoda ktora dziala rozna dla wigry i linuxa
        /// </summary>
        /// <param name="uzytkownikSFTP"></param>
        /// <param name="passwordSFTP"></param>
        /// <param name="localPathWithFileName"></param>
        /// <param name="serverPathWithSourceFiles"></param>
        /// <returns></returns>
        public int WyslijPlikNaSerwerSFTP(string uzytkownikSFTP, string passwordSFTP, string localPathWithFileName, string serverPathWithSourceFiles)
        {
            // Returns -1 unless the remote and local sizes match after the upload. Exceptions from
            // Login, Cd and PutResume propagate to the caller.
            int flaga_sftp = -1;
            Login(uzytkownikSFTP, passwordSFTP);
            // The server path is appended directly to the login directory, so it needs its own
            // leading "/". Example: "/home/u" + "/in" gives "/home/u/in".
            string currentdirectory = ftp.GetCurrentDirectory();
            Cd(currentdirectory + serverPathWithSourceFiles);
            PutResume(localPathWithFileName);
            string fileName = Path.GetFileName(localPathWithFileName);
            long remoteFileLength = CheckSizeOfFileOnSFTP(fileName);
            long localFileLength = new FileInfo(localPathWithFileName).Length;
            // On a match the local file is deleted and 0 is returned. Otherwise the local file is
            // kept and -1 is returned.
            if (localFileLength == remoteFileLength)
            {
                System.IO.File.Delete(localPathWithFileName);
                flaga_sftp = 0;
            }
            else
            { }

            ftp.Disconnect();
            this.Close();
            return flaga_sftp;
        }

        public int PobierzPlikiZSerwerSFTP(string uzytkownikSFTP, string passwordSFTP, string localPathOfDirectory, string serverPathWithSourceFiles)
        {
            // Returns 0 when every file was downloaded and removed from the server, and also when
            // the directory holds no files.
            int flaga_sftp = 0;
            try
            {
                Login(uzytkownikSFTP, passwordSFTP);
            }
            catch (SftpException)
            {
                throw new BokSFTPException(-2, "Błąd logowania do serwera sftp.");
            }
            string currentdirectory = ftp.GetCurrentDirectory();

            Cd(currentdirectory + serverPathWithSourceFiles);
            // The listing is taken once before the loop, so deleting remote files while looping
            // does not change it.
            SftpItemCollection filesCollection = GetListOfFilesOnSFTPInCurrentDirectory(serverPathWithSourceFiles);
            for (int i = 0; i < filesCollection.Count; i++)
            {
                if (flaga_sftp != 0)
                {
                    return flaga_sftp;
                }

                SftpItem item = filesCollection[i];
                // Every entry that is not a directory is downloaded by its full remote path into
                // localPathOfDirectory, which must end with a separator.
                if (!item.IsDirectory)
                {
                    GetResume(currentdirectory + serverPathWithSourceFiles + "/" + item.Name, localPathOfDirectory);
                    // Sizes are compared using the current remote listing. On a match the remote
                    // file is deleted. On a mismatch code -1 is thrown, the remote file is kept,
                    // and the remaining entries are not processed.
                    long remoteFileLength = CheckSizeOfFileOnSFTP(item.Name);
                    long localFileLength = new FileInfo(localPathOfDirectory + item.Name).Length;

                    if (localFileLength == remoteFileLength)
                    {
                        ftp.DeleteFile(item.Name);
                        flaga_sftp = 0;
                    }
                    else
                    {
                        flaga_sftp = -1;
                        throw new BokSFTPException(-1, "Błąd pobrania pliku z serwera sftp.");
                    }
                }
            }

            // Reached only when no file failed its size check.
            ftp.Disconnect();
            Close();
            return flaga_sftp;

        }
        #endregion
    }
}
