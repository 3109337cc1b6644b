// Small working replacement for the file dialogs of the MT.CsTool tool library, which no registry
// here serves: only the members the program calls. The path is empty when the dialog is cancelled.
namespace MT.CsTool.Extention
{
    public static class MyFileDialog
    {
        public static (string path, string name) OpenFile(string filter = "所有文件|*.*")
        {
            using var dialog = new OpenFileDialog() { Filter = filter };
            return dialog.ShowDialog() == DialogResult.OK ? (dialog.FileName, Path.GetFileName(dialog.FileName)) : ("", "");
        }

        public static (string path, string name, DialogResult result) SaveFile(string title, string filter, string fileName)
        {
            using var dialog = new SaveFileDialog() { Title = title, Filter = filter, FileName = fileName };
            var result = dialog.ShowDialog();
            return result == DialogResult.OK ? (dialog.FileName, Path.GetFileName(dialog.FileName), result) : ("", "", result);
        }
    }
}
