// Plain stand-in for the SWMM engine library's manager and chart control (PaletteHyd.SwmmManager).
// What it does: reads a SWMM .inp (junctions, outfalls, conduits, cross-sections, subcatchments,
// rain gages, profiles), merges an export into an existing .inp, and "runs" a model by computing
// each conduit's full-flow capacity with Manning's formula (circular, rectangular and trapezoidal
// sections) from the node inverts, offsets and length; it writes a plain-text .rpt with those
// results and an .out that marks the run. What it does not compute: no hydrology, no routing, no time steps,
// no water levels: the charts, profiles and series are listed as text, not simulated.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SwmmEngine;

namespace PaletteHyd
{
    /// <summary>
    /// The chart area: shows as text what was plotted last.
    /// </summary>
    public class UC_swmm : UserControl
    {
        private readonly TextBox _text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public UC_swmm()
        {
            Controls.Add(_text);
        }

        public Color TooltipTextColor { get; private set; }

        public void SetTooltipTextColor(Color color) => TooltipTextColor = color;

        public string Plot
        {
            get => _text.Text;
            set => _text.Text = value;
        }
    }

    public class SwmmManager
    {
        private static readonly CultureInfo ci = CultureInfo.InvariantCulture;
        private Dictionary<string, List<string[]>> _sections = new Dictionary<string, List<string[]>>();

        public UC_swmm UC_swmm { get; } = new UC_swmm();
        public string InpFile { get; set; } = "";
        public string RptFile { get; private set; } = "";
        public Dictionary<string, List<string>> Profiles { get; } = new Dictionary<string, List<string>>();
        public Dictionary<string, SwmmNode> Nodes { get; } = new Dictionary<string, SwmmNode>();
        public Dictionary<string, SwmmLink> Links { get; } = new Dictionary<string, SwmmLink>();
        public Dictionary<string, SwmmSubc> Subcs { get; } = new Dictionary<string, SwmmSubc>();

        /// <summary>
        /// The .out of the model is there and not older than the .inp.
        /// </summary>
        public bool IsInpSimulated => InpFile != "" && File.Exists(Change(InpFile, "out")) && File.GetLastWriteTime(Change(InpFile, "out")) >= File.GetLastWriteTime(InpFile);

        private static string Change(string file, string extension) => file.Substring(0, file.Length - 3) + extension;

        /// <summary>
        /// Opens a model; 1 when the .inp was read, 0 otherwise.
        /// </summary>
        public int StartFromCD(string inp)
        {
            Reset(true, false, false);
            if (inp == "" || !File.Exists(inp))
                return 0;
            _sections = ReadSections(File.ReadAllLines(inp));
            InpFile = inp;
            foreach (var p in Section("PROFILES"))
                Profiles[p[0].Trim('"')] = p.Skip(1).ToList();
            if (File.Exists(Change(inp, "rpt")))
                ReadReport(Change(inp, "rpt"));
            return 1;
        }

        public int UpdateFromCD(string inp) => StartFromCD(inp);

        public void Reset(bool model, bool plot, bool settings)
        {
            InpFile = "";
            RptFile = "";
            _sections.Clear();
            Profiles.Clear();
            Nodes.Clear();
            Links.Clear();
            Subcs.Clear();
            UC_swmm.Plot = "";
        }

        public string GetProject(bool shortName) => shortName ? Path.GetFileName(InpFile) : InpFile;

        private List<string[]> Section(string name) => _sections.TryGetValue(name, out var rows) ? rows : new List<string[]>();

