// Plain stand-in for the SWMM engine library's elements: nodes, links, subcatchments and rain
// gages with their data, and the property-grid rows (bound to their fields) that the palette edits.
using System;
using System.Collections.Generic;
using System.Linq;
using PropertyGridEx;

namespace SwmmEngine
{
    internal static class Rows
    {
        public static CustomProperty Add(CustomPropertyCollection item, string name, object target, string member, string category, object tag, bool isReadOnly = false, IEnumerable<string> choices = null)
        {
            var row = new CustomProperty(name, target, member, isReadOnly, category, name, true) { Tag = tag };
            if (choices != null)
                row.Choices = new CustomChoices(choices.ToArray());
            item.Add(row);
            return row;
        }
    }

    public class NodeData
    {
        public double Elev;
        public double MaxDepth;
        public string Inflow = "";
        public string Baseline = "";
        public string Result;
    }

    public class SwmmNode
    {
        public enum PROPERTY_TAGS { NONE, NODE_ELEV, NODE_HMAX, TS_INFLOWS, TS_BASELINE, TS_TREATMENT, TS_CONCEN }

        public string Name = "";
        public NodeData NODE = new NodeData();

        public void GetCDPropertyCollection(CustomPropertyCollection item, UdmStrings udm, List<string> materials, List<TimeSerie> ts, List<Curve> curves)
        {
            Rows.Add(item, "Nome", this, "Name", "Nodo", PROPERTY_TAGS.NONE, true);
            Rows.Add(item, "Quota fondo " + udm.Length, NODE, "Elev", "Nodo", PROPERTY_TAGS.NODE_ELEV);
            Rows.Add(item, "Altezza massima " + udm.Length, NODE, "MaxDepth", "Nodo", PROPERTY_TAGS.NODE_HMAX);
            Rows.Add(item, "Serie afflussi", NODE, "Inflow", "Afflussi", PROPERTY_TAGS.TS_INFLOWS, false, ts.Select(t => t.Id));
            Rows.Add(item, "Andamento base", NODE, "Baseline", "Afflussi", PROPERTY_TAGS.TS_BASELINE, false, curves.Select(c => c.Id));
            if (NODE.Result != null)
                Rows.Add(item, "Esito simulazione", NODE, "Result", "Risultati", PROPERTY_TAGS.NONE, true);
        }
    }

    public class Link
    {
        public double Length;
        public double OffsetIN;
        public double OffsetOUT;
        public string Result;
    }

    public class Conduit : Link
    {
        public double Manning;
    }

    public class Outlet : Link
    {
        public string Acoef = "";
        public string Bexponent = "";
    }

    public class XSection
    {
        public string Shape = "";
        public string Geom1 = "0", Geom2 = "0", Geom3 = "0", Geom4 = "0";
        public string Barrels = "1";
        public string Curve = "";
        public string Transect = "";
    }

    /// <summary>
    /// What the CAD drawing adds to a SWMM link: the section catalogue entry, material, and the
    /// elevation and depth of the two end nodes.
    /// </summary>
    public class LinkCDData
    {
        public string SezName = "";
        public string SezCategory = "";
        public int SottobacinoType;
        public string Material = "";
        public double Sp;
        public string ConduitCurve = "";
        public double NodeIN_Elev, NodeIN_Depth, NodeOUT_Elev, NodeOUT_Depth;
    }

    public class SwmmLink
    {
        public enum LINKTYPE { CONDUIT, PUMP, ORIFICE, WEIR, OUTLET }
        public enum PROPERTY_TAGS
        {
            NONE, NODE_IN_CL, NODE_OUT_CL, LENGTH, SLOPE, MATERIAL, SEZ_CAT, NAME_SEZ, XSECTION_SHAPE,
            XSECTION_GEOM1, XSECTION_GEOM2, XSECTION_GEOM3, XSECTION_GEOM4, XSECTION_CURVE, XSECTION_BARRELS,
            ACOEF, BEXPONENT, TS_LATINFLOW, CS_XNONCON_COEFF, CS_ENTRY_LOSS, CS_EXIT_LOSS
        }

        public static readonly string[] Shapes = { "CIRCOLARE", "RETTANGOLARE", "TRAPEZIA", "CUSTOM", "IRREGULAR" };

        public string Name = "";
        public Link LINK;
        public int LinkTypeInt;
        public double Slope { get; set; }
        public XSection XSECTION = new XSection();
        public LinkCDData CDdata = new LinkCDData();

        public double OffsetIN => LINK.OffsetIN;
        public double OffsetOUT => LINK.OffsetOUT;

