using System;
using System.Drawing;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Quatania.CADInterfaceMgd;
using Quatania.CDPalette;

namespace Quatania.PaletteHyd
{
    /// <summary>
    /// The command that opens the sewer palette on the active drawing and hands it the user's
    /// picks, and the palette's colours.
    /// </summary>
    public class CDPaletteCommand
    {
        public static Color BgColor = Color.FromArgb(59, 68, 83);
        public static Color BgColor2 = Color.FromArgb(77, 88, 107);
        public static Color FgColor = Color.White;
        public static Color BgButtonColor = Color.FromArgb(90, 102, 122);

        // The drawing and the pick handler of the palette opened last: only that palette reacts.
        private static Document hooked;
        private static EventHandler pickHandler;

        [CommandMethod("CDPALSEW")]
        public static void CDPalSew()
        {
            TranslationManager diz = new TranslationManager();
            diz.CreateDictionary();
            Document dwg = Application.DocumentManager.MdiActiveDocument;
            CDPaletteSewer palette = new CDPaletteSewer(diz, dwg);
            CDPaletteSet paletteSet = new CDPaletteSet(diz.TrMsg("CIVIL Design"));
            paletteSet.AddPalette(palette);
            if (hooked != null) hooked.ImpliedSelectionChanged -= pickHandler;
            hooked = dwg;
            // A pick of one element loads it into the palette; a cleared pick resets it.
            pickHandler = (sender, e) =>
            {
                IEntityIDMgd id = dwg.Editor.SelectImplied().FirstOrDefault();
                if (id == null)
                {
                    palette.ManageReset();
                    return;
                }
                int type = 0;
                id.GetCDType(ref type);
                palette.ManageSelect(type, id);
            };
            dwg.ImpliedSelectionChanged += pickHandler;
            paletteSet.Visible = true;
        }
    }
}
