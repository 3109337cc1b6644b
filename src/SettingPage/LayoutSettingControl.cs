using MT.CsTool.Extention;
using MyDB;
using MyDB.Extensions;
using MyDB.Forms.Pages;
using MyDB.Forms.Pages.SettingPage;
using System.Collections.Concurrent;

namespace MyVision.Forms.Pages.SettingPage
{

    public partial class LayoutSettingControl: UserControl
    {
        #region Properties
        /// <summary>
        /// Reflects the row's checkbox directly, so it is never cached.
        /// </summary>
        public bool isSelected => selectCheckBox.Checked;
        /// <summary>
        /// These getters expose only what the control already holds. SaveControlsState copies just
        /// InputImage and SaveImageDir from them.
        /// </summary>
        public string Title { get => title; }
        public string ProcessName { get => prcName; }
        public string InputImage { get => input; }
        public string SaveImageDir { get => saveImageDir; }
        public string RecordImage1 { get => record1; }
        public string RecordImage2 { get => record2; }
        public string RecordImage3 { get => record3; }
        #endregion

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
