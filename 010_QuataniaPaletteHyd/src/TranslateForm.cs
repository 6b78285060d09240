/*
 * Applies TrMsg in place to the displayed text of WinForms controls, context menu items and tool
 * strip items. The control overload recurses into child controls at every depth. The context menu
 * overload covers only top-level items, and the tool strip overload goes one level into drop-down
 * buttons.
 */
using CADApplication;
using CADGeometry;
using System.Windows.Forms;

namespace Quatania.PaletteHyd
{
    public static class TranslateForm
    {
        public static void Translate (Control.ControlCollection controls, TranslationManager diz)
        {
            foreach (Control c in controls)
            {
                c.Text = diz.TrMsg(c.Text);
                Translate(c.Controls, diz);
            }
        }
        public static void Translate(ContextMenuStrip  cms, TranslationManager diz)
        {
            foreach (ToolStripItem tsi in cms.Items)
            {
                tsi.Text = diz.TrMsg(tsi.Text);
            }
        }
        public static void Translate(ToolStrip ts, TranslationManager diz)
        {
            foreach (ToolStripItem tsi in ts.Items)
            {
                tsi.Text = diz.TrMsg(tsi.Text);
                // The tooltip is taken from the text already translated on the line above.
                tsi.ToolTipText = diz.TrMsg(tsi.Text);
                if (tsi is ToolStripDropDownButton)
                {
                    foreach (ToolStripItem tsT in ((ToolStripDropDownButton)tsi).DropDownItems)
                    {
                        tsT.Text = diz.TrMsg(tsT.Text);
                    }
                }
            }
        }
    }
}
