using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;

namespace Quatania.PaletteHyd
{
    /// <summary>
    /// The palette's CALC view: a panel with nothing of its own.
    /// </summary>
    public class UC_CalcSewer : UserControl
    {
        public UC_CalcSewer(TranslationManager _diz, Document _dwg)
        {
        }

        public void SetDwg(Document _dwg)
        {
        }
    }
}
