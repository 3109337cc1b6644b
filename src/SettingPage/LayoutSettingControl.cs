/*
 * Shows one layout process as a row: SetLayout copies the stored values into fields, the text
 * boxes keep the input image and save folder fields current, and the settings page reads them
 * through the properties to save. Ticking the row's check box fills the page's graphics group and
 * grids from the layout; unticking leaves them as they are.
 */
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
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Copies taken in SetLayout; only input and saveImageDir change afterwards, and the others
        /// keep their loaded values.
        /// </summary>
        private string title, prcName, input, saveImageDir, record1, record2, record3;
        private CheckBox selectCheckBox = new() { AutoSize = true };
        #region Properties
        /// <summary>
        /// Reads the check box, so it is true only while the row is ticked.
        /// </summary>
        public bool isSelected => selectCheckBox.Checked;
        public string Title { get => title; }
        public string ProcessName { get => prcName; }
        public string InputImage { get => input; }
        public string SaveImageDir { get => saveImageDir; }
        public string RecordImage1 { get => record1; }
        public string RecordImage2 { get => record2; }
        public string RecordImage3 { get => record3; }
        #endregion

        /// <summary>
        /// Builds the row: its check box, editable boxes for the input image and the save folder,
        /// and the image-path button. Ticking the row shows its graphics and record images in the page.
        /// </summary>
        public void SetLayout(string lbl_ProcessName, SettingPage.Layout setting, GroupBox gb_Graphic, UserControl page, EventHandler getImgPath,
            DataGridView dgv_Graphics, DataGridView dgv_Record, string formTitle, bool gripLines, int[] btnSize, int btnCount, int[] fSize)
        {
            (title, prcName, input, saveImageDir) = (setting.Title, lbl_ProcessName, setting.InputImage, setting.SaveImageDir);
            (record1, record2, record3) = (setting.RecordImage1, setting.RecordImage2, setting.RecordImage3);
            // A negative size part takes the default, so [-1, -1] gives 800 by 40.
            Size = new Size(fSize[0] < 0 ? 800 : fSize[0], fSize[1] < 0 ? 40 : fSize[1]);
            BorderStyle = gripLines ? BorderStyle.FixedSingle : BorderStyle.None;
            selectCheckBox.Text = lbl_ProcessName;
            selectCheckBox.CheckedChanged += (s, e) =>
            {
                // Unticking is ignored, so the page keeps showing the last ticked row.
                if (!isSelected) return;
                gb_Graphic.Text = title;
                dgv_Graphics.Rows.Clear();
                foreach (var graphic in setting.Graphics) dgv_Graphics.Rows.Add(graphic.GraphicName);
                dgv_Record.Rows.Clear();
                // Example: ImageTitle T and record images a, b, c give four rows: T长图, a, b, c.
                foreach (var record in new[] { setting.ImageTitle + "长图", record1, record2, record3 }) dgv_Record.Rows.Add(record);
            };
            // The name InputImage is how Btn_getImgPath_Click finds this box from the clicked
            // button's parent, so it must not change and the button must stay in the same panel.
            var inputBox = new TextBox() { Name = "InputImage", Text = input, Width = 250 };
            inputBox.TextChanged += (s, e) => input = inputBox.Text;
            var dirBox = new TextBox() { Name = "SaveImageDir", Text = saveImageDir, Width = 200 };
            dirBox.TextChanged += (s, e) => saveImageDir = dirBox.Text;
            var imgButton = new Button() { Text = "...", Size = new Size(btnSize[0], btnSize[1]) };
            // The handler comes from the page and writes the chosen path into the box; TextChanged
            // then updates input.
            imgButton.Click += getImgPath;
            var flow = new FlowLayoutPanel() { Dock = DockStyle.Fill };
            flow.Controls.Add(selectCheckBox);
            if (!string.IsNullOrEmpty(formTitle)) flow.Controls.Add(new Label() { Text = formTitle, AutoSize = true });
            flow.Controls.AddRange([new Label() { Text = "输入图像", AutoSize = true }, inputBox, imgButton, new Label() { Text = "保存目录", AutoSize = true }, dirBox]);
            Controls.Add(flow);
        }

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
