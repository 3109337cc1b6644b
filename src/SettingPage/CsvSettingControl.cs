/*
 * Edits the report columns of one process: SetLayout builds a grid from the Others dictionary, and
 * the grid, the move buttons and the function buttons all edit or redraw that dictionary. Others
 * is the shared state: the settings page fills it before SetLayout and reads its keys when saving.
 * Ticking 排除 removes a key, and editing a row writes its Value back.
 */
using MT.CsTool.Extention;
using MyDB;
using MyDB.Extensions;
using MyDB.Forms.Pages;
using MyDB.Forms.Pages.SettingPage;
using System.Collections.Concurrent;

namespace MyVision.Forms.Pages.SettingPage
{

    public partial class CsvSettingControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private string processName;
        /// <summary>
        /// Key is a report column name and value its Value text; each refresh redraws the grid in
        /// the dictionary's enumeration order.
        /// </summary>
        private ConcurrentDictionary<string, string> others = new();

        /// <summary>
        /// Read-only here. SetLayout assigns it.
        /// </summary>
        public string ProcessName { get => processName; }

        public ConcurrentDictionary<string, string> Others { get => others; }

        /// <summary>
        /// Builds the row: a header with the process name, the labels and the buttons, and a grid
        /// of one row per Others entry (排除, Key, Value).
        /// </summary>
        public void SetLayout(string lbl_ProcessName, CsvSetting setting, UserControl page, (string, Func<DataGridViewColumn>)[] dataGridViewColumns, string formTitle, bool gripLines,
            int[] fSize, int[] btnSize, int btnCount, (string Name, string Text)[] lblLayout, PrjButton[] prjButtons)
        {
            processName = lbl_ProcessName;
            // A negative size part takes the default, so [-1, -1] gives 800 by 200.
            Size = new Size(fSize[0] < 0 ? 800 : fSize[0], fSize[1] < 0 ? 200 : fSize[1]);
            var grid = new DataGridView() { Name = "dgv", Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                CellBorderStyle = gripLines ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.None };
            foreach (var (headerText, newColumn) in dataGridViewColumns)
            {
                var column = newColumn();
                column.HeaderText = headerText;
                grid.Columns.Add(column);
            }
            // Needs at least two columns; the key column is read-only because the key identifies
            // the dictionary entry.
            grid.Columns[1].ReadOnly = true;
            // Set while the grid is refilled, so CellValueChanged does not write the added rows
            // back into Others.
            var showing = false;
            void ShowOthers()
            {
                showing = true;
                grid.Rows.Clear();
                foreach (var other in others) grid.Rows.Add(false, other.Key, other.Value);
                showing = false;
            }
            void MoveRow(int step)
            {
                // Example: with rows 0 to 3 and row 3 current, step 1 gives 4, which is out of
                // range, so nothing moves; moving changes only the grid, not Others.
                var i = grid.CurrentRow?.Index ?? -1;
                if (i < 0 || i + step < 0 || i + step >= grid.Rows.Count) return;
                var row = grid.Rows[i];
                grid.Rows.RemoveAt(i);
                grid.Rows.Insert(i + step, row);
                grid.CurrentCell = row.Cells[1];
            }
            ShowOthers();
            // Commits each edit at once, so ticking the check box raises CellValueChanged
            // immediately instead of when the cell is left.
            grid.CurrentCellDirtyStateChanged += (s, e) => grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // A ticked 排除 takes the key out of Others; otherwise the key stands with its Value.
            grid.CellValueChanged += (s, e) =>
            {
                if (showing) return;
                var cells = grid.Rows[e.RowIndex].Cells;
                // true.Equals also copes with a null cell value; unticking puts the key back with
                // the row's current Value text.
                if (true.Equals(cells[0].Value)) others.TryRemove((string)cells[1].Value, out _);
                else others[(string)cells[1].Value] = (string)cells[2].Value;
            };

            var header = new FlowLayoutPanel() { Dock = DockStyle.Top, AutoSize = true };
            header.Controls.Add(new Label() { Text = lbl_ProcessName, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
            foreach (var (name, text) in lblLayout) header.Controls.Add(new Label() { Name = name, Text = text, AutoSize = true });
            if (!string.IsNullOrEmpty(formTitle)) header.Controls.Add(new Label() { Text = formTitle, AutoSize = true });
            // The strip is btnCount buttons wide and each button sits at its Index slot: 3 buttons
            // of 80 by 30 give a 240 by 30 strip with buttons at x 0, 80 and 160.
            var buttons = new Panel() { Size = new Size(btnCount * btnSize[0], btnSize[1]) };
            foreach (var b in prjButtons)
            {
                var button = new Button() { Name = b.Name, Text = b.Text, Bounds = new Rectangle(b.Index * btnSize[0], 0, btnSize[0], btnSize[1]) };
                button.Click += (s, e) =>
                {
                    if (b.Type == ButtonType.MoveRight) MoveRow(1);
                    else if (b.Type == ButtonType.MoveLeft) MoveRow(-1);
                    else { b.Action(this); ShowOthers(); }
                };
                buttons.Controls.Add(button);
            }
            header.Controls.Add(buttons);
            // The fill grid is added before the top header, so docking gives the header its strip
            // first and the grid the rest.
            Controls.AddRange([grid, header]);
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            #pragma warning disable 162
            if (disposing && (components != null))
            {
                components.Dispose();
            }            
                
            base.Dispose(disposing);
            #pragma warning restore 162
        }


        #endregion
    }
}
