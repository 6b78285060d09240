/*
 * A mutable 3D point with float coordinates, whose distances and polyline lengths are summed as
 * doubles.
 */
using System;

namespace RaldaDor.ClouldViewerDomain.Entities
{
    public class Point3
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }

        public Point3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double Distance(Point3 other)
        {
            double dx = other.X - X, dy = other.Y - Y, dz = other.Z - Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// Length of the whole polyline through the vertices, in order.
        /// </summary>
        public static double CalcolateLenght(Point3[] vertexes)
        {
            double lenght = 0;
            // Starting at 1 adds the distance of each consecutive pair, so zero or one vertex
            // gives 0. For example, (0,0,0),(3,4,0),(3,4,12) gives 5 + 12 = 17.
            for (int i = 1; i < vertexes.Length; i++)
                lenght += vertexes[i - 1].Distance(vertexes[i]);
            return lenght;
        }
    }
}
