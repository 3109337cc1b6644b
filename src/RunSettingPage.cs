/*
 * Builds one settings row per report or layout process, copies row edits back into the stored
 * settings, and moves the run settings to and from a JSON file. LoadControlsState must run before
 * SaveControlsState, since saving reads only the rows already in the panel. SaveToJson reads the
 * stored layouts and processes rather than the rows, so row edits that were not saved are not
 * exported. LoadFromJson creates processes and blank layouts only when the project has none yet,
 * and otherwise only rewrites the columns of report entries.
 */
using MT.CsTool.Extention;
using MyDB;
using MyDB.Extensions;
using MyDB.Forms.Pages;
using MyDB.Forms.Pages.SettingPage;
using MyProcesses;
using MyVision.Extensions;
using MyVision.Forms.Pages.SettingPage;
using System.Collections.Concurrent;
using Newtonsoft.Json;

namespace MyVision.Forms.Pages
{

    public partial class RunSettingPage : SettingEditPage
    {
        #region Save/Load
        /// <summary>
        /// Writes each row's state back under its process name; panel controls that are neither
        /// kind of row are ignored.
        /// </summary>
        public void SaveControlsState(TableLayoutPanel tablePanel)
        {
            foreach (var control in tablePanel.Controls)
            {
                if (control is CsvSettingControl csv)
                {
                    var name = csv.ProcessName;
                    var setting = CsvSetting.Load(name);
                    // Only the keys are stored, in the dictionary's enumeration order; the Value
                    // texts are dropped, so a reload shows every Value empty.
                    setting.Others = csv.Others.Keys.ToList();
                    setting.Save();
                }
                else if (control is LayoutSettingControl layout)
                {
                    var name = layout.ProcessName;
                    var setting = SettingPage.Layout.Load(name);
                    // Copies the values the row kept from its text boxes; the other layout fields
                    // keep their stored values.
                    setting.InputImage = layout.InputImage;
                    setting.SaveImageDir = layout.SaveImageDir;
                    setting.Save();
                }
            }
        }

        /// <summary>
        /// Rebuilds the panel from the current process list: a report process gets a column grid, a
        /// layout process gets an image row, and any other method gets no row.
        /// </summary>
        public void LoadControlsState(TableLayoutPanel tablePanel)
        {

            // Clearing first prevents a second load from duplicating rows for the same process;
            // the old rows are disposed so their handles are released.
            foreach (var old in tablePanel.Controls.Cast<Control>().ToList()) old.Dispose();
            tablePanel.Controls.Clear();
            foreach (var p in MyProcess.AllProcesss)
            {
                var name = p.ProcessName;
                if (p.MethodName == MyMethods.CsvOutput)
                {
                    var setting = CsvSetting.Load(name);
                    var control = new CsvSettingControl();
                    // Only column names are stored, so every key starts with an empty Value.
                    foreach (var other in setting.Others)
                        control.Others.TryAdd(other, "");

                    // Column 0 must be the check column and column 1 the key column, because the
                    // control reads the 排除 tick from cell 0 and makes column 1 read-only.
                    control.SetLayout(
                        lbl_ProcessName: name,
                        setting: setting,
                        page: this,
                        dataGridViewColumns: [
                            ("排除", Consts.checkAlignH),
                            ("Key", Consts.textAlignL),
                            ("Value", Consts.textAlignL),
                            ],
                        formTitle: "",
                        gripLines: true,
                        fSize: [-1, -1],
                        btnSize: [80, 30],
                        btnCount: 3,
                        lblLayout: [("MyLbl_Title", "报表设置")],
                        prjButtons: [
                            (0,"右移","右移",ButtonType.MoveRight),
                            (1,"左移","左移",ButtonType.MoveLeft),
                            (2,"填充剩余Variables","填充剩余",ButtonType.Function,p=>{
                                // Runs with the control as p: every project variable key not yet
                                // in Others is added with the key as its value, and existing
                                // entries are left as they are.
                                var dbVariables = Prj.Variable.Load();
                                var others = p.Others;
                                foreach(var dbVar in dbVariables)
                                    if(!others.ContainsKey(dbVar.Key) )
                                        others.TryAdd(dbVar.Key, dbVar.Key);
                            }),
                            ]
                        );
                    tablePanel.Controls.Add(control);
                }
                else if (p.MethodName == MyMethods.LayoutOutput)
                {
                    var setting = SettingPage.Layout.Load(name);
                    var control = new LayoutSettingControl();
                    // Every layout row gets the same page group box and grids, so ticking any row
                    // overwrites what an earlier row showed there.
                    control.SetLayout(lbl_ProcessName: name,
                        setting: setting,
                        gb_Graphic: this.gb_Graphic,
                        page: this,
                        getImgPath: this.Btn_getImgPath_Click,
                        dgv_Graphics: this.DGV_Graphics,
                        dgv_Record: this.DGV_ImageRecords,
                        formTitle: "",
                        gripLines: true,
                        btnSize: [80, 30],
                        btnCount: 5,
                        fSize: [-1, -1]
                        );
                    tablePanel.Controls.Add(control);
                }
            }
        }

