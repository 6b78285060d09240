/*
 * Hosts the drainage-network palette panel inside AutoCAD: five context buttons switch the lower
 * panel between an add control, a property grid for editing the picked sewer element, a management
 * control, a calculation control and a SWMM area with a toolbar and chart host. The network chosen
 * in cb_reti scopes everything: its name is sent to CadManager, checked against the picked
 * object's layer and used to read time series, curves, rain gages and outlets into caches that
 * fill only when empty. The host calls ManageSelect and ManageReset as elements are picked; in
 * edit mode pGrid.Tag holds the element being edited and currentId its drawing id, and each grid
 * edit is written back through CadManager. The SWMM part has the native module write an INP beside
 * the named drawing, runs it through SwmmManager and imports the report, and swmm.InpFile decides
 * which toolbar items appear. Drawing switches reload the networks and SWMM state, and Close
 * detaches the panel from its parent set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using System.Globalization;
using System.Xml.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Quatania.CADInterfaceMgd;
using PropertyGridEx;
using PaletteHyd;
using SwmmEngine;
using Quatania.ProjectManager;
using CustomPropertyDescriptor = PropertyGridEx.CustomProperty.CustomPropertyDescriptor;
using System.Diagnostics;
using Quatania.PaletteHyd.Properties;
using System.Drawing.Drawing2D;

namespace Quatania.PaletteHyd
{
    public partial class CDPaletteSewer : UserControl, Quatania.CDPalette.ICDPaletteSet
    {
        #region MARSHAL

        //scrive file di input
        [DllImport("cdsewer.arx", CharSet = CharSet.Unicode)]
        public static extern void unmanagedWriteINP([MarshalAs(UnmanagedType.LPWStr)] string file, [MarshalAs(UnmanagedType.LPWStr)] string nomerete);

        //importa file report
        [DllImport("cdsewer.arx", CharSet = CharSet.Unicode)]
        public static extern void unmanagedImportRPT([MarshalAs(UnmanagedType.LPWStr)] string file);

        //aggiorna i parametri dinamici delle condotte
        [DllImport("cdsewer.arx", CharSet = CharSet.Unicode)]
        public static extern int unmanagedUpdateDynamic([MarshalAs(UnmanagedType.LPWStr)] string handle, int tipoEvento, [MarshalAs(UnmanagedType.LPWStr)] string cmdStr);

        #endregion

        /// <summary>
        /// Drawing the panel works on; replaced on each DwgBecameCurrent and handed to the three
        /// sub-controls through SetDwg. SendCommandLine and the file paths in Run_Click and
        /// InitSWMM are derived from it.
        /// </summary>
        private Document dwg;
        /// <summary>
        /// Parent palette set, assigned through PaletteSet, whose drawing events this panel
        /// subscribes to until Close.
        /// </summary>
        private Quatania.CDPalette.CDPaletteSet _parent;
        private TranslationManager diz;
        /// <summary>
        /// Created by InitSWMM when null and otherwise reset there; LinkSwmmProject_Click replaces
        /// it with a new instance. Its UC_swmm is hosted in gbGraph and its InpFile drives
        /// SetSwmmForm.
        /// </summary>
        private SwmmManager swmm;
        /// <summary>
        /// Last item that SetSwmmForm adds to the profile dropdown; Profile_Click compares the
        /// sender with it to tell the interactive pick from a named profile.
        /// </summary>
        private ToolStripItem tsmi_SelCDProfile;
        private System.Globalization.CultureInfo cu = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// One tooltip object shared by the context buttons and l_proj; SetSwmmForm updates the
        /// l_proj text on it.
        /// </summary>
        private ToolTip tt = new ToolTip();
        /// <summary>
        /// Chooses what the lower panel shows; each value belongs to one of the five context
        /// buttons.
        /// </summary>
        private enum CONTEXT
        {
            ADD,
            EDIT,
            MANAGE,
            CALC,
            SWMM
        };
        /// <summary>
        /// Networks from CadManager.GetRetiSewer, in the same order as the cb_reti items, so
        /// cb_reti.SelectedIndex indexes this list directly.
        /// </summary>
        private List<ReteSettings> reti = new List<ReteSettings>();
        /// <summary>
        /// Unit labels passed to every property collection and plot call.
        /// </summary>
        private UdmStrings udmLPS = new UdmStrings("[m]", "[l/s]", "[m³]", "[m²]", "[ha]", "[mm]", "[m/s]", "[mm/h]");
        /// <summary>
        /// Material table whose keys are offered in node and link grids; also passed to ManageLink.
        /// Empty means not yet read.
        /// </summary>
        private Dictionary<string, double> materials = new Dictionary<string, double>();
        /// <summary>
        /// Time series of the selected network; an empty list means not read yet, and
        /// SetPropertyGrid then reads it.
        /// </summary>
        private List<TimeSerie> timeSeries = new List<TimeSerie>();
        private List<Curve> curves = new List<Curve>();
        /// <summary>
        /// Filled through the ref argument of ReadCurves together with curves, and searched by
        /// TabularGraph_Click for key 2.
        /// </summary>
        private List<CurveTransects> transects = new List<CurveTransects>();
        /// <summary>
        /// Sections by category name; used to find a link's category from its section name and to
        /// list names per category.
        /// </summary>
        private Dictionary<string, List<SewerSection>> sezioni = new Dictionary<string, List<SewerSection>>();
        private List<string> rgages = new List<string>();
        private List<string> subc_outlets = new List<string>();

        /// <summary>
        /// True once a run succeeds or an .out file is found; it gates merging results into the
        /// grid, chart plotting in SWMM context and the status report.
        /// </summary>
        private bool simulationStatus = false;
        private UC_AddSewer uc_Add;
        private UC_ManagerSewer uc_Manager;
        private UC_CalcSewer uc_Calc;
        private CONTEXT currentContext;
        /// <summary>
        /// Filled by GetSubcOutlets together with subc_outlets and handed to SetSewerSubcData on
        /// each subcatchment edit.
        /// </summary>
        private List<SwmmNode> tempNodes;
        private List<SwmmSubc> tempSubc;
        /// <summary>
        /// Key picks what TabularGraph_Click plots, 0 a time series, 1 a curve, 2 a transect; Value
        /// is the id read from the selected grid property.
        /// </summary>
        private KeyValuePair<int, string> currentElToPlot;
        /// <summary>
        /// Drawing id of the element in the grid, used by every write-back; ManageReset sets it to
        /// null.
        /// </summary>
        private IEntityIDMgd currentId;
        /// <summary>
        /// Set by Close so a later DwgBecameCurrent is ignored.
        /// </summary>
        private bool paletteRemoved = false;
        /// <summary>
        /// Geometry-check flag of the selected network, passed to ManageLink on link edits.
        /// </summary>
        private bool isGeomCheck = false;

        /// <summary>
        /// Order matters: controls are built and translated, the sub-controls created, then
        /// LoadReti and InitSWMM fill the networks and SWMM state before SetContext shows the ADD
        /// panel. Handlers are attached only afterwards, so the selection LoadReti makes here does
        /// not run Cb_reti_selection_changed.
        /// </summary>
        public CDPaletteSewer ( TranslationManager _diz, Document _dwg )
        {
            InitializeComponent();

            diz = _diz;
            dwg = _dwg;

            //property grid tooltip timer
            tt.InitialDelay = 250;
            tt.IsBalloon = false; //aspetto finestra

            //traduzione lingue
            TranslateForm.Translate(Controls, diz);
            TranslateForm.Translate(toolStripUp, diz);
            TranslateForm.Translate(toolStripSwmm, diz);
            TranslateForm.Translate(pGrid.ToolStrip, diz);
            gbGraph.Text = diz.TrMsg(gbGraph.Text);

            // uc_Add receives the cache list objects held by the fields at this moment.
            uc_Add = new UC_AddSewer(diz, dwg, curves, transects, timeSeries, rgages, subc_outlets);
            uc_Add.Dock = DockStyle.Top;

            uc_Calc = new UC_CalcSewer(diz, dwg);
            uc_Calc.Dock = DockStyle.Top;
            
            uc_Manager = new UC_ManagerSewer(diz, dwg);
            uc_Manager.Dock = DockStyle.Top;

            SetTooltips();

            b_Add.FlatStyle = FlatStyle.Flat;
            b_Edit.FlatStyle = FlatStyle.Flat;
            b_Manage.FlatStyle = FlatStyle.Flat;
            b_Calc.FlatStyle = FlatStyle.Flat;
            b_Swmm.FlatStyle = FlatStyle.Flat;

            // Grid and SWMM area start hidden and SetContext shows one of them. Items 4 and 5 of
            // the grid toolstrip are hidden; PGrid_SelectedGridItemChanged shows item 5 again when
            // a plottable property is selected.
            pGrid.Visible = false;
            pGrid.ToolStrip.Items[4].Visible = false;
            pGrid.ToolStrip.Items[5].Visible = false;
            sc_swmm.Visible = false;

            LoadReti();
            InitSWMM();

            // Theme colours from CDPaletteCommand override the ones set in InitializeComponent.
            sc1.BackColor = CDPaletteCommand.BgColor;
            sc1.Panel1.BackColor = CDPaletteCommand.BgColor;
            sc1.Panel2.BackColor = CDPaletteCommand.BgColor;

            pGrid.BackColor = CDPaletteCommand.BgColor;
            pGrid.ViewBackColor = CDPaletteCommand.BgColor;
            pGrid.ViewForeColor = CDPaletteCommand.FgColor;
            pGrid.LineColor = CDPaletteCommand.BgColor2;
            pGrid.CategorySplitterColor = CDPaletteCommand.BgColor2;
            pGrid.CategoryForeColor = CDPaletteCommand.FgColor;
            pGrid.HelpBackColor = CDPaletteCommand.BgColor; //area inferiore grid
            pGrid.HelpForeColor = CDPaletteCommand.FgColor; //area inferiore grid

            tlp.BackColor = CDPaletteCommand.BgColor;
            b_Add.ForeColor = CDPaletteCommand.FgColor;
            b_Calc.ForeColor = CDPaletteCommand.FgColor;
            b_Edit.ForeColor = CDPaletteCommand.FgColor;
            b_Manage.ForeColor = CDPaletteCommand.FgColor;
            b_Swmm.ForeColor = CDPaletteCommand.FgColor;

            b_Add.BackColor = CDPaletteCommand.BgColor;
            b_Calc.BackColor = CDPaletteCommand.BgColor;
            b_Edit.BackColor = CDPaletteCommand.BgColor;
            b_Manage.BackColor = CDPaletteCommand.BgColor;
            b_Swmm.BackColor = CDPaletteCommand.BgColor;
            // l_tab keeps a fixed LightBlue instead of the theme background.
            l_tab.BackColor = Color.LightBlue;

            l_proj.BackColor = CDPaletteCommand.BgColor2;
            l_proj.ForeColor = CDPaletteCommand.FgColor;
            sc_swmm.BackColor = CDPaletteCommand.BgColor;
            sc_swmm.ForeColor = CDPaletteCommand.FgColor;
            toolStripSwmm.BackColor = CDPaletteCommand.BgButtonColor;
            gbGraph.ForeColor = CDPaletteCommand.FgColor;

            // SetContext returns early when the program is not initialised, and then no panel is
            // shown.
            SetContext(CONTEXT.ADD);

            b_Add.Click += ContextButton_Click;
            b_Edit.Click += ContextButton_Click;
            b_Manage.Click += ContextButton_Click;
            b_Calc.Click += ContextButton_Click;
            b_Swmm.Click += ContextButton_Click;

            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Element_Paint);

            cb_reti.SelectedIndexChanged += Cb_reti_selection_changed;

            tsb_settings.Click += LaunchCommand_Click;
            tsb_close.Click += Close_Click;
            tsb_cdmodsew.Click += LaunchCommand_Click;
            tsb_cddivcond.Click += LaunchCommand_Click;
            tsb_TabularGraph.Click += new EventHandler(TabularGraph_Click);
            
            tsmi_linkSWMM.Click += LinkSwmmProject_Click;
            tsmi_unlinkSWMM.Click += UnlinkSwmmProject_Click;
            tsmi_run.Click += Run_Click;
            tsb_plot.Click += PlotSettings_Click;
            tsb_status_report.Click += swmm_report_click;

            pGrid.PropertyValueChanged += pGrid_PropertyValue_Changed;
            pGrid.SelectedGridItemChanged += PGrid_SelectedGridItemChanged;
        }

        /// <summary>
        /// Plots the element last chosen in the grid: currentElToPlot.Key chooses the list
        /// searched, and the item whose Id equals Value is wrapped in the Swmm type the plotter
        /// takes. Nothing happens without a match, e.g. Key 1 with Value "C1" and no curve "C1" in
        /// curves.
        /// </summary>
        private void TabularGraph_Click(object sender, EventArgs e)
        {
            int elToPlot = currentElToPlot.Key;
            if (elToPlot == 0)//timeseries
            {
                TimeSerie ts = timeSeries.FirstOrDefault(t => t.Id == currentElToPlot.Value);
                if (ts != null)
                {
                    var timeserie = new SwmmTimeSerie(ts);
                    swmm.CDPlotTimeSerie(timeserie, udmLPS, false);
                }
            }
            else if (elToPlot == 1)//curve
            {
                Curve c = curves.FirstOrDefault(t => t.Id == currentElToPlot.Value);
                if (c != null)
                {
                    var curve = new SwmmCurve(c);
                    swmm.CDPlotCurve(curve, udmLPS, false);
                }
            }
            else if (elToPlot == 2)//CurveTransects
            {
                CurveTransects c = transects.FirstOrDefault(t => t.Id == currentElToPlot.Value);
                if (c != null)
                {
                    var transect = new SwmmTransect(c);
                    swmm.CDPlotTransect(transect, udmLPS, false);
                }
            }
        }

        /// <summary>
        /// Shows item 5 of the grid toolstrip only when the new selection carries a tag that names
        /// a time series, curve or transect, and records in currentElToPlot which list to search
        /// and the property value as id. Every other selection, including properties without a
        /// CustomPropertyDescriptor or without a tag, falls through to hiding it.
        /// </summary>
        private void PGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            var pd = e.NewSelection.PropertyDescriptor;
            if (pd is CustomPropertyDescriptor)
            {
                CustomProperty cp = ((CustomPropertyDescriptor)pd).CustomProperty;
                if (cp.Tag != null)
                {
                    if (cp.Tag is SwmmLink.PROPERTY_TAGS)
                    {
                        SwmmLink.PROPERTY_TAGS tag = (SwmmLink.PROPERTY_TAGS)cp.Tag;

                        if (tag == SwmmLink.PROPERTY_TAGS.TS_LATINFLOW)
                        {
                            // Each branch casts the property value to string; key 0 searches time
                            // series, 1 curves and 2 transects in TabularGraph_Click.
                            currentElToPlot = new KeyValuePair<int, string>(2, (string)cp.Value);
                            pGrid.ToolStrip.Items[5].Visible = true;
                            return;
                        }
                        else if(tag == SwmmLink.PROPERTY_TAGS.CS_XNONCON_COEFF)
                        {
                            currentElToPlot = new KeyValuePair<int, string>(1, (string)cp.Value);
                            pGrid.ToolStrip.Items[5].Visible = true;
                            return;
                        }
                        else if (tag == SwmmLink.PROPERTY_TAGS.CS_ENTRY_LOSS)
                        {
                            currentElToPlot = new KeyValuePair<int, string>(1, (string)cp.Value);
                            pGrid.ToolStrip.Items[5].Visible = true;
                            return;
                        }
                        else if(tag == SwmmLink.PROPERTY_TAGS.CS_EXIT_LOSS)
                        {
                            currentElToPlot = new KeyValuePair<int, string>(1, (string)cp.Value);
                            pGrid.ToolStrip.Items[5].Visible = true;
                            return;
                        }
                    }
                    else if (cp.Tag is SwmmNode.PROPERTY_TAGS)
                    {
                        // For node properties TS_INFLOWS and TS_CONCEN use key 0, TS_BASELINE and
                        // TS_TREATMENT key 1.
                        SwmmNode.PROPERTY_TAGS tag = (SwmmNode.PROPERTY_TAGS)cp.Tag;

                        if (tag == SwmmNode.PROPERTY_TAGS.TS_BASELINE)
                        {
                            currentElToPlot = new KeyValuePair<int, string>(1, (string)cp.Value);
                            pGrid.ToolStrip.Items[5].Visible = true;
                            return;
                        }
                        else if(tag == SwmmNode.PROPERTY_TAGS.TS_INFLOWS)
                        {
                            currentElToPlot = new KeyValuePair<int, string>(0, (string)cp.Value);
                            pGrid.ToolStrip.Items[5].Visible = true;
                            return;
                        }
                        else if (tag == SwmmNode.PROPERTY_TAGS.TS_TREATMENT)
                        {
                            currentElToPlot = new KeyValuePair<int, string>(1, (string)cp.Value);
                            pGrid.ToolStrip.Items[5].Visible = true;
                            return;
                        }
                        else if (tag == SwmmNode.PROPERTY_TAGS.TS_CONCEN)
                        {
                            currentElToPlot = new KeyValuePair<int, string>(0, (string)cp.Value);
                            pGrid.ToolStrip.Items[5].Visible = true;
                            return;
                        }
                    }
                    else if (cp.Tag is SwmmRaingage.PROPERTY_TAGS)
                    {
                        SwmmRaingage.PROPERTY_TAGS tag = (SwmmRaingage.PROPERTY_TAGS)cp.Tag;

                        if (tag == SwmmRaingage.PROPERTY_TAGS.TIMESERIES)
                        {
                            currentElToPlot = new KeyValuePair<int, string>(0, (string)cp.Value);
                            pGrid.ToolStrip.Items[5].Visible = true;
                            return;
                        }
                    }
                }
            }
            // Reached only when no known tag matched, so the plot item is hidden.
            pGrid.ToolStrip.Items[5].Visible = false;
        }

        #region ICDPaletteSet
        /// <summary>
        /// Translated title; Close passes it to RemovePalette, so it names this panel inside the
        /// parent set.
        /// </summary>
        public string PaletteName
        {
            get
            {
                string res = diz.TrMsg("RETI di DRENAGGIO");

                return (res);
            }
        }

        /// <summary>
        /// Assigning the parent subscribes to its drawing events; Close unsubscribes them.
        /// </summary>
        public CDPalette.CDPaletteSet PaletteSet
        {
            set
            {
                _parent = value;

                _parent.DwgBecameCurrent += _parent_DwgBecameCurrent;
                _parent.DwgDestroyed += _parent_DwgDestroyed;
            }
            get { return (_parent); }
        }

        /// <summary>
        /// Closes the panel when the parent, while visible, reports a change to the Hide state.
        /// </summary>
        private void _parent_StateChanged(object sender, PaletteSetStateEventArgs e)
        {
            if (_parent != null && _parent.Visible)
            {
                if (e.NewState == StateEventIndex.Hide)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Retargets the panel to the drawing that became current: the sub-controls get the new
        /// Document, then networks and SWMM state are reloaded, with InitSWMM(false) updating the
        /// project instead of restarting it. Ignored after Close and when the event has no document
        /// or database.
        /// </summary>
        private void _parent_DwgBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {
            if (paletteRemoved) return;

            dwg = e.Document;

            if (dwg == null || dwg.Database == null) return;

            if (uc_Add != null)
            {
                uc_Add.SetDwg(dwg);
            }
            if (uc_Calc != null)
            {
                uc_Calc.SetDwg(dwg);
            }
            if (uc_Manager != null)
            {
                uc_Manager.SetDwg(dwg);
            }

            if (_parent != null)
            {
                // Makes the parent visible again after _parent_DwgDestroyed may have hidden it.
                _parent.Visible = true;

                //toolstrips reti
                LoadReti();

                //swmm
                InitSWMM(false);
            }

        }

        /// <summary>
        /// Hides the parent only when no document is active after a drawing closes.
        /// </summary>
        private void _parent_DwgDestroyed(object sender, DocumentDestroyedEventArgs e)
        {
            if (_parent != null)
            {
                if (_parent.GetDwgManager().MdiActiveDocument == null)
                {
                    _parent.Visible = false;
                }
            }
        }

        /// <summary>
        /// Resets the selected network's settings, then detaches the drawing events before removing
        /// the panel, so no later drawing switch reaches it; paletteRemoved also makes
        /// _parent_DwgBecameCurrent return at once.
        /// </summary>
        public void Close()
        {
            //resetta le predefinite. necessario in quanto non viene scatenato l'evento "selectionChanged di cb_predef"

            CadManager.SetImpostazione(cb_reti.Text, CadManager.IMPOSTAZIONE.RESET_DYN_CHECK_GEOM);

            if (_parent != null)
            {
                _parent.DwgBecameCurrent -= _parent_DwgBecameCurrent;
                _parent.DwgDestroyed -= _parent_DwgDestroyed;
                _parent.RemovePalette(this.PaletteName);
                paletteRemoved = true;
            }
        }
        #endregion

        /// <summary>
        /// Maps the clicked button to its context; all five buttons share this handler.
        /// </summary>
        private void ContextButton_Click(object sender, EventArgs e)
        {
            if (sender == b_Add) SetContext(CONTEXT.ADD);
            else if (sender == b_Edit) SetContext(CONTEXT.EDIT);
            else if (sender == b_Manage) SetContext(CONTEXT.MANAGE);
            else if (sender == b_Calc) SetContext(CONTEXT.CALC);
            else if (sender == b_Swmm) SetContext(CONTEXT.SWMM);
        }

        /// <summary>
        /// Every switch first resets the network's dynamic geometry-check setting and clears panels
        /// and highlights, then highlights one button and shows its panel. Only EDIT sets
        /// DYN_NO_CHECK_GEOM, so leaving edit mode restores the reset state. Does nothing when the
        /// program is not initialised.
        /// </summary>
        private void SetContext(CONTEXT context)
        {
            if (!IsInit()) return;

            CadManager.SetImpostazione(cb_reti.Text, CadManager.IMPOSTAZIONE.RESET_DYN_CHECK_GEOM);

            ResetContextButtons();

            switch (context)
            {
                case CONTEXT.ADD:
                    currentContext = CONTEXT.ADD;
                    b_Add.BackColor = Color.LightBlue;
                    b_Add.FlatAppearance.BorderSize = 2;
                    // Added here and removed again by ResetContextButtons before the next switch,
                    // so Panel2 holds at most one of the three sub-controls.
                    sc1.Panel2.Controls.Add(uc_Add);
                    l_tab.Text = diz.TrMsg("AGGIUNGI");
                    break;
                case CONTEXT.EDIT:
                    currentContext = CONTEXT.EDIT;
                    b_Edit.BackColor = Color.LightBlue;
                    b_Edit.FlatAppearance.BorderSize = 2;
                    // The grid and the SWMM area stay in Panel2 and are only shown or hidden.
                    pGrid.Dock = DockStyle.Fill;
                    pGrid.Visible = true;
                    l_tab.Text = diz.TrMsg("EDITA");
                    CadManager.SetImpostazione(cb_reti.Text, CadManager.IMPOSTAZIONE.DYN_NO_CHECK_GEOM);
                    break;
                case CONTEXT.MANAGE:
                    currentContext = CONTEXT.MANAGE;
                    b_Manage.BackColor = Color.LightBlue;
                    b_Manage.FlatAppearance.BorderSize = 2;
                    sc1.Panel2.Controls.Add(uc_Manager);
                    l_tab.Text = diz.TrMsg("GESTIONE");
                    break;
                case CONTEXT.CALC:
                    currentContext = CONTEXT.CALC;
                    b_Calc.BackColor = Color.LightBlue;
                    b_Calc.FlatAppearance.BorderSize = 2;
                    sc1.Panel2.Controls.Add(uc_Calc);
                    l_tab.Text = diz.TrMsg("CALCOLO");
                    break;
                case CONTEXT.SWMM:
                    currentContext = CONTEXT.SWMM;
                    b_Swmm.BackColor = Color.LightBlue;
                    b_Swmm.FlatAppearance.BorderSize = 2;
                    sc_swmm.Dock = DockStyle.Fill;
                    sc_swmm.Visible = true;
                    l_tab.Text = diz.TrMsg("MODELLO SWMM");
                    break;
                default:
                    SetContext(CONTEXT.ADD);
                    break;
            }
        }

        /// <summary>
        /// Returns all five buttons to the theme background with border 1, removes whichever
        /// sub-control is in Panel2 and hides grid and SWMM area; l_tab is emptied until SetContext
        /// sets its text.
        /// </summary>
        private void ResetContextButtons()
        {
            b_Add.BackColor = CDPaletteCommand.BgColor;
            b_Add.FlatAppearance.BorderSize = 1;
            b_Edit.BackColor = CDPaletteCommand.BgColor;
            b_Edit.FlatAppearance.BorderSize = 1;
            b_Manage.BackColor = CDPaletteCommand.BgColor;
            b_Manage.FlatAppearance.BorderSize = 1;
            b_Calc.BackColor = CDPaletteCommand.BgColor;
            b_Calc.FlatAppearance.BorderSize = 1;
            b_Swmm.BackColor = CDPaletteCommand.BgColor;
            b_Swmm.FlatAppearance.BorderSize = 1;

            if (sc1.Panel2.Controls.Contains(uc_Add)) sc1.Panel2.Controls.Remove(uc_Add);
            if (sc1.Panel2.Controls.Contains(uc_Calc)) sc1.Panel2.Controls.Remove(uc_Calc);
            if (sc1.Panel2.Controls.Contains(uc_Manager)) sc1.Panel2.Controls.Remove(uc_Manager);
            pGrid.Visible = false;
            sc_swmm.Visible = false;
            l_tab.Visible = true;
            l_tab.Text = "";
        }

        /// <summary>
        /// Opens the status report only after a successful run or when an .out file was found.
        /// </summary>
        private void swmm_report_click(object sender, EventArgs e)
        {
            if (simulationStatus)
                swmm.CDSwmmReport();
        }

        #region EVENTI
        /// <summary>
        /// Attached to this control's Paint, so the sender is the UserControl and its background is
        /// set to the fixed dark colour on each paint. The ToolStripItem branch draws a one-pixel
        /// black border inside the item, e.g. a 23×38 item gets the rectangle from (0,0) sized
        /// 22×37.
        /// </summary>
        private void Element_Paint(object sender, PaintEventArgs e)
        {
            if (sender is UserControl)
                (sender as UserControl).BackColor = Color.FromArgb(59, 68, 83);
            else if (sender is ToolStripItem)
            {
                ToolStripItem tsi = sender as ToolStripItem;
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, tsi.Width - 1, tsi.Height - 1), Color.Black, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// Makes the chosen network the default in CadManager and takes its geometry-check flag.
        /// </summary>
        private void Cb_reti_selection_changed(object sender, EventArgs e)
        {
            int index = cb_reti.SelectedIndex;
            CadManager.SetImpostazione(reti[index].NomeRete, CadManager.IMPOSTAZIONE.PREDEF);
            isGeomCheck = reti[index].IsGeomCheck;
            // Time series, curves, rain gages and outlets are read per network: SetPropertyGrid
            // rereads them for the new one.
            timeSeries.Clear();
            curves.Clear();
            rgages.Clear();
            subc_outlets.Clear();
        }

        /// <summary>
        /// Moves the pointer right by the panel's width, then queues the command in the drawing;
        /// the trailing newline enters it. After queuing the settings command, the material, rain
        /// gage and outlet caches and the temporary node and subcatchment lists are emptied so
        /// SetPropertyGrid rereads them.
        /// </summary>
        private void LaunchCommand_Click(object sender, EventArgs e)
        {
            if (!IsInit()) return;

            Cursor.Position = new Point(Cursor.Position.X + this.Width, Cursor.Position.Y);
            if (sender == tsb_settings)
            {
                //resetto
                CadManager.SetImpostazione(cb_reti.Text, CadManager.IMPOSTAZIONE.RESET_DYN_CHECK_GEOM);
                SendCommandLine("cdsetsew\n");
                materials?.Clear();
                rgages?.Clear();
                subc_outlets?.Clear();
                tempNodes?.Clear();
                tempSubc?.Clear();
            }
            else if (sender == tsb_cdmodsew)
            {
                SendCommandLine("cdmodsew\n");
            }
            else if (sender == tsb_cddivcond)
            {
                SendCommandLine("cddivcond\n");
            }
        }

        private void Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Tooltip texts are translated through diz like the rest of the panel.
        /// </summary>
        private void SetTooltips()
        {
            tt.SetToolTip(b_Add, diz.TrMsg("Aggiungi elementi"));
            tt.SetToolTip(b_Edit, diz.TrMsg("Edita"));
            tt.SetToolTip(b_Manage, diz.TrMsg("Gestione rete"));
            tt.SetToolTip(b_Calc, diz.TrMsg("Calcolo"));
            tt.SetToolTip(b_Swmm, diz.TrMsg("Modello SWMM"));
        }

        /// <summary>
        /// A named item plots the profile of that name with no element list; the last item asks
        /// CadManager for a profile picked in the drawing and plots it, with its element list, only
        /// when that call returns nonzero, then rebuilds the SWMM toolbar.
        /// </summary>
        private void Profile_Click(object sender, EventArgs e)
        {
            string ptst;
            if (sender != tsmi_SelCDProfile)
            {
                ptst = (sender as ToolStripMenuItem).Text;
                swmm.CDPlotProfile(ptst, null);
            }
            else
            {
                List<string> l = new List<string>();
                if (CadManager.GetCdSewerProfile(out ptst, ref l, diz) != 0)
                {
                    swmm.CDPlotProfile(ptst, l);
                    SetSwmmForm();
                }
            }
        }

        /// <summary>
        /// Runs SWMM for the selected network: the native module writes a temporary INP from the
        /// drawing, which is merged into or copied as the drawing's INP, then the simulation runs
        /// for the network's period and the report is imported. Requires an initialised program, a
        /// named drawing and a selected network.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            if (!IsInit()) return;

            if (!dwg.IsNamedDrawing)
            {
                MessageBox.Show(diz.TrMsg("Salvare con un nome il file DWG!"), "CIVIL Design");
                return;
            }
            if (cb_reti.SelectedIndex < 0)
            {
                MessageBox.Show(diz.TrMsg("Selezionare una rete!"), "CIVIL Design");
                return;
            }

            // A linked INP whose path, minus its last three characters, differs from the drawing's
            // is copied beside the drawing, e.g. linked "a\x.inp" and drawing "b\rete.dwg" give
            // "b\rete.inp"; the comparison ignores case.
            if (swmm.InpFile != "")
            {
                if (dwg.Name.Substring(0, dwg.Name.Length - 3)
                    .ToLower() != swmm.InpFile.Substring(0, swmm.InpFile.Length - 3).ToLower())
                {
                    string towrite = dwg.Name.Substring(0, dwg.Name.Length - 3) + "inp";
                    File.Copy(swmm.InpFile, towrite, true);
                }
            }

            // Clears the grid or chart before the files change.
            ManageReset();

            string nomerete = reti[cb_reti.SelectedIndex].NomeRete;

            //nomi files temp
            string fileDwg = dwg.Name;
            // For "rete.dwg": Length-4 drops ".dwg" giving "rete_CD.inp", and Length-3 keeps
            // "rete." giving "rete.inp", "rete.rpt" and "rete.out".
            string fileCdTemp = fileDwg.Substring(0, fileDwg.Length - 4) + "_CD.inp";
            string fileInp = fileDwg.Substring(0, fileDwg.Length - 3) + "inp";
            string fileRpt = fileDwg.Substring(0, fileDwg.Length - 3) + "rpt";
            string fileOut = fileDwg.Substring(0, fileDwg.Length - 3) + "out";

            //cancello i files precedenti
            if (File.Exists(fileRpt)) File.Delete(fileRpt);
            // With old report and output removed, the later File.Exists(fileRpt) check only finds
            // a report from this run.
            if (File.Exists(fileOut)) File.Delete(fileOut);

            //scrivo il file tmp
            unmanagedWriteINP(fileCdTemp, nomerete);

            // The native writer returns nothing, so the temporary file's existence is the success
            // test.
            if (File.Exists(fileCdTemp))
            {
                //scrivo il file inp di calcolo
                if (File.Exists(fileInp))
                {
                    // An existing INP is updated from the temporary one, not replaced.
                    swmm.CDUpdateINPFields(fileInp, fileCdTemp);
                }
                else
                {
                    File.Copy(fileCdTemp, fileInp, true);
                }

                //cancello file tmp
                File.Delete(fileCdTemp);

                //se il file di calcolo esiste
                if (File.Exists(fileInp))
                {
                    //leggo periodo simulazione
                    double endsim = CadManager.GetSimulationPeriods(nomerete);

                    // With a period of 0 or less nothing runs and no message is shown.
                    if (endsim > 0)
                    {
                        //lancia simulazione
                        if (swmm.CDRunSwmm(fileInp, endsim) != 0)
                        {
                            // A nonzero return from CDRunSwmm counts as success: the report is
                            // imported, the toolbar rebuilt and the green flag set.
                            unmanagedImportRPT(fileRpt);
                            SetSwmmForm();
                            simulationStatus = true;
                            tsl_status.Image = Resources.green_flag;
                        }
                        else
                        {
                            MessageBox.Show(diz.TrMsg("Simulazione non riuscita!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            simulationStatus = false;
                            tsl_status.Image = Resources.red_flag;

                            // On failure the report, if one was written, opens in Notepad; a
                            // launch error only shows a message.
                            if (File.Exists(fileRpt))
                            {
                                try
                                {
                                    System.Diagnostics.Process.Start(new ProcessStartInfo()
                                    {
                                        FileName = "notepad.exe",
                                        Arguments = "\"" + fileRpt + "\""
                                    });
                                }
                                catch
                                {
                                    MessageBox.Show(diz.TrMsg("Impossibile apripre il file di report!"), "CIVIL Design");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached when neither the update nor the copy left an INP beside the drawing.
                    MessageBox.Show(diz.TrMsg("Impossibile creare il file INP!"), "CIVIL Design");
                    tsl_status.Image = Resources.red_flag;
                }
            }
            else
            {
                MessageBox.Show(diz.TrMsg("Impossibile scrivere il file INP!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Replaces swmm with a new manager started from the chosen INP. The report of the same
        /// name with .rpt is imported only when the start returned nonzero; otherwise the import
        /// gets an empty path, and a 0 result clears InpFile, which SetSwmmForm shows as no linked
        /// project. The new manager's chart control replaces whatever gbGraph held.
        /// </summary>
        private void LinkSwmmProject_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
            open.RestoreDirectory = true;
            open.Filter = "Swmm Project(*.inp)|*.inp";
            open.Title = diz.TrMsg("Selezionare il progetto SWMM");

            if (open.ShowDialog() == DialogResult.OK)
            {
                ManageReset();
                swmm = new SwmmManager();

                int res = swmm.StartFromCD(open.FileName);

                string rpt = open.FileName.Substring(0, open.FileName.Length - 3) + "rpt";
                if (File.Exists(rpt) && res != 0)
                {
                    unmanagedImportRPT(rpt);
                }
                else unmanagedImportRPT("");
                // Same rule as in InitSWMM: 0 means no project.
                if (res == 0) swmm.InpFile = "";

                if (!gbGraph.Controls.Contains(swmm.UC_swmm))
                {
                    gbGraph.Controls.Clear();
                    gbGraph.Controls.Add(swmm.UC_swmm);
                    swmm.UC_swmm.Dock = DockStyle.Fill;
                    swmm.UC_swmm.SetTooltipTextColor(Color.Black);
                }

                SetSwmmForm();
            }
        }

        /// <summary>
        /// Resets the manager with the same flags InitSWMM uses, imports an empty report path and
        /// rebuilds the toolbar from the manager's state.
        /// </summary>
        private void UnlinkSwmmProject_Click(object sender, EventArgs e)
        {
            ManageReset();
            swmm.Reset(true, false, false);
            unmanagedImportRPT("");
            SetSwmmForm();
        }

        /// <summary>
        /// Opens the plot settings at the right edge of tsb_plot in screen coordinates, e.g. a
        /// button at X 200 and 23 wide gives X 223 inside toolStripSwmm before PointToScreen.
        /// </summary>
        private void PlotSettings_Click(object sender, EventArgs e)
        {
            var toolstripbtnloc = tsb_plot.Bounds.Location;
            toolstripbtnloc.X = toolstripbtnloc.X + tsb_plot.Width;
            swmm.CDPlotSettings(toolStripSwmm.PointToScreen(toolstripbtnloc));
        }

        /// <summary>
        /// Writes one grid edit back to the drawing, dispatching on the element type held in
        /// pGrid.Tag, and puts e.OldValue back when the write or check refuses it. Edits with no
        /// element in the grid or without a CustomPropertyDescriptor are ignored.
        /// </summary>
        private void pGrid_PropertyValue_Changed(object sender, PropertyValueChangedEventArgs e)
        {
            if (pGrid.Tag == null) return;

            var pd = e.ChangedItem.PropertyDescriptor;
            if (!(pd is CustomPropertyDescriptor)) return;

            CustomProperty cp = ((CustomPropertyDescriptor)pd).CustomProperty;

            if (pGrid.Tag is SwmmNode)
            {
                // A property without a tag is passed as NONE.
                SwmmNode.PROPERTY_TAGS tag = SwmmNode.PROPERTY_TAGS.NONE;
                if (cp.Tag != null)
                {
                    tag = (SwmmNode.PROPERTY_TAGS)cp.Tag;
                }
                SwmmNode node = (SwmmNode)pGrid.Tag;

                int chk = CadManager.SetSewerNodeData(currentId, node, tag);

                // A refused node write restores the old value only for NODE_ELEV and NODE_HMAX;
                // other node properties keep the edited value.
                if (chk == 0 && (tag == SwmmNode.PROPERTY_TAGS.NODE_ELEV || tag == SwmmNode.PROPERTY_TAGS.NODE_HMAX))
                {
                    cp.Value = e.OldValue;
                }
            }
            else if (pGrid.Tag is SwmmLink)
            {
                SwmmLink.PROPERTY_TAGS tag = SwmmLink.PROPERTY_TAGS.NONE;
                if (cp.Tag != null)
                {
                    tag = (SwmmLink.PROPERTY_TAGS)cp.Tag;
                }
                SwmmLink link = (SwmmLink)pGrid.Tag;

                //propagazione modifiche passando in funzione della proprietà modificata
                int chk = SewerPropertyManager.ManageLink(pGrid.Item, tag, link, materials, timeSeries, curves, sezioni, isGeomCheck);
                // ManageLink receives the grid items and the caches; above 0 the link goes to the
                // drawing, 0 or less restores the old value, and -1 also reports the geometric
                // coherence failure.
                if (chk > 0)
                {
                    CadManager.SetSewerLinkData(currentId, link, tag);
                }
                else
                {
                    cp.Value = e.OldValue;

                    if (chk == -1)
                        MessageBox.Show(diz.TrMsg("Coerenza geometrica non rispettata!"), "CIVIL D");
                }
            }
            else if (pGrid.Tag is SwmmSubc)
            {
                // Subcatchment edits are written without a check, together with the temporary node
                // and subcatchment lists.
                CadManager.SetSewerSubcData(currentId, (SwmmSubc)pGrid.Tag, tempNodes, tempSubc);
            }
            else if (pGrid.Tag is SwmmRaingage)
            {
                SwmmRaingage.PROPERTY_TAGS tag = SwmmRaingage.PROPERTY_TAGS.NONE;
                if (cp.Tag != null)
                {
                    tag = (SwmmRaingage.PROPERTY_TAGS)cp.Tag;
                }
                SwmmRaingage rg = (SwmmRaingage)pGrid.Tag;

                //propagazione modifiche passando in funzione della proprietà modificata
                int chk = SewerPropertyManager.ManageGage(pGrid.Item, tag, rg);
                // ManageGage returning 0 restores the old value; any other result writes the gage.
                if (chk == 0)
                {
                    cp.Value = e.OldValue;
                }
                else
                {
                    CadManager.SetSewerGageData(currentId, rg);
                }
            }

            // Redraws the grid so restored or updated values appear.
            pGrid.Refresh();
        }
        #endregion

        #region METODI DI GESTIONE PALETTE (interni)

        //controlla che CIVIL D inizializzato
        private bool IsInit()
        {
            // Guards the context switch, the commands and the run.
            return (CDProjectManager.IsCDInizializzato());
        }

        //invia il comando alla command line
        private void SendCommandLine(string msg)
        {
            // Without a drawing the command is dropped.
            if (dwg == null) return;

            dwg.SendStringToExecute(msg, true, false, false); //questo esegue sempre anche a mouse premuto durante comandi
        }

        /// <summary>
        /// Rebuilds cb_reti from CadManager's network list and selects the default one; the caches
        /// are emptied for rereading.
        /// </summary>
        public void LoadReti()
        {
            //svuoto la lista
            cb_reti.Items.Clear();
            // Materials, time series, curves, sections, rain gages and subcatchment outlets belong
            // to the previous drawing or network, so they are cleared here for SetPropertyGrid to
            // reread.
            materials.Clear();
            timeSeries.Clear();
            curves.Clear();
            sezioni.Clear();
            rgages.Clear();
            subc_outlets.Clear();

            //inizializzo la lista comandi
            string predef;
            reti.Clear();
            // GetRetiSewer supplies a new list, so the Clear above only empties the list being
            // replaced.
            reti = CadManager.GetRetiSewer(out predef);

            int index;
            // A single network is selected whatever the default, e.g. networks A and B with
            // default B give index 1, only A gives 0; a default not in the list gives -1, no
            // selection, and isGeomCheck keeps its value.
            if (reti.Count == 1) index = 0;
            else index = reti.FindIndex(t => (t.NomeRete == predef));

            cb_reti.Items.AddRange(reti.Select(t => t.NomeRete).ToArray());
            cb_reti.SelectedIndex = index;
            if (index >= 0) isGeomCheck = reti[index].IsGeomCheck;
            // Repaints at once so the new items appear.
            this.Update();
        }

        //riempie la colonna e assegna l'interfaccia swmm
        public void InitSWMM(bool firstStart = true)
        {
            // firstStart picks StartFromCD at construction and UpdateFromCD on drawing switches;
            // an existing manager is reset first.
            if (swmm == null) swmm = new SwmmManager();
            else swmm.Reset(true, false, false);

            int res = 0;

            // Only a named drawing has a path to derive the INP, RPT and OUT names from, e.g.
            // "rete.dwg" gives "rete.inp".
            if (dwg.IsNamedDrawing)
            {
                string fileDwg = dwg.Name;
                string fileInp = fileDwg.Substring(0, fileDwg.Length - 3) + "inp";
                string fileRpt = fileDwg.Substring(0, fileDwg.Length - 3) + "rpt";
                string fileOut = fileDwg.Substring(0, fileDwg.Length - 3) + "out";

                //avvio progetto SWMM
                if (File.Exists(fileInp))
                {
                    // res stays 0 when the start or update fails, which clears InpFile below.
                    if (firstStart) res = swmm.StartFromCD(fileInp);
                    else res = swmm.UpdateFromCD(fileInp);

                    //avvio report
                    if (File.Exists(fileRpt) && res != 0)
                    {
                        // The report is imported only when the start or update returned nonzero;
                        // otherwise the import gets an empty path.
                        unmanagedImportRPT(fileRpt);
                    }
                    else unmanagedImportRPT("");

                    //stato simulazione
                    if (File.Exists(fileOut))
                    {
                        // An existing .out file counts as a finished simulation; SetSwmmForm
                        // replaces this with swmm.IsInpSimulated when an INP is loaded.
                        SetSimulationStatus(true);
                    }
                    else
                    {
                        SetSimulationStatus(false);
                    }
                }
                else
                {
                    // On a drawing switch with no INP, res stays 0, so InpFile is cleared below.
                    if (firstStart) res = swmm.StartFromCD("");
                    SetSimulationStatus(false);
                }
            }
            else
            {
                if (firstStart) res = swmm.StartFromCD("");
                SetSimulationStatus(false);
            }

            // A 0 result means no project; the empty InpFile is what SetSwmmForm and Run_Click
            // test.
            if (res == 0) swmm.InpFile = "";

            // The chart control is put into gbGraph only if it is not there already.
            if (!gbGraph.Controls.Contains(swmm.UC_swmm))
            {
                gbGraph.Controls.Clear();
                gbGraph.Controls.Add(swmm.UC_swmm);
                swmm.UC_swmm.Dock = DockStyle.Fill;
                swmm.UC_swmm.SetTooltipTextColor(Color.Black);
            }

            SetSwmmForm();
        }

        //setta la palette swmm
        private void SetSwmmForm()
        {
            // With a loaded INP it enables unlink, shows run, profiles, report and plot, labels
            // the project, rebuilds the profile list and takes the simulation state from the
            // manager; without one it enables link, shows only run and shows the red flag without
            // changing simulationStatus.
            if (swmm != null)
            {
                if (swmm.InpFile != "")
                {
                    tsmi_linkSWMM.Enabled = false;
                    tsmi_unlinkSWMM.Enabled = true;
                    tsb_run.Visible = true;
                    tsb_profile.Visible = true;
                    tsb_status_report.Visible = true;
                    tsb_plot.Visible = true;

                    //labels
                    string full = swmm.GetProject(false);
                    // Short project name in the label, full name in its tooltip.
                    l_proj.Text = swmm.GetProject(true);
                    tt.SetToolTip(l_proj, full);

                    //combos
                    tsb_profile.DropDownItems.Clear();
                    // The list is cleared and rebuilt on each call, with Profile_Click on every
                    // item.
                    foreach (string p in swmm.Profiles.Keys)
                    {
                        tsb_profile.DropDownItems.Add(p, Resources.profiles16, Profile_Click);

                    }
                    tsb_profile.DropDownItems.Add(new ToolStripSeparator());
                    // Added last, after the separator, and kept in tsmi_SelCDProfile for
                    // Profile_Click.
                    tsmi_SelCDProfile = tsb_profile.DropDownItems.Add(diz.TrMsg("Seleziona profilo..."), null, Profile_Click);


                    SetSimulationStatus(swmm.IsInpSimulated);
                }
                else
                {
                    tsmi_linkSWMM.Enabled = true;
                    tsmi_unlinkSWMM.Enabled = false;
                    tsb_profile.Visible = false;
                    tsb_plot.Visible = false;
                    tsb_status_report.Visible = false;
                    tsb_run.Visible = true;
                    l_proj.Text = "Run simulation first!";
                    tsl_status.Image = Resources.red_flag;
                }
            }
        }

        /// <summary>
        /// Fills the grid for a picked element of the selected network and keeps the element in
        /// pGrid.Tag for pGrid_PropertyValue_Changed: elementType 800 or 801 reads a node, 802,
        /// 803, 804, 808 or 809 a link, 805 a subcatchment and 807 a rain gage.
        /// </summary>
        private void SetPropertyGrid(int elementType, IEntityIDMgd id)
        {
            string predef = cb_reti.Text;
            // With no network selected nothing is shown.
            if (predef == "") return;

            string layer = "";
            id.GetLayer(ref layer);

            // Membership is a substring test of the network name in the layer name, e.g. network
            // "N1" and layer "N1_nodes" pass.
            if (!layer.Contains(predef))
            {
                MessageBox.Show(diz.TrMsg("L'oggetto non appartiene alla rete selezionata!"), "CIVIL Design");
                return;
            }

            pGrid.Item.Clear();
            pGrid.ShowCustomProperties = true;
            pGrid.PropertySort = PropertySort.Categorized;

            // Caches are read only when empty, so after LoadReti, a network change or the settings
            // command they are reread from the drawing; curves and transects are read together
            // when either is empty.
            if (materials.Count == 0)
                materials = CadManager.ReadSewerMaterials();
            if (timeSeries.Count == 0)
                timeSeries = CadManager.ReadTimeSeries(predef);
            if (curves.Count == 0 || transects.Count == 0)
                curves = CadManager.ReadCurves(predef, ref transects);
            if (sezioni.Count == 0)
                sezioni = CadManager.ReadSections();
            if (rgages.Count == 0)
                rgages = CadManager.GetRaingages(predef);
            if (subc_outlets.Count == 0)
            {
                // New lists each time, filled by reference along with the outlets.
                tempNodes = new List<SwmmNode>();
                tempSubc = new List<SwmmSubc>();
                subc_outlets = CadManager.GetSubcOutlets(predef, ref tempNodes, ref tempSubc);
            }

            if (elementType == 800 || elementType == 801)
            {
                SwmmNode node = null;
                CadManager.GetSewerNodeData(id, out node);
                // A node that cannot be read blanks the grid.
                if (node == null)
                {
                    pGrid.SelectedObject = null;
                    return;
                }

                //risultati
                if (simulationStatus && swmm != null && swmm.RptFile != "")
                {
                    // With results loaded, the result of the simulated element of the same name is
                    // copied onto the drawing element before the grid is built; without a match
                    // the element keeps its own result.
                    var list = swmm.Nodes;
                    SwmmNode rptnode = list.FirstOrDefault(t => t.Key == node.Name).Value;
                    if (rptnode != null)
                    {
                        node.NODE.Result = rptnode.NODE.Result;
                    }
                }

                node.GetCDPropertyCollection(pGrid.Item, udmLPS, materials.Keys.ToList(), timeSeries, curves);

                pGrid.Tag = node;
            }
            else if (elementType == 802 || elementType == 803 || elementType == 804 || elementType == 808 || elementType == 809)
            {
                SwmmLink link = null;
                CadManager.GetSewerLinkData(id, elementType, out link);
                if (link == null)
                {
                    pGrid.SelectedObject = null;
                    return;
                }

                // The link stores only the section name; the first category whose list holds that
                // name becomes its category.
                if (link.CDdata.SezName != "")
                {
                    //non conosco la categoria ma ho il nome univoco
                    foreach (string k in sezioni.Keys)
                    {
                        var check = sezioni[k].FirstOrDefault(t => t.Name == link.CDdata.SezName);
                        if (check != null)
                        {
                            link.CDdata.SezCategory = k;
                            break;
                        }
                    }
                }

                //risultati
                if (simulationStatus && swmm != null && swmm.RptFile != "")
                {
                    var list = swmm.Links;
                    SwmmLink rptlink = list.FirstOrDefault(t => t.Key == link.Name).Value;
                    if (rptlink != null)
                    {
                        link.LINK.Result = rptlink.LINK.Result;
                    }
                }

                //nomi delle sezioni per categoria
                Func<int, int> buttonEvent = PGridButtonEvent;
                // Names per category, with an empty category mapped to no names first; the
                // collection receives this together with PGridButtonEvent for its buttons.
                Dictionary<string, List<string>> sectionNames = new Dictionary<string, List<string>>();
                sectionNames.Add("", new List<string>());
                foreach (KeyValuePair<string, List<SewerSection>> kv in sezioni)
                {
                    sectionNames.Add(kv.Key, kv.Value.Select(t => t.Name).ToList());
                }

                //tipo di sottobacino della rete
                ReteSettings rete = reti[cb_reti.SelectedIndex];
                // IsSubc gives 0; otherwise IsClassic 0 gives 1 and any other value 2.
                if (rete.IsSubc) link.CDdata.SottobacinoType = 0;
                else if (rete.IsClassic == 0) link.CDdata.SottobacinoType = 1;
                else link.CDdata.SottobacinoType = 2;

                link.GetCDPropertyCollection(pGrid.Item, udmLPS, materials.Keys.ToList(), timeSeries, curves, sectionNames, buttonEvent);

                pGrid.Tag = link;
            }
            else if (elementType == 805)
            {
                SwmmSubc subc = null;
                CadManager.GetSewerSubcData(id, out subc);
                if (subc == null) return;

                //risultati
                if (simulationStatus && swmm != null && swmm.RptFile != "")
                {
                    var list = swmm.Subcs;
                    SwmmSubc rptsubc = list.FirstOrDefault(t => t.Key == subc.Name).Value;
                    if (rptsubc != null)
                    {
                        subc.SUBC.Result = rptsubc.SUBC.Result;
                    }
                }

                subc.GetCDPropertyCollection(pGrid.Item, udmLPS, rgages, subc_outlets);

                pGrid.Tag = subc;
            }
            else if (elementType == 807)
            {
                SwmmRaingage rg = null;
                CadManager.GetSewerGageData(id, out rg);
                if (rg == null) return;
                rg.GetCDPropertyCollection(pGrid.Item, udmLPS, timeSeries);

                pGrid.Tag = rg;
            }
            // The splitter is moved to 200 after every fill.
            pGrid.MoveSplitterTo(200);

            pGrid.Refresh();
        }

        /// <summary>
        /// Opens a PDF from the program's cdsewer folder through the shell, code 100 the culvert
        /// codes and 101 the entry loss file; a missing file or another code does nothing. Always
        /// returns 1.
        /// </summary>
        public int PGridButtonEvent(int _type)
        {
            if (_type == 100) //culvert codes btn
            {
                string path = CDProjectManager.Utils().GetCDPath() + "cdsewer\\swmm_culvert_codes.pdf";
                if (File.Exists(path))
                {
                    System.Diagnostics.Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
                }
            }
            else if (_type == 101) //entry loss formulas
            {
                string path = CDProjectManager.Utils().GetCDPath() + "cdsewer\\swmm_entry_loss.pdf";
                if (File.Exists(path))
                {
                    System.Diagnostics.Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
                }
            }
            return 1;
        }

        /// <summary>
        /// Called for a picked drawing element: in EDIT it fills the grid, in SWMM it plots the
        /// element's results by name, and in the other contexts it does nothing.
        /// </summary>
        public void ManageSelect(int elementType, IEntityIDMgd id)
        {
            if (currentContext == CONTEXT.EDIT)
            {
                // The id follows the element that the grid shows: a refused pick keeps the earlier one.
                object shown = pGrid.Tag;
                SetPropertyGrid(elementType, id);
                if (pGrid.Tag != shown) currentId = id;
            }
            else if (currentContext == CONTEXT.SWMM)
            {
                // Charts are plotted only after a simulation.
                if (!simulationStatus) return;

                //nome elemento
                string name = CadManager.GetSewerElementName(elementType, id);
                // An empty name plots nothing; the same type codes as in SetPropertyGrid pick
                // node, link or subcatchment, and 807 plots nothing here.
                if (name != "")
                {
                    if (elementType == 800 || elementType == 801)
                    {
                        swmm.CDPlotChart(name, swmm_Object.NODE);
                    }
                    else if (elementType == 802 || elementType == 803 || elementType == 804 || elementType == 808 || elementType == 809)
                    {
                        swmm.CDPlotChart(name, swmm_Object.LINK);
                    }
                    else if (elementType == 805)
                    {
                        swmm.CDPlotChart(name, swmm_Object.SUBC);
                    }
                }
            }
        }

        /// <summary>
        /// In EDIT it empties the grid, hides item 5 of its toolstrip and forgets currentId; in
        /// every other context it clears the SWMM chart by plotting an empty name with NONE.
        /// </summary>
        public void ManageReset()
        {
            if (currentContext == CONTEXT.EDIT)
            {
                pGrid.SelectedObject = null;
                pGrid.ToolStrip.Items[5].Visible = false;
                currentId = null;

                pGrid.Refresh();
            }
            else swmm.CDPlotChart("", swmm_Object.NONE);
        }

        /// <summary>
        /// Keeps the flag and the status image in step: green when true, red when false.
        /// </summary>
        public void SetSimulationStatus(bool consistency)
        {
            simulationStatus = consistency;

            if (simulationStatus)
            {
                tsl_status.Image = Resources.green_flag;
            }
            else
            {
                tsl_status.Image = Resources.red_flag;
            }
        }
        #endregion

        private void sc_edit_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
