// Plain stand-in for xptools.NET's vector and line types.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace xptools.NET
{
    public class Vec3f
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }

        public Vec3f(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Reads three floats from native memory.
        /// </summary>
        public Vec3f(IntPtr pointer)
        {
            var values = new float[3];
            Marshal.Copy(pointer, values, 0, 3);
            X = values[0];
            Y = values[1];
            Z = values[2];
        }
    }

    public class Vec3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Vec3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class Line
    {
        public float R { get; }
        public float G { get; }
        public float B { get; }
        public List<Vec3d> Vertexes { get; } = new List<Vec3d>();

        public Line(float r, float g, float b)
        {
            R = r;
            G = g;
            B = b;
        }

        public void AddVertex(Vec3d vertex) => Vertexes.Add(vertex);
    }

    public static class Utils
    {
        public static void ExecGarbageCollector() => GC.Collect();
    }
}
