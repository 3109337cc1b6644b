namespace MyProcesses
{
    /// <summary>
    /// A process of the project's process table.
    /// </summary>
    public class MyProcess : MyDB.Prj.Process
    {
        /// <summary>
        /// Every process of the table, read afresh, in table order.
        /// </summary>
        public static List<MyProcess> AllProcesss => MyDB.Prj.Load<List<MyProcess>>(nameof(MyDB.Prj.Process));
    }

    /// <summary>
    /// The process methods. A process's method name starts with one of them.
    /// </summary>
    public static class MyMethods
    {
        public const string CsvOutput = "CsvOutput";
        public const string LayoutOutput = "LayoutOutput";
        public const string Thres = "Thres";
        public const string Param = "Param";
        public const string Defect = "Defect";
        public const string DeepCls = "DeepCls";
        public const string Final = "Final";
    }
}
