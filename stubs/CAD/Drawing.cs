// Plain stand-in for the CAD host's drawing: one drawing held in memory, loaded from a small text
// file (the stand-in's .dwg) and written back to it whenever the add-on changes it. One item a line:
//   INSERT <block name> <x> <y> <width> <height> [outdated]      a block reference
//   SEWER <type code> <name> layer=<layer> <key>=<value> ...      a sewer element (800 node, 802 link, ...)
//   RETE <name> <key>=<value> ...                                 a sewer network and its settings
//   SET <key> <value>                                             a drawing setting
//   SERIE|CURVA|TRANSETTO <network> <id> [<type>] <x>=<y> ...      a time series, curve or transect
// Lines starting with # are comments.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CADHost
{
    public class Entity
    {
        public string Type { get; set; }
        public string Name { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        /// <summary>
        /// The block definition changed after this reference was inserted.
        /// </summary>
        public bool Outdated { get; set; }
        public int TypeCode { get; set; }
        public string Layer { get; set; } = "";
        public Dictionary<string, string> Data { get; } = new Dictionary<string, string>();

        public override string ToString() => Type == "INSERT"
            ? string.Format(CultureInfo.InvariantCulture, "{0} {1} at ({2}, {3}) size {4} x {5}{6}", Type, Name, X, Y, Width, Height, Outdated ? " outdated" : "")
            : $"{Type} {TypeCode} {Name} layer={Layer}" + string.Concat(Data.Select(d => $" {d.Key}={d.Value}"));
    }

    public static class Drawing
    {
        public static string Path { get; private set; } = "";
        public static List<Entity> Entities { get; } = new List<Entity>();
        public static Dictionary<string, Dictionary<string, string>> Networks { get; } = new Dictionary<string, Dictionary<string, string>>();
        public static Dictionary<string, string> Settings { get; } = new Dictionary<string, string>();
        public static List<string[]> Tables { get; } = new List<string[]>();
        private static readonly string[] k_tables = { "SERIE", "CURVA", "TRANSETTO" };

        public static void Load(string path)
        {
            Path = System.IO.Path.GetFullPath(path);
            Entities.Clear();
            Networks.Clear();
            Settings.Clear();
            Tables.Clear();
            foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                var w = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
                double Number(int i) => double.Parse(w[i], CultureInfo.InvariantCulture);
                if (w[0] == "SET")
                    Settings[w[1]] = string.Join(" ", w.Skip(2));
                else if (k_tables.Contains(w[0]))
                    Tables.Add(w);
                else if (w[0] == "RETE")
                    Networks[w[1]] = Pairs(w.Skip(2));
                else if (w[0] == "SEWER")
                {
                    var entity = new Entity { Type = w[0], TypeCode = int.Parse(w[1]), Name = w[2] };
                    foreach (var pair in Pairs(w.Skip(3)))
                        if (pair.Key == "layer") entity.Layer = pair.Value;
                        else entity.Data[pair.Key] = pair.Value;
                    Add(entity);
                }
                else
                    Add(new Entity { Type = w[0], Name = w[1], X = Number(2), Y = Number(3), Width = Number(4), Height = Number(5), Outdated = w.Length > 6 && w[6] == "outdated" });
            }
        }

        private static Dictionary<string, string> Pairs(IEnumerable<string> words) =>
            words.Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");

        /// <summary>
        /// Writes the drawing back to its file, as the CAD host keeps its database.
        /// </summary>
        public static void Save()
        {
            if (Path == "")
                return;
            var lines = Settings.Select(s => $"SET {s.Key} {s.Value}")
                .Concat(Networks.Select(n => $"RETE {n.Key}" + string.Concat(n.Value.Select(d => $" {d.Key}={d.Value}"))))
                .Concat(Tables.Select(t => string.Join(" ", t)))
                .Concat(Entities.Select(e => e.Type == "INSERT"
                    ? string.Format(CultureInfo.InvariantCulture, "INSERT {0} {1} {2} {3} {4}{5}", e.Name, e.X, e.Y, e.Width, e.Height, e.Outdated ? " outdated" : "")
                    : e.ToString()));
            File.WriteAllLines(Path, lines);
        }

        public static Entity Add(Entity entity)
        {
            Entities.Add(entity);
            return entity;
        }
    }
}
