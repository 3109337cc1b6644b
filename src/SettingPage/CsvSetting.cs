using Newtonsoft.Json;
using System.Collections.Concurrent;
using MT.CsTool.Extention;
using MyVision.Extensions;


namespace MyVision.Forms.Pages.SettingPage
{
    [Serializable]
    public partial class CsvSetting
    {
        public string ProcessName { get => processName; set => processName = value; }

        /// <summary>
        /// Report column names for this process. It may be null when loaded from JSON without a 变量
        /// value.
        /// </summary>
        public List<string> Others;
    }
}
