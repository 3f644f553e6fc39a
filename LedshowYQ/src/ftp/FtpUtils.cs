/*
 * Wraps one edtFTPnet FTPClient session for uploading files to a remote server, with reconnects
 * and retries. Connect creates the client, logs in, sets passive binary mode and stores the server
 * and credentials in fields that later reconnects reuse, so the other methods do nothing until
 * Connect has run. The directory, existence, delete and rename helpers report failure as false or
 * null instead of throwing, and on an exception they quit the session and log. UploadFile and
 * CreateFolder reconnect when the client reports disconnected and recurse with a lowered retry
 * count. Uploads stop when the bgWorker of GobalData.MainForm has CancellationPending set, and an
 * upload counts as successful when the remote size matches the local file length.
 */
using System;
using System.Linq;
using EnterpriseDT.Net.Ftp;
using System.IO;
using log4net;
using System.Windows.Forms;

namespace LedshowYQ.ftp
{
    public class FtpUtils
    {
        public FtpUtils() { }

        private static readonly ILog logger = LogManager.GetLogger(typeof(FtpUtils));
        /// <summary>
        /// 连接ftp远程服务器
        /// </summary>
        /// <returns>true:连接成功.false:连接失败</returns>
        public bool Connect(string serverIp, int serverPort, string userName, string userPwd, int connectCount)
        {
            // Returns true only when the client reports connected after login. connectCount is the
            // number of extra attempts: 2 allows up to three tries, and each recursive try
            // replaces the client field.
            try
            {
                // A new client is created on every call and assigned before Login, so even a
                // failed attempt leaves client non-null and the null checks in the other methods
                // pass.
                client = new FTPClient(serverIp, serverPort);
                logger.InfoFormat("Connect >> CLIENT>{0:s}", "NEW");
                // Transfer settings are applied only after Login. If Login throws, the catch
                // returns false without using connectCount.
                client.Login(userName, userPwd);
                client.AutoPassiveIPSubstitution = true;
                client.ConnectMode = FTPConnectMode.PASV;
                client.TransferType = FTPTransferType.BINARY;
                if (client.IsConnected)
                {
                    // Server and credentials are stored only on success. UploadFile,
                    // ResetUploadFile and CreateFolder read them back to reconnect.
                    this.serverIP = serverIp;
                    this.serverPort = serverPort;
                    this.userName = userName;
                    this.userPwd = userPwd;
                    this.connectCount = connectCount;

                    return true;
                }
                else if (!client.IsConnected && connectCount > 0)
                {
                    logger.InfoFormat("Connect >> CLIENT connectCount>{0:s}", connectCount.ToString());
                    connectCount--;
                    // The recursive call's result is ignored. The check below reads the client
                    // field, which that call has replaced with its own client, and the 500 ms
                    // sleep runs after the retry rather than before it.
                    Connect(serverIp, serverPort, userName, userPwd, connectCount);
                    System.Threading.Thread.Sleep(500);
                }

                if (client.IsConnected)
                {

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Quits the half-opened client before logging; the client field is not reset to
                // null.
                this.Disconnect();
                logger.ErrorFormat("Connect >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 断开与远程服务器的连接
        /// </summary>
        public bool Disconnect()
        {
            try
            {
                // Returns false when Connect has never run. The client is kept after Quit, so
                // later calls still pass their null checks.
                if (client == null)
                {
                    return false;
                }
                client.Quit();

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Disconnect >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 立即关闭连接
        /// </summary>
        public void QuitImmediately()
        {
            try
            {
                if (client == null)
                {
                    return;
                }
                // Errors from the immediate quit are only logged, never rethrown.
                client.QuitImmediately();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("QuitImmediately >> ERROR>{0:s}", ex.Message);
            }
        }

        public string[] GetDir(string dirName)
        {
            try
            {
                // Null covers every failure: no client, a disconnected client, or an exception. An
                // exception also quits the session, so later calls need a new Connect.
                if (client == null)
                {
                    return null;
                }
                if (client.IsConnected)
                {
                    return client.Dir(dirName);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                this.Disconnect();
                logger.ErrorFormat("GetDir >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        public bool ChangeDir(string dirPath)
        {
            // Like GetDir, this method and FileExist, DeleteFile and RenameFile return false when
            // there is no client, no connection or an exception, and they disconnect on an
            // exception.
            try
            {
                if (client == null)
                {
                    return false;
                }
                if (client.IsConnected)
                {
                    client.ChDir(dirPath);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.Disconnect();
                logger.ErrorFormat("ChangeDir >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }


        public bool FileExist(string remoteFile)
        {
            try
            {
                if (client == null)
                {
                    return false;
                }
                if (client.IsConnected)
                {
                    // False may mean the file is absent or that the check could not run.
                    return client.Exists(remoteFile);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.Disconnect();
                logger.ErrorFormat("FileExist >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="remoteFile"></param>
        public bool DeleteFile(string remoteFile)
        {
            try
            {
                if (client == null)
                {
                    return false;
                }
                if (client.IsConnected)
                {
                    client.Delete(remoteFile);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.Disconnect();
                logger.ErrorFormat("DeleteFile >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 文件重命名
        /// </summary>
        /// <param name="remoteFile"></param>
        public bool RenameFile(string remoteFile, string newName)
        {
            try
            {
                if (client == null)
                {
                    return false;
                }
                if (client.IsConnected)
                {
                    client.Rename(remoteFile, newName);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.Disconnect();
                logger.ErrorFormat("RenameFile >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="localPath">上传文件绝对地址名称</param>
        /// <param name="remotePath">上传到服务器目录名称</param>
        /// <returns></returns>
        public bool UploadFile(string localPath, string remotePath, string remoteFileName,
            int repeatUploadCount)
        {
            try
            {
                // repeatUploadCount is the number of retries left and drops by one per reconnect
                // or exception. A call with 2 makes at most three upload attempts before this
                // negative check ends the chain.
                if (repeatUploadCount < 0)
                {
                    return false;
                }

                if (client == null)
                {
                    return false;
                }
                if (client.IsConnected)
                {
                    // Cancellation is checked before each attempt and each reconnect, and again in
                    // the catch, so a cancelled upload is not retried.
                    if (GobalData.MainForm.bgWorker.CancellationPending)
                    {
                        return false;
                    }
                    //切换目录
                    client.ChDir(remotePath);
                    //设置断点续传
                    client.Resume();
                    // ChDir above changes the working directory, so remoteFileName here and in the
                    // size query is resolved inside remotePath.
                    client.Put(localPath, remoteFileName, true);
                    //判断服务器端文件大小是否与本地文件大小一致
                    long remoteSize = client.Size(remoteFileName);
                    FileInfo fi = new FileInfo(localPath);
                    long localSize = fi.Length;
                    // A mismatch returns false with no retry: a local length of 1000 bytes and a
                    // remote size of 800 gives false.
                    if (remoteSize == localSize)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    if (GobalData.MainForm.bgWorker.CancellationPending)
                    {
                        return false;
                    }
                    // The retry count also serves as Connect's attempt count here. The stored
                    // fields hold the values from the last successful Connect.
                    if (Connect(serverIP, serverPort, userName, userPwd, repeatUploadCount))
                    {
                        repeatUploadCount--;
                        return UploadFile(localPath, remotePath, remoteFileName, repeatUploadCount);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception quits the session before retrying, so each retry starts from the
                // state that Disconnect leaves.
                this.Disconnect();
                if (GobalData.MainForm.bgWorker.CancellationPending)
                {
                    return false;
                }
                if (repeatUploadCount > 0)
                {
                    repeatUploadCount--;
                    return UploadFile(localPath, remotePath, remoteFileName, repeatUploadCount);
                }
                // Only the final failure is logged; exceptions that led to a retry are not.
                logger.ErrorFormat("UploadFile >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        private bool ResetUploadFile(string localPath, string remotePath,
            string remoteFileName,
            int repeatUploadCount)
        {
            // Performs the same upload and size check as UploadFile, but also requires the stored
            // connectCount to be non-negative and reconnects with that stored count. Apart from a
            // matching size in the connected branch, it returns false, including after the
            // UploadFile calls it makes, whose results are ignored.
            try
            {
                if (repeatUploadCount < 0 || connectCount < 0)
                {
                    return false;
                }

                if (client == null)
                {
                    return false;
                }
                if (client.IsConnected)
                {
                    if (GobalData.MainForm.bgWorker.CancellationPending)
                    {
                        return false;
                    }
                    //切换目录
                    client.ChDir(remotePath);
                    //设置断点续传
                    client.Resume();
                    client.Put(localPath, remoteFileName, true);
                    //判断服务器端文件大小是否与本地文件大小一致
                    long remoteSize = client.Size(remoteFileName);
                    FileInfo fi = new FileInfo(localPath);
                    long localSize = fi.Length;
                    if (remoteSize == localSize)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    if (GobalData.MainForm.bgWorker.CancellationPending)
                    {
                        return false;
                    }
                    if (Connect(serverIP, serverPort, userName, userPwd, connectCount))
                    {
                        UploadFile(localPath, remotePath, remoteFileName, repeatUploadCount);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.Disconnect();
                if (GobalData.MainForm.bgWorker.CancellationPending)
                {
                    return false;
                }
                // Retries only for exceptions whose Source is edtFTPnet. It calls UploadFile once
                // per remaining count, so 3 gives calls with 2, 1 and 0, and each result is
                // ignored.
                if (ex.Source == "edtFTPnet")
                {
                    while (repeatUploadCount > 0)
                    {
                        repeatUploadCount--;
                        UploadFile(localPath, remotePath, remoteFileName, repeatUploadCount);
                    }
                }
                logger.ErrorFormat("ResetUploadFile >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="repeatUploadCount"></param>
        /// <returns></returns>
        public bool CreateFolder(String folderName, string remotePath,
            int repeatUploadCount)
        {
            try
            {
                // Uses the same negative-count guards as ResetUploadFile. repeatUploadCount limits
                // the recursive attempts after a reconnect.
                if (repeatUploadCount < 0 || connectCount < 0)
                {
                    return false;
                }
                if (client == null)
                {
                    return false;
                }
                if (client.IsConnected)
                {
                    // The path is joined by plain concatenation, so remotePath needs a trailing
                    // separator: "/data/" and "logs" give "/data/logs".
                    client.MkDir(remotePath + folderName);
                    return true;
                }
                else
                {
                    // connectCount is saved and restored because a successful Connect overwrites
                    // the field with the value it was passed. With 3 stored, Connect gets 2 and
                    // sets the field to 2, and the field is then put back to 3.
                    int storedConnectCount = connectCount;
                    connectCount--;
                    bool reconnected = Connect(serverIP, serverPort, userName, userPwd, connectCount);
                    connectCount = storedConnectCount;
                    if (reconnected)
                    {
                        repeatUploadCount--;
                        return CreateFolder(folderName, remotePath, repeatUploadCount);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception whose message contains this English text counts as success, and the
                // session is left open.
                if (ex.Message.Contains("Directory already exists"))
                {
                    return true;
                }
                this.Disconnect();
                logger.ErrorFormat("CreateFolder >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Created by each Connect call and shared by every method; it stays non-null once any
        /// Connect has run.
        /// </summary>
        private FTPClient client;
        /// <summary>
        /// Values from the last successful Connect, reused for reconnects. connectCount is also the
        /// guard read by ResetUploadFile and CreateFolder.
        /// </summary>
        private string serverIP;
        private int serverPort;
        private string userName;
        private string userPwd;
        private int connectCount;
    }
}
