/*
 * Builds the native data for one program node and its child areas through NetCommSecondGeneration
 * calls, and returns false when the background worker is cancelled or an exception is caught. A
 * first pass over the children checks whether the program holds only dynamic, JSON, border and
 * audio areas. If so, it inserts a full-screen background picture area ahead of them. The main
 * pass then turns each child into native area data by node type. Most areas go into programList;
 * dynamic and JSON areas go into dynamicProgramList. When PrivateVerify is set, each file sent is
 * hashed, logged to verifyFilePath and registered on PlayList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using UIA.Utils;
using System.Runtime.InteropServices;
using System.IO;
using Alrerel.Utils.Helper;

using LedshowYQ.Language;
using LedshowYQ.Utils;
using Alrerel.DynamicallyPre;
using LeshowSecondCommand;

using Alrerel.TextEdit;
using Alrerel.Xml;
using LedshowYQ.Model;
using Alrerel.DBUtils;

namespace LedshowYQ.ftp
{
    public partial class ProgramUploads2 : ITask
    {
        /// <summary>
        /// Converts pin into a native program handle returned through programList, created with
        /// programIndx and the program background colour. programList is assigned before the try
        /// block, so it already holds a handle when a cancellation or a caught exception makes the
        /// method return false; that handle may hold only some of the areas. Work before the try
        /// (folder creation, the first pass, the background insertion) is not covered by the catch
        /// below. pin is changed in place: empty ids get new values, link fields become 1, and
        /// several effects, speeds, paths and picture lists are rewritten in the model.
        /// </summary>
        private bool Analysis(ProgramInfoNode pin,string programIndx,out IntPtr programList)
        {
            // Stays empty for the whole method and is passed as the audio argument of every
            // add_broder call, whatever the area type.
            string broderAudioFile = "";
            // Set by the first AudioNode that is emitted, so later AudioNode children of the same
            // program are skipped even when background music is on.
            bool hasAudio = false;

            // Per-program working folder under the project FTP path, named after the program's
            // unique_identifier. Copies of border images are written here under new GUID names,
            // and the same folder is passed to ConvertFileToPic for the picture pages it produces.
            string broderTempPath = GobalData.ProjectPath + GobalData.projectFtpPath + pin.Obj.unique_identifier + @"\";
            if (!Directory.Exists(broderTempPath))
            {
                Directory.CreateDirectory(broderTempPath);
            }
            // Reset on every call and set to true only by the JSON branch, so after the method it
            // tells whether this program contained a JSON area.
            JsonDynamic = false; // 初始化

            //判断节目是否是动态区域的节目
            bool haveDynamicArea = false;
            // Lower bound, in the same units as stay_time, for the background picture inserted
            // below. When the dynamic areas add up to less than this, the background still stays
            // 10.
            int totalDuration = 10;
            // Running total of the time taken by the dynamic and JSON areas. It becomes the stay
            // time of the background picture when it exceeds totalDuration.
            int dynamicStayTime = 0;
            // haveDynamicArea ends true only when every child is a DynamicNode, JsonNode,
            // BroderNode or AudioNode. The first other child sets it false and ends the loop. With
            // no children the loop does not run and it stays false, so no background is inserted.
            foreach (var obj in pin.Children)
            {
                if (obj is DynamicNode)
                {
                    haveDynamicArea = true;
                    DynamicNode dnode = (DynamicNode)obj;
                    // In play mode 0 each dynamic area adds the program's play_second once. For
                    // example, two dynamic areas with play_second 15 give 30, whatever their units
                    // hold.
                    if(pin.Obj.play_mode==0)
                    {
                        dynamicStayTime += pin.Obj.play_second;
                    }
                    else
                    {
                        // In other play modes the area adds the stay_time of each of its units.
                        // Units of 5, 8 and 12 add 25.
                        foreach (var dunit in dnode.Obj.Items)
                        {
                            dynamicStayTime += dunit.stay_time;
                        }
                    }
                    continue;
                }
                else if(obj is JsonNode)
                {
                    // A JSON area counts like a dynamic one. In play mode 0 it adds play_second;
                    // otherwise it adds its own single stay_time, since it has no unit list.
                    haveDynamicArea = true;
                    JsonNode jnode = (JsonNode)obj;
                    if (pin.Obj.play_mode == 0)
                    {
                        dynamicStayTime += pin.Obj.play_second;
                    }
                    else
                    {
                        dynamicStayTime += jnode.Obj.stay_time;
                    }
                    continue;
                }
                else if (obj is BroderNode || obj is AudioNode)
                {
                    // Border and audio children keep the program counted as dynamic-only, but they
                    // add no time.
                    haveDynamicArea = true;
                    continue;
                }
                else{

                    // Any other area type means the program already has ordinary content. The flag
                    // is cleared and the rest of the children are not checked.
                    haveDynamicArea = false;
                    break;
                }
            }
            //插入一个全屏背景图片区域
            if (haveDynamicArea)
            {
                // Builds a full-screen picture area over the whole screen at position 0,0, with
                // z_order 0 and a single black image unit. It is meant to sit under the dynamic
                // areas. It goes through the same picture path as any other PictureNode in the
                // main loop.
                PictureNode fullPicNode = new PictureNode();
                // This first bg_transparency value is replaced a few lines below, so only that
                // later assignment decides what the area keeps.
                fullPicNode.Obj.bg_transparency = GobalData.pictureDefaultValueSettings.bg_transparency ? 0 : 1;
                fullPicNode.Obj.x = 0;
                fullPicNode.Obj.y = 0;
                fullPicNode.Obj.w = ScreenNode.Obj.w;
                fullPicNode.Obj.h = ScreenNode.Obj.h;
                fullPicNode.Obj.name = "";
                fullPicNode.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                // Final background transparency flag: 1 when the default picture setting
                // bg_transparency is true, otherwise 0.
                fullPicNode.Obj.bg_transparency = GobalData.pictureDefaultValueSettings.bg_transparency ? 1 : 0;
                fullPicNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                fullPicNode.Obj.window_type = (int)WindowTypeEnum.WINDOW_PIC;
                fullPicNode.Obj.z_order = 0;
                fullPicNode.Parent = pin;

                PictureUnitType pUnit = new PictureUnitType();
                pUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                // file is the name the unit gets on the device, under /share/ with a fresh id;
                // file_path is the local black image in the project image folder that is actually
                // read.
                pUnit.file = "/share/" + pUnit.unique_identifier + ".png";
                pUnit.file_path = GobalData.ProjectPath + "\\image\\black.png";
                pUnit.order = 0;
                // Takes the larger of the floor and the summed dynamic time. For example,
                // totalDuration 10 and dynamicStayTime 25 give 25, while a sum of 4 gives 10.
                pUnit.stay_time = (totalDuration > dynamicStayTime) ? totalDuration : dynamicStayTime;
                // The unit is given the DISPLAY_COUNT effect and speed 8, with a transparent unit
                // background.
                pUnit.display_effects = (int)PictureDisplayType.DISPLAY_COUNT;
                pUnit.display_speed = 8;
                pUnit.bg_transparency = 1;
                // The unit is linked both as a child node and as a model item, since the main loop
                // reads Children while the model serializes Items.
                PictureUnitNode unitNode = new PictureUnitNode(pUnit);
                unitNode.Parent = fullPicNode;

                fullPicNode.Children.Add(unitNode);
                fullPicNode.Obj.Items.Add(pUnit);
         
                // Inserting at index 0 in both Children and Obj.Items puts the background first,
                // so it is emitted before, and drawn under, the other areas. pin keeps the
                // inserted node. A later call on the same node sees this PictureNode first, the
                // check above becomes false, and no second background is added.
                pin.Children.Insert(0, fullPicNode);
                pin.Obj.Items.Insert(0, fullPicNode.Obj);
            }


           

            // Two program handles are made from the same index and colour. programList, returned
            // to the caller, receives ordinary areas. dynamicProgramList, a class field, receives
            // dynamic and JSON areas through add_dynamic.
            programList = NetCommSecondGeneration.create_program(programIndx, pin.Obj.bg_color);
            dynamicProgramList = NetCommSecondGeneration.create_program(programIndx, pin.Obj.bg_color);
            logger.InfoFormat("IP >{0:s}>> create_program ok", ScreenNode.Obj.ip);
         
            // Any exception from here to the end of the loop is logged and turns into a false
            // result. Cancellation checks inside the loop also return false from within the try.
            try
            {

                // pin.Parent must be a ScreenNode or this cast throws into the catch below. Some
                // branches read the protocol version and device type from this local, others from
                // the ScreenNode field; both are used as the same screen.
                ScreenNode screenNode = (ScreenNode)pin.Parent;
                foreach (var obj in pin.Children)
                {

                    // Horizontal offset handed to add_text_unit_img. It is recomputed for every
                    // unit and stays 0 for other kinds of area.
                    int maxX = 0;

                    //区域数据
                    if (obj is PictureNode)
                    {
                        PictureNode piNode = (PictureNode)obj;
                        PictureType piType = piNode.Obj;
                        var oldWindow = piType.window_type;
                        // A picture area with no units is skipped, unless it is a freeze window,
                        // which continues with an empty list. The skip happens before AreaCount is
                        // incremented, so skipped areas are not counted.
                        if(oldWindow!=(int)WindowTypeEnum.WINDOW_FREEZE && piType.Items.Count<=0)
                        {
                            continue;
                        }


                        // AreaCount is a class-level count of the areas emitted, kept across the
                        // whole upload.
                        AreaCount++;
                        // Both a picture part and a text part are created for every picture area.
                        // The window type decides which one receives units, and the final
                        // add_text/add_pic choice below decides which one is attached to the
                        // program.
                        IntPtr pic_node = NetCommSecondGeneration.create_pic();
                        IntPtr textPart = NetCommSecondGeneration.create_text();
                        logger.InfoFormat("IP >{0:s}>> create_pic ok", ScreenNode.Obj.ip);

                        // Stay 0 unless a matching border is found. The widths then come from the
                        // last unit of that border.
                        int broder_border_w = 0;
                        int broder_texture_w = 0;


                        //加边框
                        if (FormPublicMethod.OnConvertStringToBool(piType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {
                            // Looks for the first BroderNode in the program whose
                            // association_panel equals this area's unique_identifier. Each of its
                            // units goes into the border data, which is then added to programList
                            // with the area's full rectangle. If no BroderNode matches, the
                            // created border data is not added and the widths stay 0.
                            IntPtr ptr_broder_data = NetCommSecondGeneration.create_broder();
                            for (int i = 0; i < pin.Children.Count; i++)
                            {
                                if (pin.Children[i] is BroderNode)
                                {
                                    BroderNode boderNode = (BroderNode)pin.Children[i];
                                    if (boderNode.Obj.association_panel.Equals(piType.unique_identifier))
                                    {
                                        //读出单元插入 
                                        foreach (var subObj in boderNode.Obj.broder_unit)
                                        {
                                            // Each border image is copied under a new name into
                                            // the program folder, and the copy is what is sent.
                                            // File.Copy throws if the source is missing, which
                                            // ends the method through the catch below.
                                            string tempBoderFile = broderTempPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                            File.Copy(subObj.file_path, tempBoderFile);
                                            // Speeds 1 to 8 become effects 9 to 16; any other
                                            // speed is passed unchanged. For example,
                                            // display_speed 3 gives 11, while 0 or 12 pass through
                                            // as 0 or 12.
                                            int effect = subObj.display_speed;
                                            if (subObj.display_speed == 1)
                                            {
                                                effect = 9;
                                            }
                                            else if (subObj.display_speed == 2)
                                            {
                                                effect = 10;
                                            }
                                            else if (subObj.display_speed == 3)
                                            {
                                                effect = 11;
                                            }
                                            else if (subObj.display_speed == 4)
                                            {
                                                effect = 12;
                                            }
                                            else if (subObj.display_speed == 5)
                                            {
                                                effect = 13;
                                            }
                                            else if (subObj.display_speed == 6)
                                            {
                                                effect = 14;
                                            }
                                            else if (subObj.display_speed == 7)
                                            {
                                                effect = 15;
                                            }
                                            else if (subObj.display_speed == 8)
                                            {
                                                effect = 16;
                                            }
                                            NetCommSecondGeneration.add_broder_unit(ptr_broder_data, subObj.duration, subObj.border_w, subObj.texture_w,
                                                subObj.display_effects, effect, subObj.flicker_grade, tempBoderFile, subObj.flickerfile_path);
                                            // Overwritten on every unit, so with several border
                                            // units the last unit's border_w and texture_w decide
                                            // how far the area is inset.
                                            broder_border_w = subObj.border_w;
                                            broder_texture_w = subObj.texture_w;
                                        }

                                        // The border takes the area's full rectangle, and the area
                                        // content is later placed inside it, inset by border_w on
                                        // each side.
                                        NetCommSecondGeneration.add_broder(programList, ptr_broder_data, piType.x, piType.y, piType.w, piType.h, boderNode.Obj.transparency,broderAudioFile);
                                    
                                        // Only the first matching border is used; any further
                                        // BroderNode for the same area is ignored.
                                        break;
                                    }
                                }

                            }

                        }


                      

                        //读出单元插入
                        List<PictureUnitType> removeUnits = UtiltsHelper.ConvertFileToPic(broderTempPath, piType, screenNode.Obj.potocol_version, piType.w - broder_border_w - broder_border_w, piType.h - broder_border_w - broder_border_w, false);

                        // ConvertFileToPic renders the area's items into picture pages. It is
                        // given the inner size: for a 128x64 area with border_w 4, that is 120x56.
                        // A null result skips the area, but AreaCount and any border added above
                        // stay in place.
                        if (removeUnits == null)
                        {
                            logger.InfoFormat("Execute >> ConvertFileToPic>{0:s} >> OR Weather is null", "false");
                            continue;
                        }
                       
                        // The converted pages replace the model's items, so every branch below,
                        // and later code reading piType.Items, works with the converted units and
                        // their file paths.
                        piType.Items.Clear();
                        foreach(var unit in removeUnits)
                        {
                            piType.Items.Add(unit);
                        }

                        // Count windows with these left-moving effects add their pages in reverse,
                        // last page first. The effect is read from the first converted unit. An
                        // empty list throws here, and the catch then ends the method with false.
                        if (piType.window_type == (int)WindowTypeEnum.WINDOW_COUNT && (removeUnits[0].display_effects == (int)PictureBroadEffectType.BROAD_LEFT
                            || removeUnits[0].display_effects == (int)PictureDisplayType.DISPLAY_LEFT_TIGHT
                            || removeUnits[0].display_effects == (int)PictureDisplayType.HORIZONTAL_SHIFT))
                        {
                            //倒着插入
                            for (int j = piType.Items.Count - 1; j >= 0; j--)
                            {

                                PictureUnitType pInfoXml = piType.Items[j];

                                maxX = 0;
                                // maxX is the gap between the area width and the unit's move
                                // width, used only when move_w is set and differs. Width 128 with
                                // move_w 96 gives 32; move_w 0 or 128 gives 0; move_w 200 in a
                                // 64-wide area gives -136.
                                if (piType.w != pInfoXml.move_w && pInfoXml.move_w != 0)
                                {
                                    maxX = (piType.w - pInfoXml.move_w);
                                }
                               

                                // Units without an id get a new one in the model, so repeated
                                // uploads keep a stable id after the first.
                                if (string.IsNullOrEmpty(pInfoXml.unique_identifier))
                                {
                                    pInfoXml.unique_identifier = GlobalHelper.OnCreateGuid();
                                }

                                int effectIndex = pInfoXml.display_effects;
                                int stayTime = pInfoXml.stay_time;


                                //循环集合插入
                                if (PrivateVerify)
                                {
                                    // When PrivateVerify is set, each page file is hashed and
                                    // signed before it is added. A signature line goes to
                                    // verifyFilePath and a TLS record keyed by the MD5 is added to
                                    // the PlayList field. fileSize is filled but not otherwise
                                    // read.
                                    long fileSize = 0;
                                    string md5Check = FormPublicMethod.OnGetMD5HashFromFile(pInfoXml.file_path, out fileSize);
                                    int low = 0;
                                    int high = 0;
                                    string verifyNumber = "";
                                    // OnVerifyFileData fills high, low and verifyNumber for the
                                    // file with the private key file and password; a result of 0
                                    // is taken as success.
                                    int result = UtiltsHelper.OnVerifyFileData(pInfoXml.file_path, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                    if (result == 0)
                                    {
                                        // Verify line format: PrivateKey, the literal sha1, then
                                        // share/ followed by the MD5 and the file's extension,
                                        // then low, high and verifyNumber, all comma-separated.
                                        string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(pInfoXml.file_path) + "," + low + "," + high + "," + verifyNumber };
                                        FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                    }
                                    // The TLS record is built and registered whatever
                                    // OnVerifyFileData returned. On a non-zero result it carries
                                    // the low, high and verifyNumber values the call left behind.
                                    var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                    var size = Marshal.SizeOf(typeof(TLSInfo));
                                    var pTls = Marshal.AllocHGlobal(size);
                                    Marshal.StructureToPtr(tls, pTls, false);

                                    NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                }

                                // Count-window pages go to the picture part with their own effect
                                // and speed; maxX is not passed on this path.
                                NetCommSecondGeneration.add_pic_unit(pic_node, stayTime, effectIndex,
                                    pInfoXml.display_speed, pInfoXml.file_path);

                            }
                        }
                        else if (piType.window_type == (int)WindowTypeEnum.WINDOW_STUDY && (removeUnits[0].display_effects == (int)PictureDisplayType.DISPLAY_LOOP_LEFT
                            || removeUnits[0].display_effects == (int)PictureDisplayType.DISPLAY_SUB_PAGE_LEFT))
                        {
                            //倒着插入
                            for (int j = piType.Items.Count - 1; j >= 0; j--)
                            {

                                // Study windows with loop-left or sub-page-left effects also add
                                // their pages in reverse order to the picture part, with the same
                                // per-unit id and verification steps as the count branch.
                                PictureUnitType pInfoXml = piType.Items[j];

                                maxX = 0;
                                if (piType.w != pInfoXml.move_w&& pInfoXml.move_w!=0)
                                {
                                    maxX = (piType.w - pInfoXml.move_w);
                                }
                               

                                if (string.IsNullOrEmpty(pInfoXml.unique_identifier))
                                {
                                    pInfoXml.unique_identifier = GlobalHelper.OnCreateGuid();
                                }

                                int effectIndex = pInfoXml.display_effects;
                                int stayTime = pInfoXml.stay_time;


                                //循环集合插入
                                if (PrivateVerify)
                                {
                                    long fileSize = 0;
                                    string md5Check = FormPublicMethod.OnGetMD5HashFromFile(pInfoXml.file_path, out fileSize);
                                    int low = 0;
                                    int high = 0;
                                    string verifyNumber = "";
                                    int result = UtiltsHelper.OnVerifyFileData(pInfoXml.file_path, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                    if (result == 0)
                                    {
                                        string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(pInfoXml.file_path) + "," + low + "," + high + "," + verifyNumber };
                                        FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                    }
                                    var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                    var size = Marshal.SizeOf(typeof(TLSInfo));
                                    var pTls = Marshal.AllocHGlobal(size);
                                    Marshal.StructureToPtr(tls, pTls, false);

                                    NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                }

                                NetCommSecondGeneration.add_pic_unit(pic_node, stayTime, effectIndex,
                                    pInfoXml.display_speed, pInfoXml.file_path);

                            }
                            // Puts back the window type read on entry. This branch does not change
                            // it, so the model keeps its value either way.
                            piType.window_type = oldWindow;
                        }
                        else if (piType.window_type == (int)WindowTypeEnum.WINDOW_PIC && (removeUnits[0].display_effects == (int)PictureDisplayType.BROAD_DOWN
                            || removeUnits[0].display_effects == (int)PictureDisplayType.VERTICAL_SHIFT))
                        {
                            // Picture windows that move down or shift vertically send their pages
                            // as text-image units with maxX. A non-zero stay time on the first
                            // page selects reverse order; a first page with stay time 0 keeps list
                            // order.
                            if (removeUnits[0].stay_time != 0)
                            {
                                for (int j = piType.Items.Count - 1; j >= 0; j--)
                                {
                                    PictureUnitType pInfoXml = piType.Items[j];

                                    maxX = 0;
                                    if (piType.w != pInfoXml.move_w && pInfoXml.move_w != 0)
                                    {
                                        maxX = (piType.w - pInfoXml.move_w);
                                    }

                                    if (string.IsNullOrEmpty(pInfoXml.unique_identifier))
                                    {
                                        pInfoXml.unique_identifier = GlobalHelper.OnCreateGuid();
                                    }

                                    int effectIndex = pInfoXml.display_effects;
                                    int stayTime = pInfoXml.stay_time;


                                    //循环集合插入
                                    if (PrivateVerify)
                                    {
                                        long fileSize = 0;
                                        string md5Check = FormPublicMethod.OnGetMD5HashFromFile(pInfoXml.file_path, out fileSize);
                                        int low = 0;
                                        int high = 0;
                                        string verifyNumber = "";
                                        int result = UtiltsHelper.OnVerifyFileData(pInfoXml.file_path, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                        if (result == 0)
                                        {
                                            string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(pInfoXml.file_path) + "," + low + "," + high + "," + verifyNumber };
                                            FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                        }
                                        var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                        var size = Marshal.SizeOf(typeof(TLSInfo));
                                        var pTls = Marshal.AllocHGlobal(size);
                                        Marshal.StructureToPtr(tls, pTls, false);

                                        NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                    }

                                    // Reverse-order pages keep their own stay_time here. Unlike
                                    // the forward path below, no file_type check is made.
                                    NetCommSecondGeneration.add_text_unit_img(textPart, stayTime, pInfoXml.display_speed,
                                        maxX, pInfoXml.file_path);


                                }
                            }
                            else
                            {
                                // Forward order, used when the first page has stay time 0.
                                foreach (var pInfoXml in piType.Items)
                                {

                                    maxX = 0;
                                    if (piType.w != pInfoXml.move_w && pInfoXml.move_w != 0)
                                    {
                                        maxX = (piType.w - pInfoXml.move_w);
                                    }

                                    if (string.IsNullOrEmpty(pInfoXml.unique_identifier))
                                    {
                                        pInfoXml.unique_identifier = GlobalHelper.OnCreateGuid();
                                    }

                                    int stayTime = pInfoXml.stay_time;
                                    // Units of file_type 1 get stay time 0 unless the screen
                                    // speaks protocol version two; that check uses the screen from
                                    // pin.Parent.
                                    if (pInfoXml.file_type == 1 && screenNode.Obj.potocol_version != (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                                    {
                                        stayTime = 0;
                                    }
                                    //循环集合插入
                                    if (PrivateVerify)
                                    {
                                        long fileSize = 0;
                                        string md5Check = FormPublicMethod.OnGetMD5HashFromFile(pInfoXml.file_path, out fileSize);
                                        int low = 0;
                                        int high = 0;
                                        string verifyNumber = "";
                                        int result = UtiltsHelper.OnVerifyFileData(pInfoXml.file_path, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                        if (result == 0)
                                        {
                                            string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(pInfoXml.file_path) + "," + low + "," + high + "," + verifyNumber };
                                            FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                        }
                                        var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                        var size = Marshal.SizeOf(typeof(TLSInfo));
                                        var pTls = Marshal.AllocHGlobal(size);
                                        Marshal.StructureToPtr(tls, pTls, false);

                                        NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                    }

                                    NetCommSecondGeneration.add_text_unit_img(textPart, stayTime, pInfoXml.display_speed,
                                        maxX, pInfoXml.file_path);



                                }
                            }
                            // Puts back the window type read on entry, leaving the model's
                            // window_type unchanged after this branch.
                            piType.window_type = oldWindow;
                        }
                        else if (piType.window_type == (int)WindowTypeEnum.WINDOW_COLORFUL)
                        {
                            // While colorful pages are added, the model shows WINDOW_COLORFUL_PIC.
                            // The entry type is put back after the loop, so the change is only
                            // visible during it.
                            oldWindow = piType.window_type;
                            piType.window_type = (int)WindowTypeEnum.WINDOW_COLORFUL_PIC;

                            foreach (var pInfoXml in piType.Items)
                            {

                                maxX = 0;
                                if (piType.w != pInfoXml.move_w && pInfoXml.move_w != 0)
                                {
                                    maxX = (piType.w - pInfoXml.move_w);
                                }

                                if (string.IsNullOrEmpty(pInfoXml.unique_identifier))
                                {
                                    pInfoXml.unique_identifier = GlobalHelper.OnCreateGuid();
                                }

                                int stayTime = pInfoXml.stay_time;
                                if (pInfoXml.file_type == 1 && screenNode.Obj.potocol_version != (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                                {
                                    stayTime = 0;
                                }
                                //循环集合插入
                                if (PrivateVerify)
                                {
                                    long fileSize = 0;
                                    string md5Check = FormPublicMethod.OnGetMD5HashFromFile(pInfoXml.file_path, out fileSize);
                                    int low = 0;
                                    int high = 0;
                                    string verifyNumber = "";
                                    int result = UtiltsHelper.OnVerifyFileData(pInfoXml.file_path, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                    if (result == 0)
                                    {
                                        string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(pInfoXml.file_path) + "," + low + "," + high + "," + verifyNumber };
                                        FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                    }
                                    var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                    var size = Marshal.SizeOf(typeof(TLSInfo));
                                    var pTls = Marshal.AllocHGlobal(size);
                                    Marshal.StructureToPtr(tls, pTls, false);

                                    NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                }

                                // Colorful pages go to the picture part through
                                // add_colorful_picunit. The effect, speed and stay time are taken
                                // per unit, with the same file_type 1 rule for older protocols.
                                NetCommSecondGeneration.add_colorful_picunit(pic_node, pInfoXml.file_path, pInfoXml.display_effects, pInfoXml.display_speed, stayTime);



                            }

                            // The model leaves this branch with the window type it had on entry.
                            piType.window_type = oldWindow;
                        }
                        else if (piType.window_type == (int)WindowTypeEnum.WINDOW_FREEZE)
                        {
                            // Freeze windows send every page as a text-image unit with maxX, in
                            // list order. An empty item list is allowed here and adds nothing.
                            foreach (var pInfoXml in piType.Items)
                            {

                                maxX = 0;
                                if (piType.w != pInfoXml.move_w && pInfoXml.move_w != 0)
                                {
                                    maxX = (piType.w - pInfoXml.move_w);
                                }

                                if (string.IsNullOrEmpty(pInfoXml.unique_identifier))
                                {
                                    pInfoXml.unique_identifier = GlobalHelper.OnCreateGuid();
                                }

                                int effectIndex = pInfoXml.display_effects;
                                int stayTime = pInfoXml.stay_time;
                                if (pInfoXml.file_type == 1 && screenNode.Obj.potocol_version != (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                                {
                                    stayTime = 0;
                                }



                                //循环集合插入
                                if (PrivateVerify)
                                {
                                    long fileSize = 0;
                                    string md5Check = FormPublicMethod.OnGetMD5HashFromFile(pInfoXml.file_path, out fileSize);
                                    int low = 0;
                                    int high = 0;
                                    string verifyNumber = "";
                                    int result = UtiltsHelper.OnVerifyFileData(pInfoXml.file_path, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                    if (result == 0)
                                    {
                                        string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(pInfoXml.file_path) + "," + low + "," + high + "," + verifyNumber };
                                        FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                    }
                                    var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                    var size = Marshal.SizeOf(typeof(TLSInfo));
                                    var pTls = Marshal.AllocHGlobal(size);
                                    Marshal.StructureToPtr(tls, pTls, false);

                                    NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                }

                                // The same zeroed stay time for file_type 1 on protocols other
                                // than version two applies before the unit is added.
                                NetCommSecondGeneration.add_text_unit_img(textPart, stayTime, pInfoXml.display_speed,
                                    maxX, pInfoXml.file_path);





                            }
                            // Puts back the entry window type; this branch does not change it.
                            piType.window_type = oldWindow;
                        }
                        else
                        {
                            // All remaining picture windows: list order, with the same id,
                            // stay-time and verification handling as the branches above.
                            foreach (var pInfoXml in piType.Items)
                            {

                                maxX = 0;
                                if (piType.w != pInfoXml.move_w && pInfoXml.move_w != 0)
                                {
                                    maxX = (piType.w - pInfoXml.move_w);
                                }

                                if (string.IsNullOrEmpty(pInfoXml.unique_identifier))
                                {
                                    pInfoXml.unique_identifier = GlobalHelper.OnCreateGuid();
                                }

                                int effectIndex = pInfoXml.display_effects;
                                int stayTime = pInfoXml.stay_time;
                                if (pInfoXml.file_type == 1 && screenNode.Obj.potocol_version != (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                                {
                                    stayTime = 0;
                                }


                                //循环集合插入
                                if (PrivateVerify)
                                {
                                    long fileSize = 0;
                                    string md5Check = FormPublicMethod.OnGetMD5HashFromFile(pInfoXml.file_path, out fileSize);
                                    int low = 0;
                                    int high = 0;
                                    string verifyNumber = "";
                                    int result = UtiltsHelper.OnVerifyFileData(pInfoXml.file_path, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                    if (result == 0)
                                    {
                                        string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(pInfoXml.file_path) + "," + low + "," + high + "," + verifyNumber };
                                        FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                    }
                                    var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                    var size = Marshal.SizeOf(typeof(TLSInfo));
                                    var pTls = Marshal.AllocHGlobal(size);
                                    Marshal.StructureToPtr(tls, pTls, false);

                                    NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                }

                                // A text area (its .txs pages keep window type 3) is placed
                                // with its text part below, so its pages go there.
                                if (oldWindow == (int)WindowTypeEnum.WINDOW_TEXT)
                                {
                                    NetCommSecondGeneration.add_text_unit_img(textPart, stayTime, pInfoXml.display_speed, maxX, pInfoXml.file_path);
                                    continue;
                                }
                                // Non-text windows add the page to the picture part with its
                                // effect and speed.
                                NetCommSecondGeneration.add_pic_unit(pic_node, stayTime, effectIndex,
                                    pInfoXml.display_speed, pInfoXml.file_path);


                            }
                        }
                       

                        // With a border on a protocol version two screen, the area is placed
                        // inside the border. It is inset by border_w on every side: x 10, y 0, w
                        // 128, h 32 with border_w 2 gives 12, 2, 124, 28.
                        if (FormPublicMethod.OnConvertStringToBool(piType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {
                            // Uses oldWindow, the type on entry, so a text area is placed as text
                            // with the pages its text items gave (window type 100) in the text
                            // part. The text display type comes from Items[0], so this needs at
                            // least one converted unit.
                            if (oldWindow== (int)WindowTypeEnum.WINDOW_TEXT)
                            {
                                int displayType=piType.Items[0].display_effects;
                                NetCommSecondGeneration.add_text(programList, textPart, piType.x + broder_border_w, piType.y + broder_border_w, piType.w - broder_border_w - broder_border_w, piType.h - broder_border_w - broder_border_w, piType.transparency, displayType,0);
                            }
                            else
                            {
                                NetCommSecondGeneration.add_pic(programList, pic_node, piType.x + broder_border_w, piType.y + broder_border_w, piType.w - broder_border_w - broder_border_w, piType.h - broder_border_w - broder_border_w, piType.transparency);
                            }
                      
                        }
                        else
                        {
                            if (oldWindow == (int)WindowTypeEnum.WINDOW_TEXT)
                            {
                                // Without a border the text area uses its own rectangle. Here too
                                // the text display type is read from the first converted unit.
                                int displayType = piType.Items[0].display_effects;
                                NetCommSecondGeneration.add_text(programList, textPart, piType.x, piType.y, piType.w, piType.h, piType.transparency, displayType,0);
                            }
                            else
                            {
                                // Picture areas are attached through the picture part at the
                                // area's own rectangle.
                                NetCommSecondGeneration.add_pic(programList, pic_node, piType.x, piType.y, piType.w, piType.h, piType.transparency);
                            }
                       

                        }



                    }
                    //区域数据
                    else if (obj is WeatherNode)
                    {
                        WeatherNode wNode = (WeatherNode)obj;
                        WeatherType wxType = wNode.Obj;
                        int oldWindow = wxType.window_type;
                        AreaCount++;
                        // Weather areas always count toward AreaCount and get a native weather
                        // part. The part is filled entirely by the add_weather call at the end of
                        // this branch.
                        IntPtr weatherPart = NetCommSecondGeneration.create_weather();

                        int broder_border_w = 0;
                        int broder_texture_w = 0;
                        //加边框
                        if (FormPublicMethod.OnConvertStringToBool(wxType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {
                            // Same border lookup as for pictures: only the first BroderNode whose
                            // association_panel matches the weather area's id is used. Each unit
                            // image is copied into the program folder before it is added.
                            IntPtr ptr_broder_data = NetCommSecondGeneration.create_broder();
                            for (int i = 0; i < pin.Children.Count; i++)
                            {
                                if (pin.Children[i] is BroderNode)
                                {
                                    BroderNode boderNode = (BroderNode)pin.Children[i];
                                    if (boderNode.Obj.association_panel.Equals(wxType.unique_identifier))
                                    {
                                        //读出单元插入 
                                        foreach (var subObj in boderNode.Obj.broder_unit)
                                        {
                                            string tempBoderFile = broderTempPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                            File.Copy(subObj.file_path, tempBoderFile);
                                            // Border speeds 1 to 8 are sent as effects 9 to 16;
                                            // any other value passes through. For example, speed 8
                                            // gives 16.
                                            int effect = subObj.display_speed;
                                            if (subObj.display_speed == 1)
                                            {
                                                effect = 9;
                                            }
                                            else if (subObj.display_speed == 2)
                                            {
                                                effect = 10;
                                            }
                                            else if (subObj.display_speed == 3)
                                            {
                                                effect = 11;
                                            }
                                            else if (subObj.display_speed == 4)
                                            {
                                                effect = 12;
                                            }
                                            else if (subObj.display_speed == 5)
                                            {
                                                effect = 13;
                                            }
                                            else if (subObj.display_speed == 6)
                                            {
                                                effect = 14;
                                            }
                                            else if (subObj.display_speed == 7)
                                            {
                                                effect = 15;
                                            }
                                            else if (subObj.display_speed == 8)
                                            {
                                                effect = 16;
                                            }
                                            NetCommSecondGeneration.add_broder_unit(ptr_broder_data, subObj.duration, subObj.border_w, subObj.texture_w,
                                                subObj.display_effects, effect, subObj.flicker_grade, tempBoderFile, subObj.flickerfile_path);
                                            // The last border unit's widths decide how far the
                                            // weather content is inset below.
                                            broder_border_w = subObj.border_w;
                                            broder_texture_w = subObj.texture_w;
                                        }


                                        // The border covers the weather area's full rectangle; the
                                        // content is inset afterwards.
                                        NetCommSecondGeneration.add_broder(programList, ptr_broder_data, wxType.x, wxType.y, wxType.w, wxType.h, boderNode.Obj.transparency,broderAudioFile);

                                        break;
                                    }
                                }

                            }

                        }



                        // Chooses the language code sent with the weather request from the
                        // application's UI language. English is the starting value.
                        string language = "en";
                        bool isChinaCity = false;
                        if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese)
                        {
                            // For both Chinese UI languages, isChinaCity is false and the code is
                            // zh-Hans or zh-Hant.
                            isChinaCity = false;
                            language = "zh-Hans";
                        }
                        else if (GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese)
                        {
                            isChinaCity = false;
                            language = "zh-Hant";
                        }
                        else
                        {
                            // Every other UI language sets isChinaCity to true and takes the
                            // language code from the enum's description. If the cached weather for
                            // this area in that language has no WeatherInfo, English is used
                            // instead.
                            isChinaCity = true;
                            language = testread.GetDescription(GobalData.languageTypeEnum);
                            WeatherAirInfo chineseCityInfo = GobalData.weatherThread.GetCityWeather(wxType.area_id, language);

                            if(chineseCityInfo.WeatherInfo==null)
                            {
                                language = "en";
                            }

                        }
                        // display_style is stored as text; a non-numeric value throws and ends the
                        // method through the catch. Values 0 to 5 choose new-style layouts, and
                        // anything else falls back to the top layout.
                        int display_style = int.Parse(wxType.display_style);
                        if (display_style == 0)
                        {
                            // Style 0 picks the week variant of the top layout when isChinaCity is
                            // true, and the plain top layout otherwise.
                            display_style = isChinaCity ? (int)WeatherStyleEnum.WEATHER_NEW_STYLE_TOP_CN_WEEK : (int)WeatherStyleEnum.WEATHER_NEW_STYLE_TOP;
                        }
                        else if (display_style == 1)
                        {
                            display_style = (int)WeatherStyleEnum.WEATHER_NEW_STYLE_BOTTOM;
                        }
                        else if (display_style == 2)
                        {
                            display_style = (int)WeatherStyleEnum.WEATHER_NEW_STYLE_RIGHT_WITHOUT_WEEK;
                        }
                        else if (display_style == 3)
                        {
                            display_style = (int)WeatherStyleEnum.WEATHER_NEW_STYLE_RIGHT;
                        }
                        else if (display_style == 4)
                        {
                            display_style = (int)WeatherStyleEnum.WEATHER_NEW_STYLE_RIGHT_VERTICAL;
                        }
                        else if (display_style == 5)
                        {
                            // Style 5 picks the week variant of the right vertical layout when
                            // isChinaCity is true, and the no-week variant otherwise.
                            display_style = isChinaCity ? (int)WeatherStyleEnum.WEATHER_NEW_STYLE_RIGHT_VERTICAL_CN_WEEK : (int)WeatherStyleEnum.WEATHER_NEW_STYLE_RIGHT_VERTICAL_NO_WEEK;
                        }
                        else
                        {
                            display_style = (int)WeatherStyleEnum.WEATHER_NEW_STYLE_TOP;
                        }
                        // Despite its name, this value is an index of the icon height: 16 gives 0,
                        // 24 gives 1, 32 gives 2, 48 gives 3 and 64 gives 4. Any other height,
                        // such as 20, keeps 1. The model's own temperature_unit is passed as a
                        // separate argument.
                        int temperature_unit = 1;
                        if (wxType.icon_h == 16)
                        {
                            temperature_unit = 0;
                        }
                        else if (wxType.icon_h == 24)
                        {
                            temperature_unit = 1;
                        }
                        else if (wxType.icon_h == 32)
                        {
                            temperature_unit = 2;
                        }
                        else if (wxType.icon_h == 48)
                        {
                            temperature_unit = 3;
                        }
                        else if (wxType.icon_h == 64)
                        {
                            temperature_unit = 4;
                        }

                        //老的天气数据
                        int displayEffect = wxType.display_effects;                    
                        // displayEffect and stayTime start from the model. The two blocks below
                        // may replace them before add_weather.
                        int stayTime = wxType.stay_time;
                        // For the simple-from and text-loop effect ranges, speeds 1 to 4 are
                        // written back into the model as the first value of each speed group.
                        // Because the model keeps the new value, a later pass reads the rewritten
                        // speed rather than 1 to 4.
                        if ((wxType.display_effects >= (int)WeatherDisplayType.WEATHER_SIMPLE_FROM_LEFT 
                            && wxType.display_effects <= (int)WeatherDisplayType.WEATHER_SIMPLE_FROM_BOTTOM)
                            ||(wxType.display_effects >= (int)WeatherDisplayType.WEATHER_TEXT_LOOP_LEFT
                            && wxType.display_effects <= (int)WeatherDisplayType.WEATHER_TEXT_LOOP_BOTTOM)
                            )
                        {
                            if (wxType.display_speed == 1)
                            {
                                wxType.display_speed = (int)Speed1Enum.SPEED_1_1;
                            }
                            else if (wxType.display_speed == 2)
                            {
                                wxType.display_speed = (int)Speed2Enum.SPEED_2_1;
                            }
                            else if (wxType.display_speed == 3)
                            {
                                wxType.display_speed = (int)Speed3Enum.SPEED_3_1;
                            }
                            else if (wxType.display_speed == 4)
                            {
                                wxType.display_speed = (int)Speed4Enum.SPEED_4_1;
                            }
                        }
                        else if(wxType.display_effects == (int)WeatherDisplayType.WEATHER_CN_RIGHT_VERTICAL_NO_WEEK)
                        {
                            // The right vertical no-week effect caps the speed at 15 and is sent
                            // as the colorful up-fill effect; a stored speed of 20 is written back
                            // as 15.
                            if (wxType.display_speed > 15)
                            {
                                wxType.display_speed = 15;
                            }
                            displayEffect = (int)WeatherNewDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;                           
                        }
                        else if (wxType.display_effects == (int)WeatherDisplayType.WEATHER_CN_LEFT_TILT_LOOP)
                        {
                            displayEffect = (int)WeatherNewDisplayType.EFFECT_LEFT_LOOP;
                        }
                        else if (wxType.display_effects == (int)WeatherDisplayType.WEATHER_CN_RIGHT_TILT_LOOP)
                        {
                            displayEffect = (int)WeatherNewDisplayType.EFFECT_RIGHT_LOOP;
                        }
                        else if (wxType.display_effects == (int)WeatherDisplayType.WEATHER_AUTO_CHANGE)
                        {
                            // Auto change forces speed 16 into the model.
                            wxType.display_speed = 16;
                            
                        }
                        else
                        {
                            wxType.display_speed = wxType.display_speed;
                        }


                        // Each simple-from and text-loop effect is sent as a shift or broad effect
                        // with stay time 0. From right and loop left become HORIZONTAL_SHIFT; from
                        // left and loop right become BROAD_LEFT; from top and loop bottom become
                        // VERTICAL_SHIFT; from bottom and loop top become BROAD_DOWN.
                        if (wxType.display_effects == (int)WeatherDisplayType.WEATHER_SIMPLE_FROM_RIGHT
                            || wxType.display_effects == (int)WeatherDisplayType.WEATHER_TEXT_LOOP_LEFT)
                        {
                            displayEffect = (int)WeatherNewDisplayType.HORIZONTAL_SHIFT;
                            stayTime = 0;
                        }
                        else if (wxType.display_effects == (int)WeatherDisplayType.WEATHER_SIMPLE_FROM_LEFT
                            || wxType.display_effects == (int)WeatherDisplayType.WEATHER_TEXT_LOOP_RIGHT)
                        {
                            displayEffect = (int)WeatherNewDisplayType.BROAD_LEFT;
                            stayTime = 0;
                        }
                        else if (wxType.display_effects == (int)WeatherDisplayType.WEATHER_SIMPLE_FROM_TOP
                            || wxType.display_effects == (int)WeatherDisplayType.WEATHER_TEXT_LOOP_BOTTOM)
                        {
                            displayEffect = (int)WeatherNewDisplayType.VERTICAL_SHIFT;
                            stayTime = 0;
                        }
                        else if (wxType.display_effects == (int)WeatherDisplayType.WEATHER_SIMPLE_FROM_BOTTOM
                            || wxType.display_effects == (int)WeatherDisplayType.WEATHER_TEXT_LOOP_TOP)
                        {
                            displayEffect = (int)WeatherNewDisplayType.BROAD_DOWN;
                            stayTime = 0;
                        }



                        // The stored colour uses a 0x prefix and is rewritten with # so
                        // ColorTranslator can read it. An eight-digit value is read alpha first.
                        string fontColor = wxType.font_color.Replace("0x", "#");
                        var outColor = System.Drawing.ColorTranslator.FromHtml(fontColor);
                        // Reorders the colour as #RRGGBBAA for the device. For example, 0xFF00FF00
                        // is read as A=FF, R=00, G=FF, B=00 and sent as #00FF00FF.
                        fontColor = String.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", outColor.R, outColor.G, outColor.B, outColor.A);


                        if (FormPublicMethod.OnConvertStringToBool(wxType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {
                            // With a border, the weather content is inset by border_w on each
                            // side. The font size is sent twice, doubled and plain, and the city
                            // alias replaces the area name when it is set. display_mode must be
                            // numeric or int.Parse throws.
                            NetCommSecondGeneration.add_weather(programList, weatherPart, wxType.x + broder_border_w, wxType.y + broder_border_w, wxType.w - broder_border_w - broder_border_w,
                         wxType.h - broder_border_w - broder_border_w, wxType.transparency, stayTime, displayEffect,
                         wxType.display_speed, GobalData.AddressSite, wxType.area_id, language, wxType.font, fontColor, wxType.font_size * 2,
                          wxType.font_size, string.IsNullOrEmpty(wxType.city_alias) ? wxType.area : wxType.city_alias, display_style,
                          int.Parse(wxType.display_mode), temperature_unit,
                          wxType.temperature_unit, wxType.city_enable, wxType.icon_enable,
                          wxType.weather_enable, wxType.temperature_enable, wxType.wind_direction_enable,
                          wxType.weather_quality_enable, wxType.dressing_index_enable, wxType.alignment_h);
                        }
                        else
                        {
                            // Without a border, or on other protocols, the weather uses the area's
                            // own rectangle with the same arguments.
                            NetCommSecondGeneration.add_weather(programList, weatherPart, wxType.x , wxType.y, wxType.w ,
                        wxType.h , wxType.transparency, stayTime, displayEffect,
                        wxType.display_speed, GobalData.AddressSite, wxType.area_id, language, wxType.font, fontColor, wxType.font_size * 2,
                         wxType.font_size, string.IsNullOrEmpty(wxType.city_alias) ? wxType.area : wxType.city_alias, display_style,
                         int.Parse(wxType.display_mode), temperature_unit,
                         wxType.temperature_unit, wxType.city_enable, wxType.icon_enable,
                         wxType.weather_enable, wxType.temperature_enable, wxType.wind_direction_enable,
                         wxType.weather_quality_enable, wxType.dressing_index_enable, wxType.alignment_h);
                        }
                      


                    }
                    //区域数据
                    else if (obj is VideoNode)
                    {
                        VideoNode viNode = (VideoNode)obj;
                        VideoType viType = viNode.Obj;

                        // An empty video id is filled before the clone lookup below, which matches
                        // other videos against this id.
                        if (string.IsNullOrEmpty(viType.unique_identifier))
                        {
                            viType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        // Counted before the COMBINE skip below, so combined videos that add
                        // nothing still count as areas.
                        AreaCount++;

                        // Video-and-image areas are written back into the model as loop videos
                        // before sending.
                        if (viType.video_type == (int)VideoTypeEnum.VIDEO_AND_IMAGE)
                        {
                            viType.video_type = (int)VideoTypeEnum.VIDEO_LOOP;
                        }

                        // Collects the rectangles of the combined copies of this video as x:y:w:h
                        // entries, each followed by a comma.
                        string tempCombineSize = "";

                        // A DONE_CLONE video gathers every COMBINE video whose id, before the
                        // first +, equals its own id. Copies abc+1 at 0,0,64,32 and abc+2 at
                        // 64,0,64,32 of video abc give 0:0:64:32,64:0:64:32, with a trailing
                        // comma.
                        if (viType.clone_mode == (int)VideoCloneModeEnum.DONE_CLONE)
                        {
                            for (int i = 0; i < pin.Children.Count; i++)
                            {
                                if (pin.Children[i] is VideoNode)
                                {
                                    VideoNode tempVideo = (VideoNode)pin.Children[i];
                                    if (tempVideo.Obj.clone_mode == (int)VideoCloneModeEnum.COMBINE)
                                    {
                                        string[] dataary = tempVideo.Obj.unique_identifier.Split(new char[] { '+' });
                                        if (dataary[0].Equals(viType.unique_identifier))
                                        {
                                            tempCombineSize += tempVideo.Obj.x + ":" + tempVideo.Obj.y + ":" + tempVideo.Obj.w + ":" + tempVideo.Obj.h + ",";
                                        }
                                    }
                                }
                            }
                        }
                        else if (viType.clone_mode == (int)VideoCloneModeEnum.COMBINE)
                        {
                            // A COMBINE video emits nothing of its own; it reaches the device only
                            // as a rectangle in its source video's combine list.
                            continue;
                        }


                        // The video part receives the units, and add_video later places it.
                        IntPtr pVideo = NetCommSecondGeneration.create_video();

                        if (viType.video_type == (int)VideoTypeEnum.VIDEO_SINGLE)
                        {
                            // A single video sends only the first unit, with an empty path and no
                            // file check or verification. A unit list with no items throws here,
                            // and the method returns false.
                            NetCommSecondGeneration.add_video_unit(pVideo, viType.video_unit[0].volume, viType.video_unit[0].scale_mode,
                        viType.video_unit[0].source, viType.video_unit[0].play_time, "",
                        string.IsNullOrEmpty(viNode.CropType) ? "" : viNode.CropType);
                        }
                        else
                        {
                            foreach (var oneVi in viType.video_unit)
                            {
                                if (string.IsNullOrEmpty(oneVi.unique_identifier))
                                {
                                    oneVi.unique_identifier = GlobalHelper.OnCreateGuid();
                                }

                                // A unit whose link equals its play_time has play_time reset to 0
                                // before link is forced to 1 below, so the comparison uses the
                                // stored link value.
                                if (oneVi.link == oneVi.play_time)
                                {
                                    oneVi.play_time = 0;

                                }
                                oneVi.link = 1; //本地视频强制转换到服务器上去

                                string filePath = oneVi.file_path;


                                // Units whose source is DIALOG send oneVi.file as the path and
                                // skip both the file lookup and the verification below.
                                if (oneVi.source == (int)VideoSourceTypeEnum.DIALOG)
                                {
                                    filePath = oneVi.file;//电视信号将使用老者布局

                                }
                                else
                                {
                                    // The path is first resolved from file_path, then from
                                    // src_file_path. A unit is dropped when neither gives an
                                    // existing file, so a video can end up with fewer units than
                                    // its model.
                                    filePath = UtiltsHelper.OnCheckFileExist(filePath);
                                    if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                                    {
                                        filePath = UtiltsHelper.OnCheckFileExist(oneVi.src_file_path);
                                    }

                                    if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                                    {
                                        continue;
                                    }
                                    
                                    if (PrivateVerify)
                                    {
                                        long fileSize = 0;
                                        string md5Check = FormPublicMethod.OnGetMD5HashFromFile(filePath, out fileSize);
                                        // Video files are also registered by MD5 and path through
                                        // add_video_md5, besides the TLS record added for every
                                        // verified file.
                                        NetCommSecondGeneration.add_video_md5(PlayList, md5Check, filePath);
                                        int low = 0;
                                        int high = 0;
                                        string verifyNumber = "";
                                        int result = UtiltsHelper.OnVerifyFileData(filePath, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                        if (result == 0)
                                        {
                                            string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(filePath) + "," + low + "," + high + "," + verifyNumber };
                                            FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                        }

                                        var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                        var size = Marshal.SizeOf(typeof(TLSInfo));
                                        var pTls = Marshal.AllocHGlobal(size);
                                        Marshal.StructureToPtr(tls, pTls, false);

                                        NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                    }
                                }


                                NetCommSecondGeneration.add_video_unit(pVideo, oneVi.volume, oneVi.scale_mode,
                                oneVi.source, oneVi.play_time, filePath,
                                string.IsNullOrEmpty(viNode.CropType) ? "" : viNode.CropType);
                            }
                        }


                        int broder_border_w = 0;
                        int broder_texture_w = 0;

                        // Unlike pictures, the video border is looked up after the units are
                        // added. Video border images are also verified when PrivateVerify is set.
                        if (FormPublicMethod.OnConvertStringToBool(viType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {

                            IntPtr ptr_broder_data = NetCommSecondGeneration.create_broder();
                            for (int i = 0; i < pin.Children.Count; i++)
                            {
                                if (pin.Children[i] is BroderNode)
                                {
                                    BroderNode boderNode = (BroderNode)pin.Children[i];
                                    if (boderNode.Obj.association_panel.Equals(viType.unique_identifier))
                                    {
                                        //读出单元插入 
                                        foreach (var subObj in boderNode.Obj.broder_unit)
                                        {
                                            // Each border image is copied under a new name into
                                            // the program folder, and the copy is both verified
                                            // and sent.
                                            string tempBoderFile = broderTempPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                            File.Copy(subObj.file_path, tempBoderFile);
                                            int effect = subObj.display_speed;
                                            if (subObj.display_speed == 1)
                                            {
                                                effect = 9;
                                            }
                                            else if (subObj.display_speed == 2)
                                            {
                                                effect = 10;
                                            }
                                            else if (subObj.display_speed == 3)
                                            {
                                                effect = 11;
                                            }
                                            else if (subObj.display_speed == 4)
                                            {
                                                effect = 12;
                                            }
                                            else if (subObj.display_speed == 5)
                                            {
                                                effect = 13;
                                            }
                                            else if (subObj.display_speed == 6)
                                            {
                                                effect = 14;
                                            }
                                            else if (subObj.display_speed == 7)
                                            {
                                                effect = 15;
                                            }
                                            else if (subObj.display_speed == 8)
                                            {
                                                effect = 16;
                                            }


                                            // The signature is computed on the copied border
                                            // image, so its MD5 and verify line name the copy, not
                                            // the original.
                                            if (PrivateVerify)
                                            {
                                                long fileSize = 0;
                                                string md5Check = FormPublicMethod.OnGetMD5HashFromFile(tempBoderFile, out fileSize);
                                                int low = 0;
                                                int high = 0;
                                                string verifyNumber = "";
                                                int result = UtiltsHelper.OnVerifyFileData(tempBoderFile, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                                if (result == 0)
                                                {
                                                    string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(tempBoderFile) + "," + low + "," + high + "," + verifyNumber };
                                                    FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                                }
                                                var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                                var size = Marshal.SizeOf(typeof(TLSInfo));
                                                var pTls = Marshal.AllocHGlobal(size);
                                                Marshal.StructureToPtr(tls, pTls, false);

                                                NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                            }


                                            NetCommSecondGeneration.add_broder_unit(ptr_broder_data, subObj.duration, subObj.border_w, subObj.texture_w,
                                                subObj.display_effects, effect, subObj.flicker_grade, tempBoderFile, subObj.flickerfile_path);
                                            // The last border unit's widths decide the inset of
                                            // the video.
                                            broder_border_w = subObj.border_w;
                                            broder_texture_w = subObj.texture_w;
                                        }


                                        NetCommSecondGeneration.add_broder(programList, ptr_broder_data, viType.x, viType.y, viType.w, viType.h, boderNode.Obj.transparency,broderAudioFile);

                                        break;
                                    }
                                }

                            }
                            // The video goes inside the border, inset by border_w on every side,
                            // together with the combine rectangles and the crop type. An empty
                            // CropType is sent as an empty string.
                            NetCommSecondGeneration.add_video(programList, pVideo, viType.x + broder_border_w, viType.y + broder_border_w,
                                viType.w - broder_border_w - broder_border_w, viType.h - broder_border_w - broder_border_w, viType.volume_mode,
                                viType.video_type, viType.rotation_mode, tempCombineSize,
                                string.IsNullOrEmpty(viNode.CropType) ? "" : viNode.CropType);

                        }
                        else
                        {
                            // Without a border, the video takes its own rectangle.
                            NetCommSecondGeneration.add_video(programList, pVideo, viType.x, viType.y, viType.w, viType.h, viType.volume_mode, viType.video_type, viType.rotation_mode, tempCombineSize, string.IsNullOrEmpty(viNode.CropType) ? "" : viNode.CropType);
                        }


                    }
                    else if (obj is NvrNode)
                    {
                        NvrNode nvrNode = (NvrNode)obj;
                        NvrType nvrType = nvrNode.Obj;

                        if (string.IsNullOrEmpty(nvrType.unique_identifier))
                        {
                            nvrType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }


                        AreaCount++;

                        // Every NVR unit is sent with its id, credentials, address and volume. The
                        // other arguments are fixed literals, the same for every unit.
                        IntPtr pNvr = NetCommSecondGeneration.create_nvr();
                        foreach (var oneNvr in nvrType.nvr_unit)
                        {
                            if (string.IsNullOrEmpty(oneNvr.unique_identifier))
                            {
                                oneNvr.unique_identifier = GlobalHelper.OnCreateGuid();
                            }


                            NetCommSecondGeneration.add_nvr_unit(pNvr, oneNvr.nvrid, oneNvr.username, oneNvr.pwd, oneNvr.addr, 0, oneNvr.volume, "off", 0, 0, 0, 0);

                        }

                        int broder_border_w = 0;
                        int broder_texture_w = 0;
                        // NVR areas use the same border lookup, with verification of the copied
                        // border images.
                        if (FormPublicMethod.OnConvertStringToBool(nvrType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {
                            IntPtr ptr_broder_data = NetCommSecondGeneration.create_broder();
                            for (int i = 0; i < pin.Children.Count; i++)
                            {
                                if (pin.Children[i] is BroderNode)
                                {
                                    BroderNode boderNode = (BroderNode)pin.Children[i];
                                    if (boderNode.Obj.association_panel.Equals(nvrType.unique_identifier))
                                    {
                                       
                                        //读出单元插入 
                                        foreach (var subObj in boderNode.Obj.broder_unit)
                                        {
                                            string tempBoderFile = broderTempPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                            File.Copy(subObj.file_path, tempBoderFile);
                                            int effect = subObj.display_speed;
                                            if (subObj.display_speed == 1)
                                            {
                                                effect = 9;
                                            }
                                            else if (subObj.display_speed == 2)
                                            {
                                                effect = 10;
                                            }
                                            else if (subObj.display_speed == 3)
                                            {
                                                effect = 11;
                                            }
                                            else if (subObj.display_speed == 4)
                                            {
                                                effect = 12;
                                            }
                                            else if (subObj.display_speed == 5)
                                            {
                                                effect = 13;
                                            }
                                            else if (subObj.display_speed == 6)
                                            {
                                                effect = 14;
                                            }
                                            else if (subObj.display_speed == 7)
                                            {
                                                effect = 15;
                                            }
                                            else if (subObj.display_speed == 8)
                                            {
                                                effect = 16;
                                            }

                                            if (PrivateVerify)
                                            {
                                                long fileSize = 0;
                                                string md5Check = FormPublicMethod.OnGetMD5HashFromFile(tempBoderFile, out fileSize);
                                                int low = 0;
                                                int high = 0;
                                                string verifyNumber = "";
                                                int result = UtiltsHelper.OnVerifyFileData(tempBoderFile, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                                if (result == 0)
                                                {
                                                    string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(tempBoderFile) + "," + low + "," + high + "," + verifyNumber };
                                                    FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                                }
                                                var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                                var size = Marshal.SizeOf(typeof(TLSInfo));
                                                var pTls = Marshal.AllocHGlobal(size);
                                                Marshal.StructureToPtr(tls, pTls, false);

                                                NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                            }


                                            NetCommSecondGeneration.add_broder_unit(ptr_broder_data, subObj.duration, subObj.border_w, subObj.texture_w,
                                                subObj.display_effects, effect, subObj.flicker_grade, tempBoderFile, subObj.flickerfile_path);
                                            broder_border_w = subObj.border_w;
                                            broder_texture_w = subObj.texture_w;
                                        }


                                        NetCommSecondGeneration.add_broder(programList, ptr_broder_data, nvrType.x, nvrType.y, nvrType.w, nvrType.h, boderNode.Obj.transparency, broderAudioFile);

                                        break;
                                    }
                                }

                            }
                            // Inside a border the NVR view is inset by border_w on every side;
                            // otherwise it uses the area's rectangle.
                            NetCommSecondGeneration.add_nvr(programList, pNvr, nvrType.x + broder_border_w, nvrType.y + broder_border_w, nvrType.w - broder_border_w - broder_border_w, nvrType.h - broder_border_w - broder_border_w, nvrType.volume_mode, nvrType.rotation_mode);
                           
                        }
                        else
                        {
                            NetCommSecondGeneration.add_nvr(programList, pNvr, nvrType.x, nvrType.y, nvrType.w, nvrType.h, nvrType.volume_mode, nvrType.rotation_mode);
                        }

                    }
                    else if (obj is AudioNode)
                    {
                        // Audio is sent only when the program enables background music, and only
                        // for the first AudioNode. Audio does not count toward AreaCount.
                        if (!pin.Obj.bgmusic_enable || hasAudio)
                        {
                            continue;
                        }
                        hasAudio = true;
                        AudioNode auNode = (AudioNode)obj;
                        AudioType auType = auNode.Obj;
                        if (string.IsNullOrEmpty(auType.unique_identifier))
                        {
                            auType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        // The audio part collects every unit whose file can be found, and is added
                        // to the program once after the loop.
                        IntPtr pAudio = NetCommSecondGeneration.create_audio();
                        foreach (var oneVi in auType.audio_unit)
                        {
                            oneVi.link = 1; //本地视频强制转换到服务器上去

                            if (string.IsNullOrEmpty(oneVi.unique_identifier))
                            {
                                oneVi.unique_identifier = GlobalHelper.OnCreateGuid();
                            }

                            // Tries file_path as given, then after ProjectPath, then after
                            // ProjectPath plus projectPath, projectResourcePath and
                            // projectResourcePicPath in turn, stopping at the first path that
                            // exists.
                            string filePath = oneVi.file_path;
                            if (!File.Exists(filePath))
                            {
                                filePath = GobalData.ProjectPath + oneVi.file_path;
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectPath + oneVi.file_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePath + oneVi.file_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + oneVi.file_path;
                                }
                            }
                            // When no candidate exists, the same list is tried again from
                            // file_path.
                            if (!File.Exists(filePath))
                            {
                                filePath = oneVi.file_path;
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + oneVi.file_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectPath + oneVi.file_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePath + oneVi.file_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + oneVi.file_path;
                                }
                            }

                            // A unit whose file is still not found is skipped. Only found files
                            // are hashed, verified and sent.
                            if (!File.Exists(filePath))
                            {
                                continue;
                            }

                            if (PrivateVerify)
                            {
                                long fileSize = 0;
                                string md5Check = FormPublicMethod.OnGetMD5HashFromFile(filePath, out fileSize);
                                int low = 0;
                                int high = 0;
                                string verifyNumber = "";
                                int result = UtiltsHelper.OnVerifyFileData(filePath, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                if (result == 0)
                                {
                                    string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(filePath) + "," + low + "," + high + "," + verifyNumber };
                                    FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                }
                                var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                var size = Marshal.SizeOf(typeof(TLSInfo));
                                var pTls = Marshal.AllocHGlobal(size);
                                Marshal.StructureToPtr(tls, pTls, false);

                                NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                            }



                            // Each unit is sent with its own volume and the resolved local path.
                            NetCommSecondGeneration.add_audio_unit(pAudio, oneVi.unit_vol,
                            filePath);

                        }
                        // The check counts the configured units, including any skipped above for a
                        // missing file.
                        if (auType.audio_unit.Count > 0)
                        {
                            NetCommSecondGeneration.add_audio(programList, pAudio);
                        }
                    }
                    else if (obj is TimeNode)
                    {

                        TimeNode timeNode = (TimeNode)obj;
                        TimeType timeType = timeNode.Obj;
                        if (string.IsNullOrEmpty(timeType.unique_identifier))
                        {
                            timeType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        // Time areas count toward AreaCount even when their window type matches
                        // neither branch below and nothing is added.
                        AreaCount++;
                        int posX = timeType.x;
                        int posY = timeType.y;
                        // The font lookup result is used below through font.SysFont; a null result
                        // would throw when a unit is added and end the method with false.
                        SystemFontsInfo font = FormPublicMethod.OnGetSystemPathForFontName(timeType.font);
                        // Builds the style string from the bold, italic and underline flags,
                        // joined with & in that order. Bold and underline give bold&underline;
                        // italic and underline give italic&underline; no flag leaves normal.
                        string fontStyle = "normal";
                        if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.font_bold)))
                        {
                            fontStyle = "bold";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.font_italic)))
                            {
                                fontStyle += "&italic";
                            }
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.font_underline)))
                            {
                                fontStyle += "&underline";
                            }

                        }
                        else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.font_italic)))
                        {
                            fontStyle = "italic";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.font_underline)))
                            {
                                fontStyle += "&underline";
                            }
                        }
                        else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.font_underline)))
                        {
                            fontStyle = "underline";
                        }


                        // Count windows become a digital time area, eclipse windows become a
                        // calendar area, and other window types add nothing.
                        if (timeType.window_type == (int)WindowTypeEnum.WINDOW_COUNT)
                        {
                            IntPtr pTime = NetCommSecondGeneration.create_time();
                            // Cancellation is checked after the time part is created and before
                            // any memory is allocated here, so the early return has nothing of
                            // this area to free.
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                return false;
                            }

                            // Time areas use the same border lookup as other areas, copying and
                            // verifying each border unit.
                            int broder_border_w = 0;
                            int broder_texture_w = 0;
                            if (FormPublicMethod.OnConvertStringToBool(timeType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                            {
                                IntPtr ptr_broder_data = NetCommSecondGeneration.create_broder();
                                for (int i = 0; i < pin.Children.Count; i++)
                                {
                                    if (pin.Children[i] is BroderNode)
                                    {
                                        BroderNode boderNode = (BroderNode)pin.Children[i];
                                        if (boderNode.Obj.association_panel.Equals(timeType.unique_identifier))
                                        {
                                            //读出单元插入 
                                            foreach (var subObj in boderNode.Obj.broder_unit)
                                            {
                                                string tempBoderFile = broderTempPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                                File.Copy(subObj.file_path, tempBoderFile);
                                                int effect = subObj.display_speed;
                                                if (subObj.display_speed == 1)
                                                {
                                                    effect = 9;
                                                }
                                                else if (subObj.display_speed == 2)
                                                {
                                                    effect = 10;
                                                }
                                                else if (subObj.display_speed == 3)
                                                {
                                                    effect = 11;
                                                }
                                                else if (subObj.display_speed == 4)
                                                {
                                                    effect = 12;
                                                }
                                                else if (subObj.display_speed == 5)
                                                {
                                                    effect = 13;
                                                }
                                                else if (subObj.display_speed == 6)
                                                {
                                                    effect = 14;
                                                }
                                                else if (subObj.display_speed == 7)
                                                {
                                                    effect = 15;
                                                }
                                                else if (subObj.display_speed == 8)
                                                {
                                                    effect = 16;
                                                }

                                                if (PrivateVerify)
                                                {
                                                    long fileSize = 0;
                                                    string md5Check = FormPublicMethod.OnGetMD5HashFromFile(tempBoderFile, out fileSize);
                                                    int low = 0;
                                                    int high = 0;
                                                    string verifyNumber = "";
                                                    int result = UtiltsHelper.OnVerifyFileData(tempBoderFile, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                                    if (result == 0)
                                                    {
                                                        string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(tempBoderFile) + "," + low + "," + high + "," + verifyNumber };
                                                        FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                                    }
                                                    var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                                    var size = Marshal.SizeOf(typeof(TLSInfo));
                                                    var pTls = Marshal.AllocHGlobal(size);
                                                    Marshal.StructureToPtr(tls, pTls, false);

                                                    NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                                }


                                                NetCommSecondGeneration.add_broder_unit(ptr_broder_data, subObj.duration, subObj.border_w, subObj.texture_w,
                                                    subObj.display_effects, effect, subObj.flicker_grade, tempBoderFile, subObj.flickerfile_path);
                                                // The last border unit's widths are used both for
                                                // measuring and for sizing the time area.
                                                broder_border_w = subObj.border_w;
                                                broder_texture_w = subObj.texture_w;
                                            }


                                            NetCommSecondGeneration.add_broder(programList, ptr_broder_data, timeType.x, timeType.y, timeType.w, timeType.h, boderNode.Obj.transparency,broderAudioFile);

                                            break;
                                        }
                                    }

                                }

                            }


                            // MeasureTime fills eight ints with the positions of the time items,
                            // read back below in pairs. Fixed text uses 0 and 1, date 2 and 3,
                            // week 4 and 5, time 6 and 7.
                            int[] reSize = new int[8];
                            var timeStruct = UtiltsHelper.OnCreateTimeStruct(timeNode);
                            // The time struct built from the node is copied into unmanaged memory
                            // for the measuring call and freed after the area is added.
                            int structSize = Marshal.SizeOf(typeof(LedAreaInfo.TimeAreaData));
                            var pTimeStruct = Marshal.AllocHGlobal(structSize);
                            Marshal.StructureToPtr(timeStruct, pTimeStruct, false);
                            // 64 bytes are allocated, more than the 32 that the eight ints need.
                            // The zeroed array is copied in first and the measured values are
                            // copied back after the call.
                            int sizeBufferLength = 8 * 8;
                            var pSizeStruct = Marshal.AllocHGlobal(sizeBufferLength);
                            Marshal.Copy(reSize, 0, pSizeStruct, reSize.Length);
                            // The measurement uses the border width and the node's full width and
                            // height.
                            LedScreen.MeasureTime(pTimeStruct, broder_border_w, timeNode.Obj.w, timeNode.Obj.h, pSizeStruct);
                            Marshal.Copy(pSizeStruct, reSize, 0, reSize.Length);


                            // Date, time, week and fixed text each become a unit only when
                            // enabled, in that order, at their measured positions. The format
                            // strings come from the stored format indexes.
                            if (FormPublicMethod.OnConvertStringToBool(timeType.ymd_enable.ToString()))
                            {
                                NetCommSecondGeneration.add_time_unit(pTime, UtiltsHelper.OnGetDateStyle2(Convert.ToInt32(timeType.ymd_format)),
                                timeType.ymd_color, font.SysFont.FamilyName, timeType.font_size,
                                reSize[2], reSize[3], fontStyle);
                            }

                            if (FormPublicMethod.OnConvertStringToBool(timeType.time_enable.ToString()))
                            {
                                NetCommSecondGeneration.add_time_unit(pTime, UtiltsHelper.OnGetTimeStyle2(Convert.ToInt32(timeType.time_format)),
                                timeType.time_color, font.SysFont.FamilyName, timeType.font_size,
                                reSize[6], reSize[7], fontStyle);
                            }

                            if (FormPublicMethod.OnConvertStringToBool(timeType.week_enable.ToString()))
                            {

                                NetCommSecondGeneration.add_time_unit(pTime, UtiltsHelper.OnGetWeekStyle2(Convert.ToInt32(timeType.week_format)),
                                timeType.week_color, font.SysFont.FamilyName, timeType.font_size,
                                reSize[4], reSize[5], fontStyle);
                            }

                            if (FormPublicMethod.OnConvertStringToBool(timeType.dispaly_fixed_text.ToString()))
                            {
                                NetCommSecondGeneration.add_time_unit(pTime, timeType.fixed_text,
                                timeType.fixed_text_color, font.SysFont.FamilyName, timeType.font_size,
                                 reSize[0], reSize[1], fontStyle);
                            }

                            // An empty combat_day counts as 0 days; any other non-numeric text
                            // makes int.Parse throw.
                            int combat_day = string.IsNullOrEmpty(timeType.combat_day) ? 0 : int.Parse(timeType.combat_day);
                            int combat_hour = timeType.timediff_hour;
                            int combat_min = timeType.combat_time;
                            // An hour offset above 24 is split into whole days and hours,
                            // replacing combat_day. For example, 50 gives 2 days and 2 hours,
                            // while exactly 24 stays as 24 hours.
                            if (timeType.timediff_hour > 24)
                            {
                                combat_day = timeType.timediff_hour / 24;
                                combat_hour = timeType.timediff_hour % 24;
                            }

                            // With a border, only one border width is taken off the width and
                            // height, and x and y are not shifted.
                            if (FormPublicMethod.OnConvertStringToBool(timeType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                            {
                                // The offset is sent as H:M:00 with + for a west offset and -
                                // otherwise. The fourth text is DD:HH:min:MM, prefixed with -
                                // unless west. For example, west, hour 30, min 15, combat_time 5
                                // gives 30:15:00, + and 01:06:15:05.
                                NetCommSecondGeneration.add_time(programList, pTime, posX, posY, timeType.w - broder_border_w,
                               timeType.h - broder_border_w, timeType.transparency, timeType.bg_color,
                               timeType.timediff_hour + ":" + timeType.timediff_min + ":00", timeType.timediff_flag == (int)TimeTypeEnum.TIMEDIFF_WEST?"+":"-",
                               (timeType.timediff_flag==(int)TimeTypeEnum.TIMEDIFF_WEST?"":"-") + combat_day.ToString().PadLeft(2, '0') + ":" + combat_hour.ToString().PadLeft(2, '0') + ":"
                               +timeType.timediff_min+":"+ combat_min.ToString().PadLeft(2,'0'));

                            }
                            else
                            {
                                // Without a border, the same offset texts are sent with the area's
                                // full width and height.
                                NetCommSecondGeneration.add_time(programList, pTime, posX, posY, timeType.w,
                               timeType.h, timeType.transparency, timeType.bg_color,
                               timeType.timediff_hour + ":" + timeType.timediff_min + ":00", timeType.timediff_flag == (int)TimeTypeEnum.TIMEDIFF_WEST ? "+" : "-",
                               (timeType.timediff_flag == (int)TimeTypeEnum.TIMEDIFF_WEST ? "" : "-") + combat_day.ToString().PadLeft(2, '0') + ":" + combat_hour.ToString().PadLeft(2, '0') + ":"
                               + timeType.timediff_min + ":" + combat_min.ToString().PadLeft(2, '0'));

                            }


                            // Both unmanaged buffers are freed only after add_time has been called
                            // with their measured results.
                            Marshal.FreeHGlobal(pSizeStruct);
                            Marshal.FreeHGlobal(pTimeStruct);

                        }
                        else if (timeType.window_type == (int)WindowTypeEnum.WINDOW_ECLIPSE)
                        {
                            // The calendar part is created before the cancellation check, as for
                            // the time part.
                            IntPtr pCalendar = NetCommSecondGeneration.create_calendar();
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                return false;
                            }

                            // Calendar areas share the time area's border handling.
                            int broder_border_w = 0;
                            int broder_texture_w = 0;
                            if (FormPublicMethod.OnConvertStringToBool(timeType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                            {
                                IntPtr ptr_broder_data = NetCommSecondGeneration.create_broder();
                                for (int i = 0; i < pin.Children.Count; i++)
                                {
                                    if (pin.Children[i] is BroderNode)
                                    {
                                        BroderNode boderNode = (BroderNode)pin.Children[i];
                                        if (boderNode.Obj.association_panel.Equals(timeType.unique_identifier))
                                        {
                                            //读出单元插入 
                                            foreach (var subObj in boderNode.Obj.broder_unit)
                                            {
                                                string tempBoderFile = broderTempPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                                File.Copy(subObj.file_path, tempBoderFile);
                                                int effect = subObj.display_speed;
                                                if (subObj.display_speed == 1)
                                                {
                                                    effect = 9;
                                                }
                                                else if (subObj.display_speed == 2)
                                                {
                                                    effect = 10;
                                                }
                                                else if (subObj.display_speed == 3)
                                                {
                                                    effect = 11;
                                                }
                                                else if (subObj.display_speed == 4)
                                                {
                                                    effect = 12;
                                                }
                                                else if (subObj.display_speed == 5)
                                                {
                                                    effect = 13;
                                                }
                                                else if (subObj.display_speed == 6)
                                                {
                                                    effect = 14;
                                                }
                                                else if (subObj.display_speed == 7)
                                                {
                                                    effect = 15;
                                                }
                                                else if (subObj.display_speed == 8)
                                                {
                                                    effect = 16;
                                                }

                                                if (PrivateVerify)
                                                {
                                                    long fileSize = 0;
                                                    string md5Check = FormPublicMethod.OnGetMD5HashFromFile(tempBoderFile, out fileSize);
                                                    int low = 0;
                                                    int high = 0;
                                                    string verifyNumber = "";
                                                    int result = UtiltsHelper.OnVerifyFileData(tempBoderFile, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                                    if (result == 0)
                                                    {
                                                        string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(tempBoderFile) + "," + low + "," + high + "," + verifyNumber };
                                                        FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                                    }
                                                    var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                                    var size = Marshal.SizeOf(typeof(TLSInfo));
                                                    var pTls = Marshal.AllocHGlobal(size);
                                                    Marshal.StructureToPtr(tls, pTls, false);

                                                    NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                                }

                                                NetCommSecondGeneration.add_broder_unit(ptr_broder_data, subObj.duration, subObj.border_w, subObj.texture_w,
                                                    subObj.display_effects, effect, subObj.flicker_grade, tempBoderFile, subObj.flickerfile_path);
                                                broder_border_w = subObj.border_w;
                                                broder_texture_w = subObj.texture_w;
                                            }


                                            NetCommSecondGeneration.add_broder(programList, ptr_broder_data, timeType.x, timeType.y, timeType.w, timeType.h, boderNode.Obj.transparency,broderAudioFile);

                                            break;
                                        }
                                    }

                                }

                            }

                            // MeasureLunar fills the eight ints in pairs. Fixed text uses 0 and 1,
                            // heavenly stems 2 and 3, lunar date 4 and 5, solar terms 6 and 7.
                            int[] reSize = new int[8];
                            var lunarStruct = UtiltsHelper.OnCreateLunarStruct(timeNode);
                            int structSize = Marshal.SizeOf(typeof(LedAreaInfo.LunarAreaData));
                            var pTimeStruct = Marshal.AllocHGlobal(structSize);
                            Marshal.StructureToPtr(lunarStruct, pTimeStruct, false);
                            int sizeBufferLength = 8 * 8;
                            var pSizeStruct = Marshal.AllocHGlobal(sizeBufferLength);
                            Marshal.Copy(reSize, 0, pSizeStruct, reSize.Length);
                            LedScreen.MeasureLunar(pTimeStruct, broder_border_w, timeNode.Obj.w, timeNode.Obj.h, pSizeStruct);
                            Marshal.Copy(pSizeStruct, reSize, 0, reSize.Length);


                            // Each enabled calendar item becomes a unit at its measured position.
                            // Only the fixed text unit carries its text; the others pass an empty
                            // string.
                            if (FormPublicMethod.OnConvertStringToBool(timeType.tian_gan_enable.ToString()))
                            {
                                NetCommSecondGeneration.add_calendar_unit(pCalendar, "heavenlystem",
                                                            timeType.tian_gan_color, font.SysFont.FamilyName, timeType.font_size,
                                                            reSize[2], reSize[3], fontStyle, "");
                            }

                            if (FormPublicMethod.OnConvertStringToBool(timeType.lunar_calendar_enable.ToString()))
                            {
                                NetCommSecondGeneration.add_calendar_unit(pCalendar, "lunarcalendar",
                                                            timeType.lunar_calendar_color, font.SysFont.FamilyName, timeType.font_size,
                                                            reSize[4], reSize[5], fontStyle, "");
                            }

                            if (FormPublicMethod.OnConvertStringToBool(timeType.solar_term_enable.ToString()))
                            {
                                NetCommSecondGeneration.add_calendar_unit(pCalendar, "solarterms",
                                                         timeType.solar_term_color, font.SysFont.FamilyName, timeType.font_size,
                                                         reSize[6], reSize[7], fontStyle, "");
                            }

                            if (FormPublicMethod.OnConvertStringToBool(timeType.dispaly_fixed_text.ToString()))
                            {
                                NetCommSecondGeneration.add_calendar_unit(pCalendar, "text",
                                                            timeType.fixed_text_color, font.SysFont.FamilyName, timeType.font_size,
                                                            reSize[0], reSize[1], fontStyle, timeType.fixed_text);
                            }

                            // As with time areas, a border reduces the width and height by one
                            // border width only, with no shift in position.
                            if (FormPublicMethod.OnConvertStringToBool(timeType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                            {
                                NetCommSecondGeneration.add_calendar(programList, pCalendar, posX, posY,
                                timeType.w - broder_border_w,
                               timeType.h - broder_border_w, timeType.transparency, timeType.bg_color,
                               timeType.timediff_hour + ":" + timeType.timediff_min + ":00", timeType.timediff_flag == (int)TimeTypeEnum.TIMEDIFF_WEST ? "+" : "-", "");

                            }
                            else
                            {
                                NetCommSecondGeneration.add_calendar(programList, pCalendar, posX, posY,
                                    timeType.w,
                               timeType.h, timeType.transparency, timeType.bg_color,
                               timeType.timediff_hour + ":" + timeType.timediff_min + ":00", timeType.timediff_flag == (int)TimeTypeEnum.TIMEDIFF_WEST ? "+" : "-", "");

                            }

                            // The measuring buffers are freed after the calendar is added.
                            Marshal.FreeHGlobal(pSizeStruct);
                            Marshal.FreeHGlobal(pTimeStruct);


                        }

                    }
                    else if (obj is ClockNode)
                    {
                        ClockNode clockNode = (ClockNode)obj;
                        ClockType clockType = clockNode.Obj;
                        // The clock part is created before the area is counted and before the
                        // cancellation check.
                        IntPtr pClock = NetCommSecondGeneration.create_clock();

                        if (string.IsNullOrEmpty(clockType.unique_identifier))
                        {
                            clockType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        AreaCount++;


                        // link is forced to 1 in the model for every clock, as for the other areas
                        // in this method.
                        clockType.link = 1;

                        // This cancellation check comes before any unmanaged memory is allocated
                        // for the clock.
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            return false;
                        }

                        SystemFontsInfo font = FormPublicMethod.OnGetSystemPathForFontName(clockType.font);

                        int[] reSize = new int[8];
                        // The clock struct is built from the node and the protocol version, copied
                        // to unmanaged memory, and freed at the end of the branch.
                        var clockStruct = UtiltsHelper.OnCreateClockStruct(clockNode, screenNode.Obj.potocol_version);
                        int size = Marshal.SizeOf(typeof(LedAreaInfo.ClockAreaData));
                        var pClockStruct = Marshal.AllocHGlobal(size);
                        Marshal.StructureToPtr(clockStruct, pClockStruct, false);

                        // The fixed text rectangle is taken from the model. It is used both to
                        // draw the style 0 background and to place the optional fixed text below.
                        int posX = clockType.fixed_text_x;
                        int posY = clockType.fixed_text_y;
                        int fixWidth = clockType.fixed_text_w;
                        int fixHeight = clockType.fixed_text_h;


                        // Style 0 draws its background at upload time. bg_pic first points at the
                        // stock dial image, then DrawClockBg writes a new image with the same
                        // extension into the temporary background folder, and bg_pic is replaced
                        // with that new path.
                        if (clockType.clock_style == 0)
                        {
                            string minPicPath = GobalData.AppPath + @"image\clock\c\13.png";//绘制表盘指针
                            clockType.bg_pic = minPicPath;
                            string bgExt = Path.GetExtension(clockType.bg_pic);
                            string bgPath = LedshowTempBgPath + GlobalHelper.OnCreateGuid() + bgExt;


                            LedScreen.DrawClockBg(pClockStruct, clockNode.Obj.w, clockNode.Obj.h, posX, posY, fixWidth, fixHeight, bgPath);
                            clockType.bg_pic = bgPath;
                        }



                        string fontStyle = "normal";
                        if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(clockType.font_bold)))
                        {
                            fontStyle = "bold";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(clockType.font_italic)))
                            {
                                fontStyle += "&italic";
                            }
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(clockType.font_underline)))
                            {
                                fontStyle += "&underline";
                            }

                        }
                        else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(clockType.font_italic)))
                        {
                            fontStyle = "italic";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(clockType.font_underline)))
                            {
                                fontStyle += "&underline";
                            }
                        }
                        else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(clockType.font_underline)))
                        {
                            fontStyle = "underline";
                        }
                        // The background sent is the model's bg_pic, which for style 0 is the
                        // drawn image just produced.
                        string clockBgPath = clockType.bg_pic;



                        if (clockType.clock_style > 10) //自定义
                        {
                            // Custom styles above 10 use four images named after the style number:
                            // _1 for the dial, _2 for the hour hand, _3 for the minute hand and _4
                            // for the second hand. Style 12 uses 12_1.png to 12_4.png in this
                            // folder.
                            string clockPath = GobalData.AppPath + @"image\clock\Y\";
                            clockBgPath = Convert.ToString(clockType.clock_style) + "_1.png";
                            clockBgPath = clockPath + clockBgPath;

                            string hourPath = Convert.ToString(clockType.clock_style) + "_2.png";
                            hourPath = clockPath + hourPath;

                            string minPath = Convert.ToString(clockType.clock_style) + "_3.png";
                            minPath = clockPath + minPath;

                            string secPath = Convert.ToString(clockType.clock_style) + "_4.png";
                            secPath = clockPath + secPath;

                            // Each hand image is verified separately when PrivateVerify is set,
                            // and each gets its own verify line and TLS record.
                            if (PrivateVerify)
                            {
                                long fileSize = 0;
                                string md5Check = FormPublicMethod.OnGetMD5HashFromFile(hourPath, out fileSize);
                                int low = 0;
                                int high = 0;
                                string verifyNumber = "";
                                int result = UtiltsHelper.OnVerifyFileData(hourPath, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                if (result == 0)
                                {
                                    string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(hourPath) + "," + low + "," + high + "," + verifyNumber };
                                    FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                }
                                var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                var tlsSize = Marshal.SizeOf(typeof(TLSInfo));
                                var pTls = Marshal.AllocHGlobal(tlsSize);
                                Marshal.StructureToPtr(tls, pTls, false);

                                NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);


                                md5Check = FormPublicMethod.OnGetMD5HashFromFile(minPath, out fileSize);
                                result = UtiltsHelper.OnVerifyFileData(minPath, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                if (result == 0)
                                {
                                    string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(minPath) + "," + low + "," + high + "," + verifyNumber };
                                    FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                }
                                tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                tlsSize = Marshal.SizeOf(typeof(TLSInfo));
                                pTls = Marshal.AllocHGlobal(tlsSize);
                                Marshal.StructureToPtr(tls, pTls, false);

                                NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);


                                md5Check = FormPublicMethod.OnGetMD5HashFromFile(secPath, out fileSize);
                                result = UtiltsHelper.OnVerifyFileData(secPath, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                if (result == 0)
                                {
                                    string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(secPath) + "," + low + "," + high + "," + verifyNumber };
                                    FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                }
                                tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                tlsSize = Marshal.SizeOf(typeof(TLSInfo));
                                pTls = Marshal.AllocHGlobal(tlsSize);
                                Marshal.StructureToPtr(tls, pTls, false);

                                NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                            }


                            // The hand images are sent at the clock's width in both dimensions,
                            // each with a fixed colour string.
                            NetCommSecondGeneration.add_clock_hour(pClock, hourPath, "0xFFFF44AA", clockType.w, clockType.w);
                            NetCommSecondGeneration.add_clock_minute(pClock, minPath, "0xFFFF7744", clockType.w, clockType.w);
                            NetCommSecondGeneration.add_clock_second(pClock, secPath, "0xFF33FFDD", clockType.w, clockType.w);
                        }


                        // The dial or background image is verified in every style, including the
                        // drawn image of style 0.
                        if (PrivateVerify)
                        {
                            long fileSize = 0;
                            string md5Check = FormPublicMethod.OnGetMD5HashFromFile(clockBgPath, out fileSize);
                            int low = 0;
                            int high = 0;
                            string verifyNumber = "";
                            int result = UtiltsHelper.OnVerifyFileData(clockBgPath, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                            if (result == 0)
                            {
                                string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(clockBgPath) + "," + low + "," + high + "," + verifyNumber };
                                FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                            }
                            var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                            var tlsSize = Marshal.SizeOf(typeof(TLSInfo));
                            var pTls = Marshal.AllocHGlobal(tlsSize);
                            Marshal.StructureToPtr(tls, pTls, false);

                            NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                        }


                        // The offset is sent as H:M:00 with + for west and - otherwise, then as
                        // 00:H:M:00 prefixed with - unless west. Hour 8 and minute 0 east give
                        // 8:0:00, - and -00:8:0:00.
                        NetCommSecondGeneration.add_clock(programList, pClock, clockType.x, clockType.y, clockType.w, clockType.h, clockType.transparency,
                         clockType.timediff_hour + ":" + clockType.timediff_min + ":00", clockType.timediff_flag == (int)TimeTypeEnum.TIMEDIFF_WEST ? "+" : "-",
                         (clockType.timediff_flag == (int)TimeTypeEnum.TIMEDIFF_WEST ? "" : "-") + "00:" + clockType.timediff_hour + ":" + clockType.timediff_min + ":00",
                             clockType.hourhand_color, clockType.minhand_color, clockType.secondhand_color, clockBgPath);

                        // For styles other than 0 with fixed text enabled, the text is sent as a
                        // separate time area over the whole clock rectangle. It sits at the fixed
                        // text x and at its y plus its height: y 10 and height 12 give 22.
                        if (clockType.clock_style != 0)
                        {
                            if (FormPublicMethod.OnConvertStringToBool(clockType.fixed_enable.ToString()))
                            {
                                IntPtr pTime = NetCommSecondGeneration.create_time();
                                NetCommSecondGeneration.add_time_unit(pTime, clockType.fixed_text,
                                clockType.font_color, font.SysFont.FamilyName, clockType.font_size,
                                posX, posY + fixHeight, fontStyle);

                                NetCommSecondGeneration.add_time(programList, pTime, clockType.x, clockType.y, clockType.w, clockType.h, clockType.transparency,
                                    clockType.bg_color,
                                    clockType.timediff_hour + ":" + clockType.timediff_min + ":00", clockType.timediff_flag == (int)TimeTypeEnum.TIMEDIFF_WEST ? "+" : "-",
                                    (clockType.timediff_flag == (int)TimeTypeEnum.TIMEDIFF_WEST ? "" : "-") + "00:" + clockType.timediff_hour + ":" + clockType.timediff_min + ":00"
                                    );
                            }

                        }



                        // The clock struct is freed after both the clock and the optional text
                        // area are added.
                        Marshal.FreeHGlobal(pClockStruct);
                    }
                    else if (obj is CountDownNode)
                    {

                        CountDownNode countDownNode = (CountDownNode)obj;
                        CountDownType countDownType = countDownNode.Obj;
                        if (string.IsNullOrEmpty(countDownType.unique_identifier))
                        {
                            countDownType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        AreaCount++;

                        // link is forced to 1 before the dates are normalised.
                        countDownType.link = 1;


                        logger.Info("Time:" + countDownType.target_date);

                        try
                        {
                            // ParseExact tries the patterns in list order with the invariant
                            // culture and no extra whitespace allowed. An ambiguous value such as
                            // 03/04/2016 is therefore read day first by dd/MM/yyyy, and 2016-9-1
                            // matches yyyy-M-d and becomes 2016-09-01.
                            logger.Info("format ParseExact time begin");
                            // 2016-09-01 2016-09-1
                            var dateTime = DateTime.ParseExact(countDownType.target_date, new string[] { "yyyy-MM-dd", "MM-dd-yyyy", "dd-yyyy-MM", "dd-MM-yyyy", "dd/MM/yyyy", "MM/dd/yyyy", "yyyy/MM/dd", "dd/yyyy/MM", "yyyy-M-dd" , "yyyy-M-d" , "yyyy-MM-d" , "M-dd-yyyy" , "M-d-yyyy" , "MM-d-yyyy" , "d-yyyy-MM" , "d-yyyy-M" , "dd-yyyy-M" , "d-MM-yyyy", "d-M-yyyy", "dd-M-yyyy" , "d/M/yyyy", "dd/M/yyyy", "d/MM/yyyy", "M/dd/yyyy", "M/d/yyyy", "MM/d/yyyy", "yyyy/M/dd", "yyyy/MM/d", "yyyy/M/d", "d/yyyy/MM", "dd/yyyy/M", "d/yyyy/M" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                            logger.Info("format ParseExact time end");
                            logger.Info("format ParseExact time string begin");
                            // A successful parse is stored back in the model as yyyy-MM-dd.
                            countDownType.target_date = string.IsNullOrEmpty(countDownType.target_date) ? DateTime.Now.ToString("yyyy-MM-dd") : dateTime.ToString("yyyy-MM-dd");
                            logger.Info("format ParseExact time string end");
                        }
                        catch (Exception e1)
                        {
                            // Null, empty or unmatched dates end up here. Empty values become
                            // today's date. Other values are parsed with the current culture, and
                            // if that also fails the exception ends the method through the outer
                            // catch.
                            logger.ErrorFormat("DateTime.ParseExact >> ERROR>{0:s}", e1.Message);
                            logger.Info("format ToDateTime Parse time begin");
                            var dateTime = string.IsNullOrEmpty(countDownType.target_date) ? DateTime.Now : DateTime.Parse(Convert.ToDateTime(countDownType.target_date).ToString("yyyy-MM-dd"));
                            logger.Info("format ToDateTime Parse time end");
                            countDownType.target_date = string.IsNullOrEmpty(countDownType.target_date) ? DateTime.Now.ToString("yyyy-MM-dd") : dateTime.ToString("yyyy-MM-dd");
                        }

                        logger.Info("target_time > " + countDownType.target_time);
                        // An empty target time becomes the current time. Other values are parsed
                        // with the current culture and rewritten as HH:mm:ss.
                        countDownType.target_time = string.IsNullOrEmpty(countDownType.target_time) ? DateTime.Now.ToString("HH:mm:ss") : (DateTime.Parse(countDownType.target_time).ToString("HH:mm:ss"));

                        // The : in a custom time format is the culture's time separator, which
                        // some cultures write as a dot, so dots are turned back into colons.
                        countDownType.target_time = countDownType.target_time.Replace('.', ':');
                        SystemFontsInfo font = FormPublicMethod.OnGetSystemPathForFontName(countDownType.font);
                        string fontStyle = "normal";
                        if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.font_bold)))
                        {
                            fontStyle = "bold";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.font_italic)))
                            {
                                fontStyle += "&italic";
                            }
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.font_underline)))
                            {
                                fontStyle += "&underline";
                            }

                        }
                        else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.font_italic)))
                        {
                            fontStyle = "italic";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.font_underline)))
                            {
                                fontStyle += "&underline";
                            }
                        }
                        else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.font_underline)))
                        {
                            fontStyle = "underline";
                        }






                        string fontAlign = UtiltsHelper.GetAlignType(countDownType.font_align);
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {                           
                            return false;
                        }
                        // Builds the duration pattern from the enabled units in day, hour, minute,
                        // second order. With unit text on, each token is followed by its label:
                        // day and hour with labels D and H give ddDhhH; without unit text the same
                        // flags give ddhh.
                        string defaultDuration = "";
                        if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.unit_enable)))
                        {
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.day_enable)))
                            {
                                defaultDuration += "dd" + countDownType.day_text;
                            }
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.hour_enable)))
                            {
                                defaultDuration += "hh" + countDownType.hour_text;
                            }
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.min_enable)))
                            {
                                defaultDuration += "mm" + countDownType.min_text;
                            }
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.sec_enable)))
                            {
                                defaultDuration += "ss" + countDownType.sec_text;
                            }
                        }
                        else
                        {
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.day_enable)))
                            {
                                defaultDuration += "dd";
                            }
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.hour_enable)))
                            {
                                defaultDuration += "hh";
                            }
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.min_enable)))
                            {
                                defaultDuration += "mm";
                            }
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.sec_enable)))
                            {
                                defaultDuration += "ss";
                            }
                        }

                        int broder_border_w = 0;
                        int broder_texture_w = 0;
                        // Countdown areas use the same border lookup, with copying and
                        // verification of each border unit.
                        if (FormPublicMethod.OnConvertStringToBool(countDownType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {
                            IntPtr ptr_broder_data = NetCommSecondGeneration.create_broder();
                            for (int i = 0; i < pin.Children.Count; i++)
                            {
                                if (pin.Children[i] is BroderNode)
                                {
                                    BroderNode boderNode = (BroderNode)pin.Children[i];
                                    if (boderNode.Obj.association_panel.Equals(countDownType.unique_identifier))
                                    {
                                        //读出单元插入 
                                        foreach (var subObj in boderNode.Obj.broder_unit)
                                        {
                                            string tempBoderFile = broderTempPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                            File.Copy(subObj.file_path, tempBoderFile);
                                            int effect = subObj.display_speed;
                                            if (subObj.display_speed == 1)
                                            {
                                                effect = 9;
                                            }
                                            else if (subObj.display_speed == 2)
                                            {
                                                effect = 10;
                                            }
                                            else if (subObj.display_speed == 3)
                                            {
                                                effect = 11;
                                            }
                                            else if (subObj.display_speed == 4)
                                            {
                                                effect = 12;
                                            }
                                            else if (subObj.display_speed == 5)
                                            {
                                                effect = 13;
                                            }
                                            else if (subObj.display_speed == 6)
                                            {
                                                effect = 14;
                                            }
                                            else if (subObj.display_speed == 7)
                                            {
                                                effect = 15;
                                            }
                                            else if (subObj.display_speed == 8)
                                            {
                                                effect = 16;
                                            }

                                            if (PrivateVerify)
                                            {
                                                long fileSize = 0;
                                                string md5Check = FormPublicMethod.OnGetMD5HashFromFile(tempBoderFile, out fileSize);
                                                int low = 0;
                                                int high = 0;
                                                string verifyNumber = "";
                                                int result = UtiltsHelper.OnVerifyFileData(tempBoderFile, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                                if (result == 0)
                                                {
                                                    string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(tempBoderFile) + "," + low + "," + high + "," + verifyNumber };
                                                    FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                                }
                                                var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                                var size = Marshal.SizeOf(typeof(TLSInfo));
                                                var pTls = Marshal.AllocHGlobal(size);
                                                Marshal.StructureToPtr(tls, pTls, false);

                                                NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                            }

                                            NetCommSecondGeneration.add_broder_unit(ptr_broder_data, subObj.duration, subObj.border_w, subObj.texture_w,
                                                subObj.display_effects, effect, subObj.flicker_grade, tempBoderFile, subObj.flickerfile_path);
                                            // The last border unit's width decides the measuring
                                            // and the size of the countdown.
                                            broder_border_w = subObj.border_w;
                                            broder_texture_w = subObj.texture_w;
                                        }


                                        NetCommSecondGeneration.add_broder(programList, ptr_broder_data, countDownType.x, countDownType.y, countDownType.w, countDownType.h, boderNode.Obj.transparency,broderAudioFile);

                                        break;
                                    }
                                }

                            }

                        }


                        // MeasureCounter fills eight ints. Pair 0 and 1 places the fixed text and
                        // pair 2 and 3 places the counter itself.
                        int[] reSize = new int[8];
                        var timeStruct = UtiltsHelper.OnCreateCountDownStruct(countDownNode);
                        int structSize = Marshal.SizeOf(typeof(LedAreaInfo.CounterAreaData));
                        var pTimeStruct = Marshal.AllocHGlobal(structSize);
                        Marshal.StructureToPtr(timeStruct, pTimeStruct, false);
                        int sizeBufferLength = 8 * 8;
                        var pSizeStruct = Marshal.AllocHGlobal(sizeBufferLength);
                        Marshal.Copy(reSize, 0, pSizeStruct, reSize.Length);
                        LedScreen.MeasureCounter(pTimeStruct, broder_border_w, countDownNode.Obj.w, countDownNode.Obj.h, pSizeStruct);
                        Marshal.Copy(pSizeStruct, reSize, 0, reSize.Length);

                        // Fixed text is sent as its own time area over the countdown rectangle,
                        // with empty offset texts and a + sign.
                        if (FormPublicMethod.OnConvertStringToBool(countDownType.dispaly_fixed_text.ToString()))
                        {
                            IntPtr pTime = NetCommSecondGeneration.create_time();
                            NetCommSecondGeneration.add_time_unit(pTime, countDownType.fixed_text,
                            countDownType.fixed_text_color, font.SysFont.FamilyName, countDownType.font_size,
                             reSize[0], reSize[1], fontStyle);

                            NetCommSecondGeneration.add_time(programList, pTime, countDownType.x, countDownType.y, countDownType.w, countDownType.h, countDownType.transparency,
                           countDownType.bg_color, "", "+", "");
                        }

                        // With a border, only one border width is removed from the width and
                        // height, and the position is not shifted.
                        if (FormPublicMethod.OnConvertStringToBool(countDownType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {

                            // time_flag selects start when it equals BEGIN_TIME and end otherwise.
                            // The add_enable flag is sent as the text yes or no.
                            NetCommSecondGeneration.add_count(programList, countDownType.x, countDownType.y, countDownType.w - broder_border_w, countDownType.h - broder_border_w,
                            countDownType.transparency, countDownType.bg_color, "", (countDownType.time_flag != (int)CountDownTypeEnum.BEGIN_TIME) ? "end" : "start",
                            countDownType.target_date, countDownType.target_time, defaultDuration, countDownType.font_color, font.SysFont.FamilyName,
                            countDownType.font_size, reSize[2], reSize[3], fontStyle,
                            FormPublicMethod.OnConvertStringToBool(countDownType.add_enable.ToString()) ? "yes" : "no");

                        }
                        else
                        {
                            NetCommSecondGeneration.add_count(programList, countDownType.x, countDownType.y, countDownType.w, countDownType.h,
                            countDownType.transparency, countDownType.bg_color, "", (countDownType.time_flag != (int)CountDownTypeEnum.BEGIN_TIME) ? "end" : "start",
                            countDownType.target_date, countDownType.target_time, defaultDuration, countDownType.font_color, font.SysFont.FamilyName,
                            countDownType.font_size, reSize[2], reSize[3], fontStyle,
                            FormPublicMethod.OnConvertStringToBool(countDownType.add_enable.ToString()) ? "yes" : "no");

                        }
                        

                        // The measuring buffers are freed after add_count.
                        Marshal.FreeHGlobal(pSizeStruct);
                        Marshal.FreeHGlobal(pTimeStruct);


                    }
                    else if (obj is SensorNode)
                    {

                        SensorNode sensorNode = (SensorNode)obj;
                        SensorType sensorType = sensorNode.Obj;
                        if (string.IsNullOrEmpty(sensorType.unique_identifier))
                        {
                            sensorType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        AreaCount++;

                        // A missing font falls back to the font named by the catalog lookup, so
                        // font.SysFont can be read below.
                        SystemFontsInfo font = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                        if (font == null)
                        {
                            font = FormPublicMethod.OnGetSystemPathForFontName(GobalData.allcatalog.GetString("宋体"));
                        }


                        // link is forced to 1 in the model for every sensor.
                        sensorType.link = 1;


                        string fontStyle = "normal";
                        if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.font_bold)))
                        {
                            fontStyle = "bold";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.font_italic)))
                            {
                                fontStyle += "&italic";
                            }
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.font_underline)))
                            {
                                fontStyle += "&underline";
                            }

                        }
                        else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.font_italic)))
                        {
                            fontStyle = "italic";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.font_underline)))
                            {
                                fontStyle += "&underline";
                            }
                        }
                        else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.font_underline)))
                        {
                            fontStyle = "underline";
                        }

                        // The value placeholder is %%d, preceded by the fixed text when that is
                        // enabled. Unit suffixes are appended per sensor type below, so fixed text
                        // T:, Fahrenheit and showUnit on give T:%%d℉.
                        string showText = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text)) ? sensorType.fixed_text + "%%d" : "%%d";
                        // fontType starts as the stored unitType and keeps it for any type below
                        // that does not overwrite it.
                        int fontType=sensorType.unitType;

                        // sensorMs and sensorflags are chosen by physical type, sensor type, the
                        // address text and the device type. They stay empty for types that set
                        // nothing.
                        string sensorMs = "";
                        string sensorflags = "";
                        // Every branch that sets the port sets 1, so the port sent is 1 in all
                        // cases.
                        int sensorPort = 1;

                        if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_TEMPERATURE)
                        {
                            sensorType.sensor_type = ScreenNode.Obj.device_type == 10840 ? 2 : sensorType.sensor_type;// 5万点的屏，使用485传感器
                            sensorPort = 1;
                            // For sensor type 0 the address text is split into its last two
                            // characters and the rest. An address shorter than two characters
                            // throws and ends the method with false; a null address throws as
                            // well.
                            if (sensorType.sensor_type == 0)
                            {
                                string portLabel = GobalData.allcatalog.GetString("Temperature Port");
                                string addrLabel = sensorType.sensorAddrType.Substring(0, sensorType.sensorAddrType.Length - 2);
                                string portSuffix = sensorType.sensorAddrType.Substring(sensorType.sensorAddrType.Length - 2);
                                if (addrLabel == portLabel)
                                {
                                    // A match with the localized temperature port label picks 0x02
                                    // for a text ending in a space and 1, and 0x03 for any other
                                    // ending.
                                    if (portSuffix == " 1")
                                    {
                                        sensorMs = "0x02";
                                    }
                                    else
                                    {
                                        sensorMs = "0x03";
                                    }

                                }
                                else if (sensorType.sensorAddrType.Contains(GobalData.LoadPCPrefix + "-VMF"))
                                {
                                    // An address containing the LoadPC prefix followed by -VMF
                                    // uses 0x03.
                                    sensorMs = "0x03";
                                }
                                else if (sensorType.sensorAddrType.Contains(GobalData.allcatalog.GetString("On board")))// 板载
                                {
                                    // On-board sensors start from 0x02 with flags 0x0100, and the
                                    // TB device type switches to 0x03.
                                    sensorMs = "0x02";
                                    sensorflags = "0x0100";
                                    if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)
                                    {
                                        sensorMs = "0x03"; // 只有新接口使用03指令
                                    }
                                }
                                else if (!sensorType.sensorAddrType.Contains("USB") && sensorType.sensorAddrType.Contains("485"))
                                {
                                    sensorMs = "261";//485 温度传感器地址为1
                                    sensorflags = "0x1805";
                                }



                                sensorflags = String.IsNullOrEmpty(sensorflags) ? "0x8000" : sensorflags;// 板载温室传感器为虚拟tcp口，需要特殊的标记， 3.10.16.0版本的程序才支持配置

                                // For SPTF, CLV, FS and TB devices, flags become 0x3000 unless the
                                // address names the -VMF module on a device type outside FS, TB
                                // and the three YQ types. In practice only SPTF or CLV with a -VMF
                                // address keep the flags found above.
                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                                {
                                    //转换卡HF-BD-3132-01，本机温湿度应该走新板载的快速通道
                                    if (sensorType.sensorAddrType.Contains(GobalData.LoadPCPrefix + "-VMF")
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_FS
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_TB
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_YQ
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_YQ_A5
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_YQ_B1)
                                    {
                                    }
                                    else//板载新接口32768
                                    {
                                        sensorflags = "0x3000";
                                    }
                                }

                                // When the barcode is longer than 12 characters, the five
                                // characters from index 4 are checked for B; a match forces flags
                                // 0x3000 whatever was chosen above. The length check keeps
                                // Substring(4, 5) in range.
                                if (string.IsNullOrEmpty(screenNode.Obj.barcode) || screenNode.Obj.barcode.Length <= 12)
                                {
                                }
                                else if (screenNode.Obj.barcode.Substring(4, 5).Contains("B"))
                                {
                                    sensorflags = "0x3000";
                                }

                                
                            }
                            else if (sensorType.sensor_type == 1)
                            {
                                // Sensor type 1 uses the humiture port label. Port 1 gives 0x04,
                                // any other port ending gives 0x05, and a -VMF address gives 0x02.
                                string portLabel = GobalData.allcatalog.GetString("Humiture Port");
                                string addrLabel = sensorType.sensorAddrType.Substring(0, sensorType.sensorAddrType.Length - 2);
                                string portSuffix = sensorType.sensorAddrType.Substring(sensorType.sensorAddrType.Length - 2);
                                if (addrLabel == portLabel)
                                {
                                    if (portSuffix == " 1")
                                    {
                                        sensorMs = "0x04";
                                    }
                                    else
                                    {
                                        sensorMs = "0x05";
                                    }

                                }
                                else if (sensorType.sensorAddrType.Contains(GobalData.LoadPCPrefix + "-VMF"))
                                {
                                    sensorMs = "0x02";
                                }
                                else if (sensorType.sensorAddrType.Contains(GobalData.allcatalog.GetString("On board")))
                                {
                                    // On board, type 1 starts at 0x02 with flags 0x0100 and
                                    // switches to 0x03 for TB, SPTF, CLV and FS devices.
                                    sensorMs = "0x02";
                                    sensorflags = "0x0100";

                                    if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB
                                       || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                       || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                       || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS)
                                    {
                                        sensorMs = "0x03"; // 只有新接口使用03指令
                                    }
                                }
                                else if (!sensorType.sensorAddrType.Contains("USB") && sensorType.sensorAddrType.Contains("485"))
                                {
                                    sensorMs = "261";
                                    sensorflags = "0x1805";
                                }
                                sensorflags = String.IsNullOrEmpty(sensorflags) ? "0x8000" : sensorflags;// 板载温室传感器为虚拟tcp口，需要特殊的标记， 3.10.16.0版本的程序才支持配置


                                // The same device override as type 0 applies: flags become 0x3000
                                // unless SPTF or CLV is used with a -VMF address.
                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF //读码卡(TF卡) 移动宝
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)
                                {
                                    if (sensorType.sensorAddrType.Contains(GobalData.LoadPCPrefix + "-VMF") 
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_FS 
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_TB
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_YQ
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_YQ_A5
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_YQ_B1)
                                    {
                                        //不会传进来
                                    }
                                    else//板载新接口32768
                                    {
                                        sensorflags = "0x3000";
                                    }
                                }

                            }
                            else
                            {
                                // Other sensor types use address 261. The flags come from the port
                                // text, and a USB text naming neither 232 nor 485 leaves them
                                // empty.
                                sensorMs = "261";
                                // In the USB branches, the flags distinguish 232 and 485 and the
                                // second ("2"/"Up") port from the first.
                                if (sensorType.sensorAddrType.Contains("USB"))
                                {
                                    // For 232, only the text USB 2 or Up selects the second-port
                                    // flags. A text like USB 1 232 gives 0x2005.
                                    if (sensorType.sensorAddrType.Contains("232"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2105";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2005";
                                        }
                                    }
                                    else if (sensorType.sensorAddrType.Contains("485"))
                                    {
                                        // For 485, any 2 anywhere in the text or Up selects
                                        // 0x2905, so the check is looser than the 232 one.
                                        if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2905";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2805";
                                        }
                                    }




                                }
                                else
                                {
                                    // Non-USB addresses use 0x1805.
                                    sensorflags = "0x1805";
                                }

                                // SPTF, CLV, FS and TB devices replace the flags with 0x3000 and
                                // keep address 261.
                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                     || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                     || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                     || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)
                                {
                                    sensorflags = "0x3000";
                                    sensorMs = "261";//虚拟地址为1
                                }

                            }


                            // unitType 0 and 2 are shown as Celsius, 1 and 3 as Fahrenheit, each
                            // with its symbol only when showUnit is on. Other values keep fontType
                            // equal to unitType and add no suffix.
                            switch (sensorType.unitType)
                            {
                                case 0:
                                    fontType = (int)SensorFontUnitTypeEnum.CELSIUS;
                                    showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "℃" : "";
                                    break;
                                case 1:
                                    fontType = (int)SensorFontUnitTypeEnum.FAHRENHEIT;
                                    showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "℉" : "";
                                    break;
                                case 2:
                                    fontType = (int)SensorFontUnitTypeEnum.CELSIUS;
                                    showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "℃" : "";
                                    break;
                                case 3:
                                    fontType = (int)SensorFontUnitTypeEnum.FAHRENHEIT;
                                    showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "℉" : "";
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_HUMIDITY)
                        {
                            // The same device type override as for temperature forces sensor type
                            // 2.
                            sensorType.sensor_type = ScreenNode.Obj.device_type == 10840 ? 2 : sensorType.sensor_type;// 5万点的屏，使用485传感器

                            sensorPort = 1;

                            // The humidity address is split before the sensor type is checked, so
                            // any humidity sensor with an address shorter than two characters
                            // throws and ends the method with false.
                            string portLabel = GobalData.allcatalog.GetString("Humiture Port");
                            string addrLabel = sensorType.sensorAddrType.Substring(0, sensorType.sensorAddrType.Length - 2);
                            string portSuffix = sensorType.sensorAddrType.Substring(sensorType.sensorAddrType.Length - 2);

                            // Type 0 humidity maps port 1 to 0x04 and other ports to 0x05. A -VMF
                            // address also gives 0x04, and on-board gives 0x04 with flags 0x0100.
                            if (sensorType.sensor_type == 0)
                            {
                                if (addrLabel == portLabel)
                                {
                                    if (portSuffix == " 1")
                                    {
                                        sensorMs = "0x04";
                                    }
                                    else
                                    {
                                        sensorMs = "0x05";
                                    }

                                }
                                else if (sensorType.sensorAddrType.Contains(GobalData.LoadPCPrefix + "-VMF"))
                                {
                                    sensorMs = "0x04";
                                }
                                else if (sensorType.sensorAddrType.Contains(GobalData.allcatalog.GetString("On board")))
                                {
                                    sensorMs = "0x04";
                                    sensorflags = "0x0100";

                                    if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB //传感卡
                                        || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF //读码卡(TF卡) 移动宝
                                         || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV //工程卡2048
                                         || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS) //工程卡3072
                                    {
                                        // The listed device types switch on-board humidity to
                                        // 0x05.
                                        sensorMs = "0x05";
                                    }
                                }
                                else if (!sensorType.sensorAddrType.Contains("USB") && sensorType.sensorAddrType.Contains("485"))
                                {
                                    sensorMs = "262";//485 湿度传感器地址为2
                                    sensorflags = "0x1805";
                                }
                                sensorflags = String.IsNullOrEmpty(sensorflags) ? "0x8000" : sensorflags;// 板载温室传感器为虚拟tcp口，需要特殊的标记， 3.10.16.0版本的程序才支持配置


                                // Only SPTF, CLV and FS devices reach this override here; they get
                                // 0x3000 unless SPTF or CLV is used with a -VMF address.
                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF //读码卡(TF卡) 移动宝
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV //工程卡2048
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS) //工程卡3072
                                {
                                    if (sensorType.sensorAddrType.Contains(GobalData.LoadPCPrefix + "-VMF")
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_FS
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_TB
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_YQ
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_YQ_A5
                                        && screenNode.Obj.device_type != LoadPCInfoModel.LEDSHOW_TYPE_YQ_B1)
                                    {
                                        //不会传进来
                                    }
                                    else//板载新接口32768
                                    {
                                        sensorflags = "0x3000";
                                    }
                                }
                            }
                            else
                            {
                                // Other humidity sensor types use address 262, with the same USB
                                // and port flag rules as temperature.
                                sensorMs = "262";
                                if (sensorType.sensorAddrType.Contains("USB"))
                                {
                                    if (sensorType.sensorAddrType.Contains("232"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2105";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2005";
                                        }
                                    }
                                    else if (sensorType.sensorAddrType.Contains("485"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2905";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2805";
                                        }
                                    }




                                }
                                else
                                {
                                    sensorflags = "0x1805";
                                }

                                // The listed device types replace the flags with 0x3000 and keep
                                // address 262.
                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)
                                {
                                    sensorflags = "0x3000";
                                    sensorMs = "262";//虚拟地址为2
                                }

                            }
                            // Humidity always uses the humidity font type and shows %RH when
                            // showUnit is on, whatever sensor type was chosen.
                            fontType = (int)SensorFontUnitTypeEnum.HUMIDITY;
                            showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "%RH" : "";
                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_NOLASH)//噪声
                        {
                            // Noise values use no font unit and show dB when showUnit is on.
                            fontType = (int)SensorFontUnitTypeEnum.NONE;
                            showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "dB" : "";

                            sensorPort = 1;

                            if (sensorType.sensor_type == 0)
                            {
                                // Type 0 noise uses 0x103 with flags ending in 04: 0x2104 or
                                // 0x2004 for 232, 0x2904 or 0x2804 for 485, and 0x1804 without
                                // USB.
                                sensorMs = "0x103";
                                if (sensorType.sensorAddrType.Contains("USB"))
                                {
                                    if (sensorType.sensorAddrType.Contains("232"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2104";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2004";
                                        }
                                    }
                                    else if (sensorType.sensorAddrType.Contains("485"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2904";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2804";
                                        }
                                    }




                                }
                                else
                                {
                                    sensorflags = "0x1804";
                                }

                                // The listed devices switch type 0 noise to address 259 with flags
                                // 0x3000.
                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                                {
                                    sensorflags = "0x3000";
                                    sensorMs = "259";//虚拟地址为3
                                }
                            }
                            else
                            {
                                // Other noise types use 263, with flags ending in 06 chosen by the
                                // same port rules.
                                sensorMs = "263";
                                if (sensorType.sensorAddrType.Contains("USB"))
                                {
                                    if (sensorType.sensorAddrType.Contains("232"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2106";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2006";
                                        }
                                    }
                                    else if (sensorType.sensorAddrType.Contains("485"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2906";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2806";
                                        }
                                    }




                                }
                                else
                                {
                                    sensorflags = "0x1806";
                                }

                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)
                                {
                                    sensorflags = "0x3000";
                                    sensorMs = "263";//虚拟地址为3
                                }
                            }



                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_LIGHT)//光照
                        {

                            // Light values show nit when showUnit is on and use address 0x01. The
                            // flags stay empty.
                            fontType = (int)SensorFontUnitTypeEnum.NONE;
                            showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "nit" : "";

                            sensorMs = "0x01";
                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_PIRYEAR)
                        {

                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_INFRAREDSCANNING) //人来传感器（红外对射）
                        {
                            // Infrared scanning values show cm when showUnit is on. Only the
                            // listed device types set address 270 and flags 0x2802; on other
                            // devices both stay empty.
                            sensorPort = 1;

                            fontType = (int)SensorFontUnitTypeEnum.NONE;
                            showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "cm" : "";


                            if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                            {

                                sensorflags = "0x2802";
                                sensorMs = "270";//虚拟地址为270
                            }

                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_INFRARED_REFLECTION)//避障传感器（红外反射）
                        {
                            sensorPort = 1;

                            // Reflection sensors store a unit coefficient of -1 in the model and
                            // set no address or flags.
                            sensorType.unitCoefficient = -1f; // 反射避障传感器

                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_WINDSPEED)//风速
                        {
                            sensorPort = 1;
                            // unitType 0 shows m/s with coefficient 1, and unitType 1 shows KM/H
                            // with coefficient 3.6, the factor from m/s to km/h. Any other
                            // unitType keeps the stored coefficient and adds no suffix.
                            if (sensorType.unitType == 0)
                            {
                                showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "m/s" : "";
                                sensorType.unitCoefficient = 1f;
                            }
                            else if (sensorType.unitType == 1)
                            {
                                showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "KM/H" : "";
                                sensorType.unitCoefficient = 3.6f;
                            }

                            // Wind speed uses 0x101 with flags ending in 02 by the usual port
                            // rules. The listed devices switch to 257 and 0x3000.
                            sensorMs = "0x101";
                            if (sensorType.sensorAddrType.Contains("USB"))
                            {
                                if (sensorType.sensorAddrType.Contains("232"))
                                {
                                    if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                    {
                                        sensorflags = "0x2102";
                                    }
                                    else
                                    {
                                        sensorflags = "0x2002";
                                    }
                                }
                                else if (sensorType.sensorAddrType.Contains("485"))
                                {
                                    if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                    {
                                        sensorflags = "0x2902";
                                    }
                                    else
                                    {
                                        sensorflags = "0x2802";
                                    }
                                }
                            }
                            else
                            {
                                sensorflags = "0x1802";
                            }
                            if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                            {
                                sensorMs = "257";//虚拟地址为1
                                sensorflags = "0x3000";
                            }

                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_WINDDIRECTION)//风向
                        {
                            sensorPort = 1;

                            showText = showText ?? "";
                            // Wind direction uses 0x102 with flags ending in 03. The listed
                            // devices switch to 258 and 0x3000. No unit suffix is added.
                            sensorMs = "0x102";
                            if (sensorType.sensorAddrType.Contains("USB"))
                            {
                                if (sensorType.sensorAddrType.Contains("232"))
                                {
                                    if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                    {
                                        sensorflags = "0x2103";
                                    }
                                    else
                                    {
                                        sensorflags = "0x2003";
                                    }
                                }
                                else if (sensorType.sensorAddrType.Contains("485"))
                                {
                                    if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                    {
                                        sensorflags = "0x2903";
                                    }
                                    else
                                    {
                                        sensorflags = "0x2803";
                                    }
                                }
                            }
                            else
                            {
                                sensorflags = "0x1803";
                            }
                            if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                            {
                                sensorMs = "258";//虚拟地址为2
                                sensorflags = "0x3000";
                            }

                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_ATMOSPHERICPRESSURE)//大气压
                        {
                            sensorPort = 1;

                            // Atmospheric pressure shows kpa and uses address 266, with flags
                            // ending in 08. The listed devices keep 266 and use 0x3000.
                            showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "kpa" : "";
                            sensorMs = "266";
                            if (sensorType.sensorAddrType.Contains("USB"))
                            {
                                if (sensorType.sensorAddrType.Contains("232"))
                                {
                                    if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                    {
                                        sensorflags = "0x2108";
                                    }
                                    else
                                    {
                                        sensorflags = "0x2008";
                                    }
                                }
                                else if (sensorType.sensorAddrType.Contains("485"))
                                {
                                    if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                    {
                                        sensorflags = "0x2908";
                                    }
                                    else
                                    {
                                        sensorflags = "0x2808";
                                    }
                                }
                            }
                            else
                            {
                                sensorflags = "0x1808";
                            }
                            if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                            {
                                sensorMs = "266";
                                sensorflags = "0x3000";
                            }
                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_PM10)//PM10
                        {
                            sensorPort = 1;

                            showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "ug/m³" : "";
                            // PM10 shows ug/m³. Type 0 uses 0x100 with flags ending in 01,
                            // switched to 256 and 0x3000 on the listed devices.
                            if (sensorType.sensor_type == 0)
                            {
                                sensorMs = "0x100";
                                if (sensorType.sensorAddrType.Contains("USB"))
                                {
                                    if (sensorType.sensorAddrType.Contains("232"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2101";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2001";
                                        }
                                    }
                                    else if (sensorType.sensorAddrType.Contains("485"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2901";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2801";
                                        }
                                    }
                                }
                                else
                                {
                                    sensorflags = "0x1801";
                                }
                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                                {
                                    sensorMs = "256";//虚拟地址为1
                                    sensorflags = "0x3000";
                                }
                            }
                            else
                            {
                                // Other PM10 types use 264 with flags ending in 07.
                                sensorMs = "264";
                                if (sensorType.sensorAddrType.Contains("USB"))
                                {
                                    if (sensorType.sensorAddrType.Contains("232"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2107";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2007";
                                        }
                                    }
                                    else if (sensorType.sensorAddrType.Contains("485"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2907";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2807";
                                        }
                                    }
                                }
                                else
                                {
                                    sensorflags = "0x1807";
                                }
                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                                {
                                    sensorMs = "264";
                                    sensorflags = "0x3000";
                                }

                            }
                            fontType = (int)SensorFontUnitTypeEnum.NONE;
                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_PM25)//PM25
                        {
                            sensorPort = 1;

                            showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "ug/m³" : "";
                            if (sensorType.sensor_type == 0)
                            {

                                // Type 0 PM2.5 uses the same address and flags as type 0 PM10. The
                                // listed devices switch to 260 instead of 256.
                                sensorMs = "0x100";
                                if (sensorType.sensorAddrType.Contains("USB"))
                                {
                                    if (sensorType.sensorAddrType.Contains("232"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2101";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2001";
                                        }
                                    }
                                    else if (sensorType.sensorAddrType.Contains("485"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2901";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2801";
                                        }
                                    }
                                }
                                else
                                {
                                    sensorflags = "0x1801";
                                }
                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                                {
                                    sensorMs = "260";//虚拟地址为1
                                    sensorflags = "0x3000";
                                }
                            }
                            else
                            {
                                // Other PM2.5 types use 265 but share PM10's flags ending in 07.
                                sensorMs = "265";
                                if (sensorType.sensorAddrType.Contains("USB"))
                                {
                                    if (sensorType.sensorAddrType.Contains("232"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2107";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2007";
                                        }
                                    }
                                    else if (sensorType.sensorAddrType.Contains("485"))
                                    {
                                        if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                        {
                                            sensorflags = "0x2907";
                                        }
                                        else
                                        {
                                            sensorflags = "0x2807";
                                        }
                                    }
                                }
                                else
                                {
                                    sensorflags = "0x1807";
                                }
                                if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                    || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                                {
                                    sensorMs = "265";
                                    sensorflags = "0x3000";
                                }
                            }
                            fontType = (int)SensorFontUnitTypeEnum.NONE;

                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_ILLUMINATION)//照度
                        {
                            sensorPort = 1;

                            // Illuminance shows Lux, uses 267 and flags ending in 09, and keeps
                            // 267 with 0x3000 on the listed devices.
                            showText += FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)) ? "Lux" : "";

                            sensorMs = "267";
                            if (sensorType.sensorAddrType.Contains("USB"))
                            {
                                if (sensorType.sensorAddrType.Contains("232"))
                                {
                                    if (sensorType.sensorAddrType.Contains("USB 2") || sensorType.sensorAddrType.Contains("Up"))
                                    {
                                        sensorflags = "0x2109";
                                    }
                                    else
                                    {
                                        sensorflags = "0x2009";
                                    }
                                }
                                else if (sensorType.sensorAddrType.Contains("485"))
                                {
                                    if (sensorType.sensorAddrType.Contains("2") || sensorType.sensorAddrType.Contains("Up"))
                                    {
                                        sensorflags = "0x2909";
                                    }
                                    else
                                    {
                                        sensorflags = "0x2809";
                                    }
                                }
                            }
                            else
                            {
                                sensorflags = "0x1809";
                            }
                            if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                                || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB)//读码卡(TF卡) 移动宝
                            {
                                sensorMs = "267";
                                sensorflags = "0x3000";
                            }

                            fontType = (int)SensorFontUnitTypeEnum.NONE;

                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_NH3_10)//氨气PPM
                        {
                            sensorPort = 1;

                            // Ammonia readings are configured only for the listed device types,
                            // including the YQ types, with address 275 and flags 0x3000. PPM is
                            // added only for unitType 0; other devices leave address and flags
                            // empty.
                            if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_YQ//读码卡(TF卡) 移动宝
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_YQ_A5
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_YQ_B1)
                            {
                                sensorMs = "275";
                                sensorflags = "0x3000";
                                if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)))
                                {
                                    showText += (sensorType.unitType == 0 ? "PPM" : "");
                                }
                            }
                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_WINDDIR_10)//风向PPM
                        {
                            sensorPort = 1;

                            if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF //读码卡(TF卡) 移动宝
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_YQ//读码卡(TF卡) 移动宝
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_YQ_A5
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_YQ_B1)
                            {
                                // This type is set up only on the listed device types, with
                                // address 276 and flags 0x3000; the suffix appended is empty for
                                // every unitType.
                                sensorMs = "276";
                                sensorflags = "0x3000";
                                if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)))
                                {
                                    showText += (sensorType.unitType == 0 ? "" : "");
                                }
                            }
                        }
                        else if (sensorType.physicalType == (int)SensorNodeTypeEnum.SENSOR_MEIMO_10)//霉菌PPM
                        {
                            sensorPort = 1;

                            if (screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_SPTF //读码卡(TF卡) 移动宝
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_CLV
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_FS
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_TB
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_YQ//读码卡(TF卡) 移动宝
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_YQ_A5
                               || screenNode.Obj.device_type == LoadPCInfoModel.LEDSHOW_TYPE_YQ_B1)
                            {
                                // Mould readings follow the ammonia rules with address 277, adding
                                // PPM for unitType 0 when showUnit is on.
                                sensorMs = "277";
                                sensorflags = "0x3000";
                                if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.showUnit)))
                                {
                                    showText += (sensorType.unitType == 0 ? "PPM" : "");
                                }
                            }
                        }

                        // This cancellation check comes before any unmanaged memory is allocated
                        // for the sensor.
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            
                            return false;
                        }

                        // Sensor areas use the same border lookup, with copying and verification
                        // of each border unit.
                        int broder_border_w = 0;
                        int broder_texture_w = 0;
                        if (FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {
                            IntPtr ptr_broder_data = NetCommSecondGeneration.create_broder();
                            for (int i = 0; i < pin.Children.Count; i++)
                            {
                                if (pin.Children[i] is BroderNode)
                                {
                                    BroderNode boderNode = (BroderNode)pin.Children[i];
                                    if (boderNode.Obj.association_panel.Equals(sensorType.unique_identifier))
                                    {
                                        //读出单元插入 
                                        foreach (var subObj in boderNode.Obj.broder_unit)
                                        {
                                            string tempBoderFile = broderTempPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                            File.Copy(subObj.file_path, tempBoderFile);
                                            int effect = subObj.display_speed;
                                            if (subObj.display_speed == 1)
                                            {
                                                effect = 9;
                                            }
                                            else if (subObj.display_speed == 2)
                                            {
                                                effect = 10;
                                            }
                                            else if (subObj.display_speed == 3)
                                            {
                                                effect = 11;
                                            }
                                            else if (subObj.display_speed == 4)
                                            {
                                                effect = 12;
                                            }
                                            else if (subObj.display_speed == 5)
                                            {
                                                effect = 13;
                                            }
                                            else if (subObj.display_speed == 6)
                                            {
                                                effect = 14;
                                            }
                                            else if (subObj.display_speed == 7)
                                            {
                                                effect = 15;
                                            }
                                            else if (subObj.display_speed == 8)
                                            {
                                                effect = 16;
                                            }

                                            if (PrivateVerify)
                                            {
                                                long fileSize = 0;
                                                string md5Check = FormPublicMethod.OnGetMD5HashFromFile(tempBoderFile, out fileSize);
                                                int low = 0;
                                                int high = 0;
                                                string verifyNumber = "";
                                                int result = UtiltsHelper.OnVerifyFileData(tempBoderFile, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                                if (result == 0)
                                                {
                                                    string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(tempBoderFile) + "," + low + "," + high + "," + verifyNumber };
                                                    FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                                }
                                                var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                                var size = Marshal.SizeOf(typeof(TLSInfo));
                                                var pTls = Marshal.AllocHGlobal(size);
                                                Marshal.StructureToPtr(tls, pTls, false);

                                                NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                            }


                                            NetCommSecondGeneration.add_broder_unit(ptr_broder_data, subObj.duration, subObj.border_w, subObj.texture_w,
                                                subObj.display_effects, effect, subObj.flicker_grade, tempBoderFile, subObj.flickerfile_path);
                                            // The last border unit's width is used for measuring
                                            // and for sizing the sensor.
                                            broder_border_w = subObj.border_w;
                                            broder_texture_w = subObj.texture_w;
                                        }


                                        NetCommSecondGeneration.add_broder(programList, ptr_broder_data, sensorType.x, sensorType.y, sensorType.w, sensorType.h, boderNode.Obj.transparency, broderAudioFile);

                                        break;
                                    }
                                }

                            }




                        }
                        //计算尺寸
                        int[] reSize = new int[8];
                        // The sensor struct and an eight-int buffer are passed to MeasureSensor,
                        // and the results are copied back into reSize.
                        var sensorStruct = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenNode.Obj.potocol_version);
                        int structSize = Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData));
                        var pSensorStruct = Marshal.AllocHGlobal(structSize);
                        Marshal.StructureToPtr(sensorStruct, pSensorStruct, false);
                        int sizeBufferLength = 8 * 8;
                        var pSizeStruct = Marshal.AllocHGlobal(sizeBufferLength);
                        Marshal.Copy(reSize, 0, pSizeStruct, reSize.Length);
                        LedScreen.MeasureSensor(pSensorStruct, broder_border_w, sensorNode.Obj.w, sensorNode.Obj.h, pSizeStruct);
                        Marshal.Copy(pSizeStruct, reSize, 0, reSize.Length);
                        // The position of the text inside the area always starts at x 0. y is
                        // reSize[1] when fixed text is shown and reSize[3] otherwise.
                        int showFixedText_x = sensorType.x;
                        int showFixedText_y = sensorType.y;
                        if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text)))
                        {
                            showFixedText_x = 0;
                            showFixedText_y = reSize[1];
                        }
                        else
                        {
                            showFixedText_x = 0;
                            showFixedText_y = reSize[3];
                        }
                        // The correction is rounded to significantDigits places, halves away from
                        // zero: 1.25 with 1 digit gives 1.3. A digit count outside 0 to 15 makes
                        // Math.Round throw, ending the method with false.
                        float showCorrection = (float)Math.Round(sensorType.correction, sensorType.significantDigits, MidpointRounding.AwayFromZero);

                        if (FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {
                            // With a border, the width and height lose one border width and the
                            // text x is shifted by the border width. The area's own x and y are
                            // not changed.
                            NetCommSecondGeneration.add_sensor(programList, sensorType.x, sensorType.y,
                        sensorType.w - broder_border_w, sensorType.h - broder_border_w, sensorType.transparency, font.SysFont.FamilyName, sensorType.font_size, fontStyle,
                        sensorType.normal_color, sensorType.threshold_color, "0x00000000", showText, showFixedText_x + broder_border_w, showFixedText_y,
                        fontType, sensorType.significantDigits, sensorType.unitCoefficient, showCorrection,
                        sensorType.thresh_mode.ToString(), sensorType.thresh, sensorflags,
                        sensorMs, sensorPort);

                        }
                        else
                        {
                            // Without a border the sensor uses its full rectangle and the measured
                            // text position as is.
                            NetCommSecondGeneration.add_sensor(programList, sensorType.x, sensorType.y,
                            sensorType.w, sensorType.h, sensorType.transparency, font.SysFont.FamilyName, sensorType.font_size, fontStyle,
                            sensorType.normal_color, sensorType.threshold_color, "0x00000000", showText, showFixedText_x, showFixedText_y,
                            fontType, sensorType.significantDigits, sensorType.unitCoefficient, showCorrection,
                            sensorType.thresh_mode.ToString(), sensorType.thresh, sensorflags,
                            sensorMs, sensorPort);

                        }


                        // The measuring buffers are freed after add_sensor.
                        Marshal.FreeHGlobal(pSizeStruct);
                        Marshal.FreeHGlobal(pSensorStruct);
                    }
                    else if (obj is DatabaseNode)
                    {
                        // hasColumn, column_id and order are shared by all units of this database
                        // area. Once any unit has a shown header, hasColumn stays true for the
                        // later units, and column_id keeps the last header size seen.
                        bool hasColumn = false;
                        int column_id = 0;
                        int order = 0;
                        DatabaseNode dbNode = (DatabaseNode)obj;
                        DatabaseType dbType = dbNode.Obj;

                        if (string.IsNullOrEmpty(dbType.unique_identifier))
                        {
                            dbType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        // The area counts even when it has no units and is skipped just below.
                        AreaCount++;

                        if (dbType.db_unit.Count <= 0)
                        {
                            continue;
                        }

                        // The database part collects each unit, and is added to the program after
                        // the loop.
                        IntPtr pDb = NetCommSecondGeneration.create_db();

                        foreach (var dbUnit in dbType.db_unit)
                        {
                            // Units are numbered 0, 1, 2 and so on in list order, and the number
                            // is written back into the model.
                            dbUnit.order = order;
                            // Only the exact lowercase text true selects a frozen first column;
                            // any other value freezes the first row. A null row_to_column throws.
                            if (dbUnit.row_to_column.Equals("true"))
                            {
                                dbUnit.head_type = DatabaseUnitInfo.HEADTYPE_FREEZE_FIRST_COLUMN;
                            }
                            else
                            {
                                dbUnit.head_type = DatabaseUnitInfo.HEADTYPE_FREEZE_FIRST_ROW;
                            }
                            // The effect index is looked up from the effect name, with 0 passed as
                            // the second argument, and stored in the model.
                            dbUnit.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(dbUnit.display_effects_name, 0);
                            order++;

                            // A background image is sent under /share/ as its MD5 plus its
                            // extension. A unit without one gets an empty background name.
                            if (!string.IsNullOrEmpty(dbUnit.bg_file_image))
                            {
                                long fileSize = 0;
                                string bgMd5 = FormPublicMethod.OnGetMD5HashFromFile(dbUnit.bg_file_image, out fileSize);
                                string addTxt = Path.GetExtension(dbUnit.bg_file_image);

                                // This cancellation check runs only for units with a background
                                // image.
                                if (GobalData.MainForm.bgWorker.CancellationPending)
                                {
                                    
                                    return false;
                                }


                                dbUnit.bg_image = "/share/" + bgMd5 + addTxt;
                            }
                            else
                            {
                                dbUnit.bg_image = "";
                            }
                            // A null auto_lf is stored as an empty string before the unit struct
                            // is built.
                            if (dbUnit.auto_lf == null)
                            {
                                dbUnit.auto_lf = "";
                            }

                            IntPtr pDbUnit = NetCommSecondGeneration.create_db_unit();

                            // Row and column numbers start at 1. The header, when shown, takes the
                            // first row or column and moves the counter on.
                            int columnIndex = 1;
                            int rowIndex = 1;


                            foreach (var subObj in dbUnit.Items)
                            {
                                if (subObj is DbSpecifyCellType)
                                {
                                    // Header cells are sent only when the unit shows field names.
                                    if (!FormPublicMethod.OnConvertStringToBool(dbUnit.display_fieldname))
                                    {
                                        continue;
                                    }
                                    hasColumn = true;

                                    DbSpecifyCellType dbCellType = (DbSpecifyCellType)subObj;
                                    // The first header cell sits at row 1, column 1. column_id
                                    // keeps the header size for the width calculation further
                                    // down.
                                    dbCellType.column_id = 1;
                                    dbCellType.row_id = 1;



                                    column_id = dbCellType.header_size;


                                    SpecifyCell cellInfo = UtiltsHelper.OnCreateSpecifyCell(dbCellType);
                                    int size = Marshal.SizeOf(typeof(SpecifyCell));

                                    IntPtr pSpecifyCell = Marshal.AllocHGlobal(size);
                                    Marshal.StructureToPtr(cellInfo, pSpecifyCell, false);

                                    NetCommSecondGeneration.add_db_unit_specifycell(pDbUnit, pSpecifyCell);

                                    // In the normal layout, the header becomes row 1 with the
                                    // header size as its height. Header cells are then sent for
                                    // columns 2 up to column_count: with column_count 4, cells go
                                    // to columns 1, 2, 3 and 4.
                                    if (!FormPublicMethod.OnConvertStringToBool(dbUnit.row_to_column))
                                    {

                                        DbSpecifyRowType specifyRow = new DbSpecifyRowType();
                                        specifyRow.column_id = 1;
                                        specifyRow.row_height = dbCellType.header_size;

                                        SpecifyRow rowConig = UtiltsHelper.OnCreateSepcifyRow(specifyRow, dbUnit);
                                        rowConig.row = 1;
                                        rowConig.rowHeight = dbCellType.header_size;
                                        int rsize = Marshal.SizeOf(typeof(SpecifyRow));
                                        IntPtr pSpecifyRow = Marshal.AllocHGlobal(rsize);
                                        Marshal.StructureToPtr(rowConig, pSpecifyRow, false);

                                        NetCommSecondGeneration.add_db_unit_specifyrow(pDbUnit, pSpecifyRow);
                                        // The header row uses row 1, so fields are placed from row
                                        // 2 on.
                                        rowIndex++;


                                        for (int i = 1; i < dbUnit.column_count; i++)
                                        {
                                            dbCellType.column_id = i + 1;
                                            cellInfo = UtiltsHelper.OnCreateSpecifyCell(dbCellType);
                                            size = Marshal.SizeOf(typeof(SpecifyCell));

                                            pSpecifyCell = Marshal.AllocHGlobal(size);
                                            Marshal.StructureToPtr(cellInfo, pSpecifyCell, false);
                                            NetCommSecondGeneration.add_db_unit_specifycell(pDbUnit, pSpecifyCell);
                                        }
                                    }
                                    else
                                    {
                                        // In the row_to_column layout, the header becomes column 1
                                        // with the header size as its width. Header cells are then
                                        // sent for rows 2 up to row_count.
                                        SpecifyColumn columnConfig = default(SpecifyColumn);
                                        DbSpecifyRowType specifyColumn = new DbSpecifyRowType();
                                        specifyColumn.column_id = 1;
                                        specifyColumn.column_width = dbCellType.header_size;
                                        specifyColumn.align_horizontal = dbUnit.align_horizontal;
                                        specifyColumn.align_vertical = dbUnit.align_vertical;

                                        columnConfig = UtiltsHelper.OnCreateSepcifyColumn(specifyColumn, dbUnit);
                                        columnConfig.column = 1;
                                        columnConfig.columnWidth = dbCellType.header_size;
                                        int rsize = Marshal.SizeOf(typeof(SpecifyColumn));
                                        IntPtr pSpecifyColumn = Marshal.AllocHGlobal(rsize);
                                        Marshal.StructureToPtr(columnConfig, pSpecifyColumn, false);

                                        NetCommSecondGeneration.add_db_unit_specifycolumn(pDbUnit, pSpecifyColumn);
                                        // The header column uses column 1, so fields are placed
                                        // from column 2 on.
                                        columnIndex++;


                                        for (int i = 1; i < dbUnit.row_count; i++)
                                        {
                                            dbCellType.row_id = i + 1;
                                            cellInfo = UtiltsHelper.OnCreateSpecifyCell(dbCellType);
                                            size = Marshal.SizeOf(typeof(SpecifyCell));

                                            pSpecifyCell = Marshal.AllocHGlobal(size);
                                            Marshal.StructureToPtr(cellInfo, pSpecifyCell, false);
                                            NetCommSecondGeneration.add_db_unit_specifycell(pDbUnit, pSpecifyCell);
                                        }
                                    }



                                }
                                else if (subObj is DbSpecifyRowType)
                                {
                                    DbSpecifyRowType dbRow = (DbSpecifyRowType)subObj;

                                    // Hidden fields are skipped and do not move the row or column
                                    // counter.
                                    if (!FormPublicMethod.OnConvertStringToBool(dbRow.display))
                                    {
                                        continue;
                                    }
                                    // A field with edit_size 0 takes the unit's default column
                                    // width or row height.
                                    dbRow.row_id = rowIndex;
                                    // All fields of one unit share the current row in the normal
                                    // layout and the current column in the row_to_column layout.
                                    // The counter of the other axis numbers them: after a header
                                    // row, three fields get row 2 with columns 1, 2 and 3.
                                    dbRow.column_id = columnIndex;
                                    dbRow.align_horizontal = dbUnit.align_horizontal;
                                    dbRow.align_vertical = dbUnit.align_vertical;

                                    if (!FormPublicMethod.OnConvertStringToBool(dbUnit.row_to_column))
                                    {
                                        // In the normal layout each shown field becomes a column.
                                        // A field with edit_size 0 takes the unit's column width.
                                        if (dbRow.edit_size == 0)
                                        {
                                            dbRow.column_width = dbUnit.column_width;
                                        }

                                        if (FormPublicMethod.OnConvertStringToBool(dbRow.display))
                                        {
                                            SpecifyColumn columnConfig = UtiltsHelper.OnCreateSepcifyColumn(dbRow, dbUnit);
                                            int rsize = Marshal.SizeOf(typeof(SpecifyColumn));
                                            IntPtr pSpecifyColumn = Marshal.AllocHGlobal(rsize);
                                            Marshal.StructureToPtr(columnConfig, pSpecifyColumn, false);

                                            NetCommSecondGeneration.add_db_unit_specifycolumn(pDbUnit, pSpecifyColumn);
                                          
                                            columnIndex++;
                                        }

                                    }
                                    else
                                    {
                                        // In the row_to_column layout each shown field becomes a
                                        // row. A field with edit_size 0 takes the unit's row
                                        // height.
                                        if (dbRow.edit_size == 0)
                                        {
                                            dbRow.row_height = dbUnit.row_height;
                                        }

                                        if (FormPublicMethod.OnConvertStringToBool(dbRow.display))
                                        {                                            
                                            SpecifyRow rowConig = UtiltsHelper.OnCreateSepcifyRow(dbRow, dbUnit);
                                          
                                            int rsize = Marshal.SizeOf(typeof(SpecifyRow));
                                            IntPtr pSpecifyRow = Marshal.AllocHGlobal(rsize);
                                            Marshal.StructureToPtr(rowConig, pSpecifyRow, false);
                                            NetCommSecondGeneration.add_db_unit_specifyrow(pDbUnit, pSpecifyRow);
                                            rowIndex++;
                                        }

                                    }

                                }



                            }

                            if (FormPublicMethod.OnConvertStringToBool(dbUnit.row_to_column))
                            {
                                // A column count of 0 or less is stored back as 1 before the
                                // division.
                                dbUnit.column_count = dbUnit.column_count <= 0 ? 1 : dbUnit.column_count;
                                // Splits the width left after the header and the grid lines among
                                // the free columns. For example, w 200, header 40, four columns
                                // and line width 1 with a header give (200 - 40 - 5) / 3 = 51.
                                // Without a header, and with column_id still 0, they give (200 - 0
                                // - 5) / 4 = 48.
                                int freeColumnWidth = (dbType.w - column_id - (dbUnit.column_count + 1) * dbUnit.line_width) / (hasColumn && dbUnit.column_count > 1 ? dbUnit.column_count - 1 : dbUnit.column_count);
                                // With a header, the free columns are 2 up to column_count;
                                // without one, they are 1 up to column_count. Each gets the width
                                // computed above.
                                int rangeIndex = hasColumn ? dbUnit.column_count : dbUnit.column_count + 1;
                                for (int i = 1; i < rangeIndex; i++)
                                {

                                    SpecifyColumn columnConfig = default(SpecifyColumn);
                                    DbSpecifyRowType specifyColumn = new DbSpecifyRowType();
                                    specifyColumn.column_id = (hasColumn ? i + 1 : i);
                                    specifyColumn.column_width = freeColumnWidth;

                                    columnConfig = UtiltsHelper.OnCreateSepcifyColumn(specifyColumn, dbUnit);
                                    int rsize = Marshal.SizeOf(typeof(SpecifyColumn));
                                    IntPtr pSpecifyColumn = Marshal.AllocHGlobal(rsize);
                                    Marshal.StructureToPtr(columnConfig, pSpecifyColumn, false);

                                    NetCommSecondGeneration.add_db_unit_specifycolumn(pDbUnit, pSpecifyColumn);


                                }
                            }

                            // The unit struct is built from the model, updateEmptyData is set to
                            // 0, and the struct is passed in unmanaged memory.
                            DatabaseUnitInfo unitConfig = UtiltsHelper.OnCreateDatabaseUnit(dbUnit);
                            unitConfig.updateEmptyData = 0;


                            int rrsize = Marshal.SizeOf(typeof(DatabaseUnitInfo));
                            IntPtr pDatabaseUnit = Marshal.AllocHGlobal(rrsize);
                            Marshal.StructureToPtr(unitConfig, pDatabaseUnit, false);

                            NetCommSecondGeneration.add_db_unit(pDb, pDbUnit, pDatabaseUnit);

                        }


                        // The database area is placed at its own rectangle; no border is looked up
                        // for it.
                        NetCommSecondGeneration.add_db(programList, pDb, dbType.x, dbType.y, dbType.w, dbType.h, dbType.transparency);

                    }
                    else if (obj is AnimationNode)
                    {

                        AnimationNode amNode = (AnimationNode)obj;
                        AnimationType amType = amNode.Obj;
                        if (string.IsNullOrEmpty(amType.unique_identifier))
                        {
                            amType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        AreaCount++;
                        // Starts as top and stays top when the stored direction matches none of
                        // the names below.
                        string directionText = "top";

                        // Both sides go through the same catalog lookup, so the stored direction
                        // is compared by its translated text, and the first matching name wins.
                        if (GobalData.allcatalog.GetString("top").Equals(GobalData.allcatalog.GetString(amType.direction)))
                        {
                            directionText = "top";
                        }
                        else if (GobalData.allcatalog.GetString("bottom").Equals(GobalData.allcatalog.GetString(amType.direction)))
                        {
                            directionText = "bottom";
                        }
                        else if (GobalData.allcatalog.GetString("left").Equals(GobalData.allcatalog.GetString(amType.direction)))
                        {
                            directionText = "left";
                        }
                        else if (GobalData.allcatalog.GetString("right").Equals(GobalData.allcatalog.GetString(amType.direction)))
                        {
                            directionText = "right";
                        }
                        else if (GobalData.allcatalog.GetString("lefttop").Equals(GobalData.allcatalog.GetString(amType.direction)))
                        {
                            directionText = "lefttop";
                        }
                        else if (GobalData.allcatalog.GetString("leftbottom").Equals(GobalData.allcatalog.GetString(amType.direction)))
                        {
                            directionText = "leftbottom";
                        }
                        else if (GobalData.allcatalog.GetString("righttop").Equals(GobalData.allcatalog.GetString(amType.direction)))
                        {
                            directionText = "righttop";
                        }
                        else if (GobalData.allcatalog.GetString("rightbottom").Equals(GobalData.allcatalog.GetString(amType.direction)))
                        {
                            directionText = "rightbottom";
                        }
                        else if (GobalData.allcatalog.GetString("clockwise").Equals(GobalData.allcatalog.GetString(amType.direction)))
                        {
                            directionText = "clockwise";
                        }
                        else if (GobalData.allcatalog.GetString("anticlockwise").Equals(GobalData.allcatalog.GetString(amType.direction)))
                        {
                            directionText = "anticlockwise";
                        }


                        // Three effects of the old animation numbering are rewritten in the model
                        // to their values in the current animation enum; other effects are kept.
                        if (amType.display_effects == (int)AnimateDisplayTypeV1.DISPLAY_SPARKLE_FALLING) //2015 烟花显示特效
                        {
                            amType.display_effects = (int)AnimationAnimateType.DISPLAY_SPARKLE_FALLING;
                        }
                        else if (amType.display_effects == (int)AnimateDisplayTypeV1.DISPLAY_FALLING_LATERAL)
                        {
                            amType.display_effects = (int)AnimationAnimateType.DISPLAY_FALLING_LATERAL;
                        }
                        else if (amType.display_effects == (int)AnimateDisplayTypeV1.DISPLAY_MAX)
                        {
                            amType.display_effects = (int)AnimationAnimateType.DISPLAY_MAX;
                        }

                        string amPath = LedshowAniPath;
                        // The picture path is the animation folder, the picture number padded to
                        // two digits, then .gif for 46 and above or .png below. Picture 7 gives
                        // 07.png and picture 46 gives 46.gif. The path is stored in the model.
                        amNode.Obj.display_pic_path = amPath + amType.display_pic.ToString().PadLeft(2, '0') + ((amType.display_pic >= 46) ? ".gif" : ".png");

                        // The animation picture is verified like any other file when PrivateVerify
                        // is set.
                        if (PrivateVerify)
                        {
                            long fileSize = 0;
                            string md5Check = FormPublicMethod.OnGetMD5HashFromFile(string.IsNullOrEmpty(amNode.Obj.display_pic_path) ? amPath : amNode.Obj.display_pic_path, out fileSize);
                            int low = 0;
                            int high = 0;
                            string verifyNumber = "";
                            int result = UtiltsHelper.OnVerifyFileData(string.IsNullOrEmpty(amNode.Obj.display_pic_path) ? amPath : amNode.Obj.display_pic_path,
                                PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                            if (result == 0)
                            {
                                string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(string.IsNullOrEmpty(amNode.Obj.display_pic_path) ? amPath : amNode.Obj.display_pic_path) + "," + low + "," + high + "," + verifyNumber };
                                FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                            }
                            var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                            var size = Marshal.SizeOf(typeof(TLSInfo));
                            var pTls = Marshal.AllocHGlobal(size);
                            Marshal.StructureToPtr(tls, pTls, false);

                            NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                        }

                        // The train atmosphere effect always sends speed 1 and the colour
                        // 0xFFFFFFFF, in place of the stored speed and colour. The fixed 10 and
                        // the ORDINARY type, passed as text, go with every animation.
                        NetCommSecondGeneration.add_animation(programList, amType.x, amType.y, amType.w, amType.h, amType.transparency, amType.display_effects,
                            amType.display_density, amType.display_size, directionText, amType.display_effects == (int)AnimationAnimateType.DISPLAY_TRAIN_ATMOSPHERE ? 1 : amType.display_speed,
                            amType.display_effects == (int)AnimationAnimateType.DISPLAY_TRAIN_ATMOSPHERE ? "0xFFFFFFFF" : amType.color, 10, string.IsNullOrEmpty(amNode.Obj.display_pic_path) ? amPath : amNode.Obj.display_pic_path, ((int)AnimationTypeEnum.ORDINARY).ToString());



                    }
                    else if (obj is ColorTextNode)
                    {
                        ColorTextNode colorTextNode = (ColorTextNode)obj;
                        ColorTextType colorTextType = colorTextNode.Obj;

                        if (string.IsNullOrEmpty(colorTextType.unique_identifier))
                        {
                            colorTextType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }


                        AreaCount++;

                        // Only colorful text units count here. An area holding only patterns or
                        // background animations is skipped, after it has already been counted in
                        // AreaCount.
                        int checkTextNumber = 0;//是否有下级显示节目
                        for (int i = 0; i < colorTextType.Items.Count; i++)
                        {
                            if (colorTextType.Items[i] is PictureColorfulUnitType)
                            {
                                checkTextNumber++;//过滤背景动画节目
                            }
                        }

                        if (checkTextNumber <= 0)
                        {
                            continue;
                        }

                        int broder_border_w = 0;
                        int broder_texture_w = 0;
                        // The border is only located in this first pass, and its widths are needed
                        // to size the text pages. It is emitted after the units, using bidNode,
                        // which stays null if no BroderNode belongs to this area.
                        BroderNode bidNode = null;
                        if (FormPublicMethod.OnConvertStringToBool(colorTextType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {
                            IntPtr ptr_broder_data = NetCommSecondGeneration.create_broder();
                            for (int i = 0; i < pin.Children.Count; i++)
                            {
                                if (pin.Children[i] is BroderNode)
                                {
                                    BroderNode boderNode = (BroderNode)pin.Children[i];
                                    if (boderNode.Obj.association_panel.Equals(colorTextType.unique_identifier))
                                    {
                                        bidNode = boderNode;
                                        //读出单元插入 
                                        foreach (var subObj in bidNode.Obj.broder_unit)
                                        {
                                            string tempBoderFile = broderTempPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                            File.Copy(subObj.file_path, tempBoderFile);
                                            int effect = subObj.display_speed;
                                            if (subObj.display_speed == 1)
                                            {
                                                effect = 9;
                                            }
                                            else if (subObj.display_speed == 2)
                                            {
                                                effect = 10;
                                            }
                                            else if (subObj.display_speed == 3)
                                            {
                                                effect = 11;
                                            }
                                            else if (subObj.display_speed == 4)
                                            {
                                                effect = 12;
                                            }
                                            else if (subObj.display_speed == 5)
                                            {
                                                effect = 13;
                                            }
                                            else if (subObj.display_speed == 6)
                                            {
                                                effect = 14;
                                            }
                                            else if (subObj.display_speed == 7)
                                            {
                                                effect = 15;
                                            }
                                            else if (subObj.display_speed == 8)
                                            {
                                                effect = 16;
                                            }
                                            broder_border_w = subObj.border_w;
                                            broder_texture_w = subObj.texture_w;
                                        }


                                        break;
                                    }
                                }

                            }


                        }


                        // The colour text part receives every text, pattern and background unit in
                        // list order. It is placed once the border decision below is made.
                        IntPtr pColorText = NetCommSecondGeneration.create_colortext();
                        for (int i = 0; i < colorTextType.Items.Count; i++)
                        {
                            if (colorTextType.Items[i] is PictureColorfulUnitType)
                            {
                                PictureColorfulUnitType curPic = (PictureColorfulUnitType)colorTextType.Items[i];
                                if (string.IsNullOrEmpty(curPic.unique_identifier))
                                {
                                    curPic.unique_identifier = GlobalHelper.OnCreateGuid();
                                }


                                // effectIndex and stayTime start from the unit and may be remapped
                                // below, while the model keeps the stored effect.
                                int effectIndex = curPic.display_effects;
                                int stayTime = curPic.stay_time;


                                // Old colorful text effects are sent as picture effects. The
                                // static variants also force stay time 0, and the two tight broad
                                // effects become the fowling and sequence colorful effects.
                                if (curPic.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_AND_TEXT_ZOOM)
                                {
                                    effectIndex = (int)PictureBroadEffectType.BROAD_DOWN;
                                }
                                else if (curPic.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_AND_TEXT_STRETCH)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_RANDOM;
                                }
                                else if (curPic.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_AND_TEXT_T_STRETCH)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_RIGHT_FILL_COLOR;
                                }
                                else if (curPic.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_AND_TEXT_OPENING_CLOSING)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                                }
                                else if (curPic.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_AND_TEXT_ZOOM_STATIC)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                                    stayTime = 0;
                                }
                                else if (curPic.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_AND_TEXT_STRETCH_STATIC)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_RIGHT_FILL_COLOR;
                                    stayTime = 0;
                                }
                                else if (curPic.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_AND_TEXT_T_STRETCH_STATIC)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_RIGHT_FILL_COLOR;
                                    stayTime = 0;
                                }
                                else if (curPic.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_AND_TEXT_OPENING_CLOSING_STATIC)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                                    stayTime = 0;
                                }
                                else if (curPic.display_effects == (int)PictureBroadEffectType.PICTURE_BROAD_VERTICAL_TIGHT)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_FOWLING;
                                }
                                else if (curPic.display_effects == (int)PictureBroadEffectType.PICTURE_BROAD_HORIZONTAL_TIGHT)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_SEQUENCE;
                                }

                                // The speed remap is decided by the stored effect, not by
                                // effectIndex: effect values 3 to 6 and 44 to 47 turn speeds 1 to
                                // 4 into the first value of each speed group, written back into
                                // the unit.
                                if (curPic.display_effects > 2 && curPic.display_effects <= 6
                                    || curPic.display_effects >= 44 && curPic.display_effects <= 47)
                                {
                                    if (curPic.display_speed == 1)
                                    {
                                        curPic.display_speed = (int)Speed1Enum.SPEED_1_1;
                                    }
                                    else if (curPic.display_speed == 2)
                                    {
                                        curPic.display_speed = (int)Speed2Enum.SPEED_2_1;
                                    }
                                    else if (curPic.display_speed == 3)
                                    {
                                        curPic.display_speed = (int)Speed3Enum.SPEED_3_1;
                                    }
                                    else if (curPic.display_speed == 4)
                                    {
                                        curPic.display_speed = (int)Speed4Enum.SPEED_4_1;
                                    }
                                }
                                else
                                {
                                    curPic.display_speed = curPic.display_speed;
                                }
                                // Amplitude 1 stays 1; other values are multiplied by 2.5 and
                                // truncated, so 2 gives 5 and 3 gives 7. The result is stored back
                                // in the unit.
                                curPic.wave_amplitude = curPic.wave_amplitude == 1 ? 1 : (int)(curPic.wave_amplitude * 2.5);


                                // Rich text files, .rtxt or .rft, are rendered into page images
                                // before sending; any other file is sent as it is.
                                string chkExt = Path.GetExtension(curPic.file);
                                if (chkExt.Equals(".rtxt") || chkExt.Equals(".rft"))
                                {
                                    // Display type 1 is used unless the layout puts text left and
                                    // picture right and the text rolls left, in which case 0 is
                                    // used.
                                    int displayType = 1;
                                    if (colorTextType.layout == (int)ColorTypeEnum.TEXT_LEFT_PIC_RIGHT && (curPic.display_effects == (int)TextDisplayTypeV2.TEXT_LEFT_ROLL || curPic.display_effects == (int)TextDisplayTypeV2.TEXT_LEFT_ROLL_LOOP))
                                    {
                                        displayType = 0;
                                    }
                                    // The render struct is sized to the area inset by border_w on
                                    // each side, using the widths from the first border pass. It
                                    // stays in unmanaged memory while pages are rendered.
                                    var rtxInfoConfig = UtiltsHelper.OnCreateColorTextStruct(colorTextType.layout, colorTextType.w - broder_border_w - broder_border_w, colorTextType.h - broder_border_w - broder_border_w,
                                        displayType);
                                    int rtxSize = Marshal.SizeOf(typeof(LedPadInfo.RTXINFO));
                                    var rText = Marshal.AllocHGlobal(rtxSize);
                                    Marshal.StructureToPtr(rtxInfoConfig, rText, false);

                                    List<PictureColorfulUnitType> netCurPicFile = new List<PictureColorfulUnitType>();
                                    // Rendering stops when the library reports the text finished
                                    // or after 10000 pages, whichever comes first.
                                    int phrLength = 10000;
                                    // A text file that cannot be found skips this unit; the other
                                    // units of the area are still sent.
                                    string assetPath = UtiltsHelper.OnCheckFileExist(curPic.file);

                                    if (string.IsNullOrEmpty(assetPath))
                                    {
                                        continue;
                                    }

                                    while (rtxInfoConfig.m_isfinish != 1 && phrLength > 0)
                                    {
                                        if (GobalData.MainForm.bgWorker.CancellationPending)
                                        {
                                            // On cancellation the upload is stopped at once
                                            // through QuitImmediately before returning false.
                                            QuitImmediately(true);
                                            return false;
                                        }
                                        // Each page is written as a new PNG in the temporary
                                        // background folder.
                                        string imgPath = LedshowTempBgPath + GlobalHelper.OnCreateGuid() + ".png";

                                        // The staggered loop effect passes 1 as the last argument
                                        // and every other effect passes 0. The render state is
                                        // read back after each page so the loop sees m_isfinish.
                                        LedPadLib.RtxtPageToPicFile(assetPath, rText, imgPath, 1, 1, "", curPic.display_effects == (int)TextDisplayTypeV2.TEXT_STAGGERED_LOOP ? 1 : 0);
                                        rtxInfoConfig = (LedPadInfo.RTXINFO)Marshal.PtrToStructure(rText, typeof(LedPadInfo.RTXINFO));
                                        PictureColorfulUnitType pColorUnit = new PictureColorfulUnitType();
                                        pColorUnit.file = imgPath;
                                        pColorUnit.display_effects = effectIndex;
                                        pColorUnit.display_speed = curPic.display_speed;
                                        pColorUnit.stay_time = stayTime;
                                        pColorUnit.wave_effects = curPic.wave_effects;
                                        // Each page carries the unit's remapped effect, speed and
                                        // stay time, and a doubled wave count.
                                        pColorUnit.wave_count = curPic.wave_count * 2;
                                        pColorUnit.wave_speed = curPic.wave_speed;
                                        pColorUnit.wave_amplitude = curPic.wave_amplitude;
                                        netCurPicFile.Add(pColorUnit);
                                        phrLength--;
                                    }

                                    // Fowling pages with a non-zero stay time are sent last page
                                    // first; all others keep page order.
                                    if (effectIndex == (int)PictureDisplayType.DISPLAY_COLORFUL_FOWLING && stayTime != 0)
                                    {
                                        for (int j = netCurPicFile.Count - 1; j >= 0; j--)
                                        {
                                            PictureColorfulUnitType pColorUnit = netCurPicFile[j];
                                            if (PrivateVerify)
                                            {
                                                long fileSize = 0;
                                                string md5Check = FormPublicMethod.OnGetMD5HashFromFile(pColorUnit.file, out fileSize);
                                                int low = 0;
                                                int high = 0;
                                                string verifyNumber = "";
                                                int result = UtiltsHelper.OnVerifyFileData(pColorUnit.file, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                                if (result == 0)
                                                {
                                                    string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(pColorUnit.file) + "," + low + "," + high + "," + verifyNumber };
                                                    FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                                }
                                                var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                                var size = Marshal.SizeOf(typeof(TLSInfo));
                                                var pTls = Marshal.AllocHGlobal(size);
                                                Marshal.StructureToPtr(tls, pTls, false);

                                                NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                            }
                                            NetCommSecondGeneration.add_colorful_fontunit(pColorText, pColorUnit.file, pColorUnit.display_effects,
                                                pColorUnit.display_speed, pColorUnit.stay_time, pColorUnit.wave_effects,
                                                pColorUnit.wave_count, pColorUnit.wave_speed, pColorUnit.wave_amplitude);

                                        }
                                    }
                                    else
                                    {
                                        // Pages go out in render order, each verified when
                                        // PrivateVerify is set.
                                        for (int j = 0; j < netCurPicFile.Count; j++)
                                        {
                                            PictureColorfulUnitType pColorUnit = netCurPicFile[j];

                                            if (PrivateVerify)
                                            {
                                                long fileSize = 0;
                                                string md5Check = FormPublicMethod.OnGetMD5HashFromFile(pColorUnit.file, out fileSize);
                                                int low = 0;
                                                int high = 0;
                                                string verifyNumber = "";
                                                int result = UtiltsHelper.OnVerifyFileData(pColorUnit.file, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                                if (result == 0)
                                                {
                                                    string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(pColorUnit.file) + "," + low + "," + high + "," + verifyNumber };
                                                    FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                                }
                                                var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                                var size = Marshal.SizeOf(typeof(TLSInfo));
                                                var pTls = Marshal.AllocHGlobal(size);
                                                Marshal.StructureToPtr(tls, pTls, false);

                                                NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                            }
                                            NetCommSecondGeneration.add_colorful_fontunit(pColorText, pColorUnit.file, pColorUnit.display_effects,
                                                pColorUnit.display_speed, pColorUnit.stay_time, pColorUnit.wave_effects,
                                                pColorUnit.wave_count * 2, pColorUnit.wave_speed, pColorUnit.wave_amplitude);

                                        }
                                    }

                                    // The render struct is freed once all of this unit's pages
                                    // have been added.
                                    Marshal.FreeHGlobal(rText);

                                }
                                else
                                {
                                    if (PrivateVerify)
                                    {
                                        long fileSize = 0;
                                        string md5Check = FormPublicMethod.OnGetMD5HashFromFile(curPic.file, out fileSize);
                                        int low = 0;
                                        int high = 0;
                                        string verifyNumber = "";
                                        int result = UtiltsHelper.OnVerifyFileData(curPic.file, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                        if (result == 0)
                                        {
                                            string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(curPic.file) + "," + low + "," + high + "," + verifyNumber };
                                            FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                        }
                                        var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                        var size = Marshal.SizeOf(typeof(TLSInfo));
                                        var pTls = Marshal.AllocHGlobal(size);
                                        Marshal.StructureToPtr(tls, pTls, false);

                                        NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                    }
                                    // A plain picture file is sent directly with the remapped
                                    // effect and stay time and a doubled wave count.
                                    NetCommSecondGeneration.add_colorful_fontunit(pColorText, curPic.file, effectIndex,
                                                             curPic.display_speed, stayTime, curPic.wave_effects,
                                                            curPic.wave_count * 2, curPic.wave_speed, curPic.wave_amplitude);

                                }


                            }
                            else if (colorTextType.Items[i] is PictureColorfulStyleUnitType)//图案
                            {
                                PictureColorfulStyleUnitType unitConfig = (PictureColorfulStyleUnitType)colorTextType.Items[i];
                                if (string.IsNullOrEmpty(unitConfig.unique_identifier))
                                {
                                    unitConfig.unique_identifier = GlobalHelper.OnCreateGuid();
                                }
                                int stayTime = unitConfig.stay_time;
                                int effectIndex = unitConfig.display_effects;
                                // The four hollow effects are sent as shuttle, broad-left or
                                // left-tight picture effects, each with stay time 0; other pattern
                                // effects are sent unchanged.
                                if (unitConfig.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_HOLLOW_IN)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_SHUTTLE_COVERED;
                                    stayTime = 0;
                                }
                                else if (unitConfig.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_HOLLOW_OUT)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_SHUTTLE_SHOW;
                                    stayTime = 0;
                                }
                                else if (unitConfig.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_HOLLOW_TO)
                                {
                                    effectIndex = (int)PictureBroadEffectType.BROAD_LEFT;
                                    stayTime = 0;
                                }
                                else if (unitConfig.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_HOLLOW_CRASSOID)
                                {
                                    effectIndex = (int)PictureDisplayType.DISPLAY_LEFT_TIGHT;
                                    stayTime = 0;
                                }

                                if (PrivateVerify)
                                {
                                    long fileSize = 0;
                                    string md5Check = FormPublicMethod.OnGetMD5HashFromFile(unitConfig.file, out fileSize);
                                    int low = 0;
                                    int high = 0;
                                    string verifyNumber = "";
                                    int result = UtiltsHelper.OnVerifyFileData(unitConfig.file, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                    if (result == 0)
                                    {
                                        string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(unitConfig.file) + "," + low + "," + high + "," + verifyNumber };
                                        FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                    }
                                    var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                    var size = Marshal.SizeOf(typeof(TLSInfo));
                                    var pTls = Marshal.AllocHGlobal(size);
                                    Marshal.StructureToPtr(tls, pTls, false);

                                    NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                }
                                // Pattern units go into the same colour text part as the text
                                // pages, in list order.
                                NetCommSecondGeneration.add_colorful_hollowunit(pColorText, effectIndex,
                                                  unitConfig.display_speed, stayTime, unitConfig.file);


                            }
                            else if (colorTextType.Items[i] is PictureColorfulBGType)
                            {
                                PictureColorfulBGType clUnitConfig = (PictureColorfulBGType)colorTextType.Items[i];
                                if (string.IsNullOrEmpty(clUnitConfig.unique_identifier))
                                {
                                    clUnitConfig.unique_identifier = GlobalHelper.OnCreateGuid();
                                }

                                // The direction is matched by translated name as for animation
                                // areas, with top as the default.
                                string loopType = "top";
                                if (GobalData.allcatalog.GetString("top").Equals(GobalData.allcatalog.GetString(clUnitConfig.direction)))
                                {
                                    loopType = "top";
                                }
                                else if (GobalData.allcatalog.GetString("bottom").Equals(GobalData.allcatalog.GetString(clUnitConfig.direction)))
                                {
                                    loopType = "bottom";
                                }
                                else if (GobalData.allcatalog.GetString("left").Equals(GobalData.allcatalog.GetString(clUnitConfig.direction)))
                                {
                                    loopType = "left";
                                }
                                else if (GobalData.allcatalog.GetString("right").Equals(GobalData.allcatalog.GetString(clUnitConfig.direction)))
                                {
                                    loopType = "right";
                                }
                                else if (GobalData.allcatalog.GetString("lefttop").Equals(GobalData.allcatalog.GetString(clUnitConfig.direction)))
                                {
                                    loopType = "lefttop";
                                }
                                else if (GobalData.allcatalog.GetString("leftbottom").Equals(GobalData.allcatalog.GetString(clUnitConfig.direction)))
                                {
                                    loopType = "leftbottom";
                                }
                                else if (GobalData.allcatalog.GetString("righttop").Equals(GobalData.allcatalog.GetString(clUnitConfig.direction)))
                                {
                                    loopType = "righttop";
                                }
                                else if (GobalData.allcatalog.GetString("rightbottom").Equals(GobalData.allcatalog.GetString(clUnitConfig.direction)))
                                {
                                    loopType = "rightbottom";
                                }
                                else if (GobalData.allcatalog.GetString("clockwise").Equals(GobalData.allcatalog.GetString(clUnitConfig.direction)))
                                {
                                    loopType = "clockwise";
                                }
                                else if (GobalData.allcatalog.GetString("anticlockwise").Equals(GobalData.allcatalog.GetString(clUnitConfig.direction)))
                                {
                                    loopType = "anticlockwise";
                                }

                                // Two old colorful effect values and the old maximum are rewritten
                                // in the model as the current animation effects.
                                if (clUnitConfig.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_AND_TEXT_ZOOM)
                                {
                                    clUnitConfig.display_effects = (int)AnimationAnimateType.DISPLAY_SPARKLE_FALLING;
                                }
                                else if (clUnitConfig.display_effects == (int)PictureColorfulColorTypeV1.PICTURE_COLORFUL_AND_TEXT_STRETCH)
                                {
                                    clUnitConfig.display_effects = (int)AnimationAnimateType.DISPLAY_FALLING_LATERAL;
                                }
                                else if (clUnitConfig.display_effects == (int)AnimateDisplayTypeV1.DISPLAY_MAX)
                                {
                                    clUnitConfig.display_effects = (int)AnimationAnimateType.DISPLAY_MAX;
                                }
                                if (FormPublicMethod.OnConvertStringToBool(colorTextType.colorful_enable.ToString()))
                                {
                                    // Background animations are added only when colorful mode is
                                    // on. The picture path uses the number padded to two digits
                                    // and is a .gif only when the number equals DISPLAY_MAX.
                                    string vamPath = LedshowAniPath + clUnitConfig.display_pic.ToString().PadLeft(2, '0') + ((clUnitConfig.display_pic == (int)AnimationAnimateType.DISPLAY_MAX) ? ".gif" : ".png");
                                    if (PrivateVerify)
                                    {
                                        long fileSize = 0;
                                        string md5Check = FormPublicMethod.OnGetMD5HashFromFile(vamPath, out fileSize);
                                        int low = 0;
                                        int high = 0;
                                        string verifyNumber = "";
                                        int result = UtiltsHelper.OnVerifyFileData(vamPath, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                        if (result == 0)
                                        {
                                            string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(vamPath) + "," + low + "," + high + "," + verifyNumber };
                                            FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                        }
                                        var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                        var size = Marshal.SizeOf(typeof(TLSInfo));
                                        var pTls = Marshal.AllocHGlobal(size);
                                        Marshal.StructureToPtr(tls, pTls, false);

                                        NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                    }

                                    // The background animation becomes its own animation area over
                                    // the whole colour text rectangle, not inset by a border, and
                                    // is added to the program before the text area itself.
                                    NetCommSecondGeneration.add_animation(programList, colorTextType.x, colorTextType.y, colorTextType.w, colorTextType.h, colorTextType.transparency, clUnitConfig.display_effects,
                                   clUnitConfig.display_density, clUnitConfig.display_size, loopType, clUnitConfig.display_effects == (int)AnimationAnimateType.DISPLAY_TRAIN_ATMOSPHERE ? 1 : clUnitConfig.display_speed,
                                   (clUnitConfig.display_effects == (int)AnimationAnimateType.DISPLAY_TRAIN_ATMOSPHERE ? "0xFFFFFFFF" : "0x00000000"), 5,
                                   vamPath, ((int)ColorTextTypeEnum.COLORTEXT_PAGE).ToString());
                                }
                            }

                        }

                        // The border is emitted only when a matching BroderNode was found in the
                        // first pass. Its units are copied, verified and added again here, after
                        // the text pages were sized.
                        if (bidNode != null && FormPublicMethod.OnConvertStringToBool(colorTextType.broder_enable.ToString()) && ScreenNode.Obj.potocol_version == (int)PotocolVersion2Enum.POTOCOL_VERSION_TWO)
                        {
                            IntPtr ptr_broder_data = NetCommSecondGeneration.create_broder();

                            foreach (var subObj in bidNode.Obj.broder_unit)
                            {
                                string tempBoderFile = broderTempPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                File.Copy(subObj.file_path, tempBoderFile);
                                int effect = subObj.display_speed;
                                if (subObj.display_speed == 1)
                                {
                                    effect = 9;
                                }
                                else if (subObj.display_speed == 2)
                                {
                                    effect = 10;
                                }
                                else if (subObj.display_speed == 3)
                                {
                                    effect = 11;
                                }
                                else if (subObj.display_speed == 4)
                                {
                                    effect = 12;
                                }
                                else if (subObj.display_speed == 5)
                                {
                                    effect = 13;
                                }
                                else if (subObj.display_speed == 6)
                                {
                                    effect = 14;
                                }
                                else if (subObj.display_speed == 7)
                                {
                                    effect = 15;
                                }
                                else if (subObj.display_speed == 8)
                                {
                                    effect = 16;
                                }

                                if (PrivateVerify)
                                {
                                    long fileSize = 0;
                                    string md5Check = FormPublicMethod.OnGetMD5HashFromFile(tempBoderFile, out fileSize);
                                    int low = 0;
                                    int high = 0;
                                    string verifyNumber = "";
                                    int result = UtiltsHelper.OnVerifyFileData(tempBoderFile, PrivateKeyFile, PrivateKewPwd, out high, out low, out verifyNumber, false, false);
                                    if (result == 0)
                                    {
                                        string[] datass = { PrivateKey + ",sha1,share/" + md5Check + Path.GetExtension(tempBoderFile) + "," + low + "," + high + "," + verifyNumber };
                                        FormPublicMethod.OnWriteFile(verifyFilePath, datass);
                                    }
                                    var tls = UtiltsHelper.OnCreateTLS(low, high, PrivateKey, verifyNumber, "sha1");
                                    var size = Marshal.SizeOf(typeof(TLSInfo));
                                    var pTls = Marshal.AllocHGlobal(size);
                                    Marshal.StructureToPtr(tls, pTls, false);

                                    NetCommSecondGeneration.add_tls_md5(PlayList, md5Check, pTls);
                                }

                                NetCommSecondGeneration.add_broder_unit(ptr_broder_data, subObj.duration, subObj.border_w, subObj.texture_w,
                                    subObj.display_effects, effect, subObj.flicker_grade, tempBoderFile, subObj.flickerfile_path);
                                // The widths are set again from the same border units, so they
                                // match the values used to size the pages.
                                broder_border_w = subObj.border_w;
                                broder_texture_w = subObj.texture_w;
                            }


                            // The border covers the full area, and the colour text is placed
                            // inside it, inset by border_w on every side.
                            NetCommSecondGeneration.add_broder(programList, ptr_broder_data, colorTextType.x, colorTextType.y, colorTextType.w, colorTextType.h, bidNode.Obj.transparency,broderAudioFile);

                            NetCommSecondGeneration.add_colorful_subtitle(programList, pColorText, colorTextType.x + broder_border_w,
                                colorTextType.y + broder_border_w, colorTextType.w - broder_border_w - broder_border_w,
                                colorTextType.h - broder_border_w - broder_border_w);
                        }
                        else
                        {

                            // Without a border, the colour text takes the area's own rectangle.
                            NetCommSecondGeneration.add_colorful_subtitle(programList, pColorText, colorTextType.x,
                                colorTextType.y, colorTextType.w, colorTextType.h);
                        }



                    }
                    else if (obj is DynamicNode)//动态区域
                    {
                        DynamicNode dyNodeObj = (DynamicNode)obj;
                        // In an empty program the dynamic area is tied to no program. Otherwise it
                        // records this program's order as text.
                        dyNodeObj.RelativeProgram = emptyProgram ? "" : (pin.Obj.order + "");
                        // Dynamic areas are appended to screenDynamics in the order they are met.
                        // JSON areas append a placeholder below so that positions in this list
                        // keep pace with the dynamic areas added to dynamicProgramList.
                        screenDynamics.Add(dyNodeObj);
                        DynamicType dyType = dyNodeObj.Obj;
                        if (string.IsNullOrEmpty(dyType.unique_identifier))
                        {
                            dyType.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                    

                        // The dynamic play list is created once, sized to the screen and tagged
                        // with its device type, and shared by all later dynamic and JSON areas.
                        if(DynamicAreaPlayList == IntPtr.Zero)
                        {
                            DynamicAreaPlayList = NetCommSecondGeneration.create_playlist(ScreenNode.Obj.w, ScreenNode.Obj.h, ScreenNode.Obj.device_type);
                        }


                        IntPtr pDynData = NetCommSecondGeneration.create_dynamic();
                        // DynamicIsFile is set true for each dynamic area and cleared by any .txt
                        // unit. The last dynamic or JSON area processed therefore decides its
                        // final value.
                        DynamicIsFile = true;
                        foreach(var dynItem in dyType.Items)//动态区域自单元
                        {
                            // Every unit's link is set to 1, and missing ids are generated, before
                            // the unit is sent.
                            dynItem.link = 1;
                            if (string.IsNullOrEmpty(dynItem.unique_identifier))
                            {
                                dynItem.unique_identifier = GlobalHelper.OnCreateGuid();
                            }

                            int effectIndex = dynItem.display_effects;
                            // Text units are sent with stay time 0 regardless of the stored value.
                            int stayTime = dynItem.stay_time;
                            if(dynItem.file_type==(int)DynamicUnitTypeEnum.TEXT)
                            {
                                stayTime = 0;
                            }

                            // Only bold and italic go into this style; underline is not read for
                            // dynamic units.
                            string fontStyleDy = "normal";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(dynItem.font_bold)))
                            {
                                fontStyleDy = "bold";
                                if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(dynItem.font_italic)))
                                {
                                    fontStyleDy += "&italic";
                                }

                            }
                            else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(dynItem.font_italic)))
                            {
                                fontStyleDy = "italic";
                            }
                            string data_share = "";
                            // The extension check is case-sensitive, so a .TXT file is sent as a
                            // URL unit.
                            string field_ext = Path.GetExtension(dynItem.file_path);
                            StreamReader tempStreamRead;

                            string newFilePath = UtiltsHelper.OnCheckFileExist(dynItem.file_path);

                            // unit_type must be numeric or int.Parse throws. Its value is replaced
                            // below by TEXT or URL, chosen by the extension.
                            int file_type = int.Parse(dynItem.unit_type);
                            data_share = newFilePath;
                            // A .txt unit sends the file's UTF-8 content as Base64 instead of a
                            // path. For example, a file holding ab is sent as YWI=.
                            if (field_ext.Equals(".txt"))
                            {
                                DynamicIsFile = false;
                                using (tempStreamRead = new StreamReader(newFilePath, Encoding.UTF8))
                                {
                                    var rfields = tempStreamRead.ReadToEnd();
                                    var txtBytes =  Encoding.UTF8.GetBytes(rfields);
                                    data_share = Convert.ToBase64String(txtBytes);
                                    
                                    tempStreamRead.Close();
                                }



                                file_type = (int)DynamicUnitTypeEnum.TEXT;

                            }
                            else
                            {
                                // Other files send the path returned by OnCheckFileExist as their
                                // data.
                                file_type = (int)DynamicUnitTypeEnum.URL;
                            }


                            // A missing font falls back to the font named by the catalog lookup,
                            // so FamilyName can be read below.
                            SystemFontsInfo dyFontUnitType = null;
                            dyFontUnitType = FormPublicMethod.OnGetSystemPathForFontName(dynItem.font);
                            if (dyFontUnitType == null)
                            {
                                dyFontUnitType = FormPublicMethod.OnGetSystemPathForFontName(GobalData.allcatalog.GetString("宋体"));
                            }

                            // These effects are rewritten in the model as picture effects.
                            // effectIndex keeps the value read before this block, and three of the
                            // mappings also zero stayTime.
                            if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_COLORFUL) //2015
                            {
                                dynItem.display_effects = (int)PictureDisplayType.DISPLAY_COLORFUL_SEQUENCE;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_RANDOM)
                            {
                                dynItem.display_effects = (int)PictureDisplayType.DISPLAY_COLORFUL_FOWLING;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_FENG)
                            {
                                dynItem.display_effects = (int)PictureDisplayType.DISPLAY_SYSTEM_ALIASING;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_ZOOM_IN)
                            {
                                dynItem.display_effects = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_ZOOM_OUT)
                            {
                                dynItem.display_effects = (int)PictureDisplayType.DISPLAY_COLORFUL_RIGHT_FILL_COLOR;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_ZOOM_IN_OUT)
                            {
                                dynItem.display_effects = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                                stayTime = 0;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_HORIZONTAL_ACROSS)
                            {
                                dynItem.display_effects = (int)PictureDisplayType.DISPLAY_COLORFUL_RIGHT_FILL_COLOR;
                                stayTime = 0;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_VERTICAL_ACROSS)
                            {
                                dynItem.display_effects = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                                stayTime = 0;
                            }


                            // The speed remap and the later effect mapping read the model's
                            // display_effects as rewritten above.
                            if (dynItem.display_effects >= (int)DynDisplayType.DISPLAY_LEFT
                        && dynItem.display_effects <= (int)DynDisplayType.DISPLAY_BOTTOM
                        || dynItem.display_effects >= (int)DynDisplayType.DISPLAY_LEFT_LOOP
                        && dynItem.display_effects <= (int)DynDisplayType.DISPLAY_BOTTOM_LOOP)
                            {
                                if (dynItem.display_speed == 1)
                                {
                                    dynItem.display_speed = (int)Speed1Enum.SPEED_1_1;
                                }
                                else if (dynItem.display_speed == 2)
                                {
                                    dynItem.display_speed = (int)Speed2Enum.SPEED_2_1;
                                }
                                else if (dynItem.display_speed == 3)
                                {
                                    dynItem.display_speed = (int)Speed3Enum.SPEED_3_1;
                                }
                                else if (dynItem.display_speed == 4)
                                {
                                    dynItem.display_speed = (int)Speed4Enum.SPEED_4_1;
                                }
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_COLORFUL_UP)
                            {
                                // The colorful up effect caps the stored speed at 15 and sends the
                                // normal display effect.
                                if (dynItem.display_speed > 15)
                                {
                                    dynItem.display_speed = 15;
                                }
                                effectIndex = (int)PictureDisplayType.NORMAL_DISPLAY;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_AUTO_LOOP) //自动翻页
                            {
                                // Automatic page turning forces the fourth value of speed group 4.
                                dynItem.display_speed = (int)Speed4Enum.SPEED_4_4;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.AUTO_DISPLAY_VERTICAL)
                            {
                                effectIndex = (int)PictureDisplayType.VERTICAL_SHIFT;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.AUTO_DISPLAY_HORIZONTAL)
                            {
                                effectIndex = (int)PictureDisplayType.HORIZONTAL_SHIFT;
                            }
                            else
                            {
                                dynItem.display_speed = dynItem.display_speed;
                            }




                            if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_COLORFUL) //2015
                            {
                                effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_SEQUENCE;
                                stayTime = 0;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_RANDOM)
                            {
                                effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_FOWLING;
                                stayTime = 0;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_FENG)
                            {
                                effectIndex = (int)PictureDisplayType.DISPLAY_SYSTEM_ALIASING;
                                stayTime = 0;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_ZOOM_IN)
                            {
                                effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                                stayTime = 0;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_ZOOM_OUT)
                            {
                                effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_RIGHT_FILL_COLOR;
                                stayTime = 0;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_ZOOM_IN_OUT)
                            {
                                effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                                stayTime = 0;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_HORIZONTAL_ACROSS)
                            {
                                effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_RIGHT_FILL_COLOR;
                                stayTime = 0;
                            }
                            else if (dynItem.display_effects == (int)DynDisplayType.DISPLAY_VERTICAL_ACROSS)
                            {
                                effectIndex = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                                stayTime = 0;
                            }

                            // gif_flag must be numeric. The background colour is fully transparent
                            // when bg_transparency is 1 or no colour is set; otherwise the stored
                            // colour is sent.
                            int unitResult = NetCommSecondGeneration.add_dynamic_unit(pDynData, file_type, effectIndex, dynItem.display_speed
                                , stayTime, data_share, int.Parse(dynItem.gif_flag),
                                dynItem.bg_transparency == 1 ? "0x00000000" : (string.IsNullOrEmpty(dynItem.bg_color) ? "0x00000000" : dynItem.bg_color),
                                dynItem.font_size, dyFontUnitType.SysFont.FamilyName, dynItem.font_color, fontStyleDy,
                                 dynItem.alignment_h, dynItem.alignment_v, dynItem.volume, dynItem.scale_mode, dynItem.rotation_mode, "", "");

                        }

                        // The dynamic id is the program order padded to two digits followed by six
                        // zeros. Order 3 gives 3000000; orders from 2148 up exceed int's range and
                        // throw.
                        int dynUniqueId = int.Parse(pin.Obj.order.ToString().PadLeft(2,'0') + "000000");


                        // In an empty program run_mode is sent as 0; otherwise it must be numeric.
                        // The area goes into dynamicProgramList, not programList.
                        NetCommSecondGeneration.add_dynamic(dynamicProgramList, pDynData, dynUniqueId, dyType.x, dyType.y,
                            dyType.w, dyType.h, dyNodeObj.RelativeProgram, emptyProgram ? 0 : int.Parse(dyType.run_mode),
                           dyType.update_frequency, dyType.transparency);


                    }
                    else if (obj is JsonNode)
                    {

                        JsonNode jsonNode = (JsonNode)obj;
                        if (string.IsNullOrEmpty(jsonNode.Obj.unique_identifier))
                        {
                            jsonNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        // Each JSON area gets its own dynamic part, and the shared dynamic play
                        // list is created if no area has made it yet.
                        IntPtr pDynData = NetCommSecondGeneration.create_dynamic();
                        if (DynamicAreaPlayList == IntPtr.Zero)
                        {
                            DynamicAreaPlayList = NetCommSecondGeneration.create_playlist(ScreenNode.Obj.w, ScreenNode.Obj.h, ScreenNode.Obj.device_type);
                        }
                        // A JSON area clears DynamicIsFile and marks the program as having a JSON
                        // source.
                        DynamicIsFile = false;
                        JsonDynamic = true;
                        // Only bold and italic are read for the JSON text style.
                        string fontStyleDy = "normal";
                        if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(jsonNode.Obj.font_bold)))
                        {
                            fontStyleDy = "bold";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(jsonNode.Obj.font_italic)))
                            {
                                fontStyleDy += "&italic";
                            }
                          
                        }
                        else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(jsonNode.Obj.font_italic)))
                        {
                            fontStyleDy = "italic";                           
                        }

                        // data and data_share hold Base64 text; their meaning depends on the REST
                        // mode chosen below.
                        string data = "", data_share = "";
                        int file_type = (int)DynamicUnitTypeEnum.REST;
                        // Without field keys the unit uses REST mode: data_share is the Base64 of
                        // the stored data, and data is the Base64 of the URL.
                        if (string.IsNullOrEmpty(jsonNode.Obj.field_key))
                        {
                            file_type = (int)DynamicUnitTypeEnum.REST; 
                            var txtBytes = Encoding.UTF8.GetBytes(jsonNode.Obj.data);
                            data_share = Convert.ToBase64String(txtBytes);

                             txtBytes = Encoding.UTF8.GetBytes(jsonNode.Obj.url);
                             data = Convert.ToBase64String(txtBytes);
                        }
                        else
                        {
                            file_type = (int)DynamicUnitTypeEnum.REST_MODE2; 
                            // With field keys, each comma-separated piece of the stored data is
                            // Base64-encoded and the pieces are joined with commas. For example,
                            // a,b gives YQ==,Yg==.
                            string[] ssss = jsonNode.Obj.data.Split(',');
                            foreach(var ss in ssss)
                            {
                                var txtBytes = Encoding.UTF8.GetBytes(ss);
                                data += Convert.ToBase64String(txtBytes) + ",";
                            }
                            // Removes the comma left after the last piece. Empty data gives a
                            // single comma, which becomes an empty string.
                            data = data.LastIndexOf(',') == data.Length - 1 ? data.Substring(0, data.Length - 1) : data;

                            // In this mode data_share carries the Base64 of the fixed text.
                            data_share =  Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonNode.Obj.fixed_text));
                        }

                        SystemFontsInfo dyFontUnitType = null;
                        dyFontUnitType = FormPublicMethod.OnGetSystemPathForFontName(jsonNode.Obj.font);
                        if (dyFontUnitType == null)
                        {
                            dyFontUnitType = FormPublicMethod.OnGetSystemPathForFontName(GobalData.allcatalog.GetString("宋体"));
                        }
                       

                        // displayType and stayTime are remapped like a dynamic unit's effect, but
                        // the node's display_effects is left unchanged here.
                        int displayType = jsonNode.Obj.display_effects;
                        int stayTime = jsonNode.Obj.stay_time;
                        if (jsonNode.Obj.display_effects == (int)DynDisplayType.DISPLAY_COLORFUL) //2015
                        {
                            displayType = (int)PictureDisplayType.DISPLAY_COLORFUL_SEQUENCE;
                            stayTime = 0;
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.DISPLAY_RANDOM)
                        {
                            displayType = (int)PictureDisplayType.DISPLAY_COLORFUL_FOWLING;
                            stayTime = 0;
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.DISPLAY_FENG)
                        {
                            displayType = (int)PictureDisplayType.DISPLAY_SYSTEM_ALIASING;
                            stayTime = 0;
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.DISPLAY_ZOOM_IN)
                        {
                            displayType = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                            stayTime = 0;
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.DISPLAY_ZOOM_OUT)
                        {
                            displayType = (int)PictureDisplayType.DISPLAY_COLORFUL_RIGHT_FILL_COLOR;
                            stayTime = 0;
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.DISPLAY_ZOOM_IN_OUT)
                        {
                            displayType = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                            stayTime = 0;
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.DISPLAY_HORIZONTAL_ACROSS)
                        {
                            displayType = (int)PictureDisplayType.DISPLAY_COLORFUL_RIGHT_FILL_COLOR;
                            stayTime = 0;
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.DISPLAY_VERTICAL_ACROSS)
                        {
                            displayType = (int)PictureDisplayType.DISPLAY_COLORFUL_UP_FILL_COLOR;
                            stayTime = 0;
                        }


                        // The speed rules of dynamic units apply, and they write the adjusted
                        // speed back into the JSON node.
                        if (jsonNode.Obj.display_effects >= (int)DynDisplayType.DISPLAY_LEFT
                    && jsonNode.Obj.display_effects <= (int)DynDisplayType.DISPLAY_BOTTOM
                    || jsonNode.Obj.display_effects >= (int)DynDisplayType.DISPLAY_LEFT_LOOP
                    && jsonNode.Obj.display_effects <= (int)DynDisplayType.DISPLAY_BOTTOM_LOOP)
                        {
                            if (jsonNode.Obj.display_speed == 1)
                            {
                                jsonNode.Obj.display_speed = (int)Speed1Enum.SPEED_1_1;
                            }
                            else if (jsonNode.Obj.display_speed == 2)
                            {
                                jsonNode.Obj.display_speed = (int)Speed2Enum.SPEED_2_1;
                            }
                            else if (jsonNode.Obj.display_speed == 3)
                            {
                                jsonNode.Obj.display_speed = (int)Speed3Enum.SPEED_3_1;
                            }
                            else if (jsonNode.Obj.display_speed == 4)
                            {
                                jsonNode.Obj.display_speed = (int)Speed4Enum.SPEED_4_1;
                            }
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.DISPLAY_COLORFUL_UP)
                        {
                            if (jsonNode.Obj.display_speed > 15)
                            {
                                jsonNode.Obj.display_speed = 15;
                            }
                            displayType = (int)PictureDisplayType.NORMAL_DISPLAY;
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.DISPLAY_AUTO_LOOP) //自动翻页
                        {
                            jsonNode.Obj.display_speed = (int)Speed4Enum.SPEED_4_4;
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.AUTO_DISPLAY_VERTICAL)
                        {
                            displayType = (int)PictureDisplayType.VERTICAL_SHIFT;
                        }
                        else if (jsonNode.Obj.display_effects == (int)DynDisplayType.AUTO_DISPLAY_HORIZONTAL)
                        {
                            displayType = (int)PictureDisplayType.HORIZONTAL_SHIFT;
                        }
                        else
                        {
                            jsonNode.Obj.display_speed = jsonNode.Obj.display_speed;
                        }


                        if (file_type == (int)DynamicUnitTypeEnum.REST)
                        {

                            // Both send paths below reset displayType to the node's own effect, so
                            // only the stay time and speed changes above reach the device.
                            displayType = jsonNode.Obj.display_effects;

                            // REST mode sends the Base64 data as the unit data and the Base64 URL
                            // in the next-to-last argument. font_align is sent for both horizontal
                            // and vertical alignment.
                            NetCommSecondGeneration.add_dynamic_unit(pDynData, file_type, displayType,
                            jsonNode.Obj.display_speed, stayTime, data_share,
                            0, string.IsNullOrEmpty(jsonNode.Obj.bg_color) ? "0x00000000" : jsonNode.Obj.bg_color,
                            jsonNode.Obj.font_size, dyFontUnitType.SysFont.FamilyName, jsonNode.Obj.font_color, fontStyleDy,
                            jsonNode.Obj.font_align.ToString(), jsonNode.Obj.font_align.ToString(), 0, 0, 0, data, "");
                        }
                        else if (file_type == (int)DynamicUnitTypeEnum.REST_MODE2)
                        {
                            // Mode 2 sends a comma-joined list: the Base64 of p2, the Base64 of
                            // the URL, then the Base64 of each field key. URL u with keys k1,k2
                            // gives cDI=,dQ==,azE=,azI=.
                            string share_data = Convert.ToBase64String(Encoding.UTF8.GetBytes("p2")) + ",";
                            var txtBytes = Encoding.UTF8.GetBytes(jsonNode.Obj.url);
                            share_data += Convert.ToBase64String(txtBytes) + ",";
                            string[] fields = jsonNode.Obj.field_key.Split(',');
                            foreach (var field in fields)
                            {
                                txtBytes = Encoding.UTF8.GetBytes(field);
                                share_data += Convert.ToBase64String(txtBytes) + ",";
                            }
                            // Removes the trailing comma added after the last field key.
                            share_data = share_data.LastIndexOf(',') == share_data.Length-1 ?
                                share_data.Substring(0, share_data.Length - 1) : share_data;

                            displayType = jsonNode.Obj.display_effects;
                            NetCommSecondGeneration.add_dynamic_unit(pDynData, file_type, displayType,
                            jsonNode.Obj.display_speed, stayTime, data_share,
                            0, string.IsNullOrEmpty(jsonNode.Obj.bg_color) ? "0x00000000" : jsonNode.Obj.bg_color,
                            jsonNode.Obj.font_size, dyFontUnitType.SysFont.FamilyName, jsonNode.Obj.font_color, fontStyleDy,
                            jsonNode.Obj.font_align.ToString(), jsonNode.Obj.font_align.ToString(), 0, 0, 0, data, share_data);
                        }



                        // Uses the same order-based id as dynamic areas: program order 12 gives
                        // 12000000.
                        int dynUniqueId = int.Parse(pin.Obj.order.ToString().PadLeft(2, '0') + "000000");

                        screenDynamics.Add(new DynamicNode());//占用一个动态索引，避免错位

                        // JSON areas use the REST run mode, or 0 in an empty program, and the
                        // node's update_time as the update frequency.
                        NetCommSecondGeneration.add_dynamic(dynamicProgramList, pDynData, dynUniqueId, jsonNode.Obj.x, jsonNode.Obj.y,
                           jsonNode.Obj.w, jsonNode.Obj.h, emptyProgram ? "" : (pin.Obj.order + ""), emptyProgram ? 0 : (int)DynamicTypeEnum.REST_MODE,
                          jsonNode.Obj.update_time.ToString(), jsonNode.Obj.transparency);


                    }
                    else if (obj is TTSNode)//TTS语音播放
                    {

                    }


                }

                // Reached only when every child has been handled without cancellation or
                // exception.
                logger.InfoFormat("IP >{0:s}>> Analysis ok", ScreenNode.Obj.ip);



                return true;
            }
            catch (Exception ex)
            {
                // Only the message is logged. programList keeps whatever areas were added before
                // the failure, and false tells the caller the program is incomplete.
                logger.ErrorFormat("Analysis >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }
    }
}
