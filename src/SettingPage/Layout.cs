using Newtonsoft.Json;
using System.Collections.Concurrent;
using MT.CsTool.Extention;
using MyVision.Extensions;
using MyDB.Extensions;

namespace MyVision.Forms.Pages.SettingPage
{
    [Serializable]
    public partial class Layout
    {
        /// <summary>
        /// Title is used as the 名称 of each layout entry in the saved JSON.
        /// </summary>
        public string Title { get => title; set => title = value; }
        public string ProcessName { get => processName; set => processName = value; }
        public string InputImage { get => inputImage; set => inputImage = value; }
        public string SaveImageDir { get => saveImageDir; set => saveImageDir = value; }
        /// <summary>
        /// Combined with SaveImageDir to form the saved output path "dir\head.tif".
        /// </summary>
        public string SaveImageHead { get => saveImageHead; set => saveImageHead = value; }
        /// <summary>
        /// Exported with the suffix 长图 in the 记录 field, followed by the three record images
        /// separated by semicolons.
        /// </summary>
        public string ImageTitle { get => imageTitle; set => imageTitle = value; }
        public string RecordImage1 { get => recordImage1; set => recordImage1 = value; }
        public string RecordImage2 { get => recordImage2; set => recordImage2 = value; }
        public string RecordImage3 { get => recordImage3; set => recordImage3 = value; }
    }
}
