/*
 * Runs the resize command: builds the manager and lets the user select, and only when the
 * selection returns a positive code shows the resize form modally at the cursor.
 */
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;

namespace Quatania
{
    public static class CdSeResize
    {
        public static void Start()
        {
            IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("cdcart.dll");
            CdSeManger csm = new CdSeManger(diz);
            if(csm.SelectCDSE() > 0)
            {
                Form frm = new FormResize(csm, diz)
                {
                    StartPosition = FormStartPosition.Manual,
                    Location = Cursor.Position
                };
                frm.ShowDialog();
                frm.Dispose();
            }
            // Runs whether or not the form was shown, releasing kept objects.
            csm.Libera();
        }
    }
}
