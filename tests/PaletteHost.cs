/*
 * Prepares the CAD host state that palette tests run against. NewCDPath builds a separate program
 * folder holding the two catalogues and points the shared CDProjectManager.CDPath at it. Open then
 * writes the given drawing text to a temporary .dwg file, loads it, runs the palette command and
 * finds the palette among the open forms. Field and Click reach private controls by reflection so
 * tests can press them, while Element and Dwg read back what the drawing holds.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using CADHost;
using Quatania.PaletteHyd;
using Quatania.ProjectManager;

namespace Tests
{
    /// <summary>
    /// The CAD host's part for the hydraulic add-on: a program folder (CD path) with the
    /// catalogues, a drawing written by the test, and the palette opened by its command.
    /// </summary>
    public static class PaletteHost
    {
        /// <summary>
        /// C1 and C2 use material PVC and g1=0.3766, the same values NewCDPath writes into both
        /// catalogues; the R1 and R2 entries sit on separate layers.
        /// </summary>
        public const string Drawing1 =
            "SET PREDEF R1\nRETE R1 geomcheck=1 subc=1 classic=0 endsim=6\nRETE R2 geomcheck=0\n" +
            "SERIE R1 PIOGGIA 0:00=0 0:05=12.5\nTRANSETTO R1 T1 0=101 5=100 10=101\n" +
            "SEWER 800 N1 layer=FOGNA_R1 elev=100 hmax=2\nSEWER 800 N2 layer=FOGNA_R1 elev=99.5 hmax=2\n" +
            "SEWER 801 OUT1 layer=FOGNA_R1 elev=98.8 hmax=2\n" +
            "SEWER 802 C1 layer=FOGNA_R1 from=N1 to=N2 length=50 offin=0 offout=0 shape=CIRCOLARE g1=0.3766 material=PVC manning=0.011\n" +
            "SEWER 802 C2 layer=FOGNA_R1 from=N2 to=OUT1 length=60 offin=0 offout=0 shape=CIRCOLARE g1=0.3766 material=PVC manning=0.011 transect=T1\n" +
            "SEWER 800 M1 layer=FOGNA_R2 elev=50 hmax=1.5\nSEWER 800 M2 layer=FOGNA_R2 elev=49 hmax=1.5\n" +
            "SEWER 805 S2 layer=FOGNA_R2 outlet=M1 area=1 width=50 slope=1 imperv=30\n";

        public static string NewCDPath(bool english = false)
        {
            // The trailing separator lets the following lines append relative paths by plain
            // concatenation.
            var cd = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(cd + "cdsewer");
            File.WriteAllText(cd + "cdsewer/materiali.txt", "PVC;0.011\nCLS;0.014\n");
            File.WriteAllText(cd + "cdsewer/sezioni.txt", "PVC_SN8;PVC400;CIRCOLARE;0.3766;0;0;0;1;PVC;0.0117;;0.011\nSCATOLARI;SCAT;RETTANGOLARE;0.8;1.0;0;0;1;CLS;0.15;;0.014\n");
            if (english)
                File.WriteAllText(cd + "Language.set", "ENG\n");
            // CDPath is static, so this folder stays current for the whole process until another
            // call replaces it.
            CDProjectManager.CDPath = cd;
            return cd;
        }

        public static CDPaletteSewer Open(string drawing = Drawing1)
        {
            // Open always makes a fresh folder without Language.set, so the palette sees the
            // default language.
            NewCDPath();
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dwg");
            File.WriteAllText(file, drawing);
            CADHost.Drawing.Load(file);
            CDPaletteCommand.CDPalSew();
            // The palette is searched for under the most recently opened form, which the command
            // just showed.
            return Palette(System.Windows.Forms.Application.OpenForms.Cast<Form>().Last());
        }

        /// <summary>
        /// Depth-first: returns the control itself when it is a CDPaletteSewer, otherwise the first
        /// match among its children, or null when the tree holds none.
        /// </summary>
        private static CDPaletteSewer Palette(Control control) =>
            control as CDPaletteSewer ?? control.Controls.Cast<Control>().Select(Palette).FirstOrDefault(p => p != null);

        public static Document Dwg => Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

        /// <summary>
        /// Only non-public instance fields declared on the runtime type are found; for a missing
        /// name GetField returns null and the call throws.
        /// </summary>
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        public static void Click(object owner, string button)
        {
            var item = Field<object>(owner, button);
            // An item that is neither a Button nor a ToolStripItem makes the cast throw
            // InvalidCastException.
            if (item is Button b) b.PerformClick();
            else ((ToolStripItem)item).PerformClick();
        }

        public static Entity Element(string name) => CADHost.Drawing.Entities.Find(e => e.Name == name);
    }
}