        /// <summary>
        /// Builds a list with one entry per layout followed by one entry per non-report process,
        /// then writes it as indented JSON to filePath, or to the file chosen in a dialog when it is empty.
        /// </summary>
        public void SaveToJson(string filePath = "")
        {
            // Loading and then saving each report setting stores an entry with no columns for any
            // report process that had none.
            foreach (var p in MyProcess.AllProcesss)
            {
                if (p.MethodName == MyMethods.CsvOutput)
                {
                    CsvSetting.Load(p.ProcessName).Save();
                }
            }

            var processs = MyDB.Extensions.DBControls.Collector().MyProcesss();
            var layout = SettingPage.Layout.Load();

            if (string.IsNullOrEmpty(filePath)) (filePath, _, _) = MyFileDialog.SaveFile(title: "保存参数设置", filter: "Json File|*.json", fileName: "RunSetting.json");
            // When the dialog also gives no path, the file goes to RunSetting.json in the working
            // directory.
            if (string.IsNullOrEmpty(filePath)) filePath = ".\\RunSetting.json";
            
            var saveList = new List<SaveSetting>();

            for (int i = 0; i < layout.Count; i++)
            {
                var L = layout[i];
                if (L.Graphics == null) L.Graphics = [];
                // Example: SaveImageDir out, SaveImageHead pic and graphics g1, g2 give 输出
                // out\pic.tif;g1,g2; ImageTitle T with record images a, b, c gives 记录 T长图;a;b;c.
                saveList.Add(new SaveSetting()
                {
                    名称 = L.Title,
                    处理方法 = L.MyProcess.MethodName,
                    输入 = L.InputImage,
                    输出 = @$"{L.SaveImageDir}\{L.SaveImageHead}.tif;{string.Join(",", L.Graphics.ConvertAll(g => g.GraphicName))}",
                    记录 = $"{L.ImageTitle}长图;{L.RecordImage1};{L.RecordImage2};{L.RecordImage3}",
                });
            }
            for (int i = 0; i < processs.Count; i++)
            {
                var P = processs[i];
                // Report processes are left out here; their columns live in CsvSetting and are
                // stored at the top of this method.
                if (P.MethodName == MyMethods.CsvOutput) continue;
                var 宏绘制 = GetMacro(P.MethodName);
                // Example: a method starting with MyMethods.Thres and PipelineCount 2 gives 检测方法
                // MacroThres.hdev;MacroThres;0;2;启用;Free and 缺陷绘制区 等级_ROI,阈值缺陷.
                saveList.Add(new SaveSetting()
                {
                    名称 = P.ProcessName,
                    处理方法 = P.MethodName,
                    变量 = "",
                    检测方法 = $"{宏绘制}.hdev;{宏绘制};0;{P.PipelineCount};启用;Free",
                    缺陷绘制区 = GetAreaLevel(P.MethodName),
                });
            }
            // Fields left unset, such as 变量 and 检测方法 on layout entries, are written as JSON null.
            var json = JsonConvert.SerializeObject(saveList, Newtonsoft.Json.Formatting.Indented);
            File.WriteAllText(filePath, json);
        }
        /// <summary>
        /// Reads a SaveSetting array from filePath, or from a file picked in a dialog when it is
        /// empty; a cancelled dialog returns without change and a missing file is reported in a
        /// message box.
        /// </summary>
        public void LoadFromJson(string filePath = "")
        {
            if (string.IsNullOrEmpty(filePath))
            {
                (filePath, _) = MyFileDialog.OpenFile();
            }
            if (string.IsNullOrEmpty(filePath)) return;

            if (!File.Exists(filePath))
            {
                Log.Show("文件不存在!");
                return;
            }
            this.LogInfo?.Invoke($"Json文件路径：{filePath}", LogInfoType.INFO);
            var json = File.ReadAllText(filePath);
            var config = JsonConvert.DeserializeObject<SaveSetting[]>(json);

            // Decided once before the loop: only when the project starts with no processes does
            // each entry create a process and a blank layout of its name.
            var empty = MyDB.Prj.Process.Load().Count == 0;
            for (int i = 0; i < config.Length; i++)
            {
                // Entries whose 名称 starts with # are skipped entirely; 名称 must not be null, since
                // StartsWith is called on it.
                if (config[i].名称.StartsWith("#"))
                {
                    continue;
                }
                string name = config[i].名称;
                string methodName = config[i].处理方法;
                int pipelineId = 0;

                if (empty)
                {
                    pipelineId = i;
                    // The layout created next has the process name as its title and empty strings
                    // for all its image fields.
                    Prj.Process.Load().Insert(new MyDB.Prj.Process()
                    {
                        ProcessName = name,
                        MethodName = methodName,
                    });

                    SettingPage.Layout.AddLayout(name, "", "", "", "", "", "", "");
                }
                else
                {
                    var dbpro = MyDB.Prj.Process.WhereName(name);
                    pipelineId = dbpro?.Id ?? 0;
                }
                // In both branches a report entry replaces the stored columns of its process: 变量
                // a,b gives columns a and b, and a missing 变量 gives none.
                if (methodName == MyMethods.CsvOutput)
                {
                    var strs = config[i].变量?.Split(',').ToList() ?? [];
                    new CsvSetting() { ProcessName = config[i].名称, Others = strs }.Save();
                }
            }
        }


