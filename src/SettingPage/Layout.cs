/*
 * Holds a stored image-output setting per process, kept in the project store under the name Layout
 * and handed to the store with its process name as key.
 */
using Newtonsoft.Json;
using System.Collections.Concurrent;
using MT.CsTool.Extention;
using MyVision.Extensions;
using MyDB.Extensions;
using MyProcesses;

namespace MyVision.Forms.Pages.SettingPage
{
    [Serializable]
    public partial class Layout
    {
        private string title, processName, inputImage, saveImageDir, saveImageHead, imageTitle, recordImage1, recordImage2, recordImage3;
        /// <summary>
        /// Starts empty, but JSON can set it to null, which SaveToJson turns back into an empty
        /// list before use.
        /// </summary>
        public List<Graphic> Graphics = [];
        /// <summary>
        /// Looked up by name on every read and not serialized; null when no process has that name.
        /// </summary>
        [JsonIgnore]
        public MyProcess MyProcess => MyProcess.AllProcesss.Find(p => p.ProcessName == ProcessName);

        public string Title { get => title; set => title = value; }
        public string ProcessName { get => processName; set => processName = value; }
        public string InputImage { get => inputImage; set => inputImage = value; }
        public string SaveImageDir { get => saveImageDir; set => saveImageDir = value; }
        public string SaveImageHead { get => saveImageHead; set => saveImageHead = value; }
        public string ImageTitle { get => imageTitle; set => imageTitle = value; }
        public string RecordImage1 { get => recordImage1; set => recordImage1 = value; }
        public string RecordImage2 { get => recordImage2; set => recordImage2 = value; }
        public string RecordImage3 { get => recordImage3; set => recordImage3 = value; }

        public static List<Layout> Load() => MyDB.Prj.Load<List<Layout>>(nameof(Layout));

        /// <summary>
        /// The layout of the process, or a new one named after it.
        /// </summary>
        public static Layout Load(string name) => Load().Find(l => l.ProcessName == name) ?? new Layout() { Title = name, ProcessName = name };

        /// <summary>
        /// Creates and stores a layout whose title is the process name.
        /// </summary>
        public static void AddLayout(string processName, string inputImage, string saveImageDir, string saveImageHead, string imageTitle, string recordImage1, string recordImage2, string recordImage3) =>
            new Layout() { Title = processName, ProcessName = processName, InputImage = inputImage, SaveImageDir = saveImageDir, SaveImageHead = saveImageHead, ImageTitle = imageTitle, RecordImage1 = recordImage1, RecordImage2 = recordImage2, RecordImage3 = recordImage3 }.Save();

        public void Save() => MyDB.Prj.Put(nameof(Layout), this, l => l.ProcessName);
    }

    public class Graphic
    {
        public string GraphicName;
    }
}
