using MyVision.Forms.Pages.SettingPage;

namespace MyDB.Forms.Pages
{
    /// <summary>
    /// Column kinds of the setting rows' grids; each call makes a new column.
    /// </summary>
    public static class Consts
    {
        public static readonly Func<DataGridViewColumn> checkAlignH = () => new DataGridViewCheckBoxColumn() { DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter } };
        public static readonly Func<DataGridViewColumn> textAlignL = () => new DataGridViewTextBoxColumn() { DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft } };
    }

    public enum ButtonType { MoveRight, MoveLeft, Function }

    /// <summary>
    /// A button of a report row, at its slot index; a Function button runs its action on the row.
    /// </summary>
    public class PrjButton
    {
        public int Index;
        public string Name, Text;
        public ButtonType Type;
        public Action<CsvSettingControl> Action;

        public static implicit operator PrjButton((int index, string name, string text, ButtonType type) b) => (b.index, b.name, b.text, b.type, null);
        public static implicit operator PrjButton((int index, string name, string text, ButtonType type, Action<CsvSettingControl> action) b) =>
            new() { Index = b.index, Name = b.name, Text = b.text, Type = b.type, Action = b.action };
    }
}
