/*
 * Drives the CD-SE resize dialog end to end on a drawing loaded from a text file.
 * CdSeManger.SelectCDSE picks the CD-SE blocks, and FormResize is built over that manager; its
 * controls are reached by field name through PaletteHost.Field. After each press of the button the
 * drawing is read back through Sizes, so the test also shows that a second press builds on the
 * first result and that a bad delta changes nothing.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CADHost;
using Quatania;
using Quatania.CDTranslatorMgd;
using Xunit;
using static Tests.PaletteHost;

namespace Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, and HydraulicTests shares this name,
    /// so neither class touches the static Drawing while the other is using it.
    /// </summary>
    [Collection("CAD drawing")]
    public class CdSeResizeTests
    {
        /// <summary>
        /// Entities are listed in drawing order as name, X, width and height, with " old" for an
        /// outdated block; Y is left out.
        /// </summary>
        private static string Sizes() => string.Join("; ", Drawing.Entities.Select(e => $"{e.Name} {e.X} {e.Width} {e.Height}{(e.Outdated ? " old" : "")}"));

        /// <summary>
        /// As CdSeResize.Start joins them: the selection, then the dialog over the manager, with
        /// the side chosen, the delta typed and Ridimensiona pressed.
        /// </summary>
        [Fact]
        public void Q1_TheDialogResizesOutdatedAndCurrentBlocksOnTheChosenSideAgainAndAgain()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "INSERT CD-SE1 0 0 120 40 outdated\nINSERT CD-SE2 0 60 120 40\nINSERT ALTRO 0 0 10 10\n");
            Drawing.Load(file);
            var diz = IDizionarioFactoryMgd.getFactory().getDizionario("cdcart.dll");
            var csm = new CdSeManger(diz);
            // Two of the three inserts are CD-SE blocks, and the outdated one is selected too;
            // ALTRO is not.
            Assert.Equal(2, csm.SelectCDSE());
            var form = new FormResize(csm, diz);
            form.Show();
            Field<ComboBox>(form, "cb_Lato").SelectedIndex = 0;
            Field<TextBox>(form, "tb_Delta").Text = "5";
            Field<Button>(form, "b_Resize").PerformClick();
            // Side 0 with delta 5 moves X from 0 to -5 and widens 120 to 125. CD-SE1 loses its "
            // old" mark and now comes after ALTRO.
            Assert.Equal("CD-SE2 -5 125 40; ALTRO 0 10 10; CD-SE1 -5 125 40", Sizes());

            Field<ComboBox>(form, "cb_Lato").SelectedIndex = 2;
            Field<Button>(form, "b_Resize").PerformClick();
            Field<TextBox>(form, "tb_Delta").Text = "1.2.3";
            Field<Button>(form, "b_Resize").PerformClick();
            // Side 2 with the delta still 5 takes the height from 40 to 45, and the unparsable
            // "1.2.3" then leaves every size as it was.
            Assert.Equal("CD-SE2 -5 125 45; ALTRO 0 10 10; CD-SE1 -5 125 45", Sizes());
            form.Close();
            csm.Libera();
        }
    }
}
