using MT.CsTool.Extention;
using MyDB.Extensions;
using MyVision.Extensions;
using Newtonsoft.Json;
using System.Collections.Concurrent;

namespace MyVision.Forms.Pages.SettingPage
{
    partial class LayoutPage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            #pragma warning disable 162
            if (disposing && components != null)
            {
                components.Dispose();
            }            
                
            base.Dispose(disposing);
            #pragma warning restore 162
        }
    }

}