        public void GetCDPropertyCollection(CustomPropertyCollection item, UdmStrings udm, List<string> materials, List<TimeSerie> ts, List<Curve> curves, Dictionary<string, List<string>> sectionNames, Func<int, int> buttonEvent)
        {
            Rows.Add(item, "Nome", this, "Name", "Condotta", PROPERTY_TAGS.NONE, true);
            Rows.Add(item, "Lunghezza " + udm.Length, LINK, "Length", "Condotta", PROPERTY_TAGS.LENGTH);
            Rows.Add(item, "Offset monte " + udm.Length, LINK, "OffsetIN", "Condotta", PROPERTY_TAGS.NODE_IN_CL);
            Rows.Add(item, "Offset valle " + udm.Length, LINK, "OffsetOUT", "Condotta", PROPERTY_TAGS.NODE_OUT_CL);
            Rows.Add(item, "Pendenza", this, "Slope", "Condotta", PROPERTY_TAGS.SLOPE);
            if (LINK is Conduit)
            {
                Rows.Add(item, "Materiale", CDdata, "Material", "Condotta", PROPERTY_TAGS.MATERIAL, false, materials);
                Rows.Add(item, "Manning", LINK, "Manning", "Condotta", PROPERTY_TAGS.NONE);
            }
            if (LINK is Outlet)
            {
                Rows.Add(item, "Coefficiente", LINK, "Acoef", "Scarico", PROPERTY_TAGS.ACOEF);
                Rows.Add(item, "Esponente", LINK, "Bexponent", "Scarico", PROPERTY_TAGS.BEXPONENT);
            }
            Rows.Add(item, "Categoria sezione", CDdata, "SezCategory", "Sezione", PROPERTY_TAGS.SEZ_CAT, false, sectionNames.Keys);
            var names = sectionNames.ContainsKey(CDdata.SezCategory) ? sectionNames[CDdata.SezCategory] : new List<string>();
            Rows.Add(item, "Nome sezione", CDdata, "SezName", "Sezione", PROPERTY_TAGS.NAME_SEZ, false, names).Visible = names.Count > 0;
            Rows.Add(item, "Forma", XSECTION, "Shape", "Sezione", PROPERTY_TAGS.XSECTION_SHAPE, false, Shapes);
            Rows.Add(item, "Geom1 " + udm.Length, XSECTION, "Geom1", "Sezione", PROPERTY_TAGS.XSECTION_GEOM1);
            Rows.Add(item, "Geom2 " + udm.Length, XSECTION, "Geom2", "Sezione", PROPERTY_TAGS.XSECTION_GEOM2);
            Rows.Add(item, "Geom3", XSECTION, "Geom3", "Sezione", PROPERTY_TAGS.XSECTION_GEOM3);
            Rows.Add(item, "Geom4", XSECTION, "Geom4", "Sezione", PROPERTY_TAGS.XSECTION_GEOM4);
            Rows.Add(item, "Curva", XSECTION, "Curve", "Sezione", PROPERTY_TAGS.XSECTION_CURVE, false, curves.Select(c => c.Id)).Visible = false;
            Rows.Add(item, "Canne", XSECTION, "Barrels", "Sezione", PROPERTY_TAGS.XSECTION_BARRELS);
            Rows.Add(item, "Transetto", XSECTION, "Transect", "Sezione", PROPERTY_TAGS.TS_LATINFLOW);
            if (LINK.Result != null)
                Rows.Add(item, "Esito simulazione", LINK, "Result", "Risultati", PROPERTY_TAGS.NONE, true);
        }
    }

    public class SubcData
    {
        public string RainGage = "";
        public string Outlet = "";
        public double Area;
        public double Width;
        public double Slope;
        public double Imperv;
        public string Result;
    }

    public class SwmmSubc
    {
        public string Name = "";
        public SubcData SUBC = new SubcData();

        public void GetCDPropertyCollection(CustomPropertyCollection item, UdmStrings udm, List<string> rgages, List<string> outlets)
        {
            Rows.Add(item, "Nome", this, "Name", "Sottobacino", null, true);
            Rows.Add(item, "Pluviometro", SUBC, "RainGage", "Sottobacino", null, false, rgages);
            Rows.Add(item, "Recapito", SUBC, "Outlet", "Sottobacino", null, false, outlets);
            Rows.Add(item, "Area " + udm.CatchmentArea, SUBC, "Area", "Sottobacino", null);
            Rows.Add(item, "Larghezza " + udm.Length, SUBC, "Width", "Sottobacino", null);
            Rows.Add(item, "Pendenza [%]", SUBC, "Slope", "Sottobacino", null);
            Rows.Add(item, "Impermeabile [%]", SUBC, "Imperv", "Sottobacino", null);
            if (SUBC.Result != null)
                Rows.Add(item, "Esito simulazione", SUBC, "Result", "Risultati", null, true);
        }
    }

    public class GageData
    {
        public string Format = "INTENSITY";
        public string Freq = "0:05";
        public string TimeSerie = "";
    }

    public class SwmmRaingage
    {
        public enum PROPERTY_TAGS { NONE, FORMAT, FREQUENCY, TIMESERIES }

        public string Name = "";
        public GageData GAGE = new GageData();

        public void GetCDPropertyCollection(CustomPropertyCollection item, UdmStrings udm, List<TimeSerie> ts)
        {
            Rows.Add(item, "Nome", this, "Name", "Pluviometro", PROPERTY_TAGS.NONE, true);
            Rows.Add(item, "Formato", GAGE, "Format", "Pluviometro", PROPERTY_TAGS.FORMAT, false, new[] { "INTENSITY", "VOLUME", "CUMULATIVE" });
            Rows.Add(item, "Intervallo", GAGE, "Freq", "Pluviometro", PROPERTY_TAGS.FREQUENCY);
            Rows.Add(item, "Serie temporale", GAGE, "TimeSerie", "Pluviometro", PROPERTY_TAGS.TIMESERIES, false, ts.Select(t => t.Id));
        }
    }
}
