using HalconDotNet;
using MyHalcon;
using MyVision.Extensions;

namespace MyVision
{
    /// <summary>
    /// Log severity. The numeric values are explicit, so reordering the members does not change
    /// stored or compared numbers.
    /// </summary>
    public enum LogInfoType
    {
        /// <summary>
        /// 这是一个信息类型
        /// </summary>
        INFO = 0,
        WARN = 1,
        PASS = 2,
        ERROR = 3,
        /// <summary>
        /// Marks an entry that is not meant to be displayed.
        /// </summary>
        NOSHOW = 4
    }
    public static class Log
    {
        /// <summary>
        /// Shows msg to the user in a message box.
        /// </summary>
        public static void Show(string msg) => MessageBox.Show(msg);
    }
    public enum DictionaryChangeType { Added, Removed, Renamed, Updated }
}
