/*
 * Drives the whole viewer through ViewerApp: opens the cloud that WritePly writes, clicks on the
 * 100 px control, runs commands, and checks view model state, logged lines and the messages
 * exchanged with the host. Expected values follow from WritePly's mapping plus the shift. With the
 * default shift (1000, 2000, 100), pixel (100, 0) is cloud point (10, 10, 2), shown and sent as
 * (1010, 2010, 102).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaDor.CloudViewerAggregator.Dtos;
using RaldaDor.CloudViewerAggregator.Entities;
using RaldaDor.CloudViewerApplication.Events;
using RaldaDor.ClouldViewerDomain.Entities;
using RaldaDor.Ply.Factories;
using Xunit;

namespace Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// A single left-button press at the pixel, passed to the interactive tools with the proxy
        /// in both proxy arguments; the out value is discarded.
        /// </summary>
        private static void Click(ViewerApp app, int x, int y) =>
            app.Tools.OnMouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0), app.Proxy, app.Proxy, out _);

        /// <summary>
        /// The default shift is the one all the worked numbers below assume.
        /// </summary>
        private static ViewerApp Opened(double shiftX = 1000, double shiftY = 2000, double shiftZ = 100)
        {
            var app = new ViewerApp();
            app.Main.OpenFileCommand.Execute(ViewerApp.WritePly(shiftX, shiftY, shiftZ));
            return app;
        }

        [Fact]
        public void V4_ToolAndViewFlagsAreExclusive()
        {
            var app = Opened();
            // Home tool and perspective view are the states right after opening.
            Assert.True(app.Cloud.IsHomeToolActive && app.Cloud.IsPerspectiveViewActive);
            // Tools exclude each other and views exclude each other, but a tool does not clear a
            // view: after line then polyline only polyline stays on, and orthogonal replaces
            // perspective.
            app.Cloud.IsLineToolActive = true;
            app.Cloud.IsPolylineToolActive = true;
            app.Cloud.IsOrthogonalViewActive = true;
            Assert.False(app.Cloud.IsHomeToolActive || app.Cloud.IsLineToolActive || app.Cloud.IsPerspectiveViewActive);
            Assert.True(app.Cloud.IsPolylineToolActive && app.Cloud.IsOrthogonalViewActive);
        }

        [Fact]
        public void V4_PointSizeStaysWithinItsBounds()
        {
            var app = Opened();
            Assert.True(app.Cloud.PointSizeMinusCommand.CanExecute(null));
            // One step down from the size set on opening already hits the lower bound; ten steps
            // up are enough to reach the upper one.
            app.Cloud.PointSizeMinusCommand.Execute(null);
            Assert.False(app.Cloud.PointSizeMinusCommand.CanExecute(null));
            for (int i = 0; i < 10; i++)
                app.Cloud.PointSizePlusCommand.Execute(null);
            Assert.False(app.Cloud.PointSizePlusCommand.CanExecute(null));
        }

        [Fact]
        public void V4_CommandsWaitForACloud()
        {
            var app = new ViewerApp();
            // Before any cloud is open, drawing and saving are both disabled.
            Assert.False(app.Cloud.LineCommand.CanExecute(null));
            Assert.False(app.Main.SaveFileCommand.CanExecute(null));
        }

        [Fact]
        public void V4_V6_SelectorShowsThePickedCoordinateShiftedBack()
        {
            var app = Opened();
            app.Cloud.SelectorCommand.Execute(null);
            // Pixel (100, 0) is (10, 10) m, the corner with z 2; adding the shift gives the text,
            // printed with three decimals and two spaces between values.
            Click(app, 100, 0);
            Assert.Equal("X,Y,Z[m]: 1010.000  2010.000  102.000", app.Cloud.CurrentCoordinateInfoText);
        }

        [Fact]
        public void V4_V5_SaveAndSaveAsWriteTheShift()
        {
            // A shift in the millions checks that large real coordinates survive the round trip
            // through the saved header.
            var app = Opened(1500000, 5000000, 12);
            var copy = Path.GetTempFileName() + ".ply";
            app.Main.SaveFileAsCommand.Execute(copy);
            double x = 0, y = 0, z = 0;
            string refSys = null, geoId = null;
            PlyFacadeFactory.Create().GetMetadata(copy, ref x, ref y, ref z, ref refSys, ref geoId);
            Assert.Equal(new double[] { 1500000, 5000000, 12 }, new[] { x, y, z });
            Assert.Equal("EPSG:3003", refSys);
            // SkipWhile keeps the end_header line itself, hence the minus one: five vertex lines
            // remain.
            Assert.Equal(5, File.ReadAllLines(copy).SkipWhile(l => l != "end_header").Count() - 1);

            File.Delete(copy);
            // With the copy deleted, Save recreates it, which shows Save writes to the path last
            // given to Save As.
            app.Main.SaveFileCommand.Execute(null);
            Assert.True(File.Exists(copy));
        }

        [Fact]
        public void V5_OpenListsTheCloudAndSendsItsShiftToTheHost()
        {
            var app = new ViewerApp();
            VertexShiftDto shift = null;
            // The PlyData message the viewer sends on opening carries the cloud's shift.
            app.FromViewer.SubscribeToPlyDataMessage(d => shift = d, e => { }, () => { });
            var file = ViewerApp.WritePly(1000, 2000, 100);
            app.Main.OpenFileCommand.Execute(file);
            // The list entry keeps the full path and the vertex count from the header, 5.
            var cloud = Assert.Single(app.Main.PointClouds);
            Assert.Equal(file, cloud.Filename);
            Assert.Equal(5, cloud.NumPoints);
            Assert.Equal(new double[] { 1000, 2000, 100 }, new[] { shift.XVertextShift, shift.YVertextShift, shift.ZVertextShift });
        }

        [Fact]
        public void V5_OpenRefusesTheSameFileTwiceAndADifferentShift()
        {
            var app = new ViewerApp();
            var file = ViewerApp.WritePly(1000, 2000, 100);
            app.Main.OpenFileCommand.Execute(file);
            // The second open of the same path and the third, whose shift (1, 2, 3) differs from
            // the loaded (1000, 2000, 100), are both refused and only logged, so the list keeps
            // one cloud.
            app.Main.OpenFileCommand.Execute(file);
            app.Main.OpenFileCommand.Execute(ViewerApp.WritePly(1, 2, 3));
            Assert.Single(app.Main.PointClouds);
            Assert.Contains(app.Log, l => l.Contains(file + " is already loaded"));
            Assert.Contains(app.Log, l => l.Contains("has a shift different from the loaded cloud"));
        }

        [Fact]
        public void V5_HostShapesAreShownListedReplacedAndRemoved()
        {
            var app = Opened();
            // Host vertices arrive in real coordinates; these two are 3 m and 4 m apart along X
            // and Y, so the length is 5 m.
            var vertexes = new[] { new Vertex { X = 1000, Y = 2000, Z = 100 }, new Vertex { X = 1003, Y = 2004, Z = 100 } };
            // A plain create becomes a Polyline and a section create a PlanimetricSection, each
            // under the Id the host chose.
            app.Host.PublishCreateMessage(new VertexesDto { Id = 40, Vertexes = vertexes });
            app.Host.PublishCreateSectionMessage(new VertexesDto { Id = 41, Vertexes = vertexes });
            var line = app.Main.GraphicObjs.Single(o => o.Id == 40);
            Assert.Equal(GraphicObj.GraphicObjType.Polyline, line.Type);
            Assert.Equal(5, line.Lenght, 3);
            Assert.Equal(GraphicObj.GraphicObjType.PlanimetricSection, app.Main.GraphicObjs.Single(o => o.Id == 41).Type);

            // Modify replaces the vertices of Id 40; with one vertex left, the length drops to 0.
            app.Host.PublishModifyMessage(new VertexesDto { Id = 40, Vertexes = vertexes.Take(1).ToArray() });
            Assert.Equal(0, app.Main.GraphicObjs.Single(o => o.Id == 40).Lenght);
            // Deleting Id 41 removes only that object, and the earlier modify shows up in the log
            // by its Id.
            app.Host.PublishDeleteMessage(new IdentifiersDto { Identifiers = new[] { new IdentifierDto { Id = 41 } } });
            Assert.Equal(new[] { 40 }, app.Main.GraphicObjs.Select(o => o.Id));
            Assert.Contains(app.Log, l => l.Contains("Modified Id 40"));
        }

        [Fact]
        public void V5_V6_DrawnLineReachesTheHostInRealCoordinates()
        {
            var app = Opened();
            VertexesDto created = null;
            app.FromViewer.SubscribeToCreateMessage(d => created = d, e => { }, () => { });
            // Pixel (0, 100) is cloud point (0, 0, 0) and pixel (100, 0) is (10, 10, 2); the host
            // gets both with the shift added, and the create message's Id matches the new object's
            // Id in the list.
            app.Cloud.LineCommand.Execute(null);
            Click(app, 0, 100);
            Click(app, 100, 0);
            var line = Assert.Single(app.Main.GraphicObjs);
            Assert.Equal(GraphicObj.GraphicObjType.Line, line.Type);
            Assert.Equal(created.Id, line.Id);
            Assert.Equal(new double[] { 1000, 2000, 100, 1010, 2010, 102 },
                created.Vertexes.SelectMany(v => new[] { v.X, v.Y, v.Z }));
        }

        [Fact]
        public void V5_RemovingFromTheListTellsTheHost()
        {
            var app = Opened();
            int deleted = -1;
            app.FromViewer.SubscribeToDeleteMessage(d => deleted = d.Identifiers[0].Id, e => { }, () => { });
            app.Cloud.LineCommand.Execute(null);
            Click(app, 0, 100);
            Click(app, 100, 0);
            // Removal acts on the selected object, and the delete message carries its Id.
            app.Main.SelectedGraphicObj = app.Main.GraphicObjs[0];
            var id = app.Main.SelectedGraphicObj.Id;
            app.Main.RemoveGraphicObjCommand.Execute(null);
            Assert.Empty(app.Main.GraphicObjs);
            Assert.Equal(id, deleted);
        }

        [Fact]
        public void V5_CloseAsksAndACancelKeepsTheCloud()
        {
            var app = Opened();
            bool cancel = true;
            // The handler sets Cancel from the variable, so the first close is vetoed and the
            // second goes through; closing also switches off the home tool.
            app.Events.GetEvent<QueryClosingCloudEvent>().Subscribe(e => e.Cancel = cancel);
            app.Main.CloseCloudCommand.Execute(null);
            Assert.Single(app.Main.PointClouds);
            cancel = false;
            app.Main.CloseCloudCommand.Execute(null);
            Assert.Empty(app.Main.PointClouds);
            Assert.False(app.Cloud.IsHomeToolActive);
        }

        [Fact]
        public void V6_V7_PolylineConfirmRemoveLastAndAbortThroughThePanel()
        {
            var app = Opened();
            app.Cloud.PolylineCommand.Execute(null);
            // The three picks are (0, 0, 0), (10, 0, 1) and (10, 10, 2). Removing the last leaves
            // one segment of length sqrt(10² + 1²) = 10.0499, so the length includes the height
            // difference and the text rounds it to 10.050.
            Click(app, 0, 100);
            Click(app, 100, 100);
            Click(app, 100, 0);
            app.ToolDrawing.ToolRemoveLastNodeCommand.Execute(null);
            Assert.Equal("Length: 10.050[m]", app.Cloud.PolyLineLenghtInfoText);
            app.ToolDrawing.ToolConfirmCommand.Execute(null);
            var polyline = Assert.Single(app.Main.GraphicObjs);
            Assert.Equal(GraphicObj.GraphicObjType.Polyline, polyline.Type);
            Assert.Equal(10.05, polyline.Lenght, 2);

            // Two more picks start a new polyline; abort drops it, so the confirm after it adds
            // nothing and one object remains.
            Click(app, 0, 100);
            Click(app, 0, 0);
            app.ToolDrawing.ToolAbortCommand.Execute(null);
            app.ToolDrawing.ToolConfirmCommand.Execute(null);
            Assert.Single(app.Main.GraphicObjs);
        }

        [Fact]
        public void V6_APickOffTheCloudAddsNoVertex()
        {
            var app = Opened();
            app.Cloud.LineCommand.Execute(null);
            // Pixel (50, 30) is (5, 7) m, where the cloud has no point, so no vertex is added; the
            // second pick is (0, 0, 0) and, being the only vertex, gives no segment length.
            Click(app, 50, 30);
            Click(app, 0, 100);
            Assert.Equal("X,Y,Z[m]: 1000.000  2000.000  100.000", app.Cloud.CurrentCoordinateInfoText);
            Assert.Equal(string.Empty, app.Cloud.LastSegmentLenghtInfoText);
        }

        [Fact]
        public void V6_PointsExtractedAlongAnAxisGoBackToTheHost()
        {
            var app = Opened();
            ExtractedPointsDto answer = null;
            app.FromViewer.SubscribeToExtractPointMessage(d => answer = d, e => { }, () => { });
            // The axis is the cloud's diagonal in real coordinates, from (0, 0) to (10, 10) before
            // the shift; with width 1 the three points on it come back, including the centre (5,
            // 5) with z 4.
            app.Host.PublishExtractPoints(new ExtractedPointsDto
            {
                Axis = new[] { new Vertex { X = 1000, Y = 2000 }, new Vertex { X = 1010, Y = 2010 } },
                Width = 1
            });
            // The returned order is not fixed, so the strings are sorted before comparing.
            Assert.Equal(new[] { "1000 2000 100", "1005 2005 104", "1010 2010 102" },
                answer.ExtractedPoints.Select(v => $"{v.X} {v.Y} {v.Z}").OrderBy(s => s));
        }
    }
}
