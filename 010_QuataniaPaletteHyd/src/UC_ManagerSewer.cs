using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;

namespace Quatania.PaletteHyd
{
    /// <summary>
    /// The palette's MANAGE view, on the active drawing.
    /// </summary>
    public class UC_ManagerSewer : UserControl
    {
        private TranslationManager diz;
        private Document dwg;

        public UC_ManagerSewer(TranslationManager _diz, Document _dwg)
        {
            diz = _diz;
            dwg = _dwg;
        }

        public void SetDwg(Document _dwg)
        {
            dwg = _dwg;
        }
    }
}
