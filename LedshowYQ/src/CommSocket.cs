/*
 * Keeps a list of connection records and finds, replaces or removes them by identifier. Add looks
 * an entry up by PID and then does one of three things: it overwrites the match in place, appends
 * a new entry, or refuses once 4096 entries are held. Delete looks an entry up by dwhand when that
 * is nonzero and by PID otherwise, then removes the first match. Each lookup scans the list in
 * order and reports success through the ref flag. When nothing matches, a lookup returns a fresh
 * YBSocketInfo.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;

namespace LedshowYQ
{
    /// <summary>
    /// Socket 管理类
    /// 结束连接更新列表中socket信息
    /// 发送数据时根据Pid获取对应socket
    /// 接收数据时根据socket获取Pid信息
    /// </summary>
    public class CommSocket
    {
        /// <summary>
        /// 容量
        /// </summary>
        private const int capacity = 4096;

        /// <summary>
        /// The list is public, so callers can read or change entries directly. The 4096 limit is
        /// enforced by Add, not by the list; the constructor argument only presizes it.
        /// </summary>
        public List<YBSocketInfo> SocketInfoList = new List<YBSocketInfo>(capacity);
        public CommSocket()
        {
        }

        /// <summary>
        /// socket 对应的列表的总个数
        /// </summary>
        public int Count
        {
            get
            {
                return SocketInfoList.Count;
            }
        }

        /// <summary>
        /// 连接，添加到列表
        /// </summary>
        public bool Add(YBSocketInfo socketInfo)
        {
            bool bfinded = false;
            int index = -1;
            YBSocketInfo findedsockInfo = new YBSocketInfo();
            // The PID lookup also compares the incoming PID with each entry's Barcode and
            // StripPID. A record whose barcode equals the new PID is therefore overwritten rather
            // than duplicated.
            findedsockInfo = GetSockInfoByPID(socketInfo.PID, ref index, ref bfinded);
            if (!bfinded)
            {
                // When the list is full, the record is not stored and false is returned. Replacing
                // an existing match in the else branch still succeeds at 4096 entries.
                if (Count < capacity)
                {
                    SocketInfoList.Add(socketInfo);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                SocketInfoList[index] = socketInfo;
                return true;
            }
        }
        /// <summary>
        /// 断开，从列表中删除
        /// 判断端口号：不空判断端口，端口空时判断PID
        /// </summary>
        public YBSocketInfo Delete(YBSocketInfo socketInfo)
        {
            YBSocketInfo returnsockInfo = new YBSocketInfo();
            bool bfinded = false;
            int index = -1;
            // A nonzero handle takes priority, so the PID is not consulted even when no entry has
            // that handle. With a zero handle and a null or empty PID, nothing is searched,
            // bfinded stays false and an empty record is returned.
            if (socketInfo.dwhand != 0)
            {
                 returnsockInfo = GetSockInfoByClientSocket(socketInfo.dwhand, ref index, ref bfinded);
            }
            else if (!string.IsNullOrEmpty(socketInfo.PID))
            {
                returnsockInfo = GetSockInfoByPID(socketInfo.PID, ref index, ref bfinded);
            }

            if (bfinded)
            {
                // Only the first matching entry is removed; later duplicates stay in the list.
                SocketInfoList.RemoveAt(index);
            }
            return returnsockInfo;
        }

        /// <summary>
        /// 通过netid(条码)获取对象
        /// </summary>
        public YBSocketInfo GetSockInfoByNetID(string netid, ref int index, ref bool bfinded)
        {
            bfinded = false;
            YBSocketInfo findedsockInfo = new YBSocketInfo();
            // The scan returns the first entry whose Barcode equals netid. Index is written only
            // on a match, so callers must check bfinded rather than index.
            for (int i = 0; i < Count; i++)
            {
                if (SocketInfoList[i].Barcode == netid)
                {
                    bfinded = true;
                    index = i;
                    return SocketInfoList[i];
                }
            }
            return findedsockInfo;
        }

        /// <summary>
        /// 通过PID(Mac 或 条码 或软件为其配置的临时ID) 获取对象
        /// </summary>
        public YBSocketInfo GetSockInfoByPID(string pid, ref int index, ref bool bfinded)
        {
            bfinded = false;
            YBSocketInfo findedsockInfo = new YBSocketInfo();
            // Each entry is tested against PID, Barcode and StripPID before the scan moves on, so
            // entry order wins over field order. If entry 0 has Barcode "X" and entry 1 has PID
            // "X", looking up "X" returns entry 0. A null pid matches an entry in which any of
            // those fields is null.
            for (int i = 0; i < Count; i++)
            {
                if (SocketInfoList[i].PID == pid)
                {
                    bfinded = true;
                    index = i;
                    return SocketInfoList[i];
                }
                else if (SocketInfoList[i].Barcode == pid)
                {
                    bfinded = true;
                    index = i;
                    return SocketInfoList[i];
                }
                else if (SocketInfoList[i].StripPID == pid)
                {
                    bfinded = true;
                    index = i;
                    return SocketInfoList[i];
                }
            }
            return findedsockInfo;
        }

        /// <summary>
        /// 通过dwhand获取对象
        /// </summary>
        public YBSocketInfo GetSockInfoByClientSocket(uint dwhand, ref int index, ref bool bfinded)
        {
            bfinded = false;
            YBSocketInfo findedsockInfo = new YBSocketInfo();
            for (int i = 0; i < Count; i++)
            {
                // The match is on the handle value alone, so a zero argument finds an entry stored
                // with handle 0. Delete never asks for zero.
                if (SocketInfoList[i].dwhand == dwhand)
                {
                    bfinded = true;
                    index = i;
                    return SocketInfoList[i];
                }
            }
            return findedsockInfo;
        }
    }
}
