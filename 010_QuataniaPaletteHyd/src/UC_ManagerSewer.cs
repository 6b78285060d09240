using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;

namespace Quatania.PaletteHyd
{
    /// <summary>
    /// The palette's MANAGE view: a panel with nothing of its own.
    /// </summary>
    public class UC_ManagerSewer : UserControl
    {
        public UC_ManagerSewer(TranslationManager _diz, Document _dwg)
        {
        }

        public void SetDwg(Document _dwg)
        {
        }
    }
}
