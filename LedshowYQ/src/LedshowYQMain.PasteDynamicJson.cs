/*
 * Copies and pastes areas of an LED screen program through the system clipboard. A copy serializes
 * the selected area node with BinaryFormatter, keeps the bytes in copiedClipboardBytes and puts
 * the same stream on the clipboard. A paste deserializes the stored bytes, but only while the
 * clipboard's audio stream still matches them. Each paste routine finds the target program from
 * the selected tree node, asks OnCheckAddPanel whether another area fits, gives the area fresh
 * identifiers and a new name, and links it into the program's Children and Obj.Items. It then adds
 * a tree node and registers the area and its items with LedScreen. The generic menu handlers
 * record a copyAreaType code on copy and use it on paste to choose the matching paste routine, and
 * a small helper shifts a new area's position and clamps its size to the screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GNU.Gettext;
using LedshowYQ.Model;
using Alrerel.Xml;
using System.IO;
using System.IO.Ports;
using LedshowYQ.Utils;
using Alrerel.DynamicallyPre;
using System.Resources;
using System.Text;
using System.Xml.Serialization;
using Alrerel.Utils.Helper;
using Alrerel.TextEdit;
using System.Data;
using LedshowCommand;
using YBObjectPreview;
using UIA.Utils;
using log4net;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using System.Drawing.Printing;
using LeshowSecondCommand;
using LedshowYQ.GlobalView;
using LedshowYQ.GroupManageView;

namespace LedshowYQ
{
	public partial class LedshowYQMain : Form, IMessageFilter
	{
		/// <summary>
		/// Inserts a deserialized colorful-text area into the program chosen by selectTN, together
		/// with a copy of the border that belonged to the copied area. The deserialized object
		/// itself becomes the new area and is changed in place. Any exception is logged, and the
		/// steps that already ran are not undone.
		/// </summary>
		private void OnPasterColorfulSubtitle(TreeNode selectTN, ColorTextNode panelColorful)
		{
            try
            {
                ProgramInfoNode programInfoNode = null;
                string panelName = "";
                int zOrder = 0;
                // The old identifier is kept because the source program links its border to the
                // area through association_panel. The border lookup below must use the id from
                // before the reassignment on the next line.
                string oldID = panelColorful.Obj.unique_identifier;
                panelColorful.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                int nameIndex = 0;
                // Level 2 means a program node is selected and the area goes under it. Level 3
                // means an area node is selected, so its parent program is used. At any other
                // level programInfoNode stays null, OnCheckAddPanel throws inside its own try,
                // logs and returns false, and the paste stops.
                if (selectTN.Level == 2)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Tag;
                    // OnGetTreeNodeName returns the z-order for the new area and, through
                    // nameIndex, the number appended to the localized name. For example, nameIndex
                    // 3 gives the localized Colorful words text followed by -3.
                    zOrder = this.OnGetTreeNodeName(selectTN, 3, "Colorful words", out nameIndex);
                    panelName = GobalData.allcatalog.GetString("Colorful words") + "-" + nameIndex;
                }
                else if (selectTN.Level == 3)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Parent.Tag;
                    zOrder = this.OnGetTreeNodeName(selectTN.Parent, 3, "Colorful words", out nameIndex);
                    panelName = GobalData.allcatalog.GetString("Colorful words") + "-" + nameIndex;
                }
                // isDynamic is false here, so only the sharing lock and the overall area limit
                // apply, not the 32-area dynamic limit.
                if (!this.OnCheckAddPanel(programInfoNode, this.ScreenNode.Obj.device_type, false))
                {
                    return;
                }
                // Each picture unit gets a new identifier. Its file is looked up as stored, then
                // under ProjectPath, then under ProjectPath plus projectResourcePicPath. The first
                // path that exists goes to OnCopyTxsTxfFile, and its return value replaces the
                // stored file. If no candidate exists, the file value is left unchanged.
                if (panelColorful.Obj.Items != null)
                {
                    int count = panelColorful.Obj.Items.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (panelColorful.Obj.Items[i] is PictureColorfulUnitType)
                        {
                            PictureColorfulUnitType pictureColorfulUnitType = (PictureColorfulUnitType)panelColorful.Obj.Items[i];
                            pictureColorfulUnitType.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                            string filePath = pictureColorfulUnitType.file;
                            if (!File.Exists(filePath))
                            {
                                filePath = GobalData.ProjectPath + pictureColorfulUnitType.file;
                            }
                            if (!File.Exists(filePath))
                            {
                                filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureColorfulUnitType.file;
                            }
                            if (File.Exists(filePath))
                            {
                                pictureColorfulUnitType.file = this.OnCopyTxsTxfFile(filePath);
                            }
                        }
                    }
                }
                panelColorful.Obj.name = panelName;
                panelColorful.Obj.z_order = zOrder;
                BroderType broderType = new BroderType();
                // The deserialized area still carries its Parent, the program it was copied from.
                // That program's Items are searched for the border whose association_panel equals
                // the old id, and only the first match is copied.
                LedshowYQ.Model.ProgramInfoNode sourceProgram = (LedshowYQ.Model.ProgramInfoNode)panelColorful.Parent;
                List<object> items = sourceProgram.Obj.Items;
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i] is BroderType && ((BroderType)items[i]).association_panel == oldID)
                    {
                        BroderType sourceBorder = (BroderType)items[i];
                        // The copy points at the new area id and gets its own identifier, a fixed
                        // name and transparency 100. broder_key on the area is then set to the
                        // copy's id, so area and border refer to each other.
                        broderType.association_panel = panelColorful.Obj.unique_identifier;
                        broderType.name = "Broder";
                        broderType.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                        broderType.transparency = 100;
                        for (int j = 0; j < sourceBorder.broder_unit.Count; j++)
                        {
                            BroderUnitType broderUnitType = sourceBorder.broder_unit[j];
                            // Units are copied field by field into new objects, each with a fresh
                            // identifier and an order reset to its position j. The pasted border
                            // therefore shares no unit objects with the source border.
                            BroderUnitType unitCopy = new BroderUnitType();
                            unitCopy.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                            unitCopy.texture_w = broderUnitType.texture_w;
                            unitCopy.order = j;
                            unitCopy.flickerfile_path = broderUnitType.flickerfile_path;
                            unitCopy.flicker_grade = broderUnitType.flicker_grade;
                            unitCopy.flicker_file = broderUnitType.flicker_file;
                            unitCopy.file_path = broderUnitType.file_path;
                            unitCopy.file = broderUnitType.file;
                            unitCopy.duration = broderUnitType.duration;
                            unitCopy.display_speed = broderUnitType.display_speed;
                            unitCopy.display_effects = broderUnitType.display_effects;
                            unitCopy.border_w = broderUnitType.border_w;
                            broderType.broder_unit.Add(unitCopy);
                        }
                        panelColorful.Obj.broder_key = broderType.unique_identifier;
                        break;
                    }
                }
                // The border node is built and inserted even when no source border matched; in
                // that case it has no units. Only the first unit, if there is one, gets a child
                // BroderUnitNode.
                BroderNode broderNode = new BroderNode(broderType);
                if (broderType.broder_unit != null && broderType.broder_unit.Count > 0)
                {
                    BroderUnitNode broderUnitNode = new BroderUnitNode(broderType.broder_unit[0]);
                    broderUnitNode.Parent = broderNode;
                    broderNode.Children.Add(broderUnitNode);
                }
                broderNode.Parent = programInfoNode;
                panelColorful.Parent = programInfoNode;
                // The same change is made to Children and to Obj.Items: the area is appended to
                // both, and the border is inserted at index 0 of both.
                programInfoNode.Children.Add(panelColorful);
                programInfoNode.Obj.Items.Add(panelColorful.Obj);
                programInfoNode.Children.Insert(0, broderNode);
                programInfoNode.Obj.Items.Insert(0, broderNode.Obj);
                TreeNode treeNode = new TreeNode();
                treeNode.Text = panelColorful.Obj.name;
                treeNode.Tag = panelColorful;
                // The same image-list index is used for the selected and unselected states, so the
                // icon does not change when the node is selected.
                treeNode.ImageIndex = 27;
                treeNode.SelectedImageIndex = 27;
                // The tree node goes under the program node: selectTN itself at level 2, or its
                // parent at level 3, matching the program chosen above.
                if (selectTN.Level == 2)
                {
                    selectTN.Nodes.Add(treeNode);
                }
                else if (selectTN.Level == 3)
                {
                    selectTN.Parent.Nodes.Add(treeNode);
                }
                // The area is registered by its corners, so the right and bottom edges are x+w and
                // y+h, and the transparency percentage becomes a fraction. For example, x 10 with
                // w 64 gives a right edge of 74, and transparency 80 gives 0.8.
                LedScreen.AddPicObj(this.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelColorful.Obj.unique_identifier, panelColorful.Obj.x, panelColorful.Obj.y, panelColorful.Obj.x + panelColorful.Obj.w, panelColorful.Obj.y + panelColorful.Obj.h, (float)(panelColorful.Obj.transparency / 100.0), panelColorful.Obj.z_order, panelColorful.Obj.name);
                // Items are then registered one by one in list order; each call names the area by
                // the id registered just above.
                for (int index = 0; index < panelColorful.Obj.Items.Count; index++)
                {
                    if (panelColorful.Obj.Items[index] is PictureColorfulUnitType)
                    {
                        PictureColorfulUnitType pictureColorfulUnitType2 = (PictureColorfulUnitType)panelColorful.Obj.Items[index];
                        // Units whose order is -10 are not sent to LedScreen.
                        if (pictureColorfulUnitType2.order == -10)
                        {
                            continue;
                        }
                        int speed = pictureColorfulUnitType2.display_speed;
                        // For display effects 2 to 6 and 44 to 47, speeds 1 to 4 are remapped to
                        // 14 to 17; all other speeds and effects pass through unchanged. For
                        // example, effect 45 with speed 3 sends 16, while effect 7 with speed 3
                        // sends 3.
                        if ((pictureColorfulUnitType2.display_effects >= 2 && pictureColorfulUnitType2.display_effects <= 6) || (pictureColorfulUnitType2.display_effects >= 44 && pictureColorfulUnitType2.display_effects <= 47))
                        {
                            if (pictureColorfulUnitType2.display_speed == 1)
                            {
                                speed = 14;
                            }
                            else if (pictureColorfulUnitType2.display_speed == 2)
                            {
                                speed = 15;
                            }
                            else if (pictureColorfulUnitType2.display_speed == 3)
                            {
                                speed = 16;
                            }
                            else if (pictureColorfulUnitType2.display_speed == 4)
                            {
                                speed = 17;
                            }
                        }
                        // An amplitude of exactly 1 stays 1; any other value is multiplied by 2.5
                        // and truncated, and the call divides the result by 1000. Amplitude 4
                        // gives 10 and sends 0.01, amplitude 3 gives 7 and sends 0.007, and
                        // amplitude 1 sends 0.001.
                        int waveAmplitude = (pictureColorfulUnitType2.wave_amplitude == 1) ? 1 : ((int)(pictureColorfulUnitType2.wave_amplitude * 2.5));
                        LedScreen.AddTxtItem(this.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelColorful.Obj.unique_identifier, pictureColorfulUnitType2.file, pictureColorfulUnitType2.display_effects, speed, pictureColorfulUnitType2.stay_time, panelColorful.Obj.layout, panelColorful.Obj.bg_transparency, pictureColorfulUnitType2.wave_effects, pictureColorfulUnitType2.wave_count, pictureColorfulUnitType2.wave_speed, waveAmplitude / 1000f);
                    }
                    else if (panelColorful.Obj.Items[index] is PictureColorfulStyleUnitType)
                    {
                        // Style units keep their identifier and stored file value; only the path
                        // handed to LedScreen is resolved. The candidates are tried in order: the
                        // stored value, then ProjectPath plus file, then ProjectPath joined with
                        // projectPath, projectResourcePath and projectResourcePicPath in turn. If
                        // none exists, the last candidate is passed anyway.
                        PictureColorfulStyleUnitType pictureColorfulStyleUnitType = (PictureColorfulStyleUnitType)panelColorful.Obj.Items[index];
                        string file = pictureColorfulStyleUnitType.file;
                        if (!File.Exists(file))
                        {
                            file = GobalData.ProjectPath + pictureColorfulStyleUnitType.file;
                            if (!File.Exists(file))
                            {
                                file = GobalData.ProjectPath + GobalData.projectPath + pictureColorfulStyleUnitType.file;
                            }
                            if (!File.Exists(file))
                            {
                                file = GobalData.ProjectPath + GobalData.projectResourcePath + pictureColorfulStyleUnitType.file;
                            }
                            if (!File.Exists(file))
                            {
                                file = GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureColorfulStyleUnitType.file;
                            }
                        }
                        int result = LedScreen.AddTextColorImg(this.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelColorful.Obj.unique_identifier, file, pictureColorfulStyleUnitType.display_effects, pictureColorfulStyleUnitType.display_speed, pictureColorfulStyleUnitType.stay_time);
                    }
                }
                // The border is registered only when it has units. The call uses the first unit's
                // file path and effect, raises its speed by 8 (speed 2 sends 10), and passes the
                // area's broder_enable flag.
                if (broderType.broder_unit != null && broderType.broder_unit.Count > 0)
                {
                    LedScreen.AddBolderObj(this.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelColorful.Obj.unique_identifier, broderType.broder_unit[0].file_path, "", broderType.broder_unit[0].display_effects, broderType.broder_unit[0].display_speed + 8, 4, panelColorful.Obj.broder_enable);
                }
                // Makes the pasted area the selected node in the program tree.
                this.LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
            }
            catch (Exception ex)
            {
                // Errors are only logged and nothing is returned, so the caller cannot tell a
                // failed paste from a successful one.
                logger.ErrorFormat("OnPasterColorfulSubtitle >> ERROR>{0:s}", ex.Message);
            }
        }

		/// <summary>
		/// Returns the copied colorful-text area, or null when the clipboard no longer holds this
		/// window's last copy. The clipboard content is only compared with copiedClipboardBytes;
		/// the object is always deserialized from the stored bytes, never from the clipboard
		/// stream.
		/// </summary>
		public ColorTextNode GetColorfulSubtitleFromClipboard()
		{
			ColorTextNode result = null;
			MemoryStream memoryStream = System.Windows.Forms.Clipboard.GetAudioStream() as MemoryStream;
			// SequenceEqual compares the two arrays byte by byte, so a replaced or cleared
			// clipboard, or one with no audio data, gives null. Each successful call deserializes
			// a new object graph, so pasting twice yields two separate areas.
			if (memoryStream != null && this.copiedClipboardBytes != null && System.Linq.Enumerable.SequenceEqual(memoryStream.ToArray(), this.copiedClipboardBytes))
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				memoryStream = new MemoryStream(this.copiedClipboardBytes);
				result = (binaryFormatter.Deserialize(memoryStream) as ColorTextNode);
			}
			return result;
		}

		/// <summary>
		/// Copies the area behind the selected tree node. If nothing is selected or the Tag is not
		/// a DynamicNode, the exception is logged and the clipboard is left as it was.
		/// </summary>
		public void OnCopyDynamicClick(object sender, EventArgs e)
		{
            try
            {
                TreeNode selectedNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                DynamicNode area = (DynamicNode)selectedNode.Tag;
                this.CopyDynamicToClipboard(area);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyDynamicClick >> ERROR>{0:s}", ex.Message);
            }
        }

		/// <summary>
		/// Serializes the node and everything it references with BinaryFormatter. The bytes are
		/// saved in copiedClipboardBytes before the clipboard is touched, so the Get methods can
		/// later recognize this copy.
		/// </summary>
		private void CopyDynamicToClipboard(DynamicNode area)
		{
			MemoryStream stream = new MemoryStream();
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			binaryFormatter.Serialize(stream, area);
			this.copiedClipboardBytes = stream.ToArray();
			// The clipboard is cleared and then filled with the same stream in two formats. The
			// audio format is the one the Get methods read back and compare.
			System.Windows.Forms.Clipboard.Clear();
			System.Windows.Forms.Clipboard.SetData(DataFormats.Serializable, stream);
			System.Windows.Forms.Clipboard.SetAudio(stream);
			// CopyType keeps a reference to the copied node itself, alongside the serialized
			// bytes.
			this.CopyType = area;
		}

		/// <summary>
		/// Uses the same clipboard check as the colorful-text reader. The cast uses as, so when the
		/// clipboard matches a copy of some other node type, the result is null.
		/// </summary>
		public DynamicNode GetDynamicFromClipboard()
		{
			DynamicNode result = null;
			MemoryStream memoryStream = System.Windows.Forms.Clipboard.GetAudioStream() as MemoryStream;
			if (memoryStream != null && this.copiedClipboardBytes != null && System.Linq.Enumerable.SequenceEqual(memoryStream.ToArray(), this.copiedClipboardBytes))
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				memoryStream = new MemoryStream(this.copiedClipboardBytes);
				result = (binaryFormatter.Deserialize(memoryStream) as DynamicNode);
			}
			return result;
		}

		/// <summary>
		/// Pastes under the selected tree node and then clears programSaved. OnPasterDynamic
		/// catches its own errors, so the flag is cleared even when nothing was added, for example
		/// when the clipboard check returned null.
		/// </summary>
		public void OnPasterDynamicClick(object sender, EventArgs e)
		{
            try
            {
                TreeNode selectTN = this.LeftView.treePanelView.programTreeView.SelectedNode;
                DynamicNode area = this.GetDynamicFromClipboard();
                this.OnPasterDynamic(selectTN, area);
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterDynamicClick >> ERROR>{0:s}", ex.Message);
            }
        }

		/// <summary>
		/// Inserts the deserialized dynamic area into the target program. Each of its units is
		/// registered with LedScreen as either a text item or a picture item, depending on the file
		/// extension.
		/// </summary>
		private void OnPasterDynamic(TreeNode selectTN, DynamicNode areaNode)
		{
            try
            {
                ProgramInfoNode programInfoNode = null;
                string panelName = "";
                int zOrder = 0;
                areaNode.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                int nameIndex = 0;
                if (selectTN.Level == 2)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Tag;
                    zOrder = this.OnGetTreeNodeName(selectTN, 3, "Dynamic", out nameIndex);
                    panelName = GobalData.allcatalog.GetString("Dynamic") + "-" + nameIndex;
                }
                else if (selectTN.Level == 3)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Parent.Tag;
                    zOrder = this.OnGetTreeNodeName(selectTN.Parent, 3, "Dynamic", out nameIndex);
                    panelName = GobalData.allcatalog.GetString("Dynamic") + "-" + nameIndex;
                }
                // isDynamic is true, so in addition to the overall limit, this paste is refused
                // once the program already has 32 dynamic areas.
                if (!this.OnCheckAddPanel(programInfoNode, this.ScreenNode.Obj.device_type, true))
                {
                    return;
                }
                // Null entries are skipped here. Every other unit gets a new identifier, and its
                // file is resolved and copied through OnCopyTxsTxfFile in the same way as
                // colorful-text pictures.
                if (areaNode.Obj.Items != null)
                {
                    int count = areaNode.Obj.Items.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (areaNode.Obj.Items[i] != null)
                        {
                            DynamicUnitType dynamicUnitType = areaNode.Obj.Items[i];
                            dynamicUnitType.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                            string filePath = dynamicUnitType.file;
                            if (!File.Exists(filePath))
                            {
                                filePath = GobalData.ProjectPath + dynamicUnitType.file;
                            }
                            if (!File.Exists(filePath))
                            {
                                filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + dynamicUnitType.file;
                            }
                            if (File.Exists(filePath))
                            {
                                dynamicUnitType.file = this.OnCopyTxsTxfFile(filePath);
                            }
                        }
                    }
                }
                // From here on the steps follow the colorful-text paste: the area is linked into
                // Children and Obj.Items, a tree node is added under the program node, and the
                // area is registered by its corner coordinates.
                areaNode.Obj.name = panelName;
                areaNode.Obj.z_order = zOrder;
                areaNode.Parent = programInfoNode;
                programInfoNode.Children.Add(areaNode);
                programInfoNode.Obj.Items.Add(areaNode.Obj);
                TreeNode treeNode = new TreeNode();
                treeNode.Text = areaNode.Obj.name;
                treeNode.Tag = areaNode;
                treeNode.ImageIndex = 34;
                treeNode.SelectedImageIndex = 34;
                if (selectTN.Level == 2)
                {
                    selectTN.Nodes.Add(treeNode);
                }
                else if (selectTN.Level == 3)
                {
                    selectTN.Parent.Nodes.Add(treeNode);
                }
                LedScreen.AddPicObj(this.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, areaNode.Obj.unique_identifier, areaNode.Obj.x, areaNode.Obj.y, areaNode.Obj.x + areaNode.Obj.w, areaNode.Obj.y + areaNode.Obj.h, (float)(areaNode.Obj.transparency / 100.0), areaNode.Obj.z_order, areaNode.Obj.name);
                foreach (DynamicUnitType dynamicUnitType2 in areaNode.Obj.Items)
                {
                    DynamicUnitType dynamicUnitType3 = dynamicUnitType2;
                    // Units marked with order -10 are skipped. The others get the same speed remap
                    // as in the colorful-text paste, where effects 2 to 6 or 44 to 47 turn speeds
                    // 1 to 4 into 14 to 17.
                    if (dynamicUnitType3.order == -10)
                    {
                        continue;
                    }
                    int speed = dynamicUnitType3.display_speed;
                    if ((dynamicUnitType3.display_effects >= 2 && dynamicUnitType3.display_effects <= 6) || (dynamicUnitType3.display_effects >= 44 && dynamicUnitType3.display_effects <= 47))
                    {
                        if (dynamicUnitType3.display_speed == 1)
                        {
                            speed = 14;
                        }
                        else if (dynamicUnitType3.display_speed == 2)
                        {
                            speed = 15;
                        }
                        else if (dynamicUnitType3.display_speed == 3)
                        {
                            speed = 16;
                        }
                        else if (dynamicUnitType3.display_speed == 4)
                        {
                            speed = 17;
                        }
                    }
                    // The branch is chosen from file_path, not from file. The comparison with .txt
                    // is exact and case-sensitive, so only a lowercase .txt extension takes the
                    // text route.
                    string extension = System.IO.Path.GetExtension(dynamicUnitType3.file_path);
                    string itemFile = UtiltsHelper.OnCheckFileExist(dynamicUnitType3.file_path);
                    if (extension.Equals(".txt"))
                    {
                        // Text units reach the native side as a PlainTxtData struct built from the
                        // unit and copied into unmanaged memory of exactly the struct's size.
                        // fDeleteOld is false because the block is freshly allocated and holds no
                        // earlier structure.
                        LedAreaInfo.PlainTxtData plainTxtData = UtiltsHelper.OnCreateDynamicTextStruct(dynamicUnitType3);
                        int cb = Marshal.SizeOf(typeof(LedAreaInfo.PlainTxtData));
                        IntPtr intPtr = Marshal.AllocHGlobal(cb);
                        Marshal.StructureToPtr(plainTxtData, intPtr, fDeleteOld: false);
                        LedScreen.AddDynamicTextItem(GobalData.MainForm.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, areaNode.Obj.unique_identifier, itemFile, intPtr, dynamicUnitType3.display_effects, speed, dynamicUnitType3.stay_time, dynamicUnitType3.bg_transparency);
                        // The block is freed only after AddDynamicTextItem has returned, so the
                        // pointer stays valid for the whole call.
                        Marshal.FreeHGlobal(intPtr);
                    }
                    else
                    {
                        // Any other extension, including none, registers the resolved file as a
                        // picture item with the remapped speed.
                        LedScreen.AddPicItem(GobalData.MainForm.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, areaNode.Obj.unique_identifier, itemFile, dynamicUnitType3.display_effects, speed, dynamicUnitType3.stay_time);
                    }
                }
                this.LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterDynamic >> ERROR>{0:s}", ex.Message);
            }
        }

		/// <summary>
		/// Copies the network data area behind the selected tree node. A missing selection or a Tag
		/// of another type is logged and leaves the clipboard as it was. The generic copy and paste
		/// menu handlers below have no branch for this node type.
		/// </summary>
		public void OnCopyJsonClick(object sender, EventArgs e)
		{
            try
            {
                TreeNode selectedNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                JsonNode area = (JsonNode)selectedNode.Tag;
                this.CopyJsonToClipboard(area);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyJsonClick >> ERROR>{0:s}", ex.Message);
            }
        }

		/// <summary>
		/// Uses the same serialization as for dynamic areas: the bytes are stored in
		/// copiedClipboardBytes before the clipboard is cleared and refilled in the serializable
		/// and audio formats.
		/// </summary>
		private void CopyJsonToClipboard(JsonNode area)
		{
			MemoryStream stream = new MemoryStream();
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			binaryFormatter.Serialize(stream, area);
			this.copiedClipboardBytes = stream.ToArray();
			System.Windows.Forms.Clipboard.Clear();
			System.Windows.Forms.Clipboard.SetData(DataFormats.Serializable, stream);
			System.Windows.Forms.Clipboard.SetAudio(stream);
			this.CopyType = area;
		}

		/// <summary>
		/// Returns the copied network data area only when the clipboard audio still equals the
		/// stored bytes and those bytes deserialize to a JsonNode; otherwise it returns null.
		/// </summary>
		public JsonNode GetJsonFromClipboard()
		{
			JsonNode result = null;
			MemoryStream memoryStream = System.Windows.Forms.Clipboard.GetAudioStream() as MemoryStream;
			if (memoryStream != null && this.copiedClipboardBytes != null && System.Linq.Enumerable.SequenceEqual(memoryStream.ToArray(), this.copiedClipboardBytes))
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				memoryStream = new MemoryStream(this.copiedClipboardBytes);
				result = (binaryFormatter.Deserialize(memoryStream) as JsonNode);
			}
			return result;
		}

		/// <summary>
		/// As with dynamic areas, programSaved is cleared after the call whether or not the paste
		/// added anything.
		/// </summary>
		public void OnPasterJsonClick(object sender, EventArgs e)
		{
            try
            {
                TreeNode selectTN = this.LeftView.treePanelView.programTreeView.SelectedNode;
                JsonNode area = this.GetJsonFromClipboard();
                this.OnPasterJson(selectTN, area);
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterJsonClick >> ERROR>{0:s}", ex.Message);
            }
        }

		/// <summary>
		/// Network data areas carry no unit list, so no files are resolved or copied. Instead, one
		/// text unit is built from the area's own font, color and timing settings and registered
		/// with LedScreen.
		/// </summary>
		private void OnPasterJson(TreeNode selectTN, JsonNode areaNode)
		{
            try
            {
                ProgramInfoNode programInfoNode = null;
                string panelName = "";
                int zOrder = 0;
                areaNode.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                int nameIndex = 0;
                if (selectTN.Level == 2)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Tag;
                    zOrder = this.OnGetTreeNodeName(selectTN, 3, "Network data", out nameIndex);
                    panelName = GobalData.allcatalog.GetString("Network data") + "-" + nameIndex;
                }
                else if (selectTN.Level == 3)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Parent.Tag;
                    zOrder = this.OnGetTreeNodeName(selectTN.Parent, 3, "Network data", out nameIndex);
                    panelName = GobalData.allcatalog.GetString("Network data") + "-" + nameIndex;
                }
                // isDynamic is true, so this area counts toward the 32-area dynamic limit.
                if (!this.OnCheckAddPanel(programInfoNode, this.ScreenNode.Obj.device_type, true))
                {
                    return;
                }
                areaNode.Obj.name = panelName;
                areaNode.Obj.z_order = zOrder;
                areaNode.Parent = programInfoNode;
                programInfoNode.Children.Add(areaNode);
                programInfoNode.Obj.Items.Add(areaNode.Obj);
                TreeNode treeNode = new TreeNode();
                treeNode.Text = areaNode.Obj.name;
                treeNode.Tag = areaNode;
                treeNode.ImageIndex = 44;
                treeNode.SelectedImageIndex = 44;
                if (selectTN.Level == 2)
                {
                    selectTN.Nodes.Add(treeNode);
                }
                else if (selectTN.Level == 3)
                {
                    selectTN.Parent.Nodes.Add(treeNode);
                }
                LedScreen.AddPicObj(this.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, areaNode.Obj.unique_identifier, areaNode.Obj.x, areaNode.Obj.y, areaNode.Obj.x + areaNode.Obj.w, areaNode.Obj.y + areaNode.Obj.h, (float)(areaNode.Obj.transparency / 100.0), areaNode.Obj.z_order, areaNode.Obj.name);
                // The unit reuses the area's identifier and takes its fixed_text as content, with
                // empty file fields and fixed values for background transparency, scale mode,
                // volume and type. It exists only to build the PlainTxtData and is never added to
                // the area.
                DynamicUnitType dynamicUnitType = new DynamicUnitType();
                dynamicUnitType.alignment_h = areaNode.Obj.font_align.ToString();
                dynamicUnitType.font_size = areaNode.Obj.font_size;
                dynamicUnitType.font_bold = areaNode.Obj.font_bold;
                dynamicUnitType.font_italic = areaNode.Obj.font_italic;
                dynamicUnitType.font_underline = areaNode.Obj.font_underline;
                dynamicUnitType.bg_transparency = 1;
                dynamicUnitType.font_color = areaNode.Obj.font_color;
                dynamicUnitType.bg_color = areaNode.Obj.bg_color;
                dynamicUnitType.font = areaNode.Obj.font;
                dynamicUnitType.gif_flag = "0";
                dynamicUnitType.rotation_mode = 0;
                dynamicUnitType.scale_mode = 1;
                dynamicUnitType.unit_type = "0";
                dynamicUnitType.volume = 50;
                dynamicUnitType.display_speed = areaNode.Obj.display_speed;
                dynamicUnitType.stay_time = areaNode.Obj.stay_time;
                dynamicUnitType.display_effects = areaNode.Obj.display_effects;
                dynamicUnitType.content = areaNode.Obj.fixed_text;
                dynamicUnitType.unique_identifier = areaNode.Obj.unique_identifier;
                dynamicUnitType.file = "";
                dynamicUnitType.file_path = "";
                dynamicUnitType.file_type = 0;
                LedAreaInfo.PlainTxtData plainTxtData = UtiltsHelper.OnCreateDynamicTextStruct(dynamicUnitType);
                int cb = Marshal.SizeOf(typeof(LedAreaInfo.PlainTxtData));
                IntPtr intPtr = Marshal.AllocHGlobal(cb);
                Marshal.StructureToPtr(plainTxtData, intPtr, fDeleteOld: false);
                // Unlike the dynamic paste, the speed is passed as stored with no remap, and the
                // call sends the fixed text rather than a file path.
                int result = LedScreen.AddDynamicJsonTextItem(this.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, areaNode.Obj.unique_identifier, dynamicUnitType.content, intPtr, areaNode.Obj.display_effects, areaNode.Obj.display_speed, areaNode.Obj.stay_time, dynamicUnitType.bg_transparency);
                // Freed right after the native call returns, the same ordering as in the dynamic
                // text branch.
                Marshal.FreeHGlobal(intPtr);
                this.LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterJson >> ERROR>{0:s}", ex.Message);
            }
        }

		/// <summary>
		/// Copies the selected area with the helper for its node type and records a copyAreaType
		/// code that the paste handler uses later: 0 program, 1 picture, 2 video, 3 time, 4 clock,
		/// 5 countdown, 6 sensor, 10 database, 11 animation, 12 colorful text, 13 dynamic. A Tag of
		/// any other type changes neither the clipboard nor the code.
		/// </summary>
		private void OnCopyToolStripMenuItemClick(object sender, EventArgs e)
		{
            try
            {
                TreeNode selectedNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                // The is checks run in order and the first match wins; only that branch runs.
                if (selectedNode.Tag is ProgramInfoNode)
                {
                    ProgramInfoNode area = (ProgramInfoNode)selectedNode.Tag;
                    this.OnCopyProgramToClipboard(area);
                    this.copyAreaType = 0;
                }
                else if (selectedNode.Tag is PictureNode)
                {
                    PictureNode area2 = (PictureNode)selectedNode.Tag;
                    this.OnCopyPictureToClipboard(area2);
                    this.copyAreaType = 1;
                }
                else if (selectedNode.Tag is VideoNode)
                {
                    VideoNode area3 = (VideoNode)selectedNode.Tag;
                    this.OnCopyVideoToClipboard(area3);
                    this.copyAreaType = 2;
                }
                else if (selectedNode.Tag is TimeNode)
                {
                    TimeNode area4 = (TimeNode)selectedNode.Tag;
                    this.OnCopyTimePanelToClipboard(area4);
                    this.copyAreaType = 3;
                }
                else if (selectedNode.Tag is ClockNode)
                {
                    ClockNode area5 = (ClockNode)selectedNode.Tag;
                    this.OnCopyClockPanelToClipboard(area5);
                    this.copyAreaType = 4;
                }
                else if (selectedNode.Tag is CountDownNode)
                {
                    CountDownNode area6 = (CountDownNode)selectedNode.Tag;
                    this.OnCopyCountDownPanelToClipboard(area6);
                    this.copyAreaType = 5;
                }
                else if (selectedNode.Tag is SensorNode)
                {
                    SensorNode area7 = (SensorNode)selectedNode.Tag;
                    this.OnCopySensorPanelToClipboard(area7);
                    this.copyAreaType = 6;
                }
                else if (selectedNode.Tag is DatabaseNode)
                {
                    DatabaseNode area8 = (DatabaseNode)selectedNode.Tag;
                    this.OnCopyDatabaseToClipboard(area8);
                    this.copyAreaType = 10;
                }
                else if (selectedNode.Tag is AnimationNode)
                {
                    AnimationNode area9 = (AnimationNode)selectedNode.Tag;
                    this.CopyAnimationToClipboard(area9);
                    this.copyAreaType = 11;
                }
                else if (selectedNode.Tag is ColorTextNode)
                {
                    ColorTextNode area10 = (ColorTextNode)selectedNode.Tag;
                    this.CopyColorfulSubtitleToClipboard(area10);
                    this.copyAreaType = 12;
                }
                else if (selectedNode.Tag is DynamicNode)
                {
                    DynamicNode area11 = (DynamicNode)selectedNode.Tag;
                    this.CopyDynamicToClipboard(area11);
                    this.copyAreaType = 13;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

		/// <summary>
		/// Dispatches on copyAreaType, not on what the clipboard holds; the chosen handler still
		/// checks the clipboard bytes itself. programSaved is cleared before dispatch, so even an
		/// unknown code marks the program as changed.
		/// </summary>
		private void OnPasteToolStripMenuItemClick(object sender, EventArgs e)
		{
            try
            {
                this.programSaved = false;
                if (this.copyAreaType == 0)
                {
                    this.OnPasterProgramClick(sender, e);
                }
                else if (this.copyAreaType == 1)
                {
                    this.OnPasterPictureClick(sender, e);
                }
                else if (this.copyAreaType == 2)
                {
                    this.OnPasterVideoClick(sender, e);
                }
                else if (this.copyAreaType == 3)
                {
                    this.OnPasterTimeClick(sender, e);
                }
                else if (this.copyAreaType == 4)
                {
                    this.OnPasterClockClick(sender, e);
                }
                else if (this.copyAreaType == 5)
                {
                    this.OnPasterCountDownClick(sender, e);
                }
                else if (this.copyAreaType == 6)
                {
                    this.OnPasterSensorClick(sender, e);
                }
                else if (this.copyAreaType == 9)
                {
                    this.OnPasterSensorClick(sender, e);
                }
                else if (this.copyAreaType == 10)
                {
                    this.OnPasterDatabaseClick(sender, e);
                }
                else if (this.copyAreaType == 11)
                {
                    this.OnPasterAnimationClick(sender, e);
                }
                else if (this.copyAreaType == 12)
                {
                    this.OnPasterColorfulSubtitleClick(sender, e);
                }
                else if (this.copyAreaType == 13)
                {
                    this.OnPasterDynamicClick(sender, e);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasteToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

		/// <summary>
		/// Returns true only when the program is not locked by sharing, FormPublicMethod reports
		/// room for another area, and, for dynamic areas, fewer than 32 dynamic areas exist. Each
		/// refusal shows a localized message box. An exception, such as one from a null
		/// programNode, is logged and also returns false.
		/// </summary>
		private bool OnCheckAddPanel(ProgramInfoNode programNode, int deviceType, bool isDynamic = false)
		{
			int dynamicCount = 0;
			int maxPanelCount = 0;
			try
			{
				if (programNode.Obj.program_share)
				{
					System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing"));
					return false;
				}
				if (!FormPublicMethod.OnCheckProgramAddPanel(programNode, deviceType, out maxPanelCount, out dynamicCount))
				{
                    System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString("Maximum support zones") + maxPanelCount);
                    return false;
				}
				// A dynamicCount of 31 still passes, so the new area becomes the 32nd. At 32 the
				// paste is refused, and the message names 32 as the limit.
				if (isDynamic && dynamicCount > 31)
				{
                    System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString("Dynamic Zone") + " " + GobalData.allcatalog.GetString("Maximum number of support") + 32);
                    return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnCheckAddPanel >> ERROR>{0:s}", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Adjusts x, y, w and h in place. The position is shifted by the offset from
		/// OnGetPanelInitXY and then kept within the screen size. If an exception occurs, the
		/// changes made before it remain.
		/// </summary>
		private void OnGetPanelInitXYWH(TreeNode node, ref int x, ref int y, ref int w, ref int h)
		{
            try
            {
                int offset = this.OnGetPanelInitXY(node);
                x += offset;
                y += offset;
                // A coordinate past the screen edge wraps to 0. One exactly at the edge stays,
                // because the test is greater-than, and the size checks below then cut that
                // dimension to 0.
                if (x > this.ScreenNode.Obj.w)
                {
                    x = 0;
                }
                if (y > this.ScreenNode.Obj.h)
                {
                    y = 0;
                }
                // Width and height are then cut so the area ends at the screen edge. On a 128 by
                // 64 screen with x 100, offset 8 and w 32, x becomes 108 and w becomes 20. With x
                // 125, the shifted 133 wraps to 0 and w stays 32.
                if (w + x > this.ScreenNode.Obj.w)
                {
                    w = this.ScreenNode.Obj.w - x;
                }
                if (h + y > this.ScreenNode.Obj.h)
                {
                    h = this.ScreenNode.Obj.h - y;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetPanelInitXYWH >> ERROR>{0:s}", ex.Message);
            }
        }

		private void OnShowGroupSendStatus(object sender, EventArgs e)
		{
            try
            {
                // Nothing is shown when no group form exists. Otherwise ShowDialog blocks this
                // handler until the form is closed.
                if (this.GroupForm != null)
                {
                    // modal, as the group jobs show it (under Mono a form shown modeless once comes up disabled when a later job shows it modal)
                    this.GroupForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnShowGroupSendStatus >> ERROR>{0:s}", ex.Message);
            }
        }
    }
}
