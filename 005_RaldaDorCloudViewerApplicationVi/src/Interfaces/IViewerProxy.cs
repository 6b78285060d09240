/*
 * Objects drawn in the viewer are keyed by ints: a cloud by the id passed to LoadPly and a
 * polyline by the id passed to AddPolyline. Those same ids drive removal and selection.
 * MainViewModel calls it with the viewer's shifted coordinates and converts to real ones itself.
 */
using System;
using System.Collections.Generic;
using RaldaDor.CloudViewerAggregator.Entities;
using RaldaDor.ClouldViewerDomain.Entities;

namespace RaldaDor.CloudViewerApplication.Interfaces
{
    /// <summary>
    /// What the view models ask of the 3D viewer.
    /// </summary>
    public interface IViewerProxy : IDisposable
    {
        bool HasContent { get; }

        /// <summary>
        /// MainViewModel stops when this returns false, and lists the cloud with numPoints only on
        /// true.
        /// </summary>
        bool LoadPly(string filename, int id, bool show, out int numPoints);
        void UpperView();
        void FrontView();
        void BottomView();
        void BackView();
        void LeftView();
        void RightView();
        void ZoomIn();
        void ZoomOut();
        void IncrementPointSize(int value);
        void DecrementPointSize(int value);
        void SetPerspectiveView();
        void SetOrthogonalView();
        void Reset();

        void AddPolyline(int id, List<Point3> vertexes, GeometryColor color);
        void RemoveGraphicObj(int id);
        Vertex[] ExtractPoints(List<Point3> vertexes, float width);
        void SelectGraphicObjs(List<int> ids);
        void UnselectGraphicObjs(List<int> ids);
        void DeleteSelection();

        void ResetTools();
        void ToolAbort();
        void ToolRemoveLastNode();
        void ToolConfirm();

        void SaveFile(double shiftX, double shiftY, double shiftZ, string refSys, string geoIdCode);
        void SaveFile(string filename, double shiftX, double shiftY, double shiftZ, string refSys, string geoId);
    }
}
