/*
 * Shows a read-only table of screens found in conflict during an import. Construction localizes
 * the form through a gettext catalog, and Config then stores a map from conflict kind to screen
 * nodes and fills the table from it. OnLoadScreenTable sets up the columns and builds one row per
 * node, labelled "IP conflict" under key "IP" or "Controller identification code conflict" under
 * key "PID".
 */
using LedshowYQ.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XPTable.Events;
using XPTable.Models;

namespace LedshowYQ.GlobalView
{
    public partial class ImportResultForm : Form
    {
        /// <summary>
        /// Used only by the catch block of OnLoadScreenTable to record load failures.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(ImportResultForm));

        /// <summary>
        /// Holds the controls' original property values, so each Revert restores them before the
        /// next Localize call translates them again.
        /// </summary>
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// Keyed by conflict kind; set by Config and read by OnLoadScreenTable.
        /// </summary>
        private IDictionary<string, IList<ScreenNode>> mesgs;

        public ImportResultForm()
        {
            InitializeComponent();

            // Localizes first in English, then reverts and localizes again in the current
            // language; the thread's UI culture stays at the current language afterwards.
            System.Threading.Thread.CurrentThread.CurrentUICulture
                = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // CultureInfo expects hyphenated names, so a stored value like "zh_CN" becomes
            // "zh-CN".
            System.Threading.Thread.CurrentThread.CurrentUICulture
            = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
        }

        /// <summary>
        /// Must be called after construction for the table to show any rows; the success flag from
        /// OnLoadScreenTable is not used.
        /// </summary>
        public void Config(IDictionary<string, IList< ScreenNode>> mesgs)
        {
            this.mesgs = mesgs;
            if (OnLoadScreenTable())
            {
            }
        }

        /// <summary>
        /// Returns true when rows were built, and false for a null or empty map or a caught
        /// exception; each path calls EndUpdate to match the BeginUpdate.
        /// </summary>
        private bool OnLoadScreenTable()
        {
            tableBoard.BeginUpdate(); //非常关键，加快表格界面刷新
            TextColumn c0 = new TextColumn(GobalData.allcatalog.GetString("IP"), 130);
            c0.Editable = false;
            TextColumn c1 = new TextColumn(GobalData.allcatalog.GetString("Barcode"), 140);
            c1.Editable = false;
            TextColumn c2 = new TextColumn(GobalData.allcatalog.GetString("Controller ID"), 200);
            c2.Editable = false;
            TextColumn c3 = new TextColumn(GobalData.allcatalog.GetString("Screen Name"), 100);
            c3.Editable = false;
            TextColumn c5 = new TextColumn(GobalData.allcatalog.GetString("Status"), 130);
            c5.Editable = false;
            TextColumn c6 = new TextColumn(GobalData.allcatalog.GetString("Install Address"), 180);
            c6.Editable = false;
            // Hidden columns stay in the column model, so each row's cell positions still line up
            // with the column order.
            c2.Visible = false;
            c3.Visible = false;
            try
            {
                // Column order is Status, Barcode, Controller ID, IP, Screen Name, Install
                // Address, and the cell arrays below follow it.
                tableBoard.ColumnModel = new ColumnModel(new Column[] { c5, c1, c2, c0, c3, c6 });
                if (null == this.mesgs || this.mesgs.Count <= 0)
                {
                    Row[] rowSources = new Row[0];
                    TableModel tm = new TableModel(rowSources);
                    tm.RowHeight = 21;
                    tableBoard.TableModel = tm;
                    tableBoard.EndUpdate();  //非常关键，加快表格界面刷新
                    return false;
                }

                // Summing the list lengths sizes the row array, e.g. 2 "IP" nodes and 1 "PID" node
                // give 3 rows.
                int totalCount = 0;
                foreach (var kv in this.mesgs)
                {
                    totalCount += kv.Value.Count;
                }

                Row[] rows = new Row[totalCount];
                int j = 0;
                foreach (var kv in this.mesgs)
                {
                    // Keys are matched by case-sensitive string equality.
                    if (kv.Key.Equals("IP") && kv.Value.Count > 0)
                    {
                        foreach (ScreenNode node in kv.Value)
                        {
                            rows[j] = new Row();
                            // Cells go in column order: status text, barcode, seq_id under
                            // Controller ID, ip, name, then place under Install Address.
                            Cell[] cells = {
                                    new Cell(GobalData.allcatalog.GetString("IP conflict")),
                                    new Cell(node.Obj.barcode),
                                    new Cell(node.Obj.seq_id),
                                    new Cell(node.Obj.ip),
                                    new Cell(node.Obj.name),
                                    new Cell(node.Obj.place),
                                };
                            rows[j].Cells.AddRange(cells);
                            j += 1;
                        }
                    }
                    else if (kv.Key.Equals("PID") && kv.Value.Count > 0)
                    {
                        foreach (ScreenNode node in kv.Value)
                        {
                            rows[j] = new Row();
                            Cell[] cells = {
                                    new Cell(GobalData.allcatalog.GetString("Controller identification code conflict")),
                                    new Cell(node.Obj.barcode),
                                    new Cell(node.Obj.seq_id),
                                    new Cell(node.Obj.ip),
                                    new Cell(node.Obj.name),
                                    new Cell(node.Obj.place),
                            };
                            rows[j].Cells.AddRange(cells);
                            j += 1;
                        }
                    }
                }
                // Rows are 21 pixels high, as in the empty-table paths.
                TableModel tm2 = new TableModel(rows);
                tm2.RowHeight = 21;
                tableBoard.TableModel = tm2;
                tableBoard.EndUpdate();  //非常关键，加快表格界面刷新
                return true;
            }
            catch (Exception exc)
            {
                // Rebuilds the columns and an empty model, so after a failure the table shows
                // headers with no rows.
                tableBoard.ColumnModel = new ColumnModel(new Column[] { c5, c1, c2, c0, c3, c6 });
                Row[] rowSources = new Row[0];
                TableModel tm = new TableModel(rowSources);
                tm.RowHeight = 21;
                tableBoard.TableModel = tm;
                tableBoard.EndUpdate();  //非常关键，加快表格界面刷新
                // Only the exception message is logged, not the stack trace.
                logger.ErrorFormat("OnLoadScreenTable >> ERROR>{0:s}", exc.Message);
                return false;
            }
        }
    }
}
