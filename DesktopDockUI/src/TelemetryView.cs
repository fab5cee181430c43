/*
 * Shows the name/value pairs returned by Telemetry.ReadAllProperties in a four-column grid. An
 * entry whose key contains "Variable\" shares a row with an immediately following "Binary\" entry.
 * The form loads the data once during construction; a thread-pool timer started in OnShown then
 * rereads it every second and passes the grid rebuild to the UI thread with Invoke. A static flag
 * skips ticks while a refresh is still running, and the scroll position is kept across each
 * rebinding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DesktopDockUI
{
    public class TelemetryView : Form
    {
        /// <summary>
        /// Shared by all instances: while any form is refreshing, the timer ticks of every form are
        /// skipped.
        /// </summary>
        public static bool IsRefreshing = false;
        /// <summary>
        /// Static, so the column widths are set only on the first refresh in the process, whichever
        /// form does it.
        /// </summary>
        static private bool ColumnWidthSet = false;
        private System.Threading.Timer timerRefresh;

        public TelemetryView()
        {
            InitializeComponent();

            // The form is 1600 pixels wide and as tall as the working area, placed against the
            // right and top edges of the primary screen. The Manual start position makes this
            // Location take effect.
            Size = new System.Drawing.Size(1600, Screen.PrimaryScreen.WorkingArea.Height);
            this.Location = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Right - Size.Width, Screen.PrimaryScreen.WorkingArea.Top);
            StartPosition = FormStartPosition.Manual;
            this.Text = "TelemetryView";

            Refresh();

            // A due time of Infinite keeps the timer idle until OnShown starts it with Change.
            timerRefresh = new System.Threading.Timer(new TimerCallback((a) =>
            {
                lock (this) { if (IsRefreshing) return; IsRefreshing = true; }

                try
                {
                    var Data = Telemetry.ReadAllProperties();
                    // The data is read on the timer thread; only the grid rebuild runs on the UI
                    // thread.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        RefreshWithData(Data);
                    }));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                    // Invoke throws this once the window handle is gone. That case is ignored
                    // while the form is closing, and any other case is rethrown.
                    if (!IsDisposed && !Disposing) throw;
                }
                finally
                {
                    IsRefreshing = false;
                }
            }), null, Timeout.Infinite, 1000);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timerRefresh.Change(0, 1000);
        }

        public void Refresh()
        {
            RefreshWithData(Telemetry.ReadAllProperties());
        }

        public void RefreshWithData(Dictionary<string, string> Data)
        {
            DataTable table = new DataTable("table");
            table.Columns.Add("VAR");
            table.Columns.Add("Value1");
            table.Columns.Add("BIN");
            table.Columns.Add("Value2");

            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>(Data);
            // The added empty pair is skipped by the first branch below, as is any real entry
            // whose key and value are both empty.
            pairs.Add(new KeyValuePair<string, string>("", ""));
            for (int i = 0; i < pairs.Count; i++)
            {
                KeyValuePair<string, string> kvp = pairs[i];

                if (kvp.Key == "" && kvp.Value == "")
                {
                }
                else if (kvp.Key.Contains("Variable\\") && (i + 1) < pairs.Count && pairs[i + 1].Key.Contains("Binary\\"))
                {
                    // Example: "Variable\A"=1 followed by "Binary\A"=x gives the row (Variable\A,
                    // 1, Binary\A, x), and i++ keeps the Binary entry from getting a row of its
                    // own. Whether entries pair up depends on the dictionary's enumeration order.
                    table.Rows.Add(kvp.Key, kvp.Value, pairs[i + 1].Key, pairs[i + 1].Value);
                    i++;
                }
                else if (kvp.Key.Contains("Variable\\"))
                {
                    table.Rows.Add(kvp.Key, kvp.Value, "", "");
                }
                else if (kvp.Key.Contains("Binary\\"))
                {
                    table.Rows.Add("", "", kvp.Key, kvp.Value);
                }
                else
                {
                    table.Rows.Add(kvp.Key, kvp.Value, "", "");
                }
            }

            // Rebinding resets scrolling, so the first visible row and the horizontal offset are
            // saved here and restored after sorting. An index of 0, or -1 when there are no rows,
            // needs no restore.
            var currentRow = dataGridView1.FirstDisplayedScrollingRowIndex;
            var horizOffset = dataGridView1.HorizontalScrollingOffset;
            dataGridView1.DataSource = table;
            // Sorting by VAR ascending puts rows with an empty VAR, the lone Binary entries,
            // first.
            dataGridView1.Sort(dataGridView1.Columns[0], ListSortDirection.Ascending);
            if (currentRow > 0) dataGridView1.FirstDisplayedScrollingRowIndex = currentRow;
            dataGridView1.HorizontalScrollingOffset = horizOffset;

            if (ColumnWidthSet != true)
            {
                ColumnWidthSet = true;
                dataGridView1.Columns[0].Width = 500;
                dataGridView1.Columns[1].Width = 300;
                dataGridView1.Columns[2].Width = 500;
                dataGridView1.Columns[3].Width = 300;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is disposed here, so no further ticks are scheduled once the form is
            // disposed.
            if (disposing && timerRefresh != null)
            {
                timerRefresh.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        DataGridView dataGridView1;

        private void InitializeComponent()
        {
            dataGridView1 = new DataGridView();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();

            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new System.Drawing.Point(0, 0);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowTemplate.Height = 33;
            dataGridView1.Size = new System.Drawing.Size(1050, 714);
            dataGridView1.TabIndex = 1;

            AutoScaleDimensions = new SizeF(12F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1050, 714);
            Controls.Add(dataGridView1);
            Name = "";
            Text = "";

            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
    }
}
