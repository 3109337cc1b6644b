using MyProcesses;
using Newtonsoft.Json;

namespace MyDB
{
    /// <summary>
    /// The project's tables: one JSON file per row type in the data folder. A missing file is an
    /// empty table.
    /// </summary>
    public static class Prj
    {
        /// <summary>
        /// The data folder, relative to the working directory unless rooted.
        /// </summary>
        public static string DataDir = "Prj";

        public static T Load<T>(string table) where T : new()
        {
            var file = Path.Combine(DataDir, table + ".json");
            return File.Exists(file) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(file)) : new T();
        }

        public static void Save(string table, object rows)
        {
            Directory.CreateDirectory(DataDir);
            File.WriteAllText(Path.Combine(DataDir, table + ".json"), JsonConvert.SerializeObject(rows, Formatting.Indented));
        }

        /// <summary>
        /// Stores row in place of the row of the same name, or adds it.
        /// </summary>
        public static void Put<T>(string table, T row, Func<T, string> name)
        {
            var rows = Load<List<T>>(table);
            var i = rows.FindIndex(r => name(r) == name(row));
            if (i < 0) rows.Add(row); else rows[i] = row;
            Save(table, rows);
        }

        public class Process
        {
            public int Id;
            public string ProcessName;
            public string MethodName;
            public int PipelineCount;

            public static Table Load() => Load<Table>(nameof(Process));

            public static Process WhereName(string name) => Load().Find(p => p.ProcessName == name);

            public class Table : List<Process>
            {
                /// <summary>
                /// Adds the process with the next Id and writes the table.
                /// </summary>
                public void Insert(Process process)
                {
                    process.Id = Count == 0 ? 1 : this.Max(p => p.Id) + 1;
                    Add(process);
                    Save(nameof(Process), this);
                }
            }
        }

        /// <summary>
        /// A project variable. Its table is written by the rest of the vision program.
        /// </summary>
        public class Variable
        {
            public string Key;

            public static List<Variable> Load() => Load<List<Variable>>(nameof(Variable));
        }
    }
}

namespace MyDB.Extensions
{
    public class DBControls
    {
        public static DBControls Collector() => new();

        public List<MyProcess> MyProcesss() => MyProcess.AllProcesss;
    }
}