        #endregion

        /// <summary>
        /// Asks for an image file and puts its path into the input image box of the layout row
        /// whose button was clicked. A cancelled dialog changes nothing.
        /// </summary>
        private void Btn_getImgPath_Click(object sender, EventArgs e)
        {
            (var path, _) = MyFileDialog.OpenFile("图像文件|*.bmp;*.jpg;*.png;*.tif;*.tiff|所有文件|*.*");
            // The clicked button's parent must hold a control named InputImage;
            // LayoutSettingControl puts both in the same flow panel.
            if (!string.IsNullOrEmpty(path)) ((Control)sender).Parent.Controls["InputImage"].Text = path;
        }

        /// <summary>
        /// One entry of the run-setting file.
        /// </summary>
        public class SaveSetting
        {
            /// <summary>
            /// The field names are the JSON property names, so renaming a field changes the file
            /// format and existing files no longer fill it.
            /// </summary>
            public string 名称, 处理方法, 输入, 输出, 记录, 变量, 检测方法, 缺陷绘制区;
        }

        /// <summary>
        /// Maps a method name by prefix to the macro name used in 检测方法; the first matching prefix
        /// wins, and a name matching none gets MacroCSV.
        /// </summary>
        private string GetMacro(string name)
        {
            var res = "MacroCSV";
            if (name.StartsWith(MyMethods.Thres))
            {
                res = "MacroThres";
            }
            else if (name.StartsWith(MyMethods.Param))
            {
                res = "MacroMeas";
            }
            else if (name.StartsWith(MyMethods.Defect))
            {
                res = "MacroDrawRegion";
            }
            else if (name.StartsWith(MyMethods.CsvOutput))
            {
                res = "MacroCSV";
            }
            else if (name.StartsWith(MyMethods.DeepCls))
            {
                res = "MacroDefectFilter";
            }
            else if (name.StartsWith(MyMethods.Final))
            {
                res = "MacroCompose";
            }
            return res;
        }

        /// <summary>
        /// Maps a method name by prefix, in the same order as GetMacro, to the area tags written to
        /// 缺陷绘制区; a name matching none gets an empty string.
        /// </summary>
        private string GetAreaLevel(string name)
        {
            var res = "";
            if (name.StartsWith(MyMethods.Thres))
            {
                res = "等级_ROI,阈值缺陷";
            }
            else if (name.StartsWith(MyMethods.Param))
            {
                res = "等级_ROI_参数N";
            }
            else if (name.StartsWith(MyMethods.Defect))
            {
                res = "等级_自定义_缺陷";
            }
            else if (name.StartsWith(MyMethods.CsvOutput))
            {
                res = "无";
            }
            else if (name.StartsWith(MyMethods.DeepCls))
            {
                res = "DeepCls_Unknow,DeepCls_OK,DeepCls_Def_Dust,DeepCls_Def_Scratch,DeepCls_Def_Spot,DeepCls_Def_Pressure,DeepCls_Def_Block";
            }
            else if (name.StartsWith(MyMethods.Final))
            {
                res = "阈值缺陷,参数N,自定义缺陷";
            }
            return res;
        }
    }
}
