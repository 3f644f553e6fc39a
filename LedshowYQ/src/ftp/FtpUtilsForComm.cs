/*
 * Wraps one native FTP client handle from LedNetServerLibAPI, which the constructor creates and
 * every other method uses. Connect logs in and, on success, stores the server details so OnUpload
 * can log in again when a run fails. OnAddFile and OnAddFolder only queue tasks, and OnUpload runs
 * the queue, while OnGetRate and OnUploadComplete report progress and OnGetDirFile lists a remote
 * directory. A handle of 0 makes each method return early, and most steps first check whether the
 * main form's background worker has a pending cancellation. The expected order is construct,
 * Connect, queue tasks, OnUpload, then Disconnect and QuitImmediately, which destroys the handle.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Text;
using LedshowCommand;
using System.Runtime.InteropServices;

namespace LedshowYQ.ftp
{
    public class FtpUtilsForComm
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(FtpUtilsForComm));

        /// <summary>
        /// ftp对象值
        /// </summary>
        private uint client;

        /// <summary>
        /// ftp ip
        /// </summary>
        private string serverIP;
        /// <summary>
        /// ftp端口
        /// </summary>
        private int serverPort;

        /// <summary>
        /// 用戶名稱
        /// </summary>
        private string userName;

        /// <summary>
        /// 用戶密碼
        /// </summary>
        private string userPwd;

        /// <summary>
        /// 连接次数
        /// </summary>
        private int connectCount;

       
        public FtpUtilsForComm()
        {
            // A handle of 0 here means no native object, so every later call on this instance
            // becomes a no-op or returns false.
            client = LedNetServerLibAPI.CreateFtp();
        }
        #region MyRegion
        /// <summary>
        /// 连接到FTP服务端
        /// </summary>
        /// <param name="serverIp">ip地址</param>
        /// <param name="serverPort">端口号码</param>
        /// <param name="userName">用户名</param>
        /// <param name="userPwd">用户密码</param>
        /// <param name="connectCount">如果连接失败重复连接的次数</param>
        /// <param name="localIPISFTPServer">是否使用配置中的FTP服务器IP</param>
        /// <returns>true成功，false失败</returns>
        /// 
        #endregion
        public bool Connect(string serverIp, int serverPort, string userName, string userPwd, int connectCount,bool localIPISFTPServer=false)
        {
            try
            {
                if (client == 0)
                {
                    return false;
                }
                if (GobalData.MainForm.bgWorker.CancellationPending)
                {
                    return false;
                }
                // When the flag is set, the configured server PC IP replaces the argument, and
                // that replacement is what gets stored in serverIP on success.
                if(localIPISFTPServer)
                {
                    serverIp = GobalData.AppSoftConfigInfo.ServerPCFTPIP;
                }
                // Each string is sent as null-terminated ASCII bytes, and the port is narrowed to
                // short: 21 stays 21, but in the default unchecked context 40000 becomes -25536.
                bool ret = LedNetServerLibAPI.LoginFtp(client, Encoding.ASCII.GetBytes(serverIp + "\0"), (short)serverPort, Encoding.ASCII.GetBytes(userName + "\0"), Encoding.ASCII.GetBytes(userPwd + "\0"));
                if (ret)
                {
                    // These fields are written only after a successful login; OnUpload reads them
                    // back to reconnect.
                    this.serverIP = serverIp;
                    this.serverPort = serverPort;
                    this.userName = userName;
                    this.userPwd = userPwd;
                    this.connectCount = connectCount;
                    return true;
                }
                else
                {
                    if (GobalData.MainForm.bgWorker.CancellationPending)
                    {
                        return false;
                    }
                    if (!ret)
                    {
                        // connectCount is the number of extra attempts after the first, so 2
                        // allows up to three logins. If the inner call with 1 succeeds, it stores
                        // 1, not 2, in the field.
                        if (connectCount > 0)
                        {
                            logger.InfoFormat("Connect >> CLIENT connectCount>{0:s}", connectCount.ToString());
                            connectCount--;
                            ret = Connect(serverIp, serverPort, userName, userPwd, connectCount,localIPISFTPServer);
                            // The pause runs after the recursive attempt has already returned, so
                            // it delays the return to the caller rather than separating the
                            // attempts.
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    if (ret)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any exception during login also closes the native connection before reporting
                // failure.
                Disconnect();
                logger.ErrorFormat("Connect >> ERROR>{0:s}", e.Message);
                return false;
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public bool Disconnect()
        {
            try
            {
                if (client == 0)
                {
                    return false;
                }
                // Only the connection is closed here; the handle stays non-zero, so Connect can
                // still use it, unlike after QuitImmediately.
                LedNetServerLibAPI.CloseFtp(client);
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("Disconnect >> ERROR>{0:s}", e.Message);
                return false;
            }
        }

        /// <summary>
        /// 立刻关闭内存FTP对象
        /// </summary>
        public void QuitImmediately()
        {
            try
            {
                if (client == 0)
                {
                    return;
                }
                // This frees the native object itself. The field is reset to 0 afterwards, so later
                // calls see "no object".
                LedNetServerLibAPI.DestroyFtp(client);
                client = 0;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("QuitImmediately >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// 添加需要上传的文件
        /// </summary>
        /// <param name="localPath">本地完整路径</param>
        /// <param name="remotePath">服务器包含文件名的完整路径</param>
        /// <param name="overWrite">若存在是否覆盖</param>
        public void OnAddFile(string localPath, string remotePath, bool overWrite = false)
        {
            try
            {
                if (client == 0)
                {
                    return;
                }
                if (GobalData.MainForm.bgWorker.CancellationPending)
                {
                    return;
                }
                // The remote path goes as ASCII, but the local path goes as UTF-16, so the
                // appended terminator becomes two zero bytes. On Windows the separator is already
                // a backslash, so Replace changes nothing there. Nothing is transferred until
                // OnUpload calls RunTask.
                LedNetServerLibAPI.AddFileTask(client, Encoding.ASCII.GetBytes(remotePath + "\0"), Encoding.Unicode.GetBytes(localPath.Replace('\\', System.IO.Path.DirectorySeparatorChar) + "\0"), overWrite);
            }
            catch (Exception e)
            {
                // A failure to queue closes the connection, so a later OnUpload starts by failing
                // RunTask and reconnecting.
                Disconnect();
                if (GobalData.MainForm.bgWorker.CancellationPending)
                {
                    return;
                }
                logger.ErrorFormat("OnAddFile >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// Queues a directory task for the remote path; like OnAddFile, it takes effect only when
        /// OnUpload runs the queue.
        /// </summary>
        public void OnAddFolder(string remotePath)
        {
            try
            {
                if (client == 0)
                {
                    return;
                }
                if (GobalData.MainForm.bgWorker.CancellationPending)
                {
                    return;
                }
                LedNetServerLibAPI.AddDirTask(client, Encoding.ASCII.GetBytes(remotePath + "\0"));
            }
            catch (Exception e)
            {
                Disconnect();
                if (GobalData.MainForm.bgWorker.CancellationPending)
                {
                    return;
                }
                logger.ErrorFormat("OnAddFile >> ERROR>{0:s}", e.Message);
            }
        }
        public bool OnUpload(int repeatUploadCount,bool localIPISFTPServer=false)
        {
            try
            {              
                // Both counters shrink on each failed run, and recursion ends once either goes
                // negative. Starting with repeatUploadCount 2 allows at most three RunTask calls:
                // 2, 1 and 0 run, and -1 returns false.
                if (repeatUploadCount < 0 || connectCount < 0)
                {
                    return false;
                }
                if (client == 0)
                {
                    return false;
                }
                if (GobalData.MainForm.bgWorker.CancellationPending)
                {
                    // Cancelling clears the queued work in the native client before the call
                    // reports failure.
                    OnCancelUpload();
                    return false;
                }
                bool isCompleted = LedNetServerLibAPI.RunTask(client);
                if (!isCompleted)
                {
                    // The field is decremented and then passed to Connect, which stores it again
                    // on success, so each failed run permanently lowers the reconnect budget
                    // shared with later calls.
                    connectCount--;
                    if (Connect(this.serverIP, this.serverPort, this.userName, this.userPwd, this.connectCount, localIPISFTPServer))
                    {
                        repeatUploadCount--;
                        isCompleted = OnUpload(repeatUploadCount,localIPISFTPServer);
                    }                        
                }
                return isCompleted;
            }
            catch (Exception e)
            {
                // An exception also closes the connection, so the retry below reaches RunTask
                // without logging in again unless RunTask's failure triggers a reconnect.
                Disconnect();
                if (GobalData.MainForm.bgWorker.CancellationPending)
                {
                    return false;
                }
                // After an exception one retry with one count fewer is made, and its result is
                // returned.
                logger.ErrorFormat("OnUpload >> ERROR>{0:s}", e.Message);
                if (repeatUploadCount > 0)
                {
                    repeatUploadCount--;
                    return OnUpload(repeatUploadCount,localIPISFTPServer);
                }
                return false;
            }
        }

        /// <summary>
        /// 当前所有任务是否已经完成
        /// </summary>
        /// <returns></returns>
        public bool OnUploadComplete()
        {
            try
            {
                if (client == 0)
                {
                    return false;
                }
                // False is returned both for a queue that still has tasks and for a missing handle
                // or an exception, so callers cannot tell these apart.
                return LedNetServerLibAPI.TaskEmpty(client);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("OnUploadComplete >> ERROR>{0:s}", e.Message);
                return false;
            }
        }

        /// <summary>
        /// 取消当前的上传任务
        /// </summary>
        public void OnCancelUpload()
        {
            try
            {
                if (client == 0)
                {
                    return;
                }
                LedNetServerLibAPI.CancelTask(client);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("OnCancelUpload >> ERROR>{0:s}", e.Message);
            }
        }

        public void OnGetRate(ref int total, ref int cur, ref int rate, ref int remainMS, ref int taskCount, ref int completeCount)
        {
            try
            {
                if (client == 0)
                {
                    return;
                }
                // The native call writes straight into the caller's variables; with no handle or
                // on an exception they keep whatever values the caller passed in.
                LedNetServerLibAPI.GetRate(client, ref total, ref cur, ref rate, ref remainMS, ref taskCount, ref completeCount);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("OnGetRate >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// 获得文件目录列表
        /// </summary>
        /// <param name="path">服务器路径</param>
        /// <returns></returns>
        public IList<string> OnGetDirFile(string path)
        {
            try
            {
                // With no handle the result is an empty list, while an exception returns null
                // instead, so callers must handle both.
                IList<string> list = new List<string>();
                if (client == 0)
                {
                    return list;
                }
                // The native listing is read as fixed 64-byte records, up to 768 of them, in a
                // 49152-byte buffer; GetDir returns how many records it filled.
                int FILEINFO_LEN = 64;
                int FILEINFO_MAX = 768;
                byte[] buff = new byte[FILEINFO_MAX * FILEINFO_LEN];
                int count = LedNetServerLibAPI.GetDir(client, Encoding.ASCII.GetBytes(path + "\0"), buff);
                IntPtr unmanagedPointer = Marshal.AllocHGlobal(FILEINFO_LEN);
                for (int i = 0; i < count; i++)
                {
                    // Each record is copied into the 64-byte unmanaged block so it can be read as
                    // ANSI text. A count above 768 would read past the buffer, making Copy throw,
                    // and the catch then returns null.
                    Marshal.Copy(buff, FILEINFO_LEN * i, unmanagedPointer, FILEINFO_LEN);
                    // Reading a fixed 64 characters keeps any padding, so the embedded zero
                    // characters and the literal "&#x0;" text are removed next.
                    string fileName = Marshal.PtrToStringAnsi(unmanagedPointer, FILEINFO_LEN);
                    fileName = fileName.Replace("\0", "");
                    fileName = fileName.Replace("&#x0;", "");
                    list.Add(fileName);
                }
                Marshal.FreeHGlobal(unmanagedPointer);
                return list;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("OnGetDirFile >> ERROR>{0:s}", e.Message);
                return null;
            }
        }
    }
}