        private static Dictionary<string, List<string[]>> ReadSections(IEnumerable<string> lines)
        {
            var sections = new Dictionary<string, List<string[]>>();
            List<string[]> current = null;
            foreach (var line in lines.Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith(";")))
            {
                if (line.StartsWith("["))
                    sections[line.Trim('[', ']').ToUpper()] = current = new List<string[]>();
                else
                    current?.Add(Regex.Matches(line, "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value).ToArray());
            }
            return sections;
        }

        /// <summary>
        /// Puts the sections of a new export into an existing model and keeps the sections that
        /// only the model has (options, profiles, curves written by hand).
        /// </summary>
        public void CDUpdateINPFields(string fileInp, string fileExport)
        {
            var export = File.ReadAllLines(fileExport);
            var names = new HashSet<string>(export.Select(l => l.Trim()).Where(l => l.StartsWith("[")).Select(l => l.ToUpper()));
            var kept = new List<string>();
            bool keep = true;
            foreach (var line in File.ReadAllLines(fileInp))
            {
                if (line.Trim().StartsWith("["))
                    keep = !names.Contains(line.Trim().ToUpper());
                if (keep)
                    kept.Add(line);
            }
            File.WriteAllLines(fileInp, kept.Concat(export));
        }

        /// <summary>
        /// Full-flow capacity of each conduit over the period (hours); writes .rpt and .out. 1 on
        /// success, 0 when the model has no conduit or one cannot be computed.
        /// </summary>
        public int CDRunSwmm(string fileInp, double endsim)
        {
            var rpt = Change(fileInp, "rpt");
            var sections = ReadSections(File.ReadAllLines(fileInp));
            List<string[]> Get(string s) => sections.TryGetValue(s, out var r) ? r : new List<string[]>();
            var inverts = Get("JUNCTIONS").Concat(Get("OUTFALLS")).ToDictionary(n => n[0], n => double.Parse(n[1], ci));
            var xsections = Get("XSECTIONS").ToDictionary(x => x[0]);
            // Unlike a real SWMM report, this .rpt has the stub's own short layout, and ReadReport
            // depends on it: link rows start two lines below the Link Flow Summary heading and end
            // at the first blank line, node rows follow Node Summary, and every field is split on
            // two spaces.
            var report = new List<string> { "CIVIL Design - SWMM (stand-in)", string.Format(ci, "Periodo simulato [h]: {0}", endsim), "", "Link Flow Summary", "Link  Capacity[m3/s]  Slope" };
            bool ok = Get("CONDUITS").Count > 0 && endsim > 0;
            foreach (var c in Get("CONDUITS"))
            {
                try
                {
                    double length = double.Parse(c[3], ci), n = double.Parse(c[4], ci);
                    double slope = (inverts[c[1]] + double.Parse(c[5], ci) - inverts[c[2]] - double.Parse(c[6], ci)) / length;
                    var x = xsections[c[0]];
                    double G(int i) => x.Length > i ? double.Parse(x[i], ci) : 0;
                    double g1 = G(2), g2 = G(3), g3 = G(4), g4 = G(5);
                    double area, perimeter;
                    // Real SWMM has many more section shapes, such as egg, horseshoe and
                    // triangular; here every shape other than these three is worked out as an open
                    // rectangle, g1 deep and g2 wide.
                    if (x[1] == "CIRCULAR") { area = Math.PI * g1 * g1 / 4; perimeter = Math.PI * g1; }
                    else if (x[1] == "TRAPEZOIDAL") { area = g1 * (g2 + g1 * (g3 + g4) / 2); perimeter = g2 + g1 * (Math.Sqrt(1 + g3 * g3) + Math.Sqrt(1 + g4 * g4)); }
                    else if (x[1] == "RECT_CLOSED") { area = g1 * g2; perimeter = 2 * (g1 + g2); }
                    else { area = g1 * g2; perimeter = 2 * g1 + g2; }
                    if (slope <= 0 || n <= 0 || area <= 0)
                        throw new InvalidDataException();
                    // This is Manning's formula in its SI form, with no 1.49 factor. Real SWMM
                    // switches to US customary units through the FLOW_UNITS option, which this
                    // stub never reads, so lengths are taken as metres and the capacity as m³/s.
                    double q = area * Math.Pow(area / perimeter, 2.0 / 3) * Math.Sqrt(slope) / n;
                    report.Add(string.Format(ci, "{0}  {1:0.0000}  {2:0.000000}", c[0], q, slope));
                }
                catch (Exception)
                {
                    report.Add($"{c[0]}  ERROR: capacity cannot be computed");
                    ok = false;
                }
            }
            report.Add("");
            report.Add("Node Summary");
            report.AddRange(inverts.Select(i => string.Format(ci, "{0}  {1}", i.Key, i.Value)));
            File.WriteAllLines(rpt, report);
            if (!ok)
                return 0;
            // A real SWMM run writes its results to the .out in a binary format. This stub writes
            // only one line of text, so only the file's presence and its write time, as checked by
            // IsInpSimulated, mean anything here.
            File.WriteAllText(Change(fileInp, "out"), string.Format(ci, "SWMM stand-in output: {0} h\n", endsim));
            StartFromCD(fileInp);
            return 1;
        }

        private void ReadReport(string rpt)
        {
            RptFile = rpt;
            var lines = File.ReadAllLines(rpt);
            foreach (var l in lines.SkipWhile(l => l != "Link Flow Summary").Skip(2).TakeWhile(l => l != ""))
            {
                var w = l.Split(new[] { "  " }, StringSplitOptions.None);
                Links[w[0]] = new SwmmLink { Name = w[0], LINK = new Conduit { Result = "Portata a piena sezione [m³/s]: " + w[1] } };
            }
            foreach (var l in lines.SkipWhile(l => l != "Node Summary").Skip(1))
            {
                var w = l.Split(new[] { "  " }, StringSplitOptions.None);
                Nodes[w[0]] = new SwmmNode { Name = w[0], NODE = new NodeData { Result = "Quota fondo [m]: " + w[1] } };
            }
        }

        public void CDSwmmReport()
        {
            if (RptFile == "" || !File.Exists(RptFile))
                return;
            var form = new Form { Text = Path.GetFileName(RptFile), Width = 520, Height = 400 };
            form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, Font = new Font(FontFamily.GenericMonospace, 9), Text = File.ReadAllText(RptFile).Replace("\n", "\r\n") });
            form.Show();
        }

