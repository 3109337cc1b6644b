namespace MyVision.Forms.Pages
{
    partial class RunSettingPage
    {
        private TableLayoutPanel tablePanel;
        private GroupBox gb_Graphic;
        private DataGridView DGV_Graphics, DGV_ImageRecords;

        public RunSettingPage()
        {
            InitializeComponent();
            LoadControlsState(tablePanel);
        }

        private void InitializeComponent()
        {
            tablePanel = new TableLayoutPanel() { Name = "tablePanel", Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 1 };
            DGV_Graphics = NewGrid("图形", DockStyle.Top);
            DGV_ImageRecords = NewGrid("记录图像", DockStyle.Fill);
            gb_Graphic = new GroupBox() { Dock = DockStyle.Right, Width = 300 };
            gb_Graphic.Controls.AddRange([DGV_ImageRecords, DGV_Graphics]);
            var buttons = new FlowLayoutPanel() { Dock = DockStyle.Top, AutoSize = true };
            foreach (var (text, click) in new (string, Action)[] { ("刷新", () => LoadControlsState(tablePanel)), ("保存", () => SaveControlsState(tablePanel)),
                ("导入", () => { LoadFromJson(); LoadControlsState(tablePanel); }), ("导出", () => SaveToJson()) })
            {
                var button = new Button() { Name = text, Text = text };
                button.Click += (s, e) => click();
                buttons.Controls.Add(button);
            }
            Controls.AddRange([tablePanel, gb_Graphic, buttons]);
            Size = new Size(1100, 600);
        }

        private static DataGridView NewGrid(string header, DockStyle dock)
        {
            var grid = new DataGridView() { Name = header, Dock = dock, ColumnCount = 1, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            grid.Columns[0].HeaderText = header;
            return grid;
        }
    }
}
