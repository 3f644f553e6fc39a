using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using LedshowYQ.PopView;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using MySql.Data.MySqlClient;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// The data areas of LedshowYQ (database, speech, camera) as a user builds them: the area is added to
    /// a program of a new project, the tree shows its panel, and the panel's buttons open the
    /// dialogs, which the tests answer while they are up. The database test needs the MariaDB that
    /// .ci/run starts: database ledshow_test, user ledshow/ledshow on 127.0.0.1.
    /// </summary>
    public class DataPanelsTests
    {
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Opens a new project (one group, one screen, one program) in the tree panel of the
        /// program's main window.
        /// </summary>
        static TreePanelView OnStartProject()
        {
            ProgramStart.MainWindow();
            GobalData.xmlHelper.OnCreateScreenXml("datapanels_screen.xml");
            TreePanelView tree = GobalData.MainForm.LeftView.treePanelView;
            // the tree reports a selection to its panels once it has a window, as on screen
            tree.programTreeView.Handle.ToInt64();
            tree.StartUp(GobalData.ProjectPath + GobalData.projectPath + "datapanels_screen.xml", true, false, false, out string error);
            return tree;
        }

        /// <summary>Adds an area to the project's program with the main window's add button handler.</summary>
        static T OnAddArea<T>(TreePanelView tree, string handler) where T : AbstractTreeNode
        {
            tree.programTreeView.SelectedNode = tree.programTreeView.Nodes[0].Nodes[0].Nodes[0];
            typeof(LedshowYQMain).GetMethod(handler, Hidden).Invoke(GobalData.MainForm, new object[] { null, EventArgs.Empty });
            return (T)tree.programTreeView.SelectedNode.Tag;
        }

        /// <summary>What a click on a button of a panel runs (the panel is not on screen, so its buttons take no clicks).</summary>
        static void OnClick(Control panel, string handler)
        {
            panel.GetType().GetMethod(handler, Hidden).Invoke(panel, new object[] { null, EventArgs.Empty });
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs start and answers the dialogs it opens as a user would (DialogHelpers.OnModal): a
        /// message box is closed and its text returned; any other dialog is handed to answer, and
        /// closed if it is still up after it (a refused Enter leaves it up). A failed assert in
        /// answer is thrown here.
        /// </summary>
        static List<string> OnAnswering(Action start, Action<Form> answer)
        {
            List<string> messages = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            Exception failure = null;
            DialogHelpers.OnModal(start, form =>
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    messages.Add((string)form.GetType().GetField("msgbox_text", Hidden).GetValue(form));
                }
                else
                {
                    try
                    {
                        answer(form);
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                    }
                }
                if (form.Visible)
                {
                    form.Close();
                }
            }, seen);
            // the panels leave their closed dialogs to the finalizer, which Mono's forms do not survive
            foreach (Form answered in seen.Where(form => !form.IsDisposed))
            {
                answered.Dispose();
            }
            if (failure != null)
            {
                throw failure;
            }
            return messages;
        }

        static void Execute(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection("Server=127.0.0.1;Port=3306;Database=ledshow_test;Uid=ledshow;Pwd=ledshow;"))
            using (MySqlCommand cmd = conn.CreateCommand())
            {
                conn.Open();
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The connection dialog that the database panel's add button opens, filled in and connected.</summary>
        static void OnConnect(Form form, string password)
        {
            Find<ComboBox>(form, "dbTypeCmb").SelectedItem = "mysql";
            Find<TextBox>(form, "dbIPTextBox").Text = "127.0.0.1";
            Find<NumericUpDown>(form, "numUpDownDBPort").Value = 3306;
            Find<TextBox>(form, "dbNameTextBox").Text = "ledshow_test";
            Find<TextBox>(form, "userNameTextBox").Text = "ledshow";
            Find<TextBox>(form, "userPwdTextBox").Text = password;
            Find<Button>(form, "btnEnter").PerformClick();
        }

        static List<string> OnAddDatabaseUnit(DatabaseView view, Action<Form> answer)
        {
            ToolStripButton add = (ToolStripButton)typeof(DatabaseView).GetField("toolStpBtnOpenFile", Hidden).GetValue(view);
            return OnAnswering(add.PerformClick, answer);
        }

        /// <summary>
        /// Connect opens the table dialog; there the table is picked, a second column checked and
        /// the number of lines set, which reads the rows; Enter binds them to the area.
        /// </summary>
        [Fact]
        public void DatabaseAreaBoundToATablePutsItsRowsIntoTheNodeAndItsXml()
        {
            Execute("DROP TABLE IF EXISTS area_prices");
            Execute("CREATE TABLE area_prices (id INT PRIMARY KEY, item VARCHAR(32), price VARCHAR(16))");
            Execute("INSERT INTO area_prices VALUES (@p0, @p1, @p2)", 1, "apple", "3.50");
            Execute("INSERT INTO area_prices VALUES (@p0, @p1, @p2)", 2, "pear", "2.10");
            TreePanelView tree = OnStartProject();
            DatabaseNode node = OnAddArea<DatabaseNode>(tree, "OnAddDB");
            DatabaseView view = Assert.IsType<DatabaseView>(tree.SelectedPropView);
            bool edited = false;
            List<string> messages = OnAddDatabaseUnit(view, form =>
            {
                if (form is DatabaseConnectionForm)
                {
                    OnConnect(form, "ledshow");
                    return;
                }
                DatabaseEditView edit = Find<DatabaseEditView>(form, "databaseEditView");
                edit.sqlComboBox.SelectedItem = edit.sqlComboBox.Items.Cast<DatabaseColumnInfo>().Single(c => c.Name == "area_prices" && c.DBName == "ledshow_test");
                Assert.Equal(new[] { "id", "item", "price" }, edit.columnCheckedListBox.Items.Cast<DatabaseColumnInfo>().Select(c => c.Name));
                Assert.Equal(new[] { "item" }, edit.columnCheckedListBox.CheckedItems.Cast<DatabaseColumnInfo>().Select(c => c.Name));
                edit.columnCheckedListBox.SetItemChecked(2, true);
                edit.displayLinesNumericUpDown.Value = 10;
                Find<Button>(form, "enterBtn").PerformClick();
                edited = true;
            });
            Assert.Empty(messages);
            Assert.True(edited);

            DatabaseUnitType unit = Assert.Single(node.Obj.db_unit);
            Assert.Same(unit, ((DatabaseUnitNode)Assert.Single(node.Children)).Obj);
            Assert.Equal("127.0.0.1", unit.db_ip);
            Assert.Equal("ledshow_test", unit.db_name);
            Assert.Equal("area_prices", unit.table_name);
            Assert.Equal("item(item),price(price),", unit.column_name);
            Assert.Equal("select `item` AS 'item',`price` AS 'price' from `area_prices`", unit.cmd_data);
            string[] cells = unit.display_data.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "item", "price" }, cells.Take(2));
            Assert.Equal(new[] { "apple", "3.50", "pear", "2.10" }, cells.Where(c => c != "item" && c != "price"));
            string xml = node.Obj.Serialize();
            Assert.Contains("table_name=\"area_prices\"", xml);
            Assert.Contains("apple", xml);
            Assert.Contains("2.10", xml);
        }

        /// <summary>
        /// A database area bound to two fields of a table, sent to a second-generation screen: the
        /// fields' column settings reach the controller numbered 1 and 2 (no header shown).
        /// </summary>
        [Fact]
        public void DatabaseAreaSentToASecondGenerationScreenNumbersItsColumnsFromOne()
        {
            Execute("DROP TABLE IF EXISTS area_sent");
            Execute("CREATE TABLE area_sent (id INT PRIMARY KEY, item VARCHAR(32), price VARCHAR(16))");
            Execute("INSERT INTO area_sent VALUES (@p0, @p1, @p2)", 1, "apple", "3.50");
            string log = Path.Combine(Path.GetTempPath(), "dbsend-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("LEDSHOW_STUB_LOG", log);
            TreePanelView tree = OnStartProject();
            DatabaseNode node = OnAddArea<DatabaseNode>(tree, "OnAddDB");
            OnAddDatabaseUnit((DatabaseView)tree.SelectedPropView, form =>
            {
                if (form is DatabaseConnectionForm)
                {
                    OnConnect(form, "ledshow");
                    return;
                }
                DatabaseEditView edit = Find<DatabaseEditView>(form, "databaseEditView");
                edit.sqlComboBox.SelectedItem = edit.sqlComboBox.Items.Cast<DatabaseColumnInfo>().Single(c => c.Name == "area_sent" && c.DBName == "ledshow_test");
                edit.columnCheckedListBox.SetItemChecked(2, true);
                Find<Button>(form, "enterBtn").PerformClick();
            });
            System.ComponentModel.BackgroundWorker worker = CommHelpers.UseMainFormWorker();
            ScreenSendInfo info = new ScreenSendInfo { ScreenInfo = (ScreenNode)node.Parent.Parent };
            info.ScreenInfo.Obj.ip = "127.0.0.21";
            Assert.True(CommHelpers.Setup(new List<string>()).OnParametersReadback(ref info));
            Assert.True(CommHelpers.Setup(new List<string>()).OnPlayProgram(info, new LedNetPropertyInfo { propertyVal = "emmc" }));
            GobalData.MainForm.bgWorker = worker;
            Environment.SetEnvironmentVariable("LEDSHOW_STUB_LOG", null);
            string[] columns = File.ReadAllLines(log).Where(l => l.StartsWith("add_db_unit_specifycolumn(")).Select(l => l.Split(',')[2].Trim()).ToArray();
            Assert.Equal(new[] { "1", "2" }, columns);
        }

        /// <summary>
        /// A custom query on the database typed in the connection dialog: Enter reads its rows,
        /// which go to the preview (the renderer stand-in logs them) and into the unit with that
        /// database; the project saved and opened again hands them to the preview once more.
        /// </summary>
        [Fact]
        public void DatabaseAreaOnACustomQueryHandsItsRowsToThePreviewAndKeepsItsDatabase()
        {
            Execute("DROP TABLE IF EXISTS area_stock");
            Execute("CREATE TABLE area_stock (id INT PRIMARY KEY, item VARCHAR(32), price VARCHAR(16))");
            Execute("INSERT INTO area_stock VALUES (@p0, @p1, @p2)", 1, "apple", "3.50");
            Execute("INSERT INTO area_stock VALUES (@p0, @p1, @p2)", 2, "pear", "2.10");
            string log = Path.Combine(Path.GetTempPath(), "dbrows-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("LEDSHOW_NATIVE_LOG", log);
            TreePanelView tree = OnStartProject();
            DatabaseNode node = OnAddArea<DatabaseNode>(tree, "OnAddDB");
            DatabaseView view = Assert.IsType<DatabaseView>(tree.SelectedPropView);
            List<string> messages = OnAddDatabaseUnit(view, form =>
            {
                if (form is DatabaseConnectionForm)
                {
                    OnConnect(form, "ledshow");
                }
                else if (form is EditSQLForm)
                {
                    Find<TextBox>(form, "sqlTextBox").Text = "select item, price from area_stock order by id";
                    Find<Button>(form, "enterBtn").PerformClick();
                }
                else
                {
                    DatabaseEditView edit = Find<DatabaseEditView>(form, "databaseEditView");
                    edit.sqlComboBox.SelectedItem = edit.sqlComboBox.Items.Cast<DatabaseColumnInfo>().First(c => c.IsCustom);
                    Find<Button>(form, "enterBtn").PerformClick();
                }
            });
            Assert.Empty(messages);
            string rows = "content=item|price|apple|3.50|item|price|pear|2.10|";
            Func<string> added = () => File.ReadAllLines(log).Last(l => l.StartsWith("YqScreen AddDBItem ") && l.Contains("name=" + node.Obj.unique_identifier + " "));
            Assert.EndsWith(rows, added());

            DatabaseUnitType unit = Assert.Single(node.Obj.db_unit);
            Assert.Equal("ledshow_test", unit.db_name);
            Assert.Equal("select item, price from area_stock order by id", unit.cmd_data);
            Assert.Equal(new[] { "apple", "3.50", "pear", "2.10" }, unit.display_data.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries).Where(c => c != "item" && c != "price"));
            // the project saved and opened again (as File > Open: the tree, the screen's preview,
            // then each program's areas in it): its database area goes to the preview with its rows
            tree.OnSave();
            File.Delete(log);
            tree.StartUp(tree.SaveGroupPath, true, false, false, out string error);
            GobalData.MainForm.TopView.OnInitDesignForm((ScreenNode)tree.programTreeView.Nodes[0].Nodes[0].Tag);
            tree.LoadAllPreviewOfProgram(tree.programTreeView.Nodes[0].Nodes[0].Nodes[0]);
            DatabaseNode read = Assert.IsType<DatabaseNode>(tree.programTreeView.Nodes[0].Nodes[0].Nodes[0].Nodes[0].Tag);
            Assert.Equal("ledshow_test", Assert.Single(read.Obj.db_unit).db_name);
            Assert.EndsWith(rows, added());
        }

        /// <summary>
        /// A wrong password: the panel shows the server's refusal, opens no table dialog and leaves
        /// the unit without data.
        /// </summary>
        [Fact]
        public void DatabaseAreaRefusesAWrongPassword()
        {
            TreePanelView tree = OnStartProject();
            DatabaseNode node = OnAddArea<DatabaseNode>(tree, "OnAddDB");
            DatabaseView view = Assert.IsType<DatabaseView>(tree.SelectedPropView);
            bool edited = false;
            List<string> messages = OnAddDatabaseUnit(view, form =>
            {
                if (form is DatabaseConnectionForm)
                {
                    OnConnect(form, "not-the-password");
                }
                else
                {
                    edited = true;
                }
            });
            Assert.Contains("Access denied for user 'ledshow'@'localhost'", Assert.Single(messages));
            Assert.False(edited);
            DatabaseUnitType unit = Assert.Single(node.Obj.db_unit);
            Assert.True(string.IsNullOrEmpty(unit.display_data));
            Assert.Null(unit.table_name);
        }

        /// <summary>
        /// A child removed from a database cell, column, row or condition display node (which take
        /// children) takes its own data out of the unit; the node keeps its own.
        /// </summary>
        [Fact]
        public void AChildRemovedFromADatabaseCellColumnRowOrConditionTakesItsOwnDataOut()
        {
            foreach (AbstractTreeNode owner in new AbstractTreeNode[] { new DatabaseCellNode(), new DatabaseColumnNode(), new DatabaseRowNode(), new DatabaseConditionDisplayNode() })
            {
                var unit = new DatabaseUnitType();
                var child = new DatabaseCellNode { Parent = owner };
                owner.Parent = new DatabaseUnitNode(unit);
                unit.Items.AddRange(new[] { owner.DataType, child.DataType });
                owner.Children.Add(child);
                owner.RemoveChildNode(child);
                Assert.Empty(owner.Children);
                Assert.Equal(new[] { owner.DataType }, unit.Items);
            }
        }

        /// <summary>
        /// A speech area gets a unit with its text, voice, volume and times, which the saved project
        /// keeps; an emptied name is not taken, and deleting the unit takes it out of the area again.
        /// </summary>
        [Fact]
        public void SpeechAreaKeepsItsUnitsInTheNode()
        {
            TreePanelView tree = OnStartProject();
            TTSNode node = OnAddArea<TTSNode>(tree, "OnAddTTS");
            TTSView view = Assert.IsType<TTSView>(tree.SelectedPropView);
            string name = node.Obj.name;

            OnClick(view, "OnAddUnit");
            Find<TextBox>(view, "contentTextBox").Text = "Platform two";
            Find<ComboBox>(view, "ttsTypeComboBox").SelectedIndex = 3;
            Find<NumericUpDown>(view, "numUpDownVolume").Value = 80;
            Find<NumericUpDown>(view, "numUpDownTimes").Value = 2;
            Find<TextBox>(view, "txtBoxName").Text = "";

            TTSUnitType unit = Assert.Single(node.Obj.Items);
            Assert.Same(unit, ((TTSUnitNode)Assert.Single(node.Children)).Obj);
            Assert.Equal("Platform two", unit.content);
            Assert.Equal("3", unit.tts_gender);
            Assert.Equal(70, unit.tts_tone);
            Assert.Equal(25, unit.tts_speed);
            Assert.Equal(80, unit.tts_volume);
            Assert.Equal(2, unit.tts_loop);
            Assert.Equal(name, node.Obj.name);
            Assert.Equal("1. Platform two", Find<ListBox>(view, "ttsListBox").Items[0]);
            // the project saved and opened again holds the area with its unit
            tree.OnSave();
            tree.StartUp(tree.SaveGroupPath, true, false, false, out string error);
            TTSNode read = Assert.IsType<TTSNode>(tree.programTreeView.Nodes[0].Nodes[0].Nodes[0].Nodes[0].Tag);
            Assert.Equal(new[] { "Platform two" }, read.Obj.Items.Select(u => u.content));

            OnClick(view, "OnDeleteUnit");
            Assert.Empty(node.Obj.Items);
            Assert.Empty(node.Children);
        }

        /// <summary>
        /// A camera stream is added through the webcast dialog: an address of a scheme the program
        /// does not support is refused with a message and the dialog stays up; the corrected one
        /// goes into the area with the camera's sign-in.
        /// </summary>
        [Fact]
        public void CameraAreaTakesAStreamOfASupportedScheme()
        {
            TreePanelView tree = OnStartProject();
            NvrNode node = OnAddArea<NvrNode>(tree, "OnAddNvr");
            NvrView view = Assert.IsType<NvrView>(tree.SelectedPropView);
            List<string> messages = OnAnswering(() => OnClick(view, "OnAddWebcast"), form =>
            {
                TextBox[] boxes = form.Controls.OfType<TextBox>().ToArray();
                Button enter = form.Controls.OfType<Button>().First();
                boxes[0].Text = "Gate";
                boxes[1].Text = "ftp://localhost/gate";
                boxes[2].Text = "admin";
                boxes[3].Text = "secret";
                enter.PerformClick();
                Assert.True(form.Visible);
                boxes[1].Text = "rtsp://localhost/gate";
                enter.PerformClick();
            });
            Assert.Equal(new[] { GobalData.allcatalog.GetString("Error webcast address!") }, messages);
            NvrUnitType unit = Assert.Single(node.Obj.nvr_unit);
            Assert.Equal("Gate", unit.name);
            Assert.Equal("rtsp://localhost/gate", unit.addr);
            Assert.Equal("admin", unit.username);
            Assert.Equal("secret", unit.pwd);
        }
    }
}
