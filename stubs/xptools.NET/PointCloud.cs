// Plain stand-in for xptools.NET's point cloud: reads and writes the vertices of an ASCII .ply.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace xptools.NET
{
    public class PointCloud : IDisposable
    {
        public List<float[]> Points { get; } = new List<float[]>();

        public int PointsCount() => Points.Count;

        /// <summary>
        /// The vertex x, y, z of an ASCII .ply, or null when the file cannot be read.
        /// </summary>
        public static PointCloud Read(string filename)
        {
            try
            {
                using (var reader = new StreamReader(filename))
                {
                    if (reader.ReadLine()?.Trim() != "ply")
                        return null;
                    int vertexes = 0, before = 0, columns = 0;
                    string element = null;
                    var axes = new Dictionary<string, int>();
                    bool ascii = false;
                    string line;
                    while ((line = reader.ReadLine()) != null && line.Trim() != "end_header")
                    {
                        var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length == 0) continue;
                        // PLY also defines binary_little_endian and binary_big_endian formats; in
                        // this stub any format other than ascii makes Read return null.
                        if (words[0] == "format") ascii = words.Length > 1 && words[1] == "ascii";
                        else if (words[0] == "element")
                        {
                            element = words[1];
                            if (element == "vertex") vertexes = int.Parse(words[2], CultureInfo.InvariantCulture);
                            else if (vertexes == 0) before += int.Parse(words[2], CultureInfo.InvariantCulture);
                        }
                        else if (words[0] == "property" && element == "vertex")
                            axes[words[words.Length - 1]] = columns++;
                    }
                    if (!ascii || line == null || !axes.ContainsKey("x") || !axes.ContainsKey("y") || !axes.ContainsKey("z"))
                        return null;
                    for (int i = 0; i < before; i++)
                        reader.ReadLine();
                    var cloud = new PointCloud();
                    for (int i = 0; i < vertexes; i++)
                    {
                        var values = reader.ReadLine().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        cloud.Points.Add(new[] { "x", "y", "z" }.Select(a => float.Parse(values[axes[a]], CultureInfo.InvariantCulture)).ToArray());
                    }
                    return cloud;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the points as an ASCII .ply; header holds whole lines (such as comments) put
        /// before the vertex element.
        /// </summary>
        public static void Write(PointCloud cloud, string filename, string header)
        {
            var text = new StringBuilder("ply\nformat ascii 1.0\n").Append(header)
                .Append($"element vertex {cloud.Points.Count}\nproperty float x\nproperty float y\nproperty float z\nend_header\n");
            foreach (var p in cloud.Points)
                text.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}\n", p[0], p[1], p[2]));
            File.WriteAllText(filename, text.ToString());
        }

        public void Dispose() => Points.Clear();
    }
}
