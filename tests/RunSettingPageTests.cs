/*
 * Tests the run-settings page against its own project folder. Prj.Load treats a missing file as an
 * empty table, so each test starts from an empty project. Seed writes processes, a report setting
 * and a layout. Each test then builds the page, finds controls by Name through the control tree,
 * edits cells or clicks buttons, and checks the grids and the stored tables.
 */
using MyDB;
using MyVision.Forms.Pages;
using MyVision.Forms.Pages.SettingPage;
using Newtonsoft.Json;

public class RunSettingPageTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets a new temp folder of its own.
    /// </summary>
    public RunSettingPageTests() => Prj.DataDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    /// <summary>
    /// Loads the table afresh each time. Table.Insert gives max Id + 1, so the three Seed inserts
    /// get Ids 1, 2 and 3.
    /// </summary>
    private static void Insert(string name, string method, int pipelines = 0) =>
        Prj.Process.Load().Insert(new Prj.Process() { ProcessName = name, MethodName = method, PipelineCount = pipelines });

    /// <summary>
    /// Seeds a CsvOutput report, a LayoutOutput layout, and a Thres1 process with 2 pipelines. The
    /// report has two columns and the layout has two graphics.
    /// </summary>
    private static void Seed()
    {
        Insert("报表", "CsvOutput");
        Insert("长图", "LayoutOutput");
        Insert("阈值", "Thres1", 2);
        new CsvSetting() { ProcessName = "报表", Others = ["面积", "长度"] }.Save();
        Layout.AddLayout("长图", "in.bmp", "out", "head", "T", "r1", "r2", "r3");
        var layout = Layout.Load("长图");
        layout.Graphics.AddRange([new Graphic() { GraphicName = "圆" }, new Graphic() { GraphicName = "框" }]);
        layout.Save();
    }

    /// <summary>
    /// Used by the tests that edit grid cells or click buttons; the other tests build the page
    /// without a form.
    /// </summary>
    private static Form Shown(out RunSettingPage page)
    {
        var form = new Form();
        form.Controls.Add(page = new RunSettingPage());
        form.Show();
        return form;
    }

    /// <summary>
    /// Searches every descendant; it throws if no control has that Name. Page buttons are named
    /// after their text, and page grids after their header.
    /// </summary>
    private static Control Find(Control root, string name) => root.Controls.Find(name, true)[0];

    /// <summary>
    /// The direct children of tablePanel, in order: one setting row per report or layout process.
    /// </summary>
    private static List<Control> Rows(RunSettingPage page) => Find(page, "tablePanel").Controls.Cast<Control>().ToList();

    private static List<object> Column(DataGridView grid, int column) => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value).ToList();

    [Fact]
    public void PageShowsOneRowPerReportAndLayoutProcess()
    {
        Seed();
        var rows = Rows(new RunSettingPage());
        Assert.Equal(2, rows.Count);
        // Others is keyed, so the keys are sorted before comparing.
        Assert.Equal(["长度", "面积"], Assert.IsType<CsvSettingControl>(rows[0]).Others.Keys.OrderBy(k => k));
        var layout = Assert.IsType<LayoutSettingControl>(rows[1]);
        Assert.Equal(("长图", "in.bmp", "out"), (layout.ProcessName, layout.InputImage, layout.SaveImageDir));
    }

    [Fact]
    public void ReportRowFillsMovesAndExcludesColumns()
    {
        Seed();
        // 面积 is already a column; 宽度 is new.
        Prj.Save(nameof(Prj.Variable), new[] { new Prj.Variable() { Key = "面积" }, new Prj.Variable() { Key = "宽度" } });
        using var form = Shown(out var page);
        var row = Rows(page).OfType<CsvSettingControl>().Single();
        var grid = (DataGridView)Find(row, "dgv");
        // Column 1 holds the key and column 2 the value. After filling, 宽度 gets its own name, 长度
        // stays empty and 面积 keeps "kept".
        grid.Rows[Column(grid, 1).IndexOf("面积")].Cells[2].Value = "kept";
        ((Button)Find(row, "填充剩余Variables")).PerformClick();
        Assert.Equal([("宽度", "宽度"), ("长度", ""), ("面积", "kept")], row.Others.OrderBy(o => o.Key).Select(o => (o.Key, o.Value)));
        Assert.Equal(3, grid.Rows.Count);

        var keys = Column(grid, 1);
        // With row 0 current, 右移 swaps rows 0 and 1 and 左移 swaps them back.
        grid.CurrentCell = grid.Rows[0].Cells[1];
        ((Button)Find(row, "右移")).PerformClick();
        Assert.Equal([keys[1], keys[0], keys[2]], Column(grid, 1));
        ((Button)Find(row, "左移")).PerformClick();
        Assert.Equal(keys, Column(grid, 1));

        // Checking column 0 drops that key on save, so only keys 1 and 2 are stored.
        grid.Rows[0].Cells[0].Value = true;
        ((Button)Find(page, "保存")).PerformClick();
        Assert.Equal(keys.Skip(1).OrderBy(k => k), CsvSetting.Load("报表").Others.OrderBy(k => k));
    }

    [Fact]
    public void LayoutRowStoresItsBoxesAndShowsItsGraphics()
    {
        Seed();
        using var form = Shown(out var page);
        var row = Rows(page).OfType<LayoutSettingControl>().Single();
        Find(row, "InputImage").Text = "new.bmp";
        Find(row, "SaveImageDir").Text = "dir";
        page.SaveControlsState((TableLayoutPanel)Find(page, "tablePanel"));
        var stored = Layout.Load("长图");
        Assert.Equal(("new.bmp", "dir", "r1"), (stored.InputImage, stored.SaveImageDir, stored.RecordImage1));

        // The checkbox in the row's first child selects the row. The group box takes its name, and
        // the record grid starts with head text plus name ("T" + "长图").
        row.Controls[0].Controls.OfType<CheckBox>().Single().Checked = true;
        Assert.Equal("长图", page.Controls.OfType<GroupBox>().Single().Text);
        Assert.Equal(["圆", "框"], Column((DataGridView)Find(page, "图形"), 0));
        Assert.Equal(["T长图", "r1", "r2", "r3"], Column((DataGridView)Find(page, "记录图像"), 0));
    }

    [Fact]
    public void ExportWritesLayoutsThenNonReportProcessesAndKeepsColumns()
    {
        Seed();
        Insert("参数", "Param2");
        Insert("合成", "Final");
        var file = Path.Combine(Prj.DataDir, "out.json");
        new RunSettingPage().SaveToJson(file);
        var entries = JsonConvert.DeserializeObject<RunSettingPage.SaveSetting[]>(File.ReadAllText(file));
        // The layout name appears twice: once for the layout and once for its process. The report
        // process 报表 is left out.
        Assert.Equal(["长图", "长图", "阈值", "参数", "合成"], entries.Select(e => e.名称));
        // Output joins the folder and head with ".tif", then the graphic names.
        Assert.Equal((@"out\head.tif;圆,框", "T长图;r1;r2;r3"), (entries[0].输出, entries[0].记录));
        Assert.Equal("MacroThres.hdev;MacroThres;0;2;启用;Free", entries[2].检测方法);
        Assert.Equal([("MacroCSV", ""), ("MacroThres", "等级_ROI,阈值缺陷"), ("MacroMeas", "等级_ROI_参数N"), ("MacroCompose", "阈值缺陷,参数N,自定义缺陷")],
            entries.Skip(1).Select(e => (e.检测方法.Split(';')[1], e.缺陷绘制区)));
        Assert.Equal(["面积", "长度"], CsvSetting.Load("报表").Others);
    }

    [Fact]
    public void ImportIntoEmptyProjectCreatesEveryEntryAndRowsLoad()
    {
        var page = new RunSettingPage();
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        // The "#注释" entry is not stored, as names shows.
        File.WriteAllText(file, """
            [{"名称":"#注释","处理方法":"Thres"}, {"名称":"报表","处理方法":"CsvOutput","变量":"a,b"}, {"名称":"报表2","处理方法":"CsvOutput"},
             {"名称":"长图","处理方法":"LayoutOutput"}, {"名称":"阈值","处理方法":"Thres1"}]
            """);
        page.LoadFromJson(file);
        string[] names = ["报表", "报表2", "长图", "阈值"];
        Assert.Equal(names, Prj.Process.Load().Select(p => p.ProcessName));
        Assert.Equal(names, Layout.Load().Select(l => l.ProcessName));
        Assert.Equal(["a", "b"], CsvSetting.Load("报表").Others);

        // This import into a filled project adds no 新的 process, but it replaces 报表's columns with
        // "c".
        File.WriteAllText(file, """[{"名称":"新的","处理方法":"Thres2"}, {"名称":"报表","处理方法":"CsvOutput","变量":"c"}]""");
        page.LoadFromJson(file);
        Assert.Equal(names, Prj.Process.Load().Select(p => p.ProcessName));
        Assert.Equal(["c"], CsvSetting.Load("报表").Others);
        page.LoadControlsState((TableLayoutPanel)Find(page, "tablePanel"));
        // Rows are 报表, 报表2 and 长图; 报表2 had no 变量, so its Others is empty.
        Assert.Equal(3, Rows(page).Count);
        Assert.Empty(((CsvSettingControl)Rows(page)[1]).Others);
    }
}
