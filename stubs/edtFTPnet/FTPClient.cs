// Stand-in for the edtFTPnet FTP client (edtFTPnet.dll, namespace EnterpriseDT.Net.Ftp), which no
// registry serves: the members that the program calls, handed on to the FluentFTP package. Errors
// come out as FTPException, thrown from this assembly, as the callers expect of edtFTPnet.
using System;
using FluentFTP;

namespace EnterpriseDT.Net.Ftp
{
    public enum FTPConnectMode
    {
        PASV
    }

    public enum FTPTransferType
    {
        BINARY
    }

    public class FTPException : Exception
    {
        public FTPException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class FTPClient
    {
        private readonly FtpClient client;
        private bool resume;
        private bool autoPassiveIPSubstitution;

        /// <summary>A client for the server at remoteHost:controlPort; Login connects it.</summary>
        public FTPClient(string remoteHost, int controlPort)
        {
            client = new FtpClient(remoteHost, controlPort);
        }

        /// <summary>Passive mode connects to the server's address instead of the one its PASV reply names.</summary>
        public bool AutoPassiveIPSubstitution
        {
            get { return autoPassiveIPSubstitution; }
            set
            {
                autoPassiveIPSubstitution = value;
                client.Config.DataConnectionType = value ? FtpDataConnectionType.PASVEX : FtpDataConnectionType.PASV;
            }
        }

        public FTPConnectMode ConnectMode
        {
            get { return FTPConnectMode.PASV; }
            set { client.Config.DataConnectionType = autoPassiveIPSubstitution ? FtpDataConnectionType.PASVEX : FtpDataConnectionType.PASV; }
        }

        public FTPTransferType TransferType
        {
            get { return FTPTransferType.BINARY; }
            set
            {
                client.Config.UploadDataType = FtpDataType.Binary;
                client.Config.DownloadDataType = FtpDataType.Binary;
            }
        }

        public bool IsConnected
        {
            get { return client.IsConnected; }
        }

        public void Login(string user, string password)
        {
            Run(() =>
            {
                client.Credentials = new System.Net.NetworkCredential(user, password);
                client.Connect();
            });
        }

        public void ChDir(string dir)
        {
            Run(() => client.SetWorkingDirectory(dir));
        }

        /// <summary>The next Put continues a remote file that an earlier transfer left short.</summary>
        public void Resume()
        {
            resume = true;
        }

        public void Put(string localPath, string remoteFile, bool append)
        {
            FtpRemoteExists mode = resume ? FtpRemoteExists.Resume : append ? FtpRemoteExists.AddToEnd : FtpRemoteExists.Overwrite;
            resume = false;
            Run(() =>
            {
                if (client.UploadFile(localPath, remoteFile, mode) == FtpStatus.Failed)
                {
                    throw new InvalidOperationException("Upload of " + localPath + " failed");
                }
            });
        }

        public long Size(string remoteFile)
        {
            long size = 0;
            Run(() => size = client.GetFileSize(remoteFile));
            return size;
        }

        /// <summary>The names in a remote folder.</summary>
        public string[] Dir(string dirname)
        {
            string[] names = null;
            Run(() => names = client.GetNameListing(dirname));
            return names;
        }

        public bool Exists(string remoteFile)
        {
            bool exists = false;
            Run(() => exists = client.FileExists(remoteFile));
            return exists;
        }

        public void Delete(string remoteFile)
        {
            Run(() => client.DeleteFile(remoteFile));
        }

        public void Rename(string from, string to)
        {
            Run(() => client.Rename(from, to));
        }

        /// <summary>Makes a remote folder; a refusal throws with the server's own reply.</summary>
        public void MkDir(string dir)
        {
            Run(() =>
            {
                FtpReply reply = client.Execute("MKD " + dir);
                if (!reply.Success)
                {
                    throw new InvalidOperationException(reply.Message);
                }
            });
        }

        /// <summary>Says goodbye to the server and closes the connection.</summary>
        public void Quit()
        {
            Run(() => client.Disconnect());
        }

        /// <summary>Closes the connection at once, without waiting for the server.</summary>
        public void QuitImmediately()
        {
            Run(() => client.Dispose());
        }

        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                throw new FTPException(ex.Message, ex);
            }
        }
    }
}
