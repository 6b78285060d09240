// Plain stand-in for the CAD host's drawing: one drawing held in memory, loaded from a small text
// file, one entity a line:  INSERT <block name> <x> <y> <width> <height> [outdated]
// Lines starting with # are comments.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CADHost
{
    public class Entity
    {
        public int Handle { get; set; }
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

        public override string ToString() => string.Format(CultureInfo.InvariantCulture,
            "{0} {1} #{2} at ({3}, {4}) size {5} x {6}{7}", Type, Name, Handle, X, Y, Width, Height, Outdated ? " outdated" : "");
    }

    public static class Drawing
    {
        private static int _nextHandle = 1;

        public static List<Entity> Entities { get; } = new List<Entity>();

        public static void Load(string path)
        {
            Entities.Clear();
            foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                var w = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
                double Number(int i) => double.Parse(w[i], CultureInfo.InvariantCulture);
                Add(new Entity { Type = w[0], Name = w[1], X = Number(2), Y = Number(3), Width = Number(4), Height = Number(5), Outdated = w.Length > 6 && w[6] == "outdated" });
            }
        }

        public static Entity Add(Entity entity)
        {
            entity.Handle = _nextHandle++;
            Entities.Add(entity);
            return entity;
        }
    }
}
