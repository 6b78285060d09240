// Plain stand-in for the SWMM engine library's series types: time series, curves, transects, the
// units shown beside values, and their plot wrappers.
using System.Collections.Generic;

namespace SwmmEngine
{
    public enum swmm_Object { NONE, NODE, LINK, SUBC }

    /// <summary>
    /// Unit labels: length, flow, volume, area, catchment area, rain depth, velocity, intensity.
    /// </summary>
    public class UdmStrings
    {
        public string Length, Flow, Volume, Area, CatchmentArea, Depth, Velocity, Intensity;

        public UdmStrings(string length, string flow, string volume, string area, string catchmentArea, string depth, string velocity, string intensity)
        {
            Length = length; Flow = flow; Volume = volume; Area = area;
            CatchmentArea = catchmentArea; Depth = depth; Velocity = velocity; Intensity = intensity;
        }
    }

    /// <summary>
    /// A named list of (x, y) pairs: time and value for a series, x and y for a curve.
    /// </summary>
    public class TimeSerie
    {
        public string Id = "";
        public List<KeyValuePair<string, double>> Values = new List<KeyValuePair<string, double>>();
    }

    public class Curve
    {
        public string Id = "";
        public string Type = "";
        public List<KeyValuePair<double, double>> Values = new List<KeyValuePair<double, double>>();
    }

    public class CurveTransects
    {
        public string Id = "";
        public List<KeyValuePair<double, double>> Values = new List<KeyValuePair<double, double>>();
    }

    public class SwmmTimeSerie
    {
        public TimeSerie Serie { get; }
        public SwmmTimeSerie(TimeSerie serie) { Serie = serie; }
    }

    public class SwmmCurve
    {
        public Curve Curve { get; }
        public SwmmCurve(Curve curve) { Curve = curve; }
    }

    public class SwmmTransect
    {
        public CurveTransects Transect { get; }
        public SwmmTransect(CurveTransects transect) { Transect = transect; }
    }
}
