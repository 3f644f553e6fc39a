/*
 * Copies and pastes display panels (time, lunar, countdown and sensor) in the program tree. A copy
 * handler serializes the selected panel node with BinaryFormatter, stores the bytes in
 * copiedClipboardBytes and puts the stream on the clipboard. A paste handler reads it back only
 * when the clipboard audio stream still matches those bytes. It then hands the rebuilt node to a
 * paste routine. Each paste routine gives the panel a fresh identifier, name and z-order, and
 * clones any border tied to the source panel. It then adds panel and border to the program model,
 * the tree view and the native LedScreen display.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using log4net;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Alrerel.DynamicallyPre;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using Alrerel.Utils.Helper;
using Alrerel.Xml;

namespace LedshowYQ
{
	public partial class LedshowYQMain : Form, IMessageFilter
	{
		/// <summary>
		/// Pastes a deserialized time (window_type 0) or lunar (window_type 1) panel under the
		/// program that selectTN belongs to. Level 2 is the program node itself, while level 3 is a
		/// panel under it, so its parent is used. Any exception is logged and the paste is
		/// abandoned.
		/// </summary>
		private void OnPasterTime(TreeNode selectTN, TimeNode panelTime)
		{
			try
			{
				ProgramInfoNode programInfoNode = null;
				string panelName = "";
				int zOrder = 0;
				// Keep the source panel's identifier before overwriting it, because the border
				// search below matches association_panel against the old value. A fresh GUID stops
				// the pasted panel from clashing with the panel it was copied from.
				string unique_identifier = panelTime.Obj.unique_identifier;
				panelTime.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
				int nameIndex;
				if (selectTN.Level == 2)
				{
					programInfoNode = ((ProgramInfoNode)selectTN.Tag);
					if (panelTime.Obj.window_type == 0)
					{
						// OnGetTreeNodeName returns the z-order for the new panel and a free index
						// for its name. An index of 3 gives a name such as "Time-3", using the
						// catalog's translation of "Time".
						zOrder = OnGetTreeNodeName(selectTN, 3, "Time", out nameIndex);
						panelName = string.Concat(panelName, GobalData.allcatalog.GetString("Time"), "-", nameIndex);
					}
					else if (panelTime.Obj.window_type == 1)
					{
						zOrder = OnGetTreeNodeName(selectTN, 3, "Lunar", out nameIndex);
                        panelName = string.Concat(panelName, GobalData.allcatalog.GetString("Lunar"), "-", nameIndex);
					}
				}
				else if (selectTN.Level == 3)
				{
					programInfoNode = ((ProgramInfoNode)selectTN.Parent.Tag);
					if (panelTime.Obj.window_type == 0)
					{
						zOrder = OnGetTreeNodeName(selectTN.Parent, 3, "Time", out nameIndex);
                        panelName = string.Concat(panelName, GobalData.allcatalog.GetString("Time"), "-", nameIndex);
					}
					else if (panelTime.Obj.window_type == 1)
					{
						zOrder = OnGetTreeNodeName(selectTN.Parent, 3, "Lunar", out nameIndex);
                        panelName = string.Concat(panelName, GobalData.allcatalog.GetString("Lunar"), "-", nameIndex);
					}
				}
				// If the program may not take another panel, the method stops here. The changed
				// identifier stays only on the discarded clipboard copy.
				if (!OnCheckAddPanel(programInfoNode, ScreenNode.Obj.device_type, false))
				{
					return;
				}
				panelTime.Obj.name = panelName;
				panelTime.Obj.z_order = zOrder;
				// Starts empty, so when no source border matches it stays without units and no
				// native border is created below.
				BroderType broderType = new BroderType();
				// The parent is the program the pasted node still references, as it came through
				// serialization. Its Items list is searched for the border bound to the source
				// panel.
				ProgramInfoNode sourceProgram = (ProgramInfoNode)panelTime.Parent;
				List<object> items = sourceProgram.Obj.Items;
				for (int i = 0; i < items.Count; i++)
				{
					if (items[i] is BroderType)
					{
						BroderType sourceBorder = (BroderType)items[i];
						if (sourceBorder.association_panel == unique_identifier)
						{
							broderType.association_panel = panelTime.Obj.unique_identifier;
							broderType.name = "Broder";
							// The clone gets its own identifiers and is bound to the new panel
							// identifier, so editing it does not touch the source border.
							broderType.unique_identifier = GlobalHelper.OnCreateGuid();
							broderType.transparency = 100;
							for (int j = 0; j < sourceBorder.broder_unit.Count; j++)
							{
								BroderUnitType broderUnitType = sourceBorder.broder_unit[j];
								BroderUnitType unitCopy = new BroderUnitType();
								unitCopy.unique_identifier = GlobalHelper.OnCreateGuid();
								unitCopy.texture_w = broderUnitType.texture_w;
								// Units are renumbered 0, 1, 2… in the order copied, rather than
								// keeping the source order values.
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
							// Points the panel at the cloned border. The loop then stops at the
							// first match, so only one border is cloned.
							panelTime.Obj.broder_key = broderType.unique_identifier;
							break;
						}
					}
				}
				BroderNode broderNode = new BroderNode(broderType);
				// Only the first border unit gets a tree child. The same rule applies to the
				// native border added near the end.
				if (broderType.broder_unit != null && broderType.broder_unit.Count > 0)
				{
					BroderUnitNode broderUnitNode = new BroderUnitNode(broderType.broder_unit[0]);
					broderUnitNode.Parent = broderNode;
					broderNode.Children.Add(broderUnitNode);
				}
				// Model and tree children are updated together. The panel is appended, while the
				// border node and its object are inserted at index 0 of both lists, so they sit
				// ahead of the panels.
				broderNode.Parent = programInfoNode;
				panelTime.Parent = programInfoNode;
				programInfoNode.Children.Add(panelTime);
				programInfoNode.Obj.Items.Add(panelTime.Obj);
				programInfoNode.Children.Insert(0, broderNode);
				programInfoNode.Obj.Items.Insert(0, broderNode.Obj);
				TreeNode newNode = new TreeNode();
				newNode.Tag = panelTime;
				newNode.Text = panelTime.Obj.name;
				// Image 9 marks a time panel and image 11 a lunar panel in the tree's image list.
				if (panelTime.Obj.window_type == 0)
				{
					newNode.ImageIndex = 9;
					newNode.SelectedImageIndex = 9;
				}
				else if (panelTime.Obj.window_type == 1)
				{
					newNode.ImageIndex = 11;
					newNode.SelectedImageIndex = 11;
				}
				newNode.Tag = panelTime;
				// Attaches the tree node to the same program node whose model was updated above,
				// matching the level test at the top.
				if (selectTN.Level == 2)
				{
					selectTN.Nodes.Add(newNode);
				}
				else if (selectTN.Level == 3)
				{
					selectTN.Parent.Nodes.Add(newNode);
				}
				if (panelTime.Obj.window_type == 0)
				{
					TimeAreaData timeAreaData = UtiltsHelper.OnCreateTimeStruct(panelTime);
					// The struct is copied into an unmanaged buffer for the native call. The
					// buffer is freed right after the call returns.
					IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TimeAreaData)));
					Marshal.StructureToPtr(timeAreaData, intPtr, false);
					// Area is given as left, top, right, bottom: x=10 and w=64 give right 74.
					// Transparency is a percentage turned into a fraction, so 80 becomes 0.8f.
					LedScreen.AddTimeObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelTime.Obj.unique_identifier, panelTime.Obj.x, panelTime.Obj.y, panelTime.Obj.x + panelTime.Obj.w, panelTime.Obj.y + panelTime.Obj.h, (float)(panelTime.Obj.transparency / 100.0), panelTime.Obj.z_order, intPtr);
					Marshal.FreeHGlobal(intPtr);
				}
				else if (panelTime.Obj.window_type == 1)
				{
					LunarAreaData lunarAreaData = UtiltsHelper.OnCreateLunarStruct(panelTime);
					IntPtr intPtr2 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LunarAreaData)));
					Marshal.StructureToPtr(lunarAreaData, intPtr2, false);
					LedScreen.AddLunarObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelTime.Obj.unique_identifier, panelTime.Obj.x, panelTime.Obj.y, panelTime.Obj.x + panelTime.Obj.w, panelTime.Obj.y + panelTime.Obj.h, (float)(panelTime.Obj.transparency / 100.0), panelTime.Obj.z_order, intPtr2);
					Marshal.FreeHGlobal(intPtr2);
				}
				if (broderType.broder_unit != null && broderType.broder_unit.Count > 0)
				{
					// Registers the first border unit with the native screen. Its display_speed is
					// passed plus 8, so a speed of 2 is sent as 10.
					LedScreen.AddBolderObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelTime.Obj.unique_identifier, broderType.broder_unit[0].file_path, "", broderType.broder_unit[0].display_effects, broderType.broder_unit[0].display_speed + 8, 4, panelTime.Obj.broder_enable);
				}
				// Selects the pasted panel in the program tree.
				LeftView.treePanelView.programTreeView.SelectedNode = newNode;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnPasterTime >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Copies the countdown panel behind the selected tree node. If the selected node's Tag is
		/// not a CountDownNode, the cast throws and the error is logged.
		/// </summary>
		public void OnCopyCountDownClick(object sender, EventArgs e)
		{
			try
			{
				TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
				CountDownNode yb_countdownpanel = (CountDownNode)selectedNode.Tag;
				OnCopyCountDownPanelToClipboard(yb_countdownpanel);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnCopyCountDownClick >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Serializes the node and keeps the bytes in copiedClipboardBytes for the later match
		/// check. The same stream goes on the clipboard as serializable data and as audio. CopyType
		/// records what was copied last.
		/// </summary>
		private void OnCopyCountDownPanelToClipboard(CountDownNode yb_countdownpanel)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.Serialize(memoryStream, yb_countdownpanel);
			copiedClipboardBytes = memoryStream.ToArray();
			Clipboard.Clear();
			Clipboard.SetData(DataFormats.Serializable, memoryStream);
			Clipboard.SetAudio(memoryStream);
			CopyType = yb_countdownpanel;
		}

		/// <summary>
		/// Returns a node only if the clipboard's audio stream holds exactly the bytes this form
		/// last copied. Otherwise it returns null, for example after another program replaced the
		/// clipboard. The node is rebuilt from copiedClipboardBytes. The "as" cast also yields null
		/// when those bytes hold a different panel type.
		/// </summary>
		public CountDownNode OnGetCountDownPanelFromClipboard()
		{
			CountDownNode countDownNode = null;
			MemoryStream memoryStream = Clipboard.GetAudioStream() as MemoryStream;
			if (memoryStream != null && copiedClipboardBytes != null && System.Linq.Enumerable.SequenceEqual(memoryStream.ToArray(), copiedClipboardBytes))
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				memoryStream = new MemoryStream(copiedClipboardBytes);
				countDownNode = (binaryFormatter.Deserialize(memoryStream) as CountDownNode);
			}
			return countDownNode;
		}

		/// <summary>
		/// A null result from the clipboard makes the Parent access throw. The catch logs it, so
		/// nothing is pasted and programSaved is left unchanged.
		/// </summary>
		public void OnPasterCountDownClick(object sender, EventArgs e)
		{
			try
			{
				TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
				CountDownNode countDownNode = OnGetCountDownPanelFromClipboard();
				ProgramInfoNode programInfoNode = (ProgramInfoNode)countDownNode.Parent;
				OnPasterCountDownPanel(selectedNode, countDownNode);
				// Marks the project as changed after a paste attempt that did not throw.
				programSaved = false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnPasterCountDownClick >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Same steps as OnPasterTime, for a countdown panel. The name is based on "Timer", the
		/// tree image is 12, and AddCounterObj registers it natively.
		/// </summary>
		private void OnPasterCountDownPanel(TreeNode selectTN, CountDownNode panelCountDown)
		{
			try
			{
				ProgramInfoNode programInfoNode = null;
				string panelName = "";
				int zOrder = 0;
				// The old identifier is saved first so the source border can still be found after
				// the new GUID is assigned.
				string unique_identifier = panelCountDown.Obj.unique_identifier;
				panelCountDown.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
				int nameIndex;
				if (selectTN.Level == 2)
				{
					programInfoNode = ((ProgramInfoNode)selectTN.Tag);
					zOrder = OnGetTreeNodeName(selectTN, 3, "Timer", out nameIndex);
                    panelName = string.Concat(panelName, GobalData.allcatalog.GetString("Timer"), "-", nameIndex);
				}
				else if (selectTN.Level == 3)
				{
					programInfoNode = ((ProgramInfoNode)selectTN.Parent.Tag);
					zOrder = OnGetTreeNodeName(selectTN.Parent, 3, "Timer", out nameIndex);
                    panelName = string.Concat(panelName, GobalData.allcatalog.GetString("Timer"), "-", nameIndex);
				}
				// Leaves early when the target program may not take another panel.
				if (!OnCheckAddPanel(programInfoNode, ScreenNode.Obj.device_type, false))
				{
					return;
				}
				panelCountDown.Obj.name = panelName;
				panelCountDown.Obj.z_order = zOrder;
				BroderType broderType = new BroderType();
				// The source border is looked up in the program the deserialized node still
				// references as its parent.
				ProgramInfoNode sourceProgram = (ProgramInfoNode)panelCountDown.Parent;
				List<object> items = sourceProgram.Obj.Items;
				for (int i = 0; i < items.Count; i++)
				{
					if (items[i] is BroderType)
					{
						BroderType sourceBorder = (BroderType)items[i];
						if (sourceBorder.association_panel == unique_identifier)
						{
							broderType.association_panel = panelCountDown.Obj.unique_identifier;
							broderType.name = "Broder";
							broderType.unique_identifier = GlobalHelper.OnCreateGuid();
							broderType.transparency = 100;
							for (int j = 0; j < sourceBorder.broder_unit.Count; j++)
							{
								BroderUnitType broderUnitType = sourceBorder.broder_unit[j];
								BroderUnitType unitCopy = new BroderUnitType();
								unitCopy.unique_identifier = GlobalHelper.OnCreateGuid();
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
							// Binds the pasted countdown to its cloned border. Only the first
							// matching border is used.
							panelCountDown.Obj.broder_key = broderType.unique_identifier;
							break;
						}
					}
				}
				BroderNode broderNode = new BroderNode(broderType);
				if (broderType.broder_unit != null && broderType.broder_unit.Count > 0)
				{
					BroderUnitNode broderUnitNode = new BroderUnitNode(broderType.broder_unit[0]);
					broderUnitNode.Parent = broderNode;
					broderNode.Children.Add(broderUnitNode);
				}
				broderNode.Parent = programInfoNode;
				panelCountDown.Parent = programInfoNode;
				programInfoNode.Children.Add(panelCountDown);
				programInfoNode.Obj.Items.Add(panelCountDown.Obj);
				// As with the time panel, border node and object go to index 0 of both the tree
				// children and the model items.
				programInfoNode.Children.Insert(0, broderNode);
				programInfoNode.Obj.Items.Insert(0, broderNode.Obj);
				TreeNode newNode = new TreeNode();
				newNode.Text = panelCountDown.Obj.name;
				newNode.ImageIndex = 12;
				newNode.SelectedImageIndex = 12;
				newNode.Tag = panelCountDown;
				if (selectTN.Level == 2)
				{
					selectTN.Nodes.Add(newNode);
				}
				else if (selectTN.Level == 3)
				{
					selectTN.Parent.Nodes.Add(newNode);
				}
				// The area rectangle is passed as corners, x to x+w and y to y+h, and transparency
				// as percent/100. The unmanaged buffer is freed once AddCounterObj returns.
				CounterAreaData counterAreaData = UtiltsHelper.OnCreateCountDownStruct(panelCountDown);
				IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CounterAreaData)));
				Marshal.StructureToPtr(counterAreaData, intPtr, false);
				LedScreen.AddCounterObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelCountDown.Obj.unique_identifier, panelCountDown.Obj.x, panelCountDown.Obj.y, panelCountDown.Obj.x + panelCountDown.Obj.w, panelCountDown.Obj.y + panelCountDown.Obj.h, (float)(panelCountDown.Obj.transparency / 100.0), panelCountDown.Obj.z_order, intPtr);
				Marshal.FreeHGlobal(intPtr);
				if (broderType.broder_unit != null && broderType.broder_unit.Count > 0)
				{
					// Registers only the first border unit with the native screen, with its speed
					// raised by 8.
					LedScreen.AddBolderObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelCountDown.Obj.unique_identifier, broderType.broder_unit[0].file_path, "", broderType.broder_unit[0].display_effects, broderType.broder_unit[0].display_speed + 8, 4, panelCountDown.Obj.broder_enable);
				}
				LeftView.treePanelView.programTreeView.SelectedNode = newNode;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnPasterCountDownPanel >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Copies the sensor panel behind the selected tree node. A wrong Tag type throws inside
		/// the try and is only logged.
		/// </summary>
		public void OnCopySensorClick(object sender, EventArgs e)
		{
			try
			{
				TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
				SensorNode yb_sensorpanel = (SensorNode)selectedNode.Tag;
				OnCopySensorPanelToClipboard(yb_sensorpanel);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnCopySensorClick >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Same clipboard scheme as the countdown copy. The serialized bytes replace any earlier
		/// copy in copiedClipboardBytes, so only the latest copy can be pasted.
		/// </summary>
		private void OnCopySensorPanelToClipboard(SensorNode yb_sensorpanel)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.Serialize(memoryStream, yb_sensorpanel);
			copiedClipboardBytes = memoryStream.ToArray();
			Clipboard.Clear();
			Clipboard.SetData(DataFormats.Serializable, memoryStream);
			Clipboard.SetAudio(memoryStream);
			CopyType = yb_sensorpanel;
		}

		/// <summary>
		/// Gives back a SensorNode only when the clipboard audio bytes equal the last copy. When
		/// the stored bytes hold another panel type, the "as" cast returns null.
		/// </summary>
		public SensorNode OnGetSensorPanelFromClipboard()
		{
			SensorNode sensorNode = null;
			MemoryStream memoryStream = Clipboard.GetAudioStream() as MemoryStream;
			if (memoryStream != null && copiedClipboardBytes != null && System.Linq.Enumerable.SequenceEqual(memoryStream.ToArray(), copiedClipboardBytes))
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				memoryStream = new MemoryStream(copiedClipboardBytes);
				sensorNode = (binaryFormatter.Deserialize(memoryStream) as SensorNode);
			}
			return sensorNode;
		}

		/// <summary>
		/// Pastes the copied sensor under the selected program. A null clipboard result throws at
		/// the Parent access and is logged, without setting programSaved.
		/// </summary>
		public void OnPasterSensorClick(object sender, EventArgs e)
		{
			try
			{
				TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
				SensorNode sensorNode = OnGetSensorPanelFromClipboard();
				ProgramInfoNode programInfoNode = (ProgramInfoNode)sensorNode.Parent;
				OnPasteSensorArea(selectedNode, sensorNode);
				programSaved = false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnPasterSensorClick >> ERROR>{0:s}", ex.Message);
			}
		}
	}
}
