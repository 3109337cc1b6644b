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

        /// <summary>
        /// Read-only here. The value is assigned inside the control, presumably through SetLayout.
        /// </summary>
        public string ProcessName { get => processName; }

        /// <summary>
        /// Key is the column name and value is the display text. Only the keys are persisted by
        /// SaveControlsState.
        /// </summary>
        public ConcurrentDictionary<string, string> Others { get => others; }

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