        public void CDPlotSettings(Point location)
        {
            var form = new Form { Text = "Plot settings", StartPosition = FormStartPosition.Manual, Location = location, Width = 260, Height = 200 };
            form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = UC_swmm, HelpVisible = false });
            form.Show();
        }

        public void CDPlotChart(string name, swmm_Object type)
        {
            string result = type == swmm_Object.NODE && Nodes.ContainsKey(name) ? Nodes[name].NODE.Result
                : type == swmm_Object.LINK && Links.ContainsKey(name) ? Links[name].LINK.Result
                : type == swmm_Object.SUBC && Subcs.ContainsKey(name) ? Subcs[name].SUBC.Result : "";
            UC_swmm.Plot = type == swmm_Object.NONE ? "" : $"{type} {name}\r\n{result}";
        }

        public void CDPlotProfile(string name, List<string> links)
        {
            links = links ?? (Profiles.ContainsKey(name) ? Profiles[name] : new List<string>());
            UC_swmm.Plot = name + "\r\n" + string.Join("\r\n", links.Select(l => Links.ContainsKey(l) ? $"{l}: {Links[l].LINK.Result}" : l));
        }

        /// <summary>
        /// A series, curve or transect is listed in a window of its own.
        /// </summary>
        private static void ShowTable<T>(string title, IEnumerable<KeyValuePair<T, double>> values)
        {
            var form = new Form { Text = title, Width = 260, Height = 300 };
            form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical,
                Text = string.Join("\r\n", values.Select(v => string.Format(ci, "{0}  {1}", v.Key, v.Value))) });
            form.Show();
        }

        public void CDPlotTimeSerie(SwmmTimeSerie serie, UdmStrings udm, bool compare) => ShowTable("Serie " + serie.Serie.Id, serie.Serie.Values);

        public void CDPlotCurve(SwmmCurve curve, UdmStrings udm, bool compare) => ShowTable($"Curva {curve.Curve.Id} ({curve.Curve.Type})", curve.Curve.Values);

        public void CDPlotTransect(SwmmTransect transect, UdmStrings udm, bool compare) => ShowTable("Transetto " + transect.Transect.Id, transect.Transect.Values);
    }
}
