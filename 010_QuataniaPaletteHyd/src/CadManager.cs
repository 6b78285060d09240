/*
 * Reads and writes the hydraulic elements of the drawing's sewer networks for the palette. These
 * are entities of Type "SEWER": TypeCode 800/801 marks a node, 802–804, 808 and 809 a link, 805 a
 * subcatchment and 807 a rain gage, and each entity's Data dictionary holds every value as
 * invariant-culture text. Each Get method turns an entity into a SwmmEngine object, and each Set
 * method writes the object's fields back into Data and then saves the whole drawing. Network
 * settings, series, curves and transects come from Drawing.Settings, Drawing.Networks and
 * Drawing.Tables. The catalogues are semicolon-separated text files.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CADHost;
using Quatania.CADInterfaceMgd;
using Quatania.ProjectManager;
using SwmmEngine;

namespace Quatania.PaletteHyd
{
    /// <summary>
    /// The palette's bridge to the drawing: the sewer networks and their settings, the elements'
    /// data read and written by type code, and the catalogues under the CD path
    /// (cdsewer\materiali.txt: name;manning, cdsewer\sezioni.txt: category;name;shape;geom1..4;
    /// barrels;material;thickness;curve;manning).
    /// </summary>
    public static class CadManager
    {
        public enum IMPOSTAZIONE
        {
            PREDEF,
            DYN_NO_CHECK_GEOM,
            RESET_DYN_CHECK_GEOM
        }

        /// <summary>
        /// Key in Drawing.Settings that holds the name of the default network.
        /// </summary>
        private const string k_predef = "PREDEF";
        /// <summary>
        /// Key in a network's settings: it is "0" while SetImpostazione has suspended the geometry
        /// check, and absent otherwise.
        /// </summary>
        private const string k_dyn_check = "dyncheck";
        /// <summary>
        /// Every number is parsed and written with the invariant culture, so "1.5" round-trips
        /// whatever the user's locale.
        /// </summary>
        private static readonly CultureInfo ci = CultureInfo.InvariantCulture;

        /// <summary>
        /// Only EntityIDMgd ids carry an entity. Any other IEntityIDMgd, or null, gives null, which
        /// every caller below treats as nothing to read or write.
        /// </summary>
        private static Entity GetEntity(IEntityIDMgd id) => (id as EntityIDMgd)?.Entity;

        /// <summary>
        /// A missing key gives def instead of throwing, and a stored value is returned as is,
        /// untrimmed.
        /// </summary>
        private static string Get(Entity e, string key, string def = "") => e.Data.TryGetValue(key, out var v) ? v : def;

        /// <summary>
        /// A missing key reads as 0, while a present but non-numeric value throws FormatException.
        /// </summary>
        private static double GetDouble(Entity e, string key) => double.Parse(Get(e, key, "0"), ci);

        private static string ToText(double value) => value.ToString(ci);

        private static bool IsNode(int type) => type == 800 || type == 801;
        private static bool IsLink(int type) => type == 802 || type == 803 || type == 804 || type == 808 || type == 809;

        /// <summary>
        /// Layer.Contains is a substring test, so network "N1" also takes elements on a layer whose
        /// name contains "N10".
        /// </summary>
        private static IEnumerable<Entity> Elements(string rete, Func<int, bool> types) =>
            Drawing.Entities.Where(e => e.Type == "SEWER" && e.Layer.Contains(rete) && types(e.TypeCode));

        /// <summary>
        /// Builds one ReteSettings per entry of Drawing.Networks. geomcheck and subc are true only
        /// when stored as exactly "1", and classic is parsed as an integer (0 when absent). predef
        /// is "" when no default network is stored.
        /// </summary>
        public static List<ReteSettings> GetRetiSewer(out string predef)
        {
            predef = Drawing.Settings.TryGetValue(k_predef, out var p) ? p : "";
            return Drawing.Networks.Select(n => new ReteSettings
            {
                NomeRete = n.Key,
                IsGeomCheck = n.Value.TryGetValue("geomcheck", out var g) && g == "1",
                IsSubc = n.Value.TryGetValue("subc", out var s) && s == "1",
                IsClassic = n.Value.TryGetValue("classic", out var c) ? int.Parse(c) : 0
            }).ToList();
        }

        /// <summary>
        /// PREDEF makes the network the default one; DYN_NO_CHECK_GEOM suspends the drawing's own
        /// geometry check of the network while the palette edits it, and RESET_DYN_CHECK_GEOM
        /// restores it.
        /// </summary>
        public static void SetImpostazione(string rete, IMPOSTAZIONE impostazione)
        {
            // PREDEF does not check that the network exists. The other two settings do nothing for
            // an unknown network, but the drawing is still saved.
            if (impostazione == IMPOSTAZIONE.PREDEF)
                Drawing.Settings[k_predef] = rete;
            else if (Drawing.Networks.TryGetValue(rete, out var settings))
            {
                if (impostazione == IMPOSTAZIONE.DYN_NO_CHECK_GEOM)
                    settings[k_dyn_check] = "0";
                else
                    settings.Remove(k_dyn_check);
            }
            Drawing.Save();
        }

        private static IEnumerable<string[]> Catalogue(string name)
        {
            // The path is joined by plain concatenation, so it is only right when GetCDPath ends
            // with a backslash.
            var path = CDProjectManager.Utils().GetCDPath() + "cdsewer\\" + name;
            // A missing catalogue gives an empty sequence, so both catalogue readers return empty
            // dictionaries.
            if (!File.Exists(path))
                return Enumerable.Empty<string[]>();
            // Blank lines and lines starting with # are skipped. Fields are not trimmed.
            return File.ReadAllLines(path).Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split(';'));
        }

        /// <summary>
        /// A duplicated material name makes ToDictionary throw ArgumentException, and a line with
        /// fewer than two fields throws IndexOutOfRangeException.
        /// </summary>
        public static Dictionary<string, double> ReadSewerMaterials() =>
            Catalogue("materiali.txt").ToDictionary(m => m[0], m => double.Parse(m[1], ci));

        /// <summary>
        /// Lines are grouped by their first field, the category, and each line needs at least 12
        /// fields, all kept as text. For example, "Circ;DN300;CIRCULAR;0.3;0;0;0;1;PVC;0.01;;0.013"
        /// adds section DN300 to category Circ.
        /// </summary>
        public static Dictionary<string, List<SewerSection>> ReadSections() =>
            Catalogue("sezioni.txt").GroupBy(s => s[0]).ToDictionary(g => g.Key, g => g.Select(s => new SewerSection
            {
                Name = s[1], Forma = s[2], Geom1 = s[3], Geom2 = s[4], Geom3 = s[5], Geom4 = s[6],
                Barrels = s[7], Materiale = s[8], Spessore = s[9], Curva = s[10], Manning = s[11]
            }).ToList());

        /// <summary>
        /// Each row of Drawing.Tables is a string array: kind in [0], network in [1], id in [2],
        /// then the payload.
        /// </summary>
        private static IEnumerable<string[]> Tables(string kind, string rete) => Drawing.Tables.Where(t => t[0] == kind && t[1] == rete);

        /// <summary>
        /// Every word must contain '=', otherwise p[1] throws IndexOutOfRangeException. Text after
        /// a second '=' is dropped, so "a=b=c" gives (a, b).
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> Pairs(IEnumerable<string> words) =>
            words.Select(w => w.Split('=')).Select(p => new KeyValuePair<string, string>(p[0], p[1]));

        /// <summary>
        /// Each SERIE row becomes one series. For example, {"SERIE","R1","T1","0:00=0","0:05=12.5"}
        /// gives T1 with (0:00, 0) and (0:05, 12.5); keys stay text and values are parsed.
        /// </summary>
        public static List<TimeSerie> ReadTimeSeries(string rete) =>
            Tables("SERIE", rete).Select(t => new TimeSerie
            {
                Id = t[2],
                Values = Pairs(t.Skip(3)).Select(p => new KeyValuePair<string, double>(p.Key, double.Parse(p.Value, ci))).ToList()
            }).ToList();

        /// <summary>
        /// The transects replace whatever list was passed by ref. Curve rows carry their type in
        /// [3], so their points start one column later than a transect's.
        /// </summary>
        public static List<Curve> ReadCurves(string rete, ref List<CurveTransects> transects)
        {
            transects = Tables("TRANSETTO", rete).Select(t => new CurveTransects { Id = t[2], Values = Points(t.Skip(3)) }).ToList();
            return Tables("CURVA", rete).Select(t => new Curve { Id = t[2], Type = t[3], Values = Points(t.Skip(4)) }).ToList();
        }

        /// <summary>
        /// Both sides of each pair are parsed as doubles, so "0.5=1.2" gives (0.5, 1.2).
        /// </summary>
        private static List<KeyValuePair<double, double>> Points(IEnumerable<string> words) =>
            Pairs(words).Select(p => new KeyValuePair<double, double>(double.Parse(p.Key, ci), double.Parse(p.Value, ci))).ToList();

        public static List<string> GetRaingages(string rete) => Elements(rete, t => t == 807).Select(e => e.Name).ToList();

        /// <summary>
        /// The names a subcatchment may drain to: the network's nodes and subcatchments, which are
        /// also handed back as elements.
        /// </summary>
        public static List<string> GetSubcOutlets(string rete, ref List<SwmmNode> nodes, ref List<SwmmSubc> subcs)
        {
            // Appends to the lists passed in without clearing them, so a reused list keeps its
            // earlier items.
            foreach (var e in Elements(rete, IsNode))
            {
                // The element already passed IsNode, so GetSewerNodeData always yields a node
                // here.
                GetSewerNodeData(new EntityIDMgd(e), out var node);
                nodes.Add(node);
            }
            foreach (var e in Elements(rete, t => t == 805))
            {
                GetSewerSubcData(new EntityIDMgd(e), out var subc);
                subcs.Add(subc);
            }
            // Node names come first, then subcatchment names. The list includes the subcatchment
            // being edited, which SetSewerSubcData refuses as its own outlet.
            return nodes.Select(n => n.Name).Concat(subcs.Select(s => s.Name)).ToList();
        }

        public static void GetSewerNodeData(IEntityIDMgd id, out SwmmNode node)
        {
            var e = GetEntity(id);
            node = null;
            // node stays null for an unknown id or for an entity that is not a node.
            if (e == null || !IsNode(e.TypeCode))
                return;
            node = new SwmmNode
            {
                Name = e.Name,
                NODE = new NodeData { Elev = GetDouble(e, "elev"), MaxDepth = GetDouble(e, "hmax"), Inflow = Get(e, "inflow"), Baseline = Get(e, "baseline") }
            };
        }

        /// <summary>
        /// Writes the node back; 0, and nothing written, when the maximum depth is not positive or
        /// would leave the top of a connected link above it.
        /// </summary>
        public static int SetSewerNodeData(IEntityIDMgd id, SwmmNode node, SwmmNode.PROPERTY_TAGS tag)
        {
            var e = GetEntity(id);
            // A maximum depth that is zero or negative is refused before any link is checked.
            if (e == null || node.NODE.MaxDepth <= 0)
                return 0;
            // Every sewer link in the drawing is checked, whatever its network. A link's top at
            // this node is the offset at that end plus g1: offin 1.2 and g1 0.8 give 2.0, so a
            // MaxDepth of 1.8 is refused and 2.0 is accepted.
            foreach (var l in Drawing.Entities.Where(l => l.Type == "SEWER" && IsLink(l.TypeCode)))
            {
                if ((Get(l, "from") == e.Name && GetDouble(l, "offin") + GetDouble(l, "g1") > node.NODE.MaxDepth) ||
                    (Get(l, "to") == e.Name && GetDouble(l, "offout") + GetDouble(l, "g1") > node.NODE.MaxDepth))
                    return 0;
            }
            // Only the four node fields are written; the name is never changed here.
            e.Data["elev"] = ToText(node.NODE.Elev);
            e.Data["hmax"] = ToText(node.NODE.MaxDepth);
            e.Data["inflow"] = node.NODE.Inflow;
            e.Data["baseline"] = node.NODE.Baseline;
            Drawing.Save();
            return 1;
        }

        public static void GetSewerLinkData(IEntityIDMgd id, int elementType, out SwmmLink link)
        {
            var e = GetEntity(id);
            link = null;
            if (e == null || !IsLink(e.TypeCode))
                return;
            Link data;
            SwmmLink.LINKTYPE type;
            // The Link subclass follows elementType as passed in, not the entity's TypeCode, which
            // is only checked to be some link. Only 802 reads a Manning value, and only 809 reads
            // the outlet coefficients.
            if (elementType == 802)
            {
                data = new Conduit { Manning = GetDouble(e, "manning") };
                type = SwmmLink.LINKTYPE.CONDUIT;
            }
            else if (elementType == 809)
            {
                data = new Outlet { Acoef = Get(e, "acoef"), Bexponent = Get(e, "bexp") };
                type = SwmmLink.LINKTYPE.OUTLET;
            }
            else
            {
                // Pumps, orifices and weirs keep a plain Link. Any other elementType gets type
                // OUTLET with no Outlet data.
                data = new Link();
                if (elementType == 803) type = SwmmLink.LINKTYPE.PUMP;
                else if (elementType == 804) type = SwmmLink.LINKTYPE.ORIFICE;
                else if (elementType == 808) type = SwmmLink.LINKTYPE.WEIR;
                else type = SwmmLink.LINKTYPE.OUTLET;
            }
            // Length and the two offsets are read for every kind of link.
            data.Length = GetDouble(e, "length");
            data.OffsetIN = GetDouble(e, "offin");
            data.OffsetOUT = GetDouble(e, "offout");
            // Missing geometry strings read as "0", and missing barrels read as "1".
            link = new SwmmLink
            {
                Name = e.Name,
                LINK = data,
                LinkTypeInt = (int)type,
                XSECTION = new XSection { Shape = Get(e, "shape"), Geom1 = Get(e, "g1", "0"), Geom2 = Get(e, "g2", "0"), Geom3 = Get(e, "g3", "0"), Geom4 = Get(e, "g4", "0"), Barrels = Get(e, "barrels", "1"), Curve = Get(e, "curve"), Transect = Get(e, "transect") },
                CDdata = new LinkCDData { SezName = Get(e, "sez"), Material = Get(e, "material"), Sp = GetDouble(e, "sp"), ConduitCurve = Get(e, "sezcurve") }
            };
            // The elevation and depth of a missing end node stay 0.
            Entity nodeIn = EndNode(e, "from");
            if (nodeIn != null)
            {
                link.CDdata.NodeIN_Elev = GetDouble(nodeIn, "elev");
                link.CDdata.NodeIN_Depth = GetDouble(nodeIn, "hmax");
            }
            Entity nodeOut = EndNode(e, "to");
            if (nodeOut != null)
            {
                link.CDdata.NodeOUT_Elev = GetDouble(nodeOut, "elev");
                link.CDdata.NodeOUT_Depth = GetDouble(nodeOut, "hmax");
            }
            // Slope is the drop between the two inverts over the length, rounded to 6 places. IN
            // elev 10.0 + offin 0.2 and OUT elev 9.0 + offout 0 over 50 give 1.2 / 50 = 0.024. A
            // length of zero or less leaves Slope at its default.
            if (data.Length > 0)
                link.Slope = Math.Round((link.CDdata.NodeIN_Elev + data.OffsetIN - link.CDdata.NodeOUT_Elev - data.OffsetOUT) / data.Length, 6);
        }

        // The node at one end of a link ("from" or "to"), or null.
        private static Entity EndNode(Entity link, string end) =>
            Drawing.Entities.FirstOrDefault(n => IsNode(n.TypeCode) && n.Name == Get(link, end));

        public static void SetSewerLinkData(IEntityIDMgd id, SwmmLink link, SwmmLink.PROPERTY_TAGS tag)
        {
            var e = GetEntity(id);
            // An unknown id writes nothing and does not save the drawing.
            if (e == null)
                return;
            // Slope is not stored; GetSewerLinkData derives it again from the node elevations,
            // offsets and length.
            e.Data["length"] = ToText(link.LINK.Length);
            e.Data["offin"] = ToText(link.LINK.OffsetIN);
            e.Data["offout"] = ToText(link.LINK.OffsetOUT);
            e.Data["shape"] = link.XSECTION.Shape;
            e.Data["g1"] = link.XSECTION.Geom1;
            e.Data["g2"] = link.XSECTION.Geom2;
            e.Data["g3"] = link.XSECTION.Geom3;
            e.Data["g4"] = link.XSECTION.Geom4;
            e.Data["barrels"] = link.XSECTION.Barrels;
            e.Data["curve"] = link.XSECTION.Curve;
            e.Data["transect"] = link.XSECTION.Transect;
            e.Data["sez"] = link.CDdata.SezName;
            e.Data["material"] = link.CDdata.Material;
            e.Data["sp"] = ToText(link.CDdata.Sp);
            e.Data["sezcurve"] = link.CDdata.ConduitCurve;
            // Kind-specific values are written only for the matching Link subclass, so keys left
            // over from another kind stay in Data.
            if (link.LINK is Conduit conduit)
                e.Data["manning"] = ToText(conduit.Manning);
            if (link.LINK is Outlet outlet)
            {
                e.Data["acoef"] = outlet.Acoef;
                e.Data["bexp"] = outlet.Bexponent;
            }
            Drawing.Save();
        }

        public static void GetSewerSubcData(IEntityIDMgd id, out SwmmSubc subc)
        {
            var e = GetEntity(id);
            subc = null;
            // Only entities with type code 805 are read as subcatchments.
            if (e == null || e.TypeCode != 805)
                return;
            subc = new SwmmSubc
            {
                Name = e.Name,
                SUBC = new SubcData
                {
                    RainGage = Get(e, "gage"), Outlet = Get(e, "outlet"), Area = GetDouble(e, "area"),
                    Width = GetDouble(e, "width"), Slope = GetDouble(e, "slope"), Imperv = GetDouble(e, "imperv")
                }
            };
        }

        /// <summary>
        /// Writes the subcatchment back; an outlet that is neither one of the nodes nor another of
        /// the subcatchments is not written.
        /// </summary>
        public static void SetSewerSubcData(IEntityIDMgd id, SwmmSubc subc, List<SwmmNode> nodes, List<SwmmSubc> subcs)
        {
            var e = GetEntity(id);
            if (e == null)
                return;
            e.Data["gage"] = subc.SUBC.RainGage;
            // The outlet is written only when it names one of the nodes or a different
            // subcatchment, while the other fields are always written. For example, S1 set to
            // drain to S1 keeps its previous outlet.
            if (nodes.Any(n => n.Name == subc.SUBC.Outlet) || subcs.Any(s => s.Name == subc.SUBC.Outlet && s.Name != subc.Name))
                e.Data["outlet"] = subc.SUBC.Outlet;
            e.Data["area"] = ToText(subc.SUBC.Area);
            e.Data["width"] = ToText(subc.SUBC.Width);
            e.Data["slope"] = ToText(subc.SUBC.Slope);
            e.Data["imperv"] = ToText(subc.SUBC.Imperv);
            Drawing.Save();
        }

        public static void GetSewerGageData(IEntityIDMgd id, out SwmmRaingage gage)
        {
            var e = GetEntity(id);
            gage = null;
            if (e == null || e.TypeCode != 807)
                return;
            // A missing format or frequency reads as INTENSITY or 0:05.
            gage = new SwmmRaingage
            {
                Name = e.Name,
                GAGE = new GageData { Format = Get(e, "format", "INTENSITY"), Freq = Get(e, "freq", "0:05"), TimeSerie = Get(e, "serie") }
            };
        }

        public static void SetSewerGageData(IEntityIDMgd id, SwmmRaingage gage)
        {
            var e = GetEntity(id);
            if (e == null)
                return;
            e.Data["format"] = gage.GAGE.Format;
            e.Data["freq"] = gage.GAGE.Freq;
            e.Data["serie"] = gage.GAGE.TimeSerie;
            Drawing.Save();
        }

        /// <summary>
        /// The element's name when its type code is of the same kind as elementType, else "".
        /// </summary>
        public static string GetSewerElementName(int elementType, IEntityIDMgd id)
        {
            var e = GetEntity(id);
            if (e == null)
                return "";
            bool same;
            // Nodes and links compare by kind, so any node code matches any node (800 against
            // 801). Other codes must match exactly.
            if (IsNode(elementType))
                same = IsNode(e.TypeCode);
            else if (IsLink(elementType))
                same = IsLink(e.TypeCode);
            else
                same = e.TypeCode == elementType;
            if (!same)
                return "";
            return e.Name;
        }

        /// <summary>
        /// The network's simulation period in hours; 0 when it is not set.
        /// </summary>
        public static double GetSimulationPeriods(string rete) =>
            Drawing.Networks.TryGetValue(rete, out var s) && s.TryGetValue("endsim", out var h) ? double.Parse(h, ci) : 0;

        /// <summary>
        /// A profile along the links the user has picked, in the order picked; their count.
        /// </summary>
        public static int GetCdSewerProfile(out string name, ref List<string> links, TranslationManager diz)
        {
            // Uses the active AutoCAD document's implied (pick-first) selection, so the links must
            // be selected before the call. Entities that are not links, and ids that are not
            // EntityIDMgd, are dropped.
            var picked = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied()
                .Select(GetEntity).Where(e => e != null && IsLink(e.TypeCode)).Select(e => e.Name).ToList();
            // Appends to links without clearing it.
            links.AddRange(picked);
            // The name joins the translation of "Profilo" with the first and last picked link:
            // picks C1, C2, C3 give the translation followed by " C1-C3". With nothing picked, the
            // name is "" and 0 is returned.
            name = picked.Count == 0 ? "" : diz.TrMsg("Profilo") + " " + picked.First() + "-" + picked.Last();
            return picked.Count;
        }
    }
}
