/*
 * Drawing surface contract that interactive tools receive. It covers immediate line and polyline
 * drawing with an XOR flag, Add methods, invalidation and screen-to-world conversion.
 */
using RaldaDor.ClouldViewerDomain.Entities;
using System.Collections.Generic;

namespace RaldaDor.CloudViewerUI.Interfaces
{
    public interface IGraphics
    {
        void DrawLine(Point3 point1, Point3 point2, bool enablexor);
        void DrawPolyline(List<Point3> vertexes, bool enablexor);
        /// <summary>
        /// Maps integer screen coordinates to a world-space Point3.
        /// </summary>
        Point3 ToWorldCoordinate(int x, int y);

        void AddLine(Point3 p1, Point3 p2);
        void AddPolyline(List<Point3> vertexes);

        void Invalidate();
    }
}
