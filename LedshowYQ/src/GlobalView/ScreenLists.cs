/*
 * Supplies the text shown for one screen entry in a list, taken from whichever source the entry
 * holds. ToString checks its sources in a fixed order: the default flag yields the localized
 * offline-add label, then a local ScreenNode, and otherwise the search broadcast object is
 * decoded. For either broadcast type the barcode is preferred, and the PID is used when the
 * barcode comes out empty. SeqID and LikePCIP are stored here but ToString never reads them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Alrerel.Utils;
using Alrerel.Xml;
using LedshowYQ.Utils;

namespace LedshowYQ.GlobalView
{
      /// <summary>
      /// 显示屏列表
      /// </summary>
    public class ScreenLists
    {
          /// <summary>默认项，显示为离线添加显示屏</summary>
          private bool isDefualt;

          /// <summary>默认项，显示为离线添加显示屏</summary>
          public bool IsDefualt
          {
              get { return isDefualt; }
              set { isDefualt = value; }
          }
          /// <summary>广播包</summary>
          private object searchObject;

          /// <summary>广播包</summary>
          public object SearchObject
          {
              get { return searchObject; }
              set { searchObject = value; }
          }

          /// <summary>本地ScreenNode对象</summary>
          private LedshowYQ.Model.ScreenNode screenObj;

          /// <summary>本地ScreenNode对象</summary>
          public LedshowYQ.Model.ScreenNode ScreenObj
          {
              get { return screenObj; }
              set { screenObj = value; }
          }
          /// <summary>设备的ID</summary>
          private string seqID;

          /// <summary>设备的ID</summary>
          public string SeqID
          {
              get { return seqID; }
              set { seqID = value; }
          }
          /// <summary>搜索相关设备的IP模糊搜索</summary>
          private string likePCIP;

          /// <summary>搜索相关设备的IP模糊搜索</summary>
          public string LikePCIP
          {
              get { return likePCIP; }
              set { likePCIP = value; }
          }
          public override string ToString()
        {
            // IsDefualt wins over everything else, so a default entry shows the label even when
            // ScreenObj or SearchObject are also set.
            if (IsDefualt)
            {
                return GobalData.allcatalog.GetString("Offline add screen");
            }
            else
            {
                if (ScreenObj == null)
                {
                    if (SearchObject is BroadCast)
                    {
                        BroadCast bc = (BroadCast)SearchObject;
                        // BarcodeID is a fixed byte buffer in the system ANSI code page; padding
                        // NULs and the literal "&#x0;" are stripped so an unused barcode becomes
                        // empty and the PID hex string is shown instead.
                        string barcode = Encoding.Default.GetString(bc.BarcodeID);
                        barcode=barcode.Replace("\0","");
                        barcode = barcode.Replace("&#x0;", "");
                        string pid = Utils.UtiltsHelper.ToHexString(bc.PID);
                        return string.IsNullOrEmpty(barcode) ? pid : barcode;
                    }
                    else if (SearchObject is BroadCast2)
                    {
                        BroadCast2 bc = (BroadCast2)SearchObject;
                        string barcode = Encoding.Unicode.GetString(bc.barcode);
                        // Only the text before the first NUL is kept, so the characters A, B, NUL,
                        // C, D yield AB, whereas the BroadCast branch removes every NUL and would
                        // give ABCD.
                        barcode = barcode.Split(new char[1]{'\0'})[0];
                        barcode = barcode.Replace("&#x0;", "");
                        barcode = barcode.Replace("쳌", "");                        
                        // The PID is decoded here as UTF-16 text, not formatted as hex like the
                        // BroadCast PID.
                        string pid = Encoding.Unicode.GetString(bc.pid);
                        pid = pid.Split(new char[1] { '\0' })[0];
                        pid = pid.Replace("&#x0;", "");
                        pid = pid.Replace("쳌", "");
                        return string.IsNullOrEmpty(barcode) ? pid : barcode;
                    }
                }
                else
                {
                    // A local ScreenNode takes precedence over SearchObject, and its seq_id is
                    // shown when barcode is null or empty.
                    return string.IsNullOrEmpty(ScreenObj.Obj.barcode) ? ScreenObj.Obj.seq_id : ScreenObj.Obj.barcode;
                }
            }
            // Reached when ScreenObj is null and SearchObject is neither broadcast type, including
            // when it is null, giving the default object text.
            return base.ToString();
        }

    }
}
