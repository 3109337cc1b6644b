using Newtonsoft.Json;
using System.Collections.Concurrent;
using MT.CsTool.Extention;
using MyVision.Extensions;


namespace MyVision.Forms.Pages.SettingPage
{
    [Serializable]
    public partial class CsvSetting
    {
        private string processName;
        public string ProcessName { get => processName; set => processName = value; }

        /// <summary>
        /// Report column names for this process. Empty when loaded from JSON without a 变量 value.
        /// </summary>
        public List<string> Others;

        /// <summary>
        /// The stored setting of the process, or a new one with that name and no columns.
        /// </summary>
        public static CsvSetting Load(string name) =>
            MyDB.Prj.Load<List<CsvSetting>>(nameof(CsvSetting)).Find(s => s.ProcessName == name) ?? new CsvSetting() { ProcessName = name, Others = [] };

        public void Save() => MyDB.Prj.Put(nameof(CsvSetting), this, s => s.ProcessName);
    }
}
