using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using SwmmEngine;

namespace Quatania.PaletteHyd
{
    /// <summary>
    /// The palette's ADD view, on the active drawing and the palette's lookup lists.
    /// </summary>
    public class UC_AddSewer : UserControl
    {
        private TranslationManager diz;
        private Document dwg;
        private List<Curve> curves;
        private List<CurveTransects> transects;
        private List<TimeSerie> timeSeries;
        private List<string> rgages;
        private List<string> subc_outlets;

        public UC_AddSewer(TranslationManager _diz, Document _dwg, List<Curve> _curves, List<CurveTransects> _transects, List<TimeSerie> _timeSeries, List<string> _rgages, List<string> _subc_outlets)
        {
            diz = _diz;
            dwg = _dwg;
            curves = _curves;
            transects = _transects;
            timeSeries = _timeSeries;
            rgages = _rgages;
            subc_outlets = _subc_outlets;
        }

        public void SetDwg(Document _dwg)
        {
            dwg = _dwg;
        }
    }
}
