/*
 * Checks UC_ElementData, the grid that shows and edits one group of QtrManager settings. Grid
 * builds the control for an ELEMENT, shows it and calls Init; the tests then type into column 1
 * and read back both the cells and QtrManager's fields. Enter acts as the user typing: it edits a
 * cell and tries to leave it, so the grid's validation decides whether the value reaches the
 * settings. Click toggles a checkbox and raises the content-click event that shows or hides the
 * rows that depend on it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CDQtr;
using Quatania.CDTranslatorMgd;
using Xunit;

namespace Tests
{
    public class ElementDataTests
    {
        private static DataGridView Grid(UC_ElementData.ELEMENT element, QtrManager qtman)
        {
            // The line types given here are the choices a line-type cell can show, which is why
            // "DASHED" can appear in row 0.
            var control = new UC_ElementData(element, qtman, IDizionarioFactoryMgd.getFactory().getDizionario("cdqtr.dll"),
                new List<string> { "CONTINUOUS", "DASHED" });
            var form = new Form();
            form.Controls.Add(control);
            // The control is shown in a form before Init so that it has its window when the grid
            // is filled.
            form.Show();
            control.Init();
            // This assumes the grid is the control's first child.
            return (DataGridView)control.Controls[0];
        }

        /// <summary>
        /// Types an entry into a cell and leaves it, so the grid validates it; true when accepted.
        /// </summary>
        private static bool Enter(DataGridView dgv, int row, string text, int nextRow = 0)
        {
            dgv.CurrentCell = dgv[1, row];
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = text;
            dgv.NotifyCurrentCellDirty(true);
            // Moving the current cell makes the grid validate the edited one. When validation
            // cancels, the current cell stays on row, so the comparison with nextRow reports
            // whether the entry was accepted.
            dgv.CurrentCell = dgv[1, nextRow];
            return dgv.CurrentCell.RowIndex == nextRow;
        }

        private static void Click(DataGridView dgv, int row)
        {
            dgv[1, row].Value = !(bool)dgv[1, row].Value;
            // OnCellContentClick is protected, so it is called by reflection to raise
            // CellContentClick as a mouse click on the checkbox would, after the cell value has
            // been flipped by hand.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(1, row) });
        }

        [Fact]
        public void Q3_InitShowsTheSettingsAndAValidEntryLandsInThem()
        {
            var qtman = new QtrManager();
            qtman.Tr.pa_tg_estensione = 5;
            qtman.Tr.pa_tg_tipolinea = "DASHED";
            qtman.Tr.pa_tg_punti_tan = 1;
            var dgv = Grid(UC_ElementData.ELEMENT.PA_TANGENTI, qtman);
            Assert.Equal("DASHED", dgv[1, 0].Value);
            // A double of 5 is shown with four decimals, and the integer 1 of pa_tg_punti_tan
            // shows as a checked box.
            Assert.Equal("5.0000", dgv[1, 1].Value);
            Assert.Equal(true, dgv[1, 2].Value);

            Assert.True(Enter(dgv, 1, "12.5"));
            Assert.Equal(12.5, qtman.Tr.pa_tg_estensione);
        }

        [Fact]
        public void Q3_AnEntryIsReadInTheFormTheGridShowsWhateverTheCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Under it-IT the decimal separator is a comma, so the text the grid shows for 12.5
            // must parse back under the same culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            try
            {
                var qtman = new QtrManager();
                qtman.Tr.pa_tg_estensione = 12.5;
                var dgv = Grid(UC_ElementData.ELEMENT.PA_TANGENTI, qtman);
                Assert.True(Enter(dgv, 1, (string)dgv[1, 1].Value));
                Assert.Equal(12.5, qtman.Tr.pa_tg_estensione);
            }
            finally
            {
                // The culture is put back even when an assert fails, so later tests on this thread
                // keep the culture they started with.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Q3_AWholeNumberEntryOfTextIsRefused()
        {
            var qtman = new QtrManager { NI_vx_polasse = 3 };
            var dgv = Grid(UC_ElementData.ELEMENT.PA_VERTICI, qtman);
            // Leaving row 2 for row 1 is refused for "12a", so the current cell stays on row 2 and
            // NI_vx_polasse keeps 3.
            Assert.False(Enter(dgv, 2, "12a", 1));
            Assert.Equal(3, qtman.NI_vx_polasse);
            // The refused edit leaves the editing control open, so correcting its text and leaving
            // again stores 12.
            dgv.EditingControl.Text = "12";
            dgv.CurrentCell = dgv[1, 1];
            Assert.Equal(12, qtman.NI_vx_polasse);
        }

        [Fact]
        public void Q3_LeavingTheEmptyLabelOfTheProfileSymbolKeepsTheSymbol()
        {
            // .NET validates a cell that is only left; Mono does not, so the event is raised here.
            var qtman = new QtrManager();
            qtman.Alt.vx_simb = "CROCE";
            var dgv = Grid(UC_ElementData.ELEMENT.ALT, qtman);
            // The internal constructor takes column index 2, row index 8 and an empty formatted
            // value, and this event is raised on that cell.
            var args = (DataGridViewCellValidatingEventArgs)typeof(DataGridViewCellValidatingEventArgs)
                .GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0].Invoke(new object[] { 2, 8, "" });
            typeof(DataGridView).GetMethod("OnCellValidating", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dgv, new object[] { args });
            Assert.Equal("CROCE", qtman.Alt.vx_simb);
        }

        [Fact]
        public void Q3_CheckboxesShowAndHideTheirRows()
        {
            var qtman = new QtrManager();
            var dgv = Grid(UC_ElementData.ELEMENT.PA_TANGENTI, qtman);
            // Checking row 2 shows rows 3 and 4, but row 5 stays hidden until row 4 is checked
            // too.
            Click(dgv, 2);
            Assert.True(dgv.Rows[3].Visible && dgv.Rows[4].Visible);
            Assert.False(dgv.Rows[5].Visible);
            Click(dgv, 4);
            Assert.True(dgv.Rows[5].Visible);
            // Unchecking row 2 hides row 5 as well, even though row 4 is still checked.
            Click(dgv, 2);
            Assert.False(dgv.Rows[3].Visible || dgv.Rows[4].Visible || dgv.Rows[5].Visible);
        }

        [Fact]
        public void Q3_ClothoidAndParabolaShareOnePathAndKeepTheirOwnSettings()
        {
            var qtman = new QtrManager();
            // Both grids write into the same QtrManager: row 1 of CLO_YM goes to Clo.ym_sco_qy and
            // row 3 of PAR_YM goes to Par.ym_sco_qa.
            Assert.True(Enter(Grid(UC_ElementData.ELEMENT.CLO_YM, qtman), 1, "2.5"));
            Assert.True(Enter(Grid(UC_ElementData.ELEMENT.PAR_YM, qtman), 3, "4"));
            Assert.Equal(2.5, qtman.Clo.ym_sco_qy);
            // The zeros show that each entry reached only its own element's settings.
            Assert.Equal(0, qtman.Clo.ym_sco_qa);
            Assert.Equal(4, qtman.Par.ym_sco_qa);
            Assert.Equal(0, qtman.Par.ym_sco_qy);
        }
    }
}
