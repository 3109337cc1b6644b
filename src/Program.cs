using MyVision.Forms.Pages;

namespace MyVision
{
    internal static class Program
    {
        /// <summary>
        /// The main window: a tab control holding the 运行设置 page. The page's log goes to the console.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            var page = new RunSettingPage() { Dock = DockStyle.Fill };
            page.LogInfo = (msg, type) => { if (type != LogInfoType.NOSHOW) Console.WriteLine($"[{type}] {msg}"); };
            var tab = new MyPage() { Text = "运行设置", UserControl = page };
            tab.Controls.Add(page);
            var tabs = new TabControl() { Dock = DockStyle.Fill };
            tabs.TabPages.Add(tab);
            var form = new Form() { Text = "MyVision", Size = new Size(1200, 700) };
            form.Controls.Add(tabs);
            Application.Run(form);
        }
    }
}
