/*
 * Tests the hydraulic palette and its parts against the CAD drawing and host that PaletteHost sets
 * up: form translation, the manhole and EPANET dialogs, the palette's network list and mode
 * buttons, property-grid edits of links, nodes and subcatchments, and SWMM runs and charts. The
 * grid tests pick an element with Dwg.Pick and type through Edit, then check both the object held
 * in grid.Tag and what was written into the drawing's element data. The SewerRules tests build a
 * SwmmLink by hand with Link and call SewerPropertyManager.ManageLink through Manage, so their
 * results can be traced from the values set there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CADHost;
using PaletteHyd;
using PropertyGridEx;
using Quatania.CADInterfaceMgd;
using Quatania.PaletteHyd;
using SwmmEngine;
using Xunit;
using static Tests.PaletteHost;

namespace Tests
{
    /// <summary>
    /// This shares one xUnit collection with CdSeResizeTests, so tests that change the static
    /// Drawing, Dwg and CDPath never run at the same time as the others.
    /// </summary>
    [Collection("CAD drawing")]
    public class HydraulicTests
    {
        /// <summary>
        /// Flattens a grid item and all its descendants depth first, the item itself coming before
        /// its children.
        /// </summary>
        private static IEnumerable<GridItem> Items(GridItem item) => new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(Items));

        /// <summary>
        /// Types a value into a row of the grid, as the user does: the grid's own edit path writes
        /// it and raises PropertyValueChanged.
        /// </summary>
        private static void Edit(PropertyGridEx.PropertyGridEx grid, string label, string text)
        {
            var item = Select(grid, label);
            // SetValue is looked up on the item's runtime type, with an object and a by-ref string
            // as parameters, because GridItem does not expose it; null is passed for the by-ref
            // string.
            item.GetType().GetMethod("SetValue", new[] { typeof(object), typeof(string).MakeByRefType() }).Invoke(item, new object[] { text, null });
        }

        private static GridItem Select(PropertyGridEx.PropertyGridEx grid, string label)
        {
            // The walk up starts from the current selection, so the grid must already have a
            // selected item.
            var root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            // The label must be unique in the tree: First takes the first match and throws when no
            // row has that label.
            var item = Items(root).First(i => i.Label == label);
            // The row is also selected, so commands that act on the selected row, such as
            // tsb_TabularGraph, find it.
            grid.SelectedGridItem = item;
            return item;
        }

        [Fact]
        public void Q4_TranslationFollowsLanguageSetThroughNestedControlsAndToolStrips()
        {
            NewCDPath();
            var italian = new TranslationManager();
            italian.CreateDictionary();
            // With the Italian setup a key comes back unchanged; after NewCDPath(english: true) it
            // is translated, and a key the dictionary lacks is still returned as given.
            Assert.Equal("Chiudi", italian.TrMsg("Chiudi"));

            NewCDPath(english: true);
            var diz = new TranslationManager();
            diz.CreateDictionary();
            Assert.Equal("Close", diz.TrMsg("Chiudi"));
            Assert.Equal("senza voce", diz.TrMsg("senza voce"));

            var panel = new Panel();
            panel.Controls.Add(new Label { Text = "Chiudi" });
            var form = new Form();
            form.Controls.Add(panel);
            // The label sits inside a panel, so Translate has to recurse through child controls to
            // reach it.
            TranslateForm.Translate(form.Controls, diz);
            Assert.Equal("Close", panel.Controls[0].Text);

            var strip = new ToolStrip();
            var profiles = new ToolStripDropDownButton("Profili");
            profiles.DropDownItems.Add("Seleziona profilo...");
            strip.Items.Add(profiles);
            TranslateForm.Translate(strip, diz);
            // Translating a strip sets both the drop-down button's text and its tooltip, and
            // reaches the items of its drop-down.
            Assert.Equal(new[] { "Profiles", "Profiles", "Select profile..." }, new[] { profiles.Text, profiles.ToolTipText, profiles.DropDownItems[0].Text });
        }

        [Fact]
        public void Q5_ManholeDialogGivesBackCircularAndRectangularSizes()
        {
            var form = new FormAcq3D(new TranslationManager());
            form.Controls.Find("tb_X", true)[0].Text = "0.8";
            // Only tb_X is typed; the other values are the dialog's defaults, and Y is 0 while the
            // first node type is selected.
            Assert.Equal(new[] { 0.8, 0, 0.5, 0.05 }, new[] { form.GetX(), form.GetY(), form.GetH(), form.Getsp() });
            ((ComboBox)form.Controls.Find("cb_tipoNodi", true)[0]).SelectedIndex = 1;
            // Type index 1 enables tb_Y, and GetY gives 0.7 without anything being typed there.
            Assert.True(form.Controls.Find("tb_Y", true)[0].Enabled);
            Assert.Equal(0.7, form.GetY());
            Assert.True(form.GetResolveInterfere());
        }

        [Fact]
        public void Q6_EpanetWindowRunsTheRunnerAndShowsItsReport()
        {
            var cd = NewCDPath();
            // The runner is looked up in the epa-cd folder under the program path, and the
            // concatenation relies on NewCDPath returning a path that ends with a separator.
            Directory.CreateDirectory(cd + "epa-cd");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "runepanet.exe"), cd + "epa-cd/runepanet.exe");
            File.WriteAllText(cd + "epa-cd/epanet2.dll", "placeholder");
            var inp = Path.Combine(cd, "rete.inp");
            // The network has one reservoir feeding one junction through one pipe, and the REPORT
            // section asks for all node results.
            File.WriteAllText(inp, "[JUNCTIONS]\nJ1 100 10\n[RESERVOIRS]\nR1 150\n[PIPES]\nP1 R1 J1 1000 300 100\n[OPTIONS]\nUnits LPS\n[REPORT]\nNodes All\n[END]\n");
            var form = new FormCalcEpanet();
            Assert.Equal(1, form.Init(inp, "rete", new TranslationManager()));
            form.Show();
            // Messages queued while the form shows are handled here, before the report text is
            // read.
            Application.DoEvents();
            Assert.Contains("J1", form.Controls.Find("rtb", true)[0].Text);
            // The runner writes its report next to the .inp, under the same name with .rpt.
            Assert.Contains("Node Results", File.ReadAllText(Path.Combine(cd, "rete.rpt")));
            form.Close();
        }

        [Fact]
        public void Q7_PaletteListsNetworksSwitchesContextLaunchesCommandsAndCloses()
        {
            var palette = Open();
            var reti = Field<ToolStripComboBox>(palette, "cb_reti");
            Assert.Equal(new[] { "R1", "R2" }, reti.Items.Cast<string>());
            Assert.Equal("R1", reti.Text);

            Click(palette, "b_Edit");
            Assert.True(Field<Control>(palette, "pGrid").Visible);
            // Edit mode sets "dyncheck" to "0" on the current network, and switching to SWMM mode
            // removes the key again.
            Assert.Equal("0", Drawing.Networks["R1"]["dyncheck"]);
            Click(palette, "b_Swmm");
            Assert.True(Field<Control>(palette, "sc_swmm").Visible);
            Assert.False(Field<Control>(palette, "pGrid").Visible);
            Assert.False(Drawing.Networks["R1"].ContainsKey("dyncheck"));

            reti.SelectedIndex = 1;
            // Choosing a network stores its name as the drawing's PREDEF setting.
            Assert.Equal("R2", Drawing.Settings["PREDEF"]);
            Click(palette, "tsb_settings");
            // The settings button sends its command to the host as text ending in a newline, as
            // typed at the command line.
            Assert.Equal(new[] { "cdsetsew\n" }, Dwg.SentCommands);
            Click(palette, "tsb_close");
            // Closing removes the palette from its form, so FindForm gives null.
            Assert.Null(palette.FindForm());
        }

        [Fact]
        public void Q7_NothingSwitchesBeforeTheHostHasItsProgramFolder()
        {
            var palette = Open();
            // CDPath is cleared after the palette has opened, so the b_Edit click is what is
            // checked to do nothing.
            Quatania.ProjectManager.CDProjectManager.CDPath = null;
            Click(palette, "b_Edit");
            Assert.False(Field<Control>(palette, "pGrid").Visible);
        }

        [Fact]
        public void Q8_ALinkEditChangesTheSlopeAndIsWrittenBackANegativeOneIsRolledBack()
        {
            var palette = Open();
            Click(palette, "b_Edit");
            Dwg.Pick(new EntityIDMgd(Element("C1")));
            var grid = Field<PropertyGridEx.PropertyGridEx>(palette, "pGrid");
            Edit(grid, "Offset valle [m]", "0.2");
            // Only the outlet offset changed, yet the slope is computed again and the edit is
            // written into the drawing file as offout=0.2.
            Assert.Equal(0.006, ((SwmmLink)grid.Tag).Slope);
            Assert.Contains("offout=0.2 ", File.ReadAllText(Drawing.Path));
            Edit(grid, "Offset valle [m]", "-0.1");
            // A negative outlet offset is rolled back, so the link keeps 0.2.
            Assert.Equal(0.2, ((SwmmLink)grid.Tag).LINK.OffsetOUT);
            Edit(grid, "Lunghezza [m]", "0");
            Assert.Equal(0.006, ((SwmmLink)grid.Tag).Slope);
            // A zero length is refused as well: the slope stays 0.006 and the drawing keeps its
            // length of 50.
            Assert.Equal("50", Element("C1").Data["length"]);

            // A pick from another network is refused, with a message that the user closes, and
            // the next edit still reaches the link that the grid shows.
            using (var timer = new Timer { Interval = 100, Enabled = true })
            {
                // Pick blocks while its message box is open, so a timer started beforehand closes
                // the last modal form. The timer stops itself so that it fires only once.
                timer.Tick += (sender, e) => { timer.Stop(); Application.OpenForms.Cast<Form>().Last(f => f.Modal).Close(); };
                Dwg.Pick(new EntityIDMgd(Element("M1")));
            }
            Edit(grid, "Offset monte [m]", "0.1");
            // The offset lands on C1, the link the grid still shows, and M1 gets no offin.
            Assert.Equal("0.1", Element("C1").Data["offin"]);
            Assert.False(Element("M1").Data.ContainsKey("offin"));
        }

        [Fact]
        public void Q8_ANodeDepthBelowItsLinksIsRolledBackAndAClearedPickEmptiesTheGrid()
        {
            var palette = Open();
            Click(palette, "b_Edit");
            Dwg.Pick(new EntityIDMgd(Element("N2")));
            var grid = Field<PropertyGridEx.PropertyGridEx>(palette, "pGrid");
            Edit(grid, "Altezza massima [m]", "0.3");
            // A maximum depth of 0.3 is rolled back to 2.0, both on the node object and in the
            // drawing.
            Assert.Equal(2.0, ((SwmmNode)grid.Tag).NODE.MaxDepth);
            Assert.Equal("2", Element("N2").Data["hmax"]);
            Edit(grid, "Quota fondo [m]", "99.4");
            Assert.Equal("99.4", Element("N2").Data["elev"]);
            Edit(grid, "Altezza massima [m]", "2.5");
            Assert.Equal("2.5", Element("N2").Data["hmax"]);
            Dwg.Pick();
            // A pick with no element clears the grid.
            Assert.Null(grid.SelectedObject);

            // After a switch of network, a subcatchment drains to a node of the new network.
            Field<ToolStripComboBox>(palette, "cb_reti").SelectedIndex = 1;
            Dwg.Pick(new EntityIDMgd(Element("S2")));
            Edit(grid, "Recapito", "M2");
            // M2 is accepted as outlet only because the network was switched to the second one
            // first.
            Assert.Equal("M2", Element("S2").Data["outlet"]);
        }

        [Fact]
        public void Q9_ARunChartsAPickRunsAgainOnALinkedModelAndUnlinks()
        {
            var palette = Open();
            Click(palette, "b_Swmm");
            Click(palette, "tsmi_run");
            // simulationStatus and swmm are the palette's own fields, read by name.
            Assert.True(Field<bool>(palette, "simulationStatus"));
            var swmm = Field<SwmmManager>(palette, "swmm");
            Dwg.Pick(new EntityIDMgd(Element("C1")));
            // The chart text starts with the object type and name, which is how this SwmmManager
            // formats a plotted link.
            Assert.StartsWith("LINK C1", swmm.UC_swmm.Plot);

            // A model linked from elsewhere is copied over the drawing's own and run there.
            var inp = Path.ChangeExtension(Drawing.Path, "inp");
            // The model is written to a random name in the temp folder, away from the drawing, so
            // running it has to move it back next to the drawing.
            var linked = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".inp");
            // The PROFILES section added here is what has to show up in the profile drop-down
            // after the run.
            File.WriteAllText(linked, File.ReadAllText(inp) + "\n[PROFILES]\n\"Asse principale\" C1 C2\n");
            swmm.StartFromCD(linked);
            Click(palette, "tsmi_run");
            Assert.Equal(inp, swmm.InpFile);
            Assert.Contains("Asse principale", Field<ToolStripDropDownButton>(palette, "tsb_profile").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

            Click(palette, "tsmi_unlinkSWMM");
            // Unlinking empties InpFile and enables the link command again.
            Assert.Equal("", swmm.InpFile);
            Assert.True(Field<ToolStripMenuItem>(palette, "tsmi_linkSWMM").Enabled);
        }

        [Fact]
        public void Q9_ALinksTransectRowChartsTheDrawingsTransect()
        {
            var palette = Open();
            Click(palette, "b_Edit");
            Dwg.Pick(new EntityIDMgd(Element("C2")));
            // Selecting the Transetto row tells tsb_TabularGraph what to chart.
            Select(Field<PropertyGridEx.PropertyGridEx>(palette, "pGrid"), "Transetto");
            Click(palette, "tsb_TabularGraph");
            var chart = Application.OpenForms.Cast<Form>().Last(f => f.Text == "Transetto T1");
            // Each point becomes a line of station and elevation separated by two spaces, and
            // lines are joined with CR LF.
            Assert.Equal("0  101\r\n5  100\r\n10  101", chart.Controls[0].Text);
            chart.Close();
        }

        private static SwmmLink Link(CustomPropertyCollection item, string shape = "CIRCOLARE", Dictionary<string, List<string>> names = null)
        {
            // Slope is traced as (inlet elev + inlet offset - outlet elev - outlet offset) /
            // length. With these values it is (100 + 0.5 - 99 - 0.3) / 60 = 0.02, and each node is
            // 2 deep.
            var link = new SwmmLink
            {
                LINK = new Conduit { Length = 60, OffsetIN = 0.5, OffsetOUT = 0.3, Manning = 0.013 },
                LinkTypeInt = (int)SwmmLink.LINKTYPE.CONDUIT,
                XSECTION = new XSection { Shape = shape, Geom1 = "0.4" },
                CDdata = new LinkCDData { NodeIN_Elev = 100, NodeOUT_Elev = 99, NodeIN_Depth = 2, NodeOUT_Depth = 2 }
            };
            // Filling the property rows here is what lets Visible and the curve choices be checked
            // later. Two curves are offered, one irregular shape and one plain shape.
            link.GetCDPropertyCollection(item, new UdmStrings("[m]", "", "", "", "", "", "", ""), new List<string>(), new List<TimeSerie>(),
                new List<Curve> { new Curve { Id = "IRR1", Type = "Shape-Irregular" }, new Curve { Id = "SH1", Type = "Shape" } },
                names ?? new Dictionary<string, List<string>> { { "", new List<string>() } }, null);
            return link;
        }

        /// <summary>
        /// S2 sets only shape and sizes, while S1 also carries material, wall thickness and
        /// roughness as text.
        /// </summary>
        private static readonly Dictionary<string, List<SewerSection>> sections = new Dictionary<string, List<SewerSection>>
        {
            { "SCATOLARI", new List<SewerSection> { new SewerSection { Name = "S1", Forma = "RETTANGOLARE", Geom1 = "0.8", Geom2 = "1", Materiale = "CLS", Spessore = "0.15", Manning = "0.014" },
                                                     new SewerSection { Name = "S2", Forma = "RETTANGOLARE", Geom1 = "1.9", Geom2 = "2" } } }
        };

        /// <summary>
        /// The material table maps PVC to a roughness of 0.011. geomCheck is passed straight
        /// through, since it decides between the 0 and -1 results seen below.
        /// </summary>
        private static int Manage(CustomPropertyCollection item, SwmmLink.PROPERTY_TAGS tag, SwmmLink link, bool geomCheck) =>
            SewerPropertyManager.ManageLink(item, tag, link, new Dictionary<string, double> { { "PVC", 0.011 } }, new List<TimeSerie>(), new List<Curve>
            { new Curve { Id = "IRR1", Type = "Shape-Irregular" }, new Curve { Id = "SH1", Type = "Shape" } }, sections, geomCheck);

        private static bool Visible(CustomPropertyCollection item, SwmmLink.PROPERTY_TAGS tag) =>
            item.Cast<CustomProperty>().First(p => tag.Equals(p.Tag)).Visible;

        [Fact]
        public void SewerRules_SlopeMovesTheOutletOffsetUnlessItWouldGoBelowTheNode()
        {
            var item = new CustomPropertyCollection();
            var link = Link(item);
            link.Slope = 0.01;
            // Slope 0.01 sets outlet offset x from (100 + 0.5 - 99 - x) / 60 = 0.01, so x = 1.5 -
            // 0.6 = 0.9.
            Assert.Equal(1, Manage(item, SwmmLink.PROPERTY_TAGS.SLOPE, link, false));
            Assert.Equal(0.9, link.LINK.OffsetOUT);
            link.Slope = 0.05;
            // Slope 0.05 would need x = 1.5 - 3 = -1.5, below the outlet invert. It is refused
            // with 0 when geomCheck is off and -1 when it is on, and the offset keeps 0.9.
            Assert.Equal(0, Manage(item, SwmmLink.PROPERTY_TAGS.SLOPE, link, false));
            Assert.Equal(-1, Manage(item, SwmmLink.PROPERTY_TAGS.SLOPE, link, true));
            Assert.Equal(0.9, link.LINK.OffsetOUT);
        }

        [Fact]
        public void SewerRules_GeometryCheckRefusesAPipeTopAboveTheNodeOnlyWhenOn()
        {
            var item = new CustomPropertyCollection();
            var link = Link(item);
            link.XSECTION.Geom1 = "1.8";
            // A height of 1.8 on the inlet offset 0.5 reaches 2.3, above the 2 m node depth, so
            // the check refuses it only when geomCheck is on.
            Assert.Equal(-1, Manage(item, SwmmLink.PROPERTY_TAGS.XSECTION_GEOM1, link, true));
            Assert.Equal(1, Manage(item, SwmmLink.PROPERTY_TAGS.XSECTION_GEOM1, link, false));
            // The same check runs on a length edit, since the 1.8 height is still in place.
            Assert.Equal(-1, Manage(item, SwmmLink.PROPERTY_TAGS.LENGTH, link, true));
            link.XSECTION.Geom1 = "abc";
            // A height that does not parse gives 0.
            Assert.Equal(0, Manage(item, SwmmLink.PROPERTY_TAGS.XSECTION_GEOM1, link, false));
            // An irregular section has no Geom1 to check: a length edit goes through.
            link.XSECTION.Geom1 = "";
            Assert.Equal(1, Manage(item, SwmmLink.PROPERTY_TAGS.LENGTH, link, true));
        }

        [Fact]
        public void SewerRules_SectionCategoryAndNameFillTheCrossSection()
        {
            var item = new CustomPropertyCollection();
            var link = Link(item, names: new Dictionary<string, List<string>> { { "", new List<string>() }, { "SCATOLARI", new List<string> { "S1", "S2" } } });
            link.CDdata.SezCategory = "SCATOLARI";
            // Choosing the category fills the first name of its list, S1, and copies its data into
            // the section. Thickness and roughness are stored as numbers.
            Assert.Equal(1, Manage(item, SwmmLink.PROPERTY_TAGS.SEZ_CAT, link, true));
            Assert.Equal(new object[] { "S1", "RETTANGOLARE", "0.8", "1", "CLS", 0.15, 0.014 },
                new object[] { link.CDdata.SezName, link.XSECTION.Shape, link.XSECTION.Geom1, link.XSECTION.Geom2, link.CDdata.Material, link.CDdata.Sp, ((Conduit)link.LINK).Manning });
            Assert.True(Visible(item, SwmmLink.PROPERTY_TAGS.NAME_SEZ));

            link.CDdata.SezName = "S2";
            // S2 is refused: the category is cleared, the name row is hidden and Geom1 keeps S1's
            // 0.8.
            Assert.Equal(-1, Manage(item, SwmmLink.PROPERTY_TAGS.NAME_SEZ, link, true));
            Assert.Equal("", link.CDdata.SezCategory);
            Assert.False(Visible(item, SwmmLink.PROPERTY_TAGS.NAME_SEZ));
            Assert.Equal("0.8", link.XSECTION.Geom1);
        }

        [Fact]
        public void SewerRules_ShapeShowsItsGeometryRowsAndMaterialSetsTheRoughness()
        {
            var item = new CustomPropertyCollection();
            var link = Link(item, "TRAPEZIA");
            Manage(item, SwmmLink.PROPERTY_TAGS.XSECTION_SHAPE, link, false);
            // A trapezoid shows its fourth size, and the curve row stays hidden.
            Assert.True(Visible(item, SwmmLink.PROPERTY_TAGS.XSECTION_GEOM4) && !Visible(item, SwmmLink.PROPERTY_TAGS.XSECTION_CURVE));
            link.XSECTION.Shape = "CIRCOLARE";
            Manage(item, SwmmLink.PROPERTY_TAGS.XSECTION_SHAPE, link, false);
            // A circle needs only Geom1, so the second and third size rows are hidden.
            Assert.False(Visible(item, SwmmLink.PROPERTY_TAGS.XSECTION_GEOM2) || Visible(item, SwmmLink.PROPERTY_TAGS.XSECTION_GEOM3));
            link.XSECTION.Shape = "IRREGULAR";
            Manage(item, SwmmLink.PROPERTY_TAGS.XSECTION_SHAPE, link, false);
            var curve = item.Cast<CustomProperty>().First(p => SwmmLink.PROPERTY_TAGS.XSECTION_CURVE.Equals(p.Tag));
            Assert.True(curve.Visible && !Visible(item, SwmmLink.PROPERTY_TAGS.XSECTION_GEOM1));
            // The curve row offers only curves of type Shape-Irregular, so SH1 is left out.
            Assert.Equal(new object[] { "IRR1" }, curve.Choices.ToArray());

            link.CDdata.Material = "PVC";
            Manage(item, SwmmLink.PROPERTY_TAGS.MATERIAL, link, false);
            // The roughness comes from the material table passed by Manage.
            Assert.Equal(0.011, ((Conduit)link.LINK).Manning);
        }

        [Fact]
        public void SewerRules_OutletCoefficientsAndGageFrequencyMustParse()
        {
            var item = new CustomPropertyCollection();
            var outlet = new SwmmLink { LINK = new Outlet { Length = 1, Acoef = "0.5", Bexponent = "x" }, CDdata = new LinkCDData() };
            // An ACOEF edit is refused even though Acoef "0.5" parses, while Bexponent is "x".
            Assert.Equal(0, Manage(item, SwmmLink.PROPERTY_TAGS.ACOEF, outlet, false));
            ((Outlet)outlet.LINK).Bexponent = "1.5";
            Assert.Equal(1, Manage(item, SwmmLink.PROPERTY_TAGS.BEXPONENT, outlet, false));

            var gage = new SwmmRaingage { GAGE = new GageData { Freq = "0:05" } };
            // A gage frequency in hours:minutes form is accepted, and free text is refused.
            Assert.Equal(1, SewerPropertyManager.ManageGage(item, SwmmRaingage.PROPERTY_TAGS.FREQUENCY, gage));
            gage.GAGE.Freq = "ogni 5";
            Assert.Equal(0, SewerPropertyManager.ManageGage(item, SwmmRaingage.PROPERTY_TAGS.FREQUENCY, gage));
        }
    }
}
