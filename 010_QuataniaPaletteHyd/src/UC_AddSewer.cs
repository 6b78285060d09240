using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using SwmmEngine;

namespace Quatania.PaletteHyd
{
    /// <summary>
    /// The palette's ADD view: a panel with nothing of its own.
    /// </summary>
    public class UC_AddSewer : UserControl
    {
        public UC_AddSewer(TranslationManager _diz, Document _dwg, List<Curve> _curves, List<CurveTransects> _transects, List<TimeSerie> _timeSeries, List<string> _rgages, List<string> _subc_outlets)
        {
        }

        public void SetDwg(Document _dwg)
        {
        }
    }
}
