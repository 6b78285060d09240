/*
 * Shows one group of drawing settings held by a QtrManager as a two- or three-column DataGridView,
 * and writes each accepted edit straight back into that manager. The constructor stores the
 * element kind, the manager, the dictionary and the line-type list, and it wires up the grid
 * events. Init must be called after that to build the rows for the kind and to turn off sorting.
 * When a cell loses focus, Dgv_CellValidating passes the column, the row and the shown value to
 * the matching Edit* method, which parses and stores the value. That method returns 0 to keep the
 * user in the cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace CDQtr
{
    public partial class UC_ElementData : UserControl
    {
        /// <summary>
        /// Each value chooses both the row layout that Init builds and the Edit* method that
        /// Dgv_CellValidating calls. A new value therefore needs a case in both switches, and the
        /// row numbers on the two sides must agree. NONE has a case in neither switch. With NONE
        /// the grid stays empty, Init only styles it, and every validation is accepted because ok
        /// keeps its starting value of 1.
        /// </summary>
        public enum ELEMENT
        {
            NONE = 0,   // nessun dato
            PA_VERTICI = 1,
            PA_TANGENTI = 2,
            PA_QUOTA = 3,
            RET_DIS = 4,
            RET_TAB = 5,
            ARC_CENTRO = 6,
            ARC_RAGGIO = 7,
            ARC_TANGENTI = 8,
            ARC_DIS = 9,
            ARC_TAB = 10,
            /// <summary>
            /// CLO_YM and PAR_YM share one layout in InitCurva and EditCurva, and so do
            /// CLO_TANGENTI and PAR_TANGENTI. Within each pair the only difference is whether
            /// qtman.Clo or qtman.Par is read and written. The DIS and TAB values of the two groups
            /// each have their own row layout.
            /// </summary>
            CLO_YM = 11,
            CLO_TANGENTI = 12,
            CLO_DIS = 13,
            CLO_TAB = 14,
            PAR_YM = 15,
            PAR_TANGENTI = 16,
            PAR_DIS = 17,
            PAR_TAB = 18,
            ALT = 19,
            ALLTR = 20
        }

        /// <summary>
        /// The constructor always replaces this default. Every handler and Edit* branch reads it,
        /// so it must not change after Init. If it did, the edit routines would read row numbers
        /// that belong to a layout that is not on screen.
        /// </summary>
        ELEMENT tipo = ELEMENT.PA_VERTICI;

        /// <summary>
        /// Holds every value shown in the grid. The Init* routines read its Tr, Ret, Arc, Clo, Par
        /// and Alt members and the counters NI_vx_polasse and NI_Arc_Cen. The Edit* methods write
        /// each accepted value back at once, so this control has no separate save step.
        /// </summary>
        QtrManager qtman;

        /// <summary>
        /// Every label and header goes through TrMsg. EditArco also compares the text chosen in the
        /// ARC_TAB reference combo against TrMsg results. The translations must therefore return
        /// the same strings during the edit as they did when InitArco filled the combo.
        /// </summary>
        IDizionarioMgd diz;

        /// <summary>
        /// Supplies the items of every line-type and layer combo cell. The constructor replaces the
        /// empty starting list with the caller's list. InitAltimetria checks Count before using it.
        /// The other layouts index linetypes[0] as a fallback when the stored name is not in the
        /// list, so they expect at least one entry.
        /// </summary>
        List<string> linetypes = new List<string>();

        /// <summary>
        /// Style objects that Init fills in and then assigns as the header default or as column
        /// defaults. s_header is used for column headers, s_value for editable columns, and s_campo
        /// for the read-only label column 0.
        /// </summary>
        DataGridViewCellStyle s_header = new DataGridViewCellStyle();
        DataGridViewCellStyle s_value = new DataGridViewCellStyle();
        DataGridViewCellStyle s_button = new DataGridViewCellStyle();
        DataGridViewCellStyle s_campo = new DataGridViewCellStyle();

        /// <summary>
        /// Fixed en-US culture, used both to write numbers with ToString("N4", ci) and to read them
        /// back with double.TryParse. The result does not depend on the machine's locale. For
        /// example, 1234.5 shows as 1,234.5000, and that text parses back to 1234.5 under
        /// NumberStyles.Number, which allows the thousands separator.
        /// </summary>
        CultureInfo ci = new CultureInfo("En-Us");
        /// <summary>
        /// Background colour for grouped label cells. Examples are the PA_TANGENTI rows that the
        /// row 2 check box hides and shows, and the two section heading rows of the ALT layout.
        /// </summary>
        Color color1 = Color.AliceBlue;

        /// <summary>
        /// Stores the arguments and hooks the events only. The grid has no columns or rows until
        /// the caller runs Init, and the handlers index rows that only Init creates.
        /// </summary>
        public UC_ElementData(ELEMENT _tipo, QtrManager _qtman, IDizionarioMgd _diz, List<string> _linetypes)
        {
            // Must run first because it creates dgv. The field assignments do not need the grid,
            // but the event subscriptions below dereference it.
            InitializeComponent();

            this.tipo = _tipo;
            this.qtman = _qtman;
            this.diz = _diz;
            this.linetypes = _linetypes;

            // SelectionChanged keeps label cells from being selected. CellDoubleClick opens the
            // symbol picker. CellValidating parses and stores values. CellContentClick shows and
            // hides dependent rows when a check box is clicked.
            dgv.SelectionChanged += Dgv_SelectionChanged;
            dgv.CellDoubleClick += ButtonSimboli_DbClick;
            dgv.CellValidating += Dgv_CellValidating;
            dgv.CellContentClick += Dgv_CellContentClick;
        }

        // controlla se i valori nella tabella sono corretti e li inserisce in qtman
        private void Dgv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Starts at 1 so that a kind without a case accepts the edit. e.FormattedValue is a
            // string for text and combo cells and a bool for check box cells. Each Edit* method
            // casts it according to the row it handles, so the type it expects follows from the
            // cell type that the Init* routine put at that position.
            int ok = 1;
            switch (tipo)
            {
                case ELEMENT.PA_VERTICI:
                case ELEMENT.PA_TANGENTI:
                case ELEMENT.PA_QUOTA:
                    // The three PA_ kinds share EditPolasse, which branches on the kind again
                    // inside. The RET_, ARC_ and CLO_/PAR_ groups use the same pattern with their
                    // own methods.
                    ok = EditPolasse(this.tipo, e.ColumnIndex, e.RowIndex, e.FormattedValue);
                    break;
                case ELEMENT.RET_DIS:
                case ELEMENT.RET_TAB:
                    ok = EditRettifilo(this.tipo, e.ColumnIndex, e.RowIndex, e.FormattedValue);
                    break;
                case ELEMENT.ARC_CENTRO:
                case ELEMENT.ARC_RAGGIO:
                case ELEMENT.ARC_TANGENTI:
                case ELEMENT.ARC_DIS:
                case ELEMENT.ARC_TAB:
                    ok = EditArco(this.tipo, e.ColumnIndex, e.RowIndex, e.FormattedValue);
                    break;
                case ELEMENT.CLO_YM:
                case ELEMENT.CLO_TANGENTI:
                case ELEMENT.CLO_DIS:
                case ELEMENT.CLO_TAB:
                case ELEMENT.PAR_YM:
                case ELEMENT.PAR_TANGENTI:
                case ELEMENT.PAR_DIS:
                case ELEMENT.PAR_TAB:
                    ok = EditCurva(this.tipo, e.ColumnIndex, e.RowIndex, e.FormattedValue);
                    break;
                case ELEMENT.ALT:
                    ok = EditAltimetria(e.ColumnIndex, e.RowIndex, e.FormattedValue);
                    break;
                case ELEMENT.ALLTR:
                    ok = EditAllTr(e.ColumnIndex, e.RowIndex, e.FormattedValue);
                    break;
            }
            // Cancelling CellValidating keeps the current cell in edit mode with the rejected
            // text, so the user has to correct it before leaving. Each Edit* method returns 0
            // before its assignment, so a rejected value never reaches qtman. Validation also runs
            // when a cell loses focus unchanged, and in that case the same value is simply stored
            // again.
            if (ok == 0) e.Cancel = true;
        }

        // solo polasse
        private void Dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only PA_TANGENTI and PA_QUOTA have rows that depend on a check box.
            // EditedFormattedValue is read because the check box state is not yet committed when
            // CellContentClick fires, and Value would still hold the state from before the click.
            // Init leaves every row visible. Visibility changes only here, when the user clicks.
            if (tipo == ELEMENT.PA_TANGENTI)
            {
                // seleziona checkbox dei punti di tangenza
                if (e.ColumnIndex == 1 && e.RowIndex == 2)
                {
                    // The row 2 check box controls rows 3 to 5. Unchecking it hides all three.
                    // Checking it shows rows 3 and 4, and shows row 5 only if the row 4 check box
                    // is already ticked. This restores the nested rule instead of showing row 5
                    // unconditionally.
                    bool vis = (bool)dgv[1, 2].EditedFormattedValue;
                    dgv.Rows[3].Visible = vis;
                    dgv.Rows[4].Visible = vis;
                    if (!vis)
                    {
                        dgv.Rows[5].Visible = vis;
                    }
                    else
                    {
                        // For example, with row 2 just ticked and row 4 unticked, rows 3 and 4
                        // appear and row 5 stays hidden. Ticking row 4 later reveals row 5 through
                        // the branch below.
                        dgv.Rows[5].Visible = (bool)dgv[1, 4].EditedFormattedValue;
                    }
                }
                // seleziona checkbox riporta progressiva
                else if (e.ColumnIndex == 1 && e.RowIndex == 4)
                {
                    // Row 4 controls only row 5. Row 2 is not checked here because row 4 can only
                    // be clicked while it is visible, and it is visible only while row 2 is
                    // ticked.
                    bool vis = (bool)dgv[1, 4].EditedFormattedValue;
                    dgv.Rows[5].Visible = vis;
                }
            }
            // polasse quota
            else if (tipo == ELEMENT.PA_QUOTA)
            {
                // checkbox angoli
                if (e.ColumnIndex == 1 && e.RowIndex == 0)
                {
                    // In the PA_QUOTA layout, the row 0 check box shows or hides the offset value
                    // in row 1 directly below it.
                    dgv.Rows[1].Visible = (bool)dgv[1, 0].EditedFormattedValue;
                }
                // checkbok tangenti e rettifili
                else if (e.ColumnIndex == 1 && (e.RowIndex == 2 || e.RowIndex == 3))
                {
                    // Rows 2 and 3 share the single offset in row 4, so row 4 stays visible while
                    // either of them is ticked. For example, row 2 on and row 3 off shows row 4,
                    // and both off hides it.
                    bool vis1 = (bool)dgv[1, 2].EditedFormattedValue;
                    bool vis2 = (bool)dgv[1, 3].EditedFormattedValue;
                    if (vis1 == true || vis2 == true)
                    {
                        dgv.Rows[4].Visible = true;
                    }
                    else
                    {
                        dgv.Rows[4].Visible = false;
                    }
                }
                // checkbox distanza tra vertici
                else if (e.ColumnIndex == 1 && e.RowIndex == 5)
                {
                    // Row 5 controls its own offset in row 6, following the same pattern as rows 0
                    // and 1.
                    dgv.Rows[6].Visible = (bool)dgv[1, 5].EditedFormattedValue;
                }
            }
        }

        // disabilita selezione delle colonne con le dci
        private void Dgv_SelectionChanged(object sender, EventArgs e)
        {
            // ClearSelection inside this handler raises SelectionChanged again with nothing
            // selected. The Count test makes that nested call do nothing. Every kind blocks column
            // 0, which holds only labels.
            if (dgv.SelectedCells != null && dgv.SelectedCells.Count > 0)
            {
                // indice colonna 0
                if (dgv.SelectedCells[0].ColumnIndex == 0)
                {
                    // Clears any selection in the read-only label column so it never shows as the
                    // current choice.
                    dgv.ClearSelection();
                }
                // se stiamo modificando l'altimetria gestiamo le dci con le celle
                if (tipo == ELEMENT.ALT && dgv.SelectedCells.Count > 0)
                {
                    // indice righe
                    if (dgv.SelectedCells[0].RowIndex == 3 || dgv.SelectedCells[0].RowIndex == 7)
                    {
                        // The enclosing condition repeats the Count test because the column 0
                        // branch may have just emptied the selection, and reading SelectedCells[0]
                        // would then fail. Rows 3 and 7 are the heading rows of the ALT layout, so
                        // nothing in them can be selected.
                        dgv.ClearSelection();
                    }
                    // indice colonnna
                    else if (dgv.SelectedCells[0].ColumnIndex == 2)
                    {
                        // In the ALT layout, column 2 of rows 0 to 2 and of row 8 has no label
                        // text. InitAltimetria colours and locks those cells, and this branch also
                        // makes them unselectable. The column 2 cells of rows 4 to 6 and 9 to 18
                        // stay selectable.
                        int row = dgv.SelectedCells[0].RowIndex;
                        if (row < 3 || row == 8)
                        {
                            dgv.ClearSelection();
                        }
                    }
                }
            }
        }

        // apre la scelta del simbolo
        private void ButtonSimboli_DbClick(object sender, DataGridViewCellEventArgs e)
        {
            // One column 1 cell per kind holds a symbol image: row 0 for PA_VERTICI and
            // ARC_CENTRO, row 3 for PA_TANGENTI, and row 8 for ALT. Double-clicks anywhere else,
            // and in any other kind, leave checkSimbol at 0 and do nothing.
            int checkSimbol = 0;
            switch (tipo)
            {
                case ELEMENT.PA_VERTICI:
                    if (e.RowIndex == 0 && e.ColumnIndex == 1)
                        checkSimbol = 1;
                    break;
                case ELEMENT.PA_TANGENTI:
                    if (e.RowIndex == 3 && e.ColumnIndex == 1)
                        checkSimbol = 1;
                    break;
                case ELEMENT.ARC_CENTRO:
                    if (e.RowIndex == 0 && e.ColumnIndex == 1)
                        checkSimbol = 1;
                    break;
                case ELEMENT.ALT:
                    if (e.RowIndex == 8 && e.ColumnIndex == 1)
                        checkSimbol = 1;
                    break;
            }
            if (checkSimbol == 1)
            {
                // Converts the clicked cell's position from grid coordinates to screen
                // coordinates. With StartPosition set to Manual, the borderless picker then opens
                // exactly over that cell.
                Point p = dgv.PointToScreen(dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location);
                FormSimboli f = new FormSimboli();
                f.FormBorderStyle = FormBorderStyle.None;
                f.StartPosition = FormStartPosition.Manual;
                f.Location = p;
                // The cell's Tag holds the current symbol text, because the image in Value cannot
                // be turned back into a symbol name. This line relies on every symbol cell getting
                // a Tag in its Init* routine, and the picker uses it to preselect the current
                // symbol.
                f.setCellFromSimbolo(dgv[e.ColumnIndex, e.RowIndex].Tag.ToString());
                // On OK, the cell gets the new image and its text, and then the text is stored
                // through the kind's Edit* method. Because a string is passed here, the image
                // row's valore is string branch stores it. The return value is not checked, since
                // those image-row branches always return 1.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    dgv[e.ColumnIndex, e.RowIndex].Value = f.GetImageSimbolo();
                    dgv[e.ColumnIndex, e.RowIndex].Tag = f.TextSimbolo;
                    if (tipo == ELEMENT.PA_VERTICI || tipo == ELEMENT.PA_TANGENTI)
                    {
                        EditPolasse(this.tipo, e.ColumnIndex, e.RowIndex, f.TextSimbolo);
                    }
                    else if (tipo == ELEMENT.ARC_CENTRO)
                    {
                        EditArco(this.tipo, e.ColumnIndex, e.RowIndex, f.TextSimbolo);
                    }
                    else if (tipo == ELEMENT.ALT)
                    {
                        EditAltimetria(e.ColumnIndex, e.RowIndex, f.TextSimbolo);
                    }
                }
                // Disposed whether the dialog was confirmed or cancelled, because a form shown
                // with ShowDialog is not disposed when it closes.
                f.Dispose();
            }
        }

        // esegue inizializzazioni tabella per visualizzazioni dati qtrmgd
        public void Init()
        {
            // modifiche d'aspetto
            dgv.EnableHeadersVisualStyles = false;

            // Headers are centred on yellow with a bold font. The font is derived from dgv.Font as
            // it is when Init runs, so a later font change on the grid does not update the header
            // style.
            s_header.Alignment = DataGridViewContentAlignment.MiddleCenter;
            s_header.BackColor = Color.Yellow;
            s_header.Font = new Font(dgv.Font, FontStyle.Bold);

            s_value.Alignment = DataGridViewContentAlignment.MiddleCenter;

            s_button.Alignment = DataGridViewContentAlignment.MiddleCenter;
            s_button.BackColor = Color.FromArgb(204, 204, 204);

            // The label column is left-aligned on light yellow. InitAltimetria also reuses this
            // BackColor to mark column 2 cells that have no label to edit.
            s_campo.Alignment = DataGridViewContentAlignment.MiddleLeft;
            s_campo.BackColor = Color.LightYellow;

            // scrive e cambia aspetto agli elementi della tabella
            switch (tipo)
            {
                // Each routine sets ColumnCount and RowCount itself, then replaces specific cells
                // with check box, combo or image cells. The row and column numbers it uses are the
                // ones that the Edit* methods and the click and selection handlers assume, so a
                // layout change must be made on both sides.
                case ELEMENT.PA_VERTICI:
                    InitPolasseVertici();
                    break;
                case ELEMENT.PA_TANGENTI:
                    InitPolasseTangenti();
                    break;
                case ELEMENT.PA_QUOTA:
                    InitPolasseQuota();
                    break;
                case ELEMENT.RET_DIS:
                case ELEMENT.RET_TAB:
                    InitRettifilo(tipo);
                    break;
                case ELEMENT.ARC_CENTRO:
                case ELEMENT.ARC_RAGGIO:
                case ELEMENT.ARC_TANGENTI:
                case ELEMENT.ARC_DIS:
                case ELEMENT.ARC_TAB:
                    InitArco(tipo);
                    break;
                case ELEMENT.CLO_YM:
                case ELEMENT.CLO_TANGENTI:
                case ELEMENT.CLO_DIS:
                case ELEMENT.CLO_TAB:
                case ELEMENT.PAR_YM:
                case ELEMENT.PAR_TANGENTI:
                case ELEMENT.PAR_DIS:
                case ELEMENT.PAR_TAB:
                    InitCurva(tipo);
                    break;
                case ELEMENT.ALT:
                    InitAltimetria();
                    break;
                case ELEMENT.ALLTR:
                    InitAllTr();
                    break;
            }
            // Runs after the switch because the columns exist only once the layout routine has set
            // ColumnCount. For NONE there are no columns and the loop does nothing.
            DisableColumnOrder();
        }

        // disabilità l'ordinamento della griglia
        void DisableColumnOrder()
        {
            // NotSortable stops header clicks from reordering rows. Every handler and Edit* method
            // identifies a setting only by its fixed row number, so sorting would send values to
            // the wrong fields.
            foreach (DataGridViewColumn colonna in dgv.Columns)
            {
                colonna.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        #region Cambio classe DGV

        #region PA

        // Polasse - Vertici
        void InitPolasseVertici()
        {
            // Spreads six rows over the grid height. With the designer height of 138, rh is 23 and
            // the minimum row height is 22, so six rows take 132 pixels.
            int rh = dgv.Height / 6;
            dgv.RowTemplate.MinimumHeight = rh - 1;
            // Setting ColumnCount on an empty grid creates plain text box columns. Every cell
            // therefore starts as a text cell until it is replaced below.
            dgv.ColumnCount = 2;
            dgv.RowCount = 6;

            dgv.Columns[0].DefaultCellStyle = s_campo;
            dgv.Columns[0].ReadOnly = true;
            dgv.Columns[1].DefaultCellStyle = s_value;

            dgv[0, 0].Value = diz.TrMsg("Simbolo");
            dgv[0, 1].Value = diz.TrMsg("Prefisso");
            dgv[0, 2].Value = diz.TrMsg("Numero iniziale");
            dgv[0, 3].Value = diz.TrMsg("Primo punto tracciato");
            dgv[0, 4].Value = diz.TrMsg("Ultimo punto tracciato");
            dgv[0, 5].Value = diz.TrMsg("Coordinate in tabella");

            // Row 0 shows the symbol as an image and keeps the symbol text in Tag for the picker.
            // The Tag is set after the cell is placed, so it is set on the cell object that is now
            // in the grid.
            DataGridViewImageCell c = new DataGridViewImageCell();
            c.Value = FormSimboli.GetImageDaSimbolo(qtman.Tr.pa_vert_simb);
            dgv[1, 0] = c;
            dgv[1, 0].Tag = qtman.Tr.pa_vert_simb;
            dgv[1, 1].Value = qtman.Tr.pa_vert_prefisso;
            // The counter is shown as text so that EditPolasse can read it back with int.TryParse
            // on the cell's string.
            dgv[1, 2].Value = qtman.NI_vx_polasse.ToString();
            // The three flags are stored as ints in qtman. Comparing with 1 turns them into bools,
            // so only exactly 1 shows as ticked and a stored 2 shows unticked. EditPolasse writes
            // back 1 or 0.
            dgv[1, 3] = new DataGridViewCheckBoxCell();
            dgv[1, 3].Value = (qtman.Tr.pa_vert_primo_pt == 1);
            dgv[1, 4] = new DataGridViewCheckBoxCell();
            dgv[1, 4].Value = (qtman.Tr.pa_vert_ultimo_pt == 1);
            dgv[1, 5] = new DataGridViewCheckBoxCell();
            dgv[1, 5].Value = (qtman.Tr.pa_vert_tab_coord == 1);
        }

        // Polasse - Tangenti
        void InitPolasseTangenti()
        {
            // Same six-row height rule as InitPolasseVertici. Row 0 is a line-type combo, rows 2
            // and 4 are check boxes, row 3 is the symbol image, and rows 1 and 5 are numbers.
            int rh = dgv.Height / 6;
            dgv.RowTemplate.MinimumHeight = rh - 1;
            dgv.ColumnCount = 2;
            dgv.RowCount = 6;

            dgv.Columns[0].DefaultCellStyle = s_campo;
            dgv.Columns[0].ReadOnly = true;
            dgv.Columns[1].DefaultCellStyle = s_value;

            DataGridViewComboBoxCell c1 = new DataGridViewComboBoxCell();
            dgv[0, 0].Value = diz.TrMsg("Tipo linea");
            dgv[0, 1].Value = diz.TrMsg("Estensione [m]");
            dgv[0, 2].Value = diz.TrMsg("Punti di tangenza e raccordi");
            // color1 marks rows 2 to 5, the group whose visibility Dgv_CellContentClick changes
            // from the check boxes in rows 2 and 4.
            dgv[0, 2].Style.BackColor = color1;
            dgv[0, 3].Value = diz.TrMsg("Simbolo");
            dgv[0, 3].Style.BackColor = color1;
            dgv[0, 4].Value = diz.TrMsg("Riporta progressiva");
            dgv[0, 4].Style.BackColor = color1;
            dgv[0, 5].Value = diz.TrMsg("Progressiva iniziale");
            dgv[0, 5].Style.BackColor = color1;

            c1.FlatStyle = FlatStyle.Flat;
            c1.Items.AddRange(linetypes.ToArray());
            dgv[1, 0] = c1;
            // Shows the stored line type only if it is one of the combo items, otherwise the first
            // entry. Init does not change qtman, so the stored name is replaced only when this
            // cell is validated and EditPolasse writes the combo text.
            dgv[1, 0].Value = (linetypes.Contains(qtman.Tr.pa_tg_tipolinea) ? qtman.Tr.pa_tg_tipolinea : linetypes[0]);

            // Formats with four decimals in en-US. An extension of 2.5 shows as 2.5000, and
            // EditPolasse parses it back with the same culture.
            dgv[1, 1].Value = qtman.Tr.pa_tg_estensione.ToString("N4", ci);
            dgv[1, 2] = new DataGridViewCheckBoxCell();
            // Unlike the vertex flags, any nonzero value counts as ticked here, so a stored 2
            // shows ticked. Editing writes back 1 or 0.
            dgv[1, 2].Value = (qtman.Tr.pa_tg_punti_tan != 0);

            DataGridViewImageCell c2 = new DataGridViewImageCell();
            c2.Value = FormSimboli.GetImageDaSimbolo(qtman.Tr.pa_tg_simb);
            dgv[1, 3] = c2;
            dgv[1, 3].Tag = qtman.Tr.pa_tg_simb;

            dgv[1, 4] = new DataGridViewCheckBoxCell();
            dgv[1, 4].Value = (qtman.Tr.pa_tg_quota_prog != 0);
            dgv[1, 5].Value = qtman.Tr.pa_tg_progi.ToString("N4", ci);
        }

        // Polasse - Quota
        void InitPolasseQuota()
        {
            // Seven rows. With a height of 138, rh is 19 and the minimum is 18. Rows 0, 2, 3 and 5
            // become check boxes, and rows 1, 4 and 6 hold the offsets, which Dgv_CellContentClick
            // shows or hides.
            int rh = dgv.Height / 7;
            dgv.RowTemplate.MinimumHeight = rh - 1;
            dgv.ColumnCount = 2;
            dgv.RowCount = 7;

            dgv.Columns[0].DefaultCellStyle = s_campo;
            dgv.Columns[0].ReadOnly = true;

            dgv.Columns[1].DefaultCellStyle = s_value;

            dgv[0, 0].Value = diz.TrMsg("Angolo al vertice");
            dgv[0, 1].Value = diz.TrMsg("Scostamento");
            dgv[0, 2].Value = diz.TrMsg("Tangenti");
            dgv[0, 2].Style.BackColor = color1;
            dgv[0, 3].Value = diz.TrMsg("Rettifili");
            dgv[0, 3].Style.BackColor = color1;
            dgv[0, 4].Value = diz.TrMsg("Scostamento");
            dgv[0, 4].Style.BackColor = color1;
            dgv[0, 5].Value = diz.TrMsg("Distanza tra vertici");
            dgv[0, 6].Value = diz.TrMsg("Scostamento");

            // Check box cells replace the text cells only at the flag rows. The offset rows stay
            // text cells so that EditPolasse can parse them as doubles.
            dgv[1, 0] = new DataGridViewCheckBoxCell();
            dgv[1, 0].Value = (qtman.Tr.pa_quota_ang_vert != 0);

            dgv[1, 1].Value = qtman.Tr.pa_quota_sco_ang_vert;
            dgv[1, 2] = new DataGridViewCheckBoxCell();
            dgv[1, 2].Value = (qtman.Tr.pa_quota_tangenti != 0);

            dgv[1, 3] = new DataGridViewCheckBoxCell();
            dgv[1, 3].Value = (qtman.Tr.pa_quota_rettifili != 0);

            dgv[1, 4].Value = qtman.Tr.pa_quota_sco_tanvert;
            dgv[1, 5] = new DataGridViewCheckBoxCell();
            dgv[1, 5].Value = (qtman.Tr.pa_quota_dist_vert != 0);

            dgv[1, 6].Value = qtman.Tr.pa_quota_sco_dist_vert;
        }

        #endregion PA

        #region RET

        // Retilifili
        void InitRettifilo(ELEMENT el)
        {
            // RET_DIS has two rows with a fixed minimum height of 50 pixels. RET_TAB divides the
            // space below the header row by six. Both use three columns: label, flag check box and
            // label text.
            int rh;
            if (el == ELEMENT.RET_DIS)
            {
                rh = 50;
                dgv.RowTemplate.MinimumHeight = rh;
                dgv.ColumnCount = 3;
                dgv.RowCount = 2;
                // This layout turns headers on, unlike the designer default. Column 2 holds free
                // text that EditRettifilo limits to 11 characters.
                dgv.ColumnHeadersVisible = true;

                dgv.Columns[0].HeaderText = diz.TrMsg("Dato");
                dgv.Columns[1].HeaderText = diz.TrMsg("Scelta");
                dgv.Columns[2].HeaderText = diz.TrMsg("Etichetta");

                // The yellow bold header style takes effect only because Init has already set
                // EnableHeadersVisualStyles to false.
                dgv.ColumnHeadersDefaultCellStyle = s_header;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv.Columns[2].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Lunghezza");
                dgv[0, 1].Value = diz.TrMsg("Azimut");

                dgv[1, 0] = new DataGridViewCheckBoxCell();
                dgv[1, 0].Value = qtman.Ret.d_l != 0;
                dgv[1, 1] = new DataGridViewCheckBoxCell();
                dgv[1, 1].Value = qtman.Ret.d_ang != 0;

                dgv[2, 0].Value = qtman.Ret.d_lt;
                dgv[2, 1].Value = qtman.Ret.d_angt;
            }
            else
            {
                // Subtracts the header height before dividing, because headers are visible in this
                // layout. Rows 0 to 5 must stay in the order that EditRettifilo's RET_TAB branch
                // expects.
                rh = (dgv.Height - dgv.ColumnHeadersHeight) / 6;
                dgv.RowTemplate.MinimumHeight = rh - 1;
                dgv.ColumnCount = 3;
                dgv.RowCount = 6;
                dgv.ColumnHeadersVisible = true;

                dgv.Columns[0].HeaderText = diz.TrMsg("Dato");
                dgv.Columns[1].HeaderText = diz.TrMsg("Scelta");
                dgv.Columns[2].HeaderText = diz.TrMsg("Etichetta");

                dgv.ColumnHeadersDefaultCellStyle = s_header;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv.Columns[2].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Lunghezza");
                dgv[0, 1].Value = diz.TrMsg("Azimuth");
                dgv[0, 2].Value = diz.TrMsg("X iniziale");
                dgv[0, 3].Value = diz.TrMsg("Y iniziale");
                dgv[0, 4].Value = diz.TrMsg("X finale");
                dgv[0, 5].Value = diz.TrMsg("Y finale");

                // Replaces every column 1 cell with a check box before setting any value. A newly
                // assigned cell object starts with no value, so values set earlier would be lost.
                for (int i = 0; i < 6; i++)
                {
                    dgv[1, i] = new DataGridViewCheckBoxCell();
                }

                dgv[1, 0].Value = (qtman.Ret.t_l != 0);
                dgv[1, 1].Value = (qtman.Ret.t_ang != 0);
                dgv[1, 2].Value = (qtman.Ret.t_xi != 0);
                dgv[1, 3].Value = (qtman.Ret.t_yi != 0);
                dgv[1, 4].Value = (qtman.Ret.t_xf != 0);
                dgv[1, 5].Value = (qtman.Ret.t_yf != 0);

                dgv[2, 0].Value = qtman.Ret.t_lt;
                dgv[2, 1].Value = qtman.Ret.t_angt;
                dgv[2, 2].Value = qtman.Ret.t_xit;
                dgv[2, 3].Value = qtman.Ret.t_yit;
                dgv[2, 4].Value = qtman.Ret.t_xft;
                dgv[2, 5].Value = qtman.Ret.t_yft;
            }
        }

        #endregion RET

        #region ARC

        // Arco
        void InitArco(ELEMENT el)
        {
            // A single symbol row, a coordinate table flag, a prefix and a start number, with a
            // fixed 50-pixel minimum height. Here the image cell's Tag is set before the cell goes
            // into the grid, and the picker reads that Tag.
            if (el == ELEMENT.ARC_CENTRO)
            {
                int rh = 50;
                dgv.RowTemplate.MinimumHeight = rh;
                dgv.ColumnCount = 2;
                dgv.RowCount = 4;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Simbolo");
                dgv[0, 1].Value = diz.TrMsg("Tabella coordinate");
                dgv[0, 2].Value = diz.TrMsg("Prefisso");
                dgv[0, 3].Value = diz.TrMsg("Numero iniziale");

                DataGridViewImageCell c = new DataGridViewImageCell();
                c.Value = FormSimboli.GetImageDaSimbolo(qtman.Arc.c_simb);
                c.Tag = qtman.Arc.c_simb;
                dgv[1, 0] = c;

                dgv[1, 1] = new DataGridViewCheckBoxCell();
                dgv[1, 1].Value = qtman.Arc.c_tabc != 0;
                dgv[1, 2].Value = qtman.Arc.c_prefisso;
                // Shown as text so that EditArco can read it back with int.TryParse.
                dgv[1, 3].Value = qtman.NI_Arc_Cen.ToString();
            }
            else if (el == ELEMENT.ARC_RAGGIO)
            {
                // Seven rows at Height/7. Rows 0, 2 and 5 are check boxes, row 4 is a line-type
                // combo, and rows 1, 3 and 6 are N4-formatted numbers that EditArco parses with
                // ci.
                int rh = dgv.Height / 7;
                dgv.RowTemplate.MinimumHeight = rh - 1;
                dgv.ColumnCount = 2;
                dgv.RowCount = 7;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Quota raggi");
                dgv[0, 1].Value = diz.TrMsg("Scostamento");
                dgv[0, 2].Value = diz.TrMsg("Quota angolo al vertice");
                dgv[0, 2].Style.BackColor = color1;
                dgv[0, 3].Value = diz.TrMsg("Scostamento");
                dgv[0, 3].Style.BackColor = color1;
                dgv[0, 4].Value = diz.TrMsg("Tipo linea");
                dgv[0, 5].Value = diz.TrMsg("Abilita troncamento");
                dgv[0, 5].Style.BackColor = color1;
                dgv[0, 6].Value = diz.TrMsg("Distanza di troncamento\t[m]");
                dgv[0, 6].Style.BackColor = color1;

                dgv[1, 0] = new DataGridViewCheckBoxCell();
                dgv[1, 0].Value = (qtman.Arc.r_qrag != 0);
                dgv[1, 1].Value = qtman.Arc.r_sco_qrag.ToString("N4", ci);
                dgv[1, 2] = new DataGridViewCheckBoxCell();
                dgv[1, 2].Value = (qtman.Arc.r_qac != 0);
                dgv[1, 3].Value = qtman.Arc.r_sco_qac.ToString("N4", ci);
                DataGridViewComboBoxCell c1 = new DataGridViewComboBoxCell();
                c1.Items.AddRange(linetypes.ToArray());
                dgv[1, 4] = c1;
                // Uses the same fallback as the other line-type combos: if the stored name is not
                // in linetypes, the first entry is shown and qtman keeps the old name until the
                // cell is validated.
                dgv[1, 4].Value = (linetypes.Contains(qtman.Arc.r_tipolinea) ? qtman.Arc.r_tipolinea : linetypes[0]);
                dgv[1, 5] = new DataGridViewCheckBoxCell();
                dgv[1, 5].Value = (qtman.Arc.r_ab_tror != 0);
                dgv[1, 6].Value = qtman.Arc.r_tror.ToString("N4", ci);
            }
            else if (el == ELEMENT.ARC_TANGENTI)
            {
                // Six rows. Rows 0 and 2 are check boxes, row 4 is a line-type combo, and rows 1,
                // 3 and 5 are numbers in the order EditArco's ARC_TANGENTI branch reads them.
                int rh = dgv.Height / 6;
                dgv.RowTemplate.MinimumHeight = rh - 1;
                dgv.ColumnCount = 2;
                dgv.RowCount = 6;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Quota tangenti");
                dgv[0, 1].Value = diz.TrMsg("Scostamento");
                dgv[0, 2].Value = diz.TrMsg("Quota angolo al vertice");
                dgv[0, 2].Style.BackColor = color1;
                dgv[0, 3].Value = diz.TrMsg("Scostamento");
                dgv[0, 3].Style.BackColor = color1;
                dgv[0, 4].Value = diz.TrMsg("Tipo linea");
                dgv[0, 5].Value = diz.TrMsg("Estensione [m]");

                dgv[1, 0] = new DataGridViewCheckBoxCell();
                dgv[1, 0].Value = (qtman.Arc.t_qtang != 0);
                dgv[1, 1].Value = qtman.Arc.t_sco_qtang.ToString("N4", ci);
                dgv[1, 2] = new DataGridViewCheckBoxCell();
                dgv[1, 2].Value = (qtman.Arc.t_qat != 0);
                dgv[1, 3].Value = qtman.Arc.t_sco_qat.ToString("N4", ci);
                DataGridViewComboBoxCell c1 = new DataGridViewComboBoxCell();
                c1.Items.AddRange(linetypes.ToArray());
                dgv[1, 4] = c1;
                dgv[1, 4].Value = (linetypes.Contains(qtman.Arc.t_tipolinea) ? qtman.Arc.t_tipolinea : linetypes[0]);
                dgv[1, 5].Value = qtman.Arc.t_estensione.ToString("N4", ci);
            }
            else if (el == ELEMENT.ARC_DIS)
            {
                // Seven rows of flag and label text with visible headers. Each index from 0 to 6
                // matches the same row in EditArco's ARC_DIS branch.
                int rh = (dgv.Height - dgv.ColumnHeadersHeight) / 7;
                dgv.RowTemplate.MinimumHeight = rh - 1;
                dgv.ColumnCount = 3;
                dgv.RowCount = 7;
                dgv.ColumnHeadersVisible = true;

                dgv.Columns[0].HeaderText = diz.TrMsg("Dato");
                dgv.Columns[1].HeaderText = diz.TrMsg("Scelta");
                dgv.Columns[2].HeaderText = diz.TrMsg("Etichetta");

                dgv.ColumnHeadersDefaultCellStyle = s_header;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv.Columns[2].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Raggio");
                dgv[0, 1].Value = diz.TrMsg("Angolo al centro");
                dgv[0, 2].Value = diz.TrMsg("Tangente");
                dgv[0, 3].Value = diz.TrMsg("Sviluppo");
                dgv[0, 4].Value = diz.TrMsg("Freccia");
                dgv[0, 5].Value = diz.TrMsg("Corda");
                dgv[0, 6].Value = diz.TrMsg("Sopraelevazione");

                for (int i = 0; i < 7; i++)
                {
                    dgv[1, i] = new DataGridViewCheckBoxCell();
                }

                dgv[1, 0].Value = (qtman.Arc.dis_r != 0);
                dgv[1, 1].Value = (qtman.Arc.dis_ac != 0);
                dgv[1, 2].Value = (qtman.Arc.dis_t != 0);
                dgv[1, 3].Value = (qtman.Arc.dis_s != 0);
                dgv[1, 4].Value = (qtman.Arc.dis_f != 0);
                dgv[1, 5].Value = (qtman.Arc.dis_corda != 0);
                dgv[1, 6].Value = (qtman.Arc.dis_H != 0);

                dgv[2, 0].Value = qtman.Arc.dis_rt;
                dgv[2, 1].Value = qtman.Arc.dis_act;
                dgv[2, 2].Value = qtman.Arc.dis_tt;
                dgv[2, 3].Value = qtman.Arc.dis_st;
                dgv[2, 4].Value = qtman.Arc.dis_ft;
                dgv[2, 5].Value = qtman.Arc.dis_cordat;
                dgv[2, 6].Value = qtman.Arc.dis_Ht;
            }
            else if (el == ELEMENT.ARC_TAB)
            {
                // Ten rows. Rows 0 to 8 pair a flag with a label text, and row 9 holds a three-way
                // combo instead.
                int rh = (dgv.Height - dgv.ColumnHeadersHeight) / 10;
                dgv.RowTemplate.MinimumHeight = rh - 1;
                dgv.ColumnCount = 3;
                dgv.RowCount = 10;
                dgv.ColumnHeadersVisible = true;

                dgv.Columns[0].HeaderText = diz.TrMsg("Dato");
                dgv.Columns[1].HeaderText = diz.TrMsg("Scelta");
                dgv.Columns[2].HeaderText = diz.TrMsg("Etichetta");

                dgv.ColumnHeadersDefaultCellStyle = s_header;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv.Columns[2].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Raggio");
                dgv[0, 1].Value = diz.TrMsg("Angolo al centro");
                dgv[0, 2].Value = diz.TrMsg("Tangente");
                dgv[0, 3].Value = diz.TrMsg("Sviluppo");
                dgv[0, 4].Value = diz.TrMsg("Freccia");
                dgv[0, 5].Value = diz.TrMsg("Corda");
                dgv[0, 6].Value = diz.TrMsg("Sopraelevazione");
                dgv[0, 7].Value = diz.TrMsg("Velocità");
                dgv[0, 8].Value = diz.TrMsg("Freccia su 20m");
                dgv[0, 9].Value = diz.TrMsg("Tipo di riferimento");
                dgv[0, 9].Style.BackColor = color1;

                // The loop stops at 8 because row 9 gets a combo cell below rather than a check
                // box.
                for (int i = 0; i < 9; i++)
                {
                    dgv[1, i] = new DataGridViewCheckBoxCell();
                }

                dgv[1, 0].Value = (qtman.Arc.tab_r != 0);
                dgv[1, 1].Value = (qtman.Arc.tab_ac != 0);
                dgv[1, 2].Value = (qtman.Arc.tab_t != 0);
                dgv[1, 3].Value = (qtman.Arc.tab_s != 0);
                dgv[1, 4].Value = (qtman.Arc.tab_f != 0);
                dgv[1, 5].Value = (qtman.Arc.tab_corda != 0);
                dgv[1, 6].Value = (qtman.Arc.tab_H != 0);
                dgv[1, 7].Value = (qtman.Arc.tab_v1 != 0);
                dgv[1, 8].Value = (qtman.Arc.tab_f20m != 0);
                DataGridViewComboBoxCell c1 = new DataGridViewComboBoxCell();
                // The three choices are translated texts. EditArco turns the chosen text back into
                // flags by comparing it with the same TrMsg calls.
                c1.Items.AddRange(new string[] { diz.TrMsg("Nessuno"), diz.TrMsg("Al vertice"), diz.TrMsg("Al centro") });
                // Chooses the shown entry from three separate flags, testing tab_rifn first, then
                // tab_rifc, then tab_rifv. If more than one is set, the first match wins. If none
                // is set, the combo is left without a value.
                if (qtman.Arc.tab_rifn != 0) c1.Value = diz.TrMsg("Nessuno");
                else if (qtman.Arc.tab_rifc != 0) c1.Value = diz.TrMsg("Al centro");
                else if (qtman.Arc.tab_rifv != 0) c1.Value = diz.TrMsg("Al vertice");
                dgv[1, 9] = c1;

                // Row 9 has no label text. Its column 2 cell is blanked, painted in the grid's
                // background colour and locked, so it looks empty.
                dgv[2, 9].Value = "";
                dgv[2, 9].Style.BackColor = dgv.BackgroundColor;
                dgv[2, 9].ReadOnly = true;

                dgv[2, 0].Value = qtman.Arc.tab_rt;
                dgv[2, 1].Value = qtman.Arc.tab_act;
                dgv[2, 2].Value = qtman.Arc.tab_tt;
                dgv[2, 3].Value = qtman.Arc.tab_st;
                dgv[2, 4].Value = qtman.Arc.tab_ft;
                dgv[2, 5].Value = qtman.Arc.tab_cordat;
                dgv[2, 6].Value = qtman.Arc.tab_Ht;
                dgv[2, 7].Value = qtman.Arc.tab_v1t;
                dgv[2, 8].Value = qtman.Arc.tab_f20mt;
            }
        }

        #endregion ARC

        #region CLO - PAR

        // Clotoidi
        void InitCurva(ELEMENT el)
        {
            // The YM and TANGENTI layouts serve both clothoids and parabolas. qm is whichever of
            // qtman.Clo and qtman.Par the kind names, and the rest of the branch reads only qm.
            if (el == ELEMENT.CLO_YM || el == ELEMENT.PAR_YM)
            {
                C6_MGD qm = (el == ELEMENT.CLO_YM ? qtman.Clo : qtman.Par);
                int rh = dgv.Height / 7;
                dgv.RowTemplate.MinimumHeight = rh - 1;
                dgv.ColumnCount = 2;
                dgv.RowCount = 7;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Quota Ym");
                dgv[0, 1].Value = diz.TrMsg("Scostamento");
                dgv[0, 2].Value = diz.TrMsg("Quota angolo finale");
                dgv[0, 2].Style.BackColor = color1;
                dgv[0, 3].Value = diz.TrMsg("Scostamento");
                dgv[0, 3].Style.BackColor = color1;
                dgv[0, 4].Value = diz.TrMsg("Tipo linea");
                dgv[0, 5].Value = diz.TrMsg("Abilita troncamento");
                dgv[0, 5].Style.BackColor = color1;
                dgv[0, 6].Value = diz.TrMsg("Distanza di troncamento\t[m]");
                dgv[0, 6].Style.BackColor = color1;

                dgv[1, 0] = new DataGridViewCheckBoxCell();
                dgv[1, 0].Value = (qm.ym_qy != 0);
                dgv[1, 1].Value = qm.ym_sco_qy.ToString("N4", ci);
                dgv[1, 2] = new DataGridViewCheckBoxCell();
                dgv[1, 2].Value = (qm.ym_qa != 0);
                dgv[1, 3].Value = qm.ym_sco_qa.ToString("N4", ci);
                DataGridViewComboBoxCell c1 = new DataGridViewComboBoxCell();
                c1.Items.AddRange(linetypes.ToArray());
                dgv[1, 4] = c1;
                dgv[1, 4].Value = (linetypes.Contains(qm.ym_tipolinea) ? qm.ym_tipolinea : linetypes[0]);
                dgv[1, 5] = new DataGridViewCheckBoxCell();
                dgv[1, 5].Value = (qm.ym_ab_dtroy != 0);
                dgv[1, 6].Value = qm.ym_dtroy.ToString("N4", ci);
            }
            else if (el == ELEMENT.CLO_TANGENTI || el == ELEMENT.PAR_TANGENTI)
            {
                C6_MGD qm = (el == ELEMENT.CLO_TANGENTI ? qtman.Clo : qtman.Par);
                int rh = dgv.Height / 6;
                dgv.RowTemplate.MinimumHeight = rh - 1;
                dgv.ColumnCount = 2;
                dgv.RowCount = 6;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Quota tangenti");
                dgv[0, 1].Value = diz.TrMsg("Scostamento");
                dgv[0, 2].Value = diz.TrMsg("Quota angolo al vertice");
                dgv[0, 2].Style.BackColor = color1;
                dgv[0, 3].Value = diz.TrMsg("Scostamento");
                dgv[0, 3].Style.BackColor = color1;
                dgv[0, 4].Value = diz.TrMsg("Tipo linea");
                dgv[0, 5].Value = diz.TrMsg("Estensione [m]");

                dgv[1, 0] = new DataGridViewCheckBoxCell();
                dgv[1, 0].Value = (qm.tg_qtang != 0);
                dgv[1, 1].Value = qm.tg_sco_qtang.ToString("N4", ci);
                dgv[1, 2] = new DataGridViewCheckBoxCell();
                dgv[1, 2].Value = (qm.tg_qat != 0);
                dgv[1, 3].Value = qm.tg_sco_qat.ToString("N4", ci);
                DataGridViewComboBoxCell c1 = new DataGridViewComboBoxCell();
                c1.Items.AddRange(linetypes.ToArray());
                dgv[1, 4] = c1;
                dgv[1, 4].Value = (linetypes.Contains(qm.tg_tipolinea) ? qm.tg_tipolinea : linetypes[0]);
                dgv[1, 5].Value = qm.tg_estt.ToString("N4", ci);
            }
            else if (el == ELEMENT.CLO_DIS)
            {
                // Six flag and label rows with visible headers. Each index matches EditCurva's
                // CLO_DIS branch, from q_qn in row 0 to q_pH in row 5.
                int rh = (dgv.Height - dgv.ColumnHeadersHeight) / 6;
                dgv.RowTemplate.MinimumHeight = rh - 1;
                dgv.ColumnCount = 3;
                dgv.RowCount = 6;
                dgv.ColumnHeadersVisible = true;

                dgv.Columns[0].HeaderText = diz.TrMsg("Dato");
                dgv.Columns[1].HeaderText = diz.TrMsg("Scelta");
                dgv.Columns[2].HeaderText = diz.TrMsg("Etichetta");

                dgv.ColumnHeadersDefaultCellStyle = s_header;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv.Columns[2].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Parametro N");
                dgv[0, 1].Value = diz.TrMsg("Paramatro A");
                dgv[0, 2].Value = diz.TrMsg("Lunghezza");
                dgv[0, 3].Value = diz.TrMsg("Angolo finale");
                dgv[0, 4].Value = diz.TrMsg("Scostamento");
                dgv[0, 5].Value = diz.TrMsg("Pend. sopraelevazione [‰]");

                for (int i = 0; i < 6; i++)
                {
                    dgv[1, i] = new DataGridViewCheckBoxCell();
                }

                dgv[1, 0].Value = (qtman.Clo.q_qn != 0);
                dgv[1, 1].Value = (qtman.Clo.q_qa != 0);
                dgv[1, 2].Value = (qtman.Clo.q_ql != 0);
                dgv[1, 3].Value = (qtman.Clo.q_qaf != 0);
                dgv[1, 4].Value = (qtman.Clo.q_qs != 0);
                dgv[1, 5].Value = (qtman.Clo.q_pH != 0);

                dgv[2, 0].Value = qtman.Clo.q_qnt;
                dgv[2, 1].Value = qtman.Clo.q_qat;
                dgv[2, 2].Value = qtman.Clo.q_qlt;
                dgv[2, 3].Value = qtman.Clo.q_qaft;
                dgv[2, 4].Value = qtman.Clo.q_qst;
                dgv[2, 5].Value = qtman.Clo.q_pHt;
            }
            else if (el == ELEMENT.CLO_TAB)
            {
                // Sixteen rows, using rh as the minimum without the one-pixel reduction. Rows 0 to
                // 14 pair a flag with a label text, and row 15 has only a flag.
                int rh = (dgv.Height - dgv.ColumnHeadersHeight) / 16;
                dgv.RowTemplate.MinimumHeight = rh;
                dgv.ColumnCount = 3;
                dgv.RowCount = 16;
                dgv.ColumnHeadersVisible = true;

                dgv.Columns[0].HeaderText = diz.TrMsg("Dato");
                dgv.Columns[1].HeaderText = diz.TrMsg("Scelta");
                dgv.Columns[2].HeaderText = diz.TrMsg("Etichetta");

                dgv.ColumnHeadersDefaultCellStyle = s_header;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv.Columns[2].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Parametro N");
                dgv[0, 1].Value = diz.TrMsg("Parametro A");
                dgv[0, 2].Value = diz.TrMsg("Lunghezza");
                dgv[0, 3].Value = diz.TrMsg("Angolo finale");
                dgv[0, 4].Value = diz.TrMsg("Scostamento");
                dgv[0, 5].Value = diz.TrMsg("Tangente lunga");
                dgv[0, 6].Value = diz.TrMsg("Tangente corta");
                dgv[0, 7].Value = diz.TrMsg("X finale");
                dgv[0, 8].Value = diz.TrMsg("Y finale");
                dgv[0, 9].Value = diz.TrMsg("Xm");
                dgv[0, 10].Value = diz.TrMsg("Raggio finale");
                dgv[0, 11].Value = diz.TrMsg("F");
                dgv[0, 12].Value = diz.TrMsg("T");
                dgv[0, 13].Value = diz.TrMsg("Corda");
                dgv[0, 14].Value = diz.TrMsg("Pend. Sopraelevazione [‰]");
                dgv[0, 15].Value = diz.TrMsg("Riferimento al vertice");

                for (int i = 0; i < 16; i++)
                {
                    dgv[1, i] = new DataGridViewCheckBoxCell();
                }

                dgv[1, 0].Value = (qtman.Clo.tab_tn != 0);
                dgv[1, 1].Value = (qtman.Clo.tab_ta != 0);
                dgv[1, 2].Value = (qtman.Clo.tab_tl != 0);
                dgv[1, 3].Value = (qtman.Clo.tab_taf != 0);
                dgv[1, 4].Value = (qtman.Clo.tab_ts != 0);
                dgv[1, 5].Value = (qtman.Clo.tab_ttl != 0);
                dgv[1, 6].Value = (qtman.Clo.tab_ttc != 0);
                dgv[1, 7].Value = (qtman.Clo.tab_tx != 0);
                dgv[1, 8].Value = (qtman.Clo.tab_ty != 0);
                dgv[1, 9].Value = (qtman.Clo.tab_txm != 0);
                dgv[1, 10].Value = (qtman.Clo.tab_tr != 0);
                dgv[1, 11].Value = (qtman.Clo.tab_tf != 0);
                dgv[1, 12].Value = (qtman.Clo.tab_tt != 0);
                dgv[1, 13].Value = (qtman.Clo.tab_tc != 0);
                dgv[1, 14].Value = (qtman.Clo.tab_pH != 0);
                dgv[1, 15].Value = (qtman.Clo.tab_rif != 0);

                dgv[2, 0].Value = qtman.Clo.tab_tnt;
                dgv[2, 1].Value = qtman.Clo.tab_tat;
                dgv[2, 2].Value = qtman.Clo.tab_tlt;
                dgv[2, 3].Value = qtman.Clo.tab_taft;
                dgv[2, 4].Value = qtman.Clo.tab_tst;
                dgv[2, 5].Value = qtman.Clo.tab_ttlt;
                dgv[2, 6].Value = qtman.Clo.tab_ttct;
                dgv[2, 7].Value = qtman.Clo.tab_txt;
                dgv[2, 8].Value = qtman.Clo.tab_tyt;
                dgv[2, 9].Value = qtman.Clo.tab_txmt;
                dgv[2, 10].Value = qtman.Clo.tab_trt;
                dgv[2, 11].Value = qtman.Clo.tab_tft;
                dgv[2, 12].Value = qtman.Clo.tab_ttt;
                dgv[2, 13].Value = qtman.Clo.tab_tct;
                dgv[2, 14].Value = qtman.Clo.tab_pHt;
                // Row 15 has no label text. Its column 2 cell is locked and painted like the
                // background, and EditCurva stores row 15 only from column 1.
                dgv[2, 15].ReadOnly = true;
                dgv[2, 15].Style.BackColor = dgv.BackgroundColor;

                // Runs after every value is in place, so the columns are sized to the final texts.
                dgv.AutoResizeColumns();
            }
            else if (el == ELEMENT.PAR_DIS)
            {
                // Five rows. The parabola has no N parameter row, so row 0 here maps to q_qa,
                // while in CLO_DIS row 0 is q_qn. EditCurva's PAR_DIS branch follows this shifted
                // order.
                int rh = (dgv.Height - dgv.ColumnHeadersHeight) / 5;
                dgv.RowTemplate.MinimumHeight = rh - 1;
                dgv.ColumnCount = 3;
                dgv.RowCount = 5;
                dgv.ColumnHeadersVisible = true;

                dgv.Columns[0].HeaderText = diz.TrMsg("Dato");
                dgv.Columns[1].HeaderText = diz.TrMsg("Scelta");
                dgv.Columns[2].HeaderText = diz.TrMsg("Etichetta");

                dgv.ColumnHeadersDefaultCellStyle = s_header;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv.Columns[2].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Lunghezza tangente");
                dgv[0, 1].Value = diz.TrMsg("Sviluppo raccordo");
                dgv[0, 2].Value = diz.TrMsg("Angolo finale");
                dgv[0, 3].Value = diz.TrMsg("Scostamento");
                dgv[0, 4].Value = diz.TrMsg("Pend. Sopraelevazione [‰]");

                for (int i = 0; i < 5; i++)
                {
                    dgv[1, i] = new DataGridViewCheckBoxCell();
                }

                dgv[1, 0].Value = (qtman.Par.q_qa != 0);
                dgv[1, 1].Value = (qtman.Par.q_ql != 0);
                dgv[1, 2].Value = (qtman.Par.q_qaf != 0);
                dgv[1, 3].Value = (qtman.Par.q_qs != 0);
                dgv[1, 4].Value = (qtman.Par.q_pH != 0);

                dgv[2, 0].Value = qtman.Par.q_qat;
                dgv[2, 1].Value = qtman.Par.q_qlt;
                dgv[2, 2].Value = qtman.Par.q_qaft;
                dgv[2, 3].Value = qtman.Par.q_qst;
                dgv[2, 4].Value = qtman.Par.q_pHt;

                dgv.AutoResizeColumns();
            }
            else if (el == ELEMENT.PAR_TAB)
            {
                // Thirteen rows. Rows 0 to 11 pair a flag with a label text, and row 12 has only a
                // flag.
                int rh = (dgv.Height - dgv.ColumnHeadersHeight) / 13;
                dgv.RowTemplate.MinimumHeight = rh;
                dgv.ColumnCount = 3;
                dgv.RowCount = 13;
                dgv.ColumnHeadersVisible = true;

                dgv.Columns[0].HeaderText = diz.TrMsg("Dato");
                dgv.Columns[1].HeaderText = diz.TrMsg("Scelta");
                dgv.Columns[2].HeaderText = diz.TrMsg("Etichetta");

                dgv.ColumnHeadersDefaultCellStyle = s_header;

                dgv.Columns[0].DefaultCellStyle = s_campo;
                dgv.Columns[0].ReadOnly = true;

                dgv.Columns[1].DefaultCellStyle = s_value;

                dgv.Columns[2].DefaultCellStyle = s_value;

                dgv[0, 0].Value = diz.TrMsg("Lunghezza tangente");
                dgv[0, 1].Value = diz.TrMsg("Sviluppo");
                dgv[0, 2].Value = diz.TrMsg("Angolo finale");
                dgv[0, 3].Value = diz.TrMsg("Scostamento");
                dgv[0, 4].Value = diz.TrMsg("Raggio finale");
                dgv[0, 5].Value = diz.TrMsg("Tangente lunga");
                dgv[0, 6].Value = diz.TrMsg("Tangente corta");
                dgv[0, 7].Value = diz.TrMsg("X iniziale");
                dgv[0, 8].Value = diz.TrMsg("Y iniziale");
                dgv[0, 9].Value = diz.TrMsg("X finale");
                dgv[0, 10].Value = diz.TrMsg("Y finale");
                dgv[0, 11].Value = diz.TrMsg("Pend. Sopraelevazione [‰]");
                dgv[0, 12].Value = diz.TrMsg("Riferimento al vertice");

                for (int i = 0; i < 13; i++)
                {
                    dgv[1, i] = new DataGridViewCheckBoxCell();
                }

                dgv[1, 0].Value = (qtman.Par.tab_ta != 0);
                dgv[1, 1].Value = (qtman.Par.tab_tl != 0);
                dgv[1, 2].Value = (qtman.Par.tab_taf != 0);
                dgv[1, 3].Value = (qtman.Par.tab_ts != 0);
                dgv[1, 4].Value = (qtman.Par.tab_tr != 0);
                dgv[1, 5].Value = (qtman.Par.tab_ttl != 0);
                dgv[1, 6].Value = (qtman.Par.tab_ttc != 0);
                dgv[1, 7].Value = (qtman.Par.tab_txi != 0);
                dgv[1, 8].Value = (qtman.Par.tab_tyi != 0);
                dgv[1, 9].Value = (qtman.Par.tab_tx != 0);
                dgv[1, 10].Value = (qtman.Par.tab_ty != 0);
                dgv[1, 11].Value = (qtman.Par.tab_pH != 0);
                dgv[1, 12].Value = (qtman.Par.tab_rif != 0);

                dgv[2, 0].Value = qtman.Par.tab_tat;
                dgv[2, 1].Value = qtman.Par.tab_tlt;
                dgv[2, 2].Value = qtman.Par.tab_taft;
                dgv[2, 3].Value = qtman.Par.tab_tst;
                dgv[2, 4].Value = qtman.Par.tab_trt;
                dgv[2, 5].Value = qtman.Par.tab_ttlt;
                dgv[2, 6].Value = qtman.Par.tab_ttct;
                dgv[2, 7].Value = qtman.Par.tab_txit;
                dgv[2, 8].Value = qtman.Par.tab_tyit;
                dgv[2, 9].Value = qtman.Par.tab_txt;
                dgv[2, 10].Value = qtman.Par.tab_tyt;
                dgv[2, 11].Value = qtman.Par.tab_pHt;
                // Row 12's column 2 is locked and painted like the background. EditCurva stores
                // row 12 only from column 1.
                dgv[2, 12].ReadOnly = true;
                dgv[2, 12].Style.BackColor = dgv.BackgroundColor;

                dgv.AutoResizeColumns();
            }
        }

        #endregion CLO - PAR

        #region ALT

        // Altimetria
        void InitAltimetria()
        {
            // Nineteen rows in three columns. Rows 0 to 2 are the profile offset, notch width and
            // layer. Row 3 heads the group in rows 4 to 6, and row 7 heads the group in rows 8 to
            // 18.
            int rh = (dgv.Height - dgv.ColumnHeadersHeight) / 19;
            dgv.RowTemplate.MinimumHeight = rh;
            dgv.ColumnCount = 3;
            dgv.RowCount = 19;
            dgv.ColumnHeadersVisible = true;

            dgv.Columns[0].HeaderText = diz.TrMsg("Dato");
            dgv.Columns[1].HeaderText = diz.TrMsg("Scelta");
            dgv.Columns[2].HeaderText = diz.TrMsg("Etichetta");

            dgv.ColumnHeadersDefaultCellStyle = s_header;

            dgv.Columns[0].DefaultCellStyle = s_campo;
            dgv.Columns[0].ReadOnly = true;

            dgv.Columns[1].DefaultCellStyle = s_value;

            dgv.Columns[2].DefaultCellStyle = s_value;

            dgv[0, 0].Value = diz.TrMsg("Offset tracciato");
            dgv[0, 1].Value = diz.TrMsg("Larghezza tacca");
            dgv[0, 2].Value = diz.TrMsg("Layer Profilo");
            // The two heading texts go into column 1, not column 0. The colouring and locking loop
            // below and the selection handler make rows 3 and 7 pure separators.
            dgv[1, 3].Value = diz.TrMsg("LIVELLETTE");
            dgv[0, 4].Value = diz.TrMsg("Variazione di quota");
            dgv[0, 5].Value = diz.TrMsg("Lunghezza");
            dgv[0, 6].Value = diz.TrMsg("Pendenza");
            dgv[1, 7].Value = diz.TrMsg("VERTICI");
            dgv[0, 8].Value = diz.TrMsg("Simbolo");
            dgv[0, 9].Value = diz.TrMsg("Progresiva");
            dgv[0, 10].Value = diz.TrMsg("Quota");
            dgv[0, 11].Value = diz.TrMsg("Pendenza in entrata");
            dgv[0, 12].Value = diz.TrMsg("Pendenza in uscita");
            dgv[0, 13].Value = diz.TrMsg("Variazione di pendenza");
            dgv[0, 14].Value = diz.TrMsg("Raggio");
            dgv[0, 15].Value = diz.TrMsg("Tangente");
            dgv[0, 16].Value = diz.TrMsg("Freccia");
            dgv[0, 17].Value = diz.TrMsg("Prog. inizio curva");
            dgv[0, 18].Value = diz.TrMsg("Prog. fine curva");

            // The same index 0 to 2 serves two purposes. It colours and locks all three cells of
            // rows 3 and 7, and it locks column 2 of rows 0 to 2, which have no label text.
            for (int i = 0; i < 3; i++)
            {
                dgv[i, 3].Style.BackColor = color1;
                dgv[i, 7].Style.BackColor = color1;
                dgv[i, 3].ReadOnly = true;
                dgv[i, 7].ReadOnly = true;
                dgv[2, i].Style.BackColor = s_campo.BackColor;
                dgv[2, i].ReadOnly = true;
            }

            dgv[1, 0].Value = qtman.Alt.offset.ToString("N4", ci);
            dgv[1, 1].Value = qtman.Alt.largTacca.ToString("N4", ci);
            DataGridViewComboBoxCell dc = new DataGridViewComboBoxCell();
            dc.Items.AddRange(linetypes.ToArray());
            // This is the only layout that checks linetypes.Count. With an empty list the combo
            // has no items and no value, instead of indexing linetypes[0].
            if (linetypes.Count > 0) dc.Value = (linetypes.Contains(qtman.Alt.layer) ? qtman.Alt.layer : linetypes[0]);
            dgv[1, 2] = dc;

            // Rows 4 to 18 become check boxes except row 7, the heading, and row 8, which gets the
            // symbol image with its text in Tag for the double-click picker.
            for (int i = 4; i < 19; i++)
            {
                if (i != 7 && i != 8)
                {
                    dgv[1, i] = new DataGridViewCheckBoxCell();
                }
                else if (i == 8)
                {
                    DataGridViewImageCell di = new DataGridViewImageCell();
                    di.Value = FormSimboli.GetImageDaSimbolo(qtman.Alt.vx_simb);
                    di.Tag = qtman.Alt.vx_simb;
                    dgv[1, 8] = di;
                }
            }

            dgv[1, 4].Value = (qtman.Alt.liv_dq != 0);
            dgv[1, 5].Value = (qtman.Alt.liv_ll != 0);
            dgv[1, 6].Value = (qtman.Alt.liv_pend != 0);
            dgv[1, 9].Value = (qtman.Alt.vx_prog != 0);
            dgv[1, 10].Value = (qtman.Alt.vx_quota != 0);
            dgv[1, 11].Value = (qtman.Alt.vx_pendEnt != 0);
            dgv[1, 12].Value = (qtman.Alt.vx_pendUsc != 0);
            dgv[1, 13].Value = (qtman.Alt.vx_varPend != 0);
            dgv[1, 14].Value = (qtman.Alt.vx_r != 0);
            dgv[1, 15].Value = (qtman.Alt.vx_tang != 0);
            dgv[1, 16].Value = (qtman.Alt.vx_freccia != 0);
            dgv[1, 17].Value = (qtman.Alt.vx_progi_curva != 0);
            dgv[1, 18].Value = (qtman.Alt.vx_progf_curva != 0);

            dgv[2, 4].Value = qtman.Alt.liv_dqt;
            dgv[2, 5].Value = qtman.Alt.liv_llt;
            dgv[2, 6].Value = qtman.Alt.liv_pendt;
            // Row 8 has only the symbol, so its column 2 cell is marked and locked like column 2
            // of rows 0 to 2.
            dgv[2, 8].Style.BackColor = s_campo.BackColor;
            dgv[2, 8].ReadOnly = true;
            dgv[2, 9].Value = qtman.Alt.vx_progt;
            dgv[2, 10].Value = qtman.Alt.vx_quotat;
            dgv[2, 11].Value = qtman.Alt.vx_pendEntt;
            dgv[2, 12].Value = qtman.Alt.vx_pendUsct;
            dgv[2, 13].Value = qtman.Alt.vx_varPendt;
            dgv[2, 14].Value = qtman.Alt.vx_rt;
            dgv[2, 15].Value = qtman.Alt.vx_tangt;
            dgv[2, 16].Value = qtman.Alt.vx_frecciat;
            dgv[2, 17].Value = qtman.Alt.vx_progi_curvat;
            dgv[2, 18].Value = qtman.Alt.vx_progf_curvat;

            dgv.AutoResizeColumns();
        }
        #endregion ALT

        #region Generali

        void InitAllTr()
        {
            // Six rows at Height/6 and two columns. Row 0 is a line-type combo, row 1 a number,
            // and rows 2 to 5 text prefixes that EditAllTr allows up to 64 characters.
            int rh = dgv.Height / 6;
            dgv.RowTemplate.MinimumHeight = rh - 1;
            dgv.ColumnCount = 2;
            dgv.RowCount = 6;
            dgv.Columns[0].DefaultCellStyle = s_campo;
            dgv.Columns[0].ReadOnly = true;
            dgv.Columns[1].DefaultCellStyle = s_value;

            dgv[0, 0].Value = diz.TrMsg("Tipo linea");
            dgv[0, 1].Value = diz.TrMsg("Distanza di troncamento");
            dgv[0, 2].Value = diz.TrMsg("Sigla raggio rettifilo");
            dgv[0, 3].Value = diz.TrMsg("Sigla raggio arco");
            dgv[0, 4].Value = diz.TrMsg("Sigla parametro A clotoide");
            dgv[0, 5].Value = diz.TrMsg("Sigla sviluppo parabole");

            DataGridViewComboBoxCell c1 = new DataGridViewComboBoxCell();
            c1.FlatStyle = FlatStyle.Flat;
            c1.Items.AddRange(linetypes.ToArray());
            dgv[1, 0] = c1;
            // Same fallback as the other line-type combos: the first list entry is shown when the
            // stored name is not in linetypes.
            dgv[1, 0].Value = (
                linetypes.Contains(qtman.Tr.it_tipolinea) ?
                qtman.Tr.it_tipolinea :
                linetypes[0]);
            dgv[1, 1].Value = qtman.Tr.it_trunc_len.ToString("N4", ci);
            // The four prefixes are shown as stored. Their limit is checked only when they are
            // edited.
            dgv[1, 2].Value = qtman.Tr.it_rettRadius_prefix;
            dgv[1, 3].Value = qtman.Tr.it_arcRadius_prefix;
            dgv[1, 4].Value = qtman.Tr.it_clotA_prefix;
            dgv[1, 5].Value = qtman.Tr.it_parLen_prefix;
        }

        #endregion Generali
        #endregion Cambio classe DGV

        #region Funzioni

        /// <summary>
        /// Returns 1 to accept and 0 to reject. Anything outside column 1 is accepted without being
        /// stored. The tipo parameter hides the field of the same name, and every caller passes
        /// this.tipo.
        /// </summary>
        int EditPolasse(ELEMENT tipo, int col, int row, object valore)
        {
            if (col != 1)
                return 1;
            if (tipo == ELEMENT.PA_VERTICI)
            {
                // valore is a string here only when ButtonSimboli_DbClick passes the picked symbol
                // text. During validation the image cell passes a non-string value, and the row is
                // then skipped instead of cast.
                if (row == 0 && valore is string)
                {
                    qtman.Tr.pa_vert_simb = (string)valore;
                }
                else if (row == 1)
                {
                    string vv = (string)valore;
                    // Holds the prefix to at most 11 characters, the VerStringLen default. A
                    // 12-character prefix shows the warning and returns 0, so validation is
                    // cancelled and the old prefix stays in qtman.
                    if (VerStringLen(vv) == 0) return 0;
                    qtman.Tr.pa_vert_prefisso = vv;
                }
                else if (row == 2)
                {
                    int vnum = 0;
                    // Accepts only whole numbers. For example, 15 stores 15, while 15.0, letters
                    // or an empty cell fail TryParse and are rejected.
                    if(!int.TryParse((string)valore, out vnum)) return 0;
                    qtman.NI_vx_polasse = vnum;
                }
                else if (row > 2)
                {
                    // Rows 3 to 5 are check box cells, so valore is a bool. Ticked stores 1 and
                    // unticked 0, which matches the == 1 test in InitPolasseVertici.
                    int check = (bool)valore == true ? 1 : 0;
                    if (row == 3)
                    {
                        qtman.Tr.pa_vert_primo_pt = check;
                    }
                    else if (row == 4)
                    {
                        qtman.Tr.pa_vert_ultimo_pt = check;
                    }
                    else if (row == 5)
                    {
                        qtman.Tr.pa_vert_tab_coord = check;
                    }
                }
            }
            else if (tipo == ELEMENT.PA_TANGENTI)
            {
                double val = 0;
                if (row == 0)
                {
                    // Stores the combo text without checking it against linetypes.
                    qtman.Tr.pa_tg_tipolinea = (string)valore;
                }
                else if (row == 1)
                {
                    // Parsed with ci and NumberStyles.Number. For example, 2.5000 and 1,250.5 are
                    // accepted, while text such as abc fails and keeps the user in the cell.
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Tr.pa_tg_estensione = val;
                }
                else if (row == 2)
                {
                    qtman.Tr.pa_tg_punti_tan = (bool)valore == true ? 1 : 0;
                }
                else if (row == 3 && valore is string)
                {
                    qtman.Tr.pa_tg_simb = (string)valore;
                }
                else if (row == 4)
                {
                    qtman.Tr.pa_tg_quota_prog = (bool)valore == true ? 1 : 0;
                }
                else if (row == 5)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Tr.pa_tg_progi = val;
                }
            }
            else if (tipo == ELEMENT.PA_QUOTA)
            {
                // Rows 0, 2, 3 and 5 are check boxes, and rows 1, 4 and 6 are offsets parsed with
                // ci, in the order InitPolasseQuota builds them.
                double val = 0;
                if (row == 0)
                {
                    qtman.Tr.pa_quota_ang_vert = ((bool)valore == true ? 1 : 0);
                }
                else if (row == 1)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Tr.pa_quota_sco_ang_vert = val;
                }
                else if (row == 2)
                {
                    qtman.Tr.pa_quota_tangenti = (bool)valore == true ? 1 : 0;
                }
                else if (row == 3)
                {
                    qtman.Tr.pa_quota_rettifili = (bool)valore == true ? 1 : 0;
                }
                else if (row == 4)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Tr.pa_quota_sco_tanvert = val;
                }
                else if (row == 5)
                {
                    qtman.Tr.pa_quota_dist_vert = (bool)valore == true ? 1 : 0;
                }
                else if (row == 6)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Tr.pa_quota_sco_dist_vert = val;
                }
            }
            return 1;
        }
        /// <summary>
        /// Column 0 is accepted unchanged. Any column 2 label is length-checked before the kind or
        /// row is looked at, so a tag over 11 characters is rejected in both RET_ layouts. A column
        /// 1 value is a check box bool and is stored as 1 or 0.
        /// </summary>
        int EditRettifilo(ELEMENT tipo, int col, int row, object valore)
        {
            if (col == 0)
                return 1;
            else if (col == 2 && VerStringLen((string)valore) == 0)
                return 0;
            if (tipo == ELEMENT.RET_DIS)
            {
                // Each row stores either the flag or the label text depending on col. The row
                // order follows InitRettifilo's RET_DIS labels.
                if (row == 0)
                {
                    if (col == 1)
                        qtman.Ret.d_l = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Ret.d_lt = (string)valore;
                }
                else if (row == 1)
                {
                    if (col == 1)
                        qtman.Ret.d_ang = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Ret.d_angt = (string)valore;
                }
            }
            else if (tipo == ELEMENT.RET_TAB)
            {
                // Rows 0 to 5 follow InitRettifilo's RET_TAB order. Each writes the flag for
                // column 1 and the label text otherwise.
                if (row == 0)
                {
                    if (col == 1)
                        qtman.Ret.t_l = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Ret.t_lt = (string)valore;
                }
                else if (row == 1)
                {
                    if (col == 1)
                        qtman.Ret.t_ang = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Ret.t_angt = (string)valore;
                }
                else if (row == 2)
                {
                    if (col == 1)
                        qtman.Ret.t_xi = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Ret.t_xit = (string)valore;
                }
                else if (row == 3)
                {
                    if (col == 1)
                        qtman.Ret.t_yi = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Ret.t_yit = (string)valore;
                }
                else if (row == 4)
                {
                    if (col == 1)
                        qtman.Ret.t_xf = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Ret.t_xft = (string)valore;
                }
                else if (row == 5)
                {
                    if (col == 1)
                        qtman.Ret.t_yf = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Ret.t_yft = (string)valore;
                }
            }
            return 1;
        }
        /// <summary>
        /// Column 0 is accepted unchanged. Unlike EditRettifilo, the column 2 length check is done
        /// only in the DIS and TAB branches, because the other ARC_ layouts have just two columns
        /// and col is always 1 there.
        /// </summary>
        int EditArco(ELEMENT tipo, int col, int row, object valore)
        {
            if (col == 0)
                return 1;
            if (tipo == ELEMENT.ARC_CENTRO)
            {
                if (row == 0 && valore is string)
                {
                    qtman.Arc.c_simb = (string)valore;
                }
                else if (row == 1)
                {
                    qtman.Arc.c_tabc = (bool)valore == true ? 1 : 0;
                }
                else if (row == 2)
                {
                    // The prefix limit is 11 characters, the VerStringLen default. A longer prefix
                    // is rejected before it is stored.
                    if (VerStringLen((string)valore) == 0) return 0;
                    qtman.Arc.c_prefisso = (string)valore;
                }
                else if (row == 3)
                {
                    int vnum = 0;
                    // Whole numbers only. An empty cell or a decimal fails and is rejected.
                    if (!int.TryParse((string)valore, out vnum)) return 0;
                    qtman.NI_Arc_Cen = vnum;
                }
            }
            else if (tipo == ELEMENT.ARC_RAGGIO)
            {
                double val = 0;
                if (row == 0)
                {
                    qtman.Arc.r_qrag = ((bool)valore == true ? 1 : 0);
                }
                else if (row == 1)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Arc.r_sco_qrag = val;
                }
                else if (row == 2)
                {
                    qtman.Arc.r_qac = (bool)valore == true ? 1 : 0;
                }
                else if (row == 3)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Arc.r_sco_qac = val;
                }
                else if (row == 4)
                {
                    qtman.Arc.r_tipolinea = (string)valore;
                }
                else if (row == 5)
                {
                    qtman.Arc.r_ab_tror = (bool)valore == true ? 1 : 0;
                }
                else if (row == 6)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Arc.r_tror = val;
                }
            }
            else if (tipo == ELEMENT.ARC_TANGENTI)
            {
                double val = 0;
                if (row == 0)
                {
                    qtman.Arc.t_qtang = (bool)valore == true ? 1 : 0;
                }
                else if (row == 1)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Arc.t_sco_qtang = val;
                }
                else if (row == 2)
                {
                    qtman.Arc.t_qat = (bool)valore == true ? 1 : 0;
                }
                else if (row == 3)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Arc.t_sco_qat = val;
                }
                else if (row == 4)
                {
                    qtman.Arc.t_tipolinea = (string)valore;
                }
                else if (row == 5)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qtman.Arc.t_estensione = val;
                }
            }
            else if (tipo == ELEMENT.ARC_DIS)
            {
                // The 11-character check runs before any row is handled, so no label in this
                // layout can be stored longer than that.
                if (col == 2 && VerStringLen((string)valore) == 0)
                    return 0;
                if (row == 0)
                {
                    if (col == 1)
                        qtman.Arc.dis_r = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.dis_rt = (string)valore;
                }
                else if (row == 1)
                {
                    if (col == 1)
                        qtman.Arc.dis_ac = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.dis_act = (string)valore;
                }
                else if (row == 2)
                {
                    if (col == 1)
                        qtman.Arc.dis_t = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.dis_tt = (string)valore;
                }
                else if (row == 3)
                {
                    if (col == 1)
                        qtman.Arc.dis_s = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.dis_st = (string)valore;
                }
                else if (row == 4)
                {
                    if (col == 1)
                        qtman.Arc.dis_f = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.dis_ft = (string)valore;
                }
                else if (row == 5)
                {
                    if (col == 1)
                        qtman.Arc.dis_corda = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.dis_cordat = (string)valore;
                }
                else if (row == 6)
                {
                    if (col == 1)
                        qtman.Arc.dis_H = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.dis_Ht = (string)valore;
                }
            }
            else if (tipo == ELEMENT.ARC_TAB)
            {
                // Same length check as ARC_DIS. Row 9 is handled only from column 1, because its
                // column 2 cell is blank and read-only.
                if (col == 2 && VerStringLen((string)valore) == 0)
                    return 0;
                if (row == 0)
                {
                    if (col == 1)
                        qtman.Arc.tab_r = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.tab_rt = (string)valore;
                }
                else if (row == 1)
                {
                    if (col == 1)
                        qtman.Arc.tab_ac = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.tab_act = (string)valore;
                }
                else if (row == 2)
                {
                    if (col == 1)
                        qtman.Arc.tab_t = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.tab_tt = (string)valore;
                }
                else if (row == 3)
                {
                    if (col == 1)
                        qtman.Arc.tab_s = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.tab_st = (string)valore;
                }
                else if (row == 4)
                {
                    if (col == 1)
                        qtman.Arc.tab_f = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.tab_ft = (string)valore;
                }
                else if (row == 5)
                {
                    if (col == 1)
                        qtman.Arc.tab_corda = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.tab_cordat = (string)valore;
                }
                else if (row == 6)
                {
                    if (col == 1)
                        qtman.Arc.tab_H = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.tab_Ht = (string)valore;
                }
                else if (row == 7)
                {
                    if (col == 1)
                        qtman.Arc.tab_v1 = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.tab_v1t = (string)valore;
                }
                else if (row == 8)
                {
                    if (col == 1)
                        qtman.Arc.tab_f20m = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Arc.tab_f20mt = (string)valore;
                }
                else if (row == 9 && col == 1)
                {
                    // Clears all three reference flags first so that exactly one ends up set. The
                    // text is matched against the same translations InitArco used. Any other text,
                    // including the vertex choice, sets tab_rifv. For example, choosing the centre
                    // entry leaves tab_rifc at 1 and the other two at 0.
                    qtman.Arc.tab_rifc = 0;
                    qtman.Arc.tab_rifn = 0;
                    qtman.Arc.tab_rifv = 0;
                    string val = (string)valore;
                    if (val == diz.TrMsg("Nessuno"))
                        qtman.Arc.tab_rifn = 1;
                    else if (val == diz.TrMsg("Al centro"))
                        qtman.Arc.tab_rifc = 1;
                    else // Al vertice
                        qtman.Arc.tab_rifv = 1;
                }
            }
            return 1;
        }
        /// <summary>
        /// Column 0 is accepted unchanged. The YM and TANGENTI branches work on a local qm picked
        /// from Clo or Par. The DIS and TAB branches write qtman.Clo or qtman.Par directly.
        /// </summary>
        int EditCurva(ELEMENT tipo, int col, int row, object valore)
        {
            if (col == 0) return 1;
            if (tipo == ELEMENT.CLO_YM || tipo == ELEMENT.PAR_YM)
            {
                // Picks the clothoid or parabola settings by kind. A parse failure in this branch
                // returns 0 before the write-back at its end, so nothing is assigned in that case.
                C6_MGD qm = (tipo == ELEMENT.CLO_YM ? qtman.Clo : qtman.Par);
                double val = 0;
                if (row == 0)
                {
                    qm.ym_qy = (bool)valore == true ? 1 : 0;
                }
                else if (row == 1)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qm.ym_sco_qy = val;
                }
                else if (row == 2)
                {
                    qm.ym_qa = (bool)valore == true ? 1 : 0;
                }
                else if (row == 3)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qm.ym_sco_qa = val;
                }
                else if (row == 4)
                {
                    qm.ym_tipolinea = (string)valore;
                }
                else if (row == 5)
                {
                    qm.ym_ab_dtroy = (bool)valore == true ? 1 : 0;
                }
                else if (row == 6)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qm.ym_dtroy = val;
                }
                // Assigns qm back to the member it was read from, so the edit ends up in Clo or
                // Par as the kind names.
                if (tipo == ELEMENT.CLO_YM)
                    qtman.Clo = qm;
                else
                    qtman.Par = qm;
            }
            else if (tipo == ELEMENT.CLO_TANGENTI || tipo == ELEMENT.PAR_TANGENTI)
            {
                C6_MGD qm = (tipo == ELEMENT.CLO_TANGENTI ? qtman.Clo : qtman.Par);
                double val = 0;
                if (row == 0)
                {
                    qm.tg_qtang = (bool)valore == true ? 1 : 0;
                }
                else if (row == 1)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qm.tg_sco_qtang = val;
                }
                else if (row == 2)
                {
                    qm.tg_qat = (bool)valore == true ? 1 : 0;
                }
                else if (row == 3)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qm.tg_sco_qat = val;
                }
                else if (row == 4)
                {
                    qm.tg_tipolinea = (string)valore;
                }
                else if (row == 5)
                {
                    if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                    qm.tg_estt = val;
                }
                if (tipo == ELEMENT.CLO_TANGENTI)
                    qtman.Clo = qm;
                else
                    qtman.Par = qm;
            }
            else if (tipo == ELEMENT.CLO_DIS)
            {
                // The label length check comes first. Rows 0 to 5 then store the flag or the label
                // text in the order InitCurva's CLO_DIS branch uses.
                if (col == 2 && VerStringLen((string)valore) == 0)
                    return 0;
                if (row == 0)
                {
                    if (col == 1)
                        qtman.Clo.q_qn = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.q_qnt = (string)valore;
                }
                else if (row == 1)
                {
                    if (col == 1)
                        qtman.Clo.q_qa = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.q_qat = (string)valore;
                }
                else if (row == 2)
                {
                    if (col == 1)
                        qtman.Clo.q_ql = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.q_qlt = (string)valore;
                }
                else if (row == 3)
                {
                    if (col == 1)
                        qtman.Clo.q_qaf = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.q_qaft = (string)valore;
                }
                else if (row == 4)
                {
                    if (col == 1)
                        qtman.Clo.q_qs = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.q_qst = (string)valore;
                }
                else if (row == 5)
                {
                    if (col == 1)
                        qtman.Clo.q_pH = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.q_pHt = (string)valore;
                }
            }
            else if (tipo == ELEMENT.PAR_DIS)
            {
                // Same pattern as CLO_DIS, but over Par's five rows, where row 0 is q_qa.
                if (col == 2 && VerStringLen((string)valore) == 0)
                    return 0;
                if (row == 0)
                {
                    if (col == 1)
                        qtman.Par.q_qa = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.q_qat = (string)valore;
                }
                else if (row == 1)
                {
                    if (col == 1)
                        qtman.Par.q_ql = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.q_qlt = (string)valore;
                }
                else if (row == 2)
                {
                    if (col == 1)
                        qtman.Par.q_qaf = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.q_qaft = (string)valore;
                }
                else if (row == 3)
                {
                    if (col == 1)
                        qtman.Par.q_qs = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.q_qst = (string)valore;
                }
                else if (row == 4)
                {
                    if (col == 1)
                        qtman.Par.q_pH = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.q_pHt = (string)valore;
                }
            }
            else if (tipo == ELEMENT.CLO_TAB)
            {
                // Column 2 labels are limited to 11 characters. Rows 0 to 14 store a flag or a
                // text, and row 15 only a flag.
                if (col == 2 && VerStringLen((string)valore) == 0)
                    return 0;
                if (row == 0)
                {
                    if (col == 1)
                        qtman.Clo.tab_tn = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_tnt = (string)valore;
                }
                else if (row == 1)
                {
                    if (col == 1)
                        qtman.Clo.tab_ta = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_tat = (string)valore;
                }
                else if (row == 2)
                {
                    if (col == 1)
                        qtman.Clo.tab_tl = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_tlt = (string)valore;
                }
                else if (row == 3)
                {
                    if (col == 1)
                        qtman.Clo.tab_taf = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_taft = (string)valore;
                }
                else if (row == 4)
                {
                    if (col == 1)
                        qtman.Clo.tab_ts = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_tst = (string)valore;
                }
                else if (row == 5)
                {
                    if (col == 1)
                        qtman.Clo.tab_ttl = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_ttlt = (string)valore;
                }
                else if (row == 6)
                {
                    if (col == 1)
                        qtman.Clo.tab_ttc = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_ttct = (string)valore;
                }
                else if (row == 7)
                {
                    if (col == 1)
                        qtman.Clo.tab_tx = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_txt = (string)valore;
                }
                else if (row == 8)
                {
                    if (col == 1)
                        qtman.Clo.tab_ty = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_tyt = (string)valore;
                }
                else if (row == 9)
                {
                    if (col == 1)
                        qtman.Clo.tab_txm = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_txmt = (string)valore;
                }
                else if (row == 10)
                {
                    if (col == 1)
                        qtman.Clo.tab_tr = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_trt = (string)valore;
                }
                else if (row == 11)
                {
                    if (col == 1)
                        qtman.Clo.tab_tf = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_tft = (string)valore;
                }
                else if (row == 12)
                {
                    if (col == 1)
                        qtman.Clo.tab_tt = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_ttt = (string)valore;
                }
                else if (row == 13)
                {
                    if (col == 1)
                        qtman.Clo.tab_tc = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_tct = (string)valore;
                }
                else if (row == 14)
                {
                    if (col == 1)
                        qtman.Clo.tab_pH = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Clo.tab_pHt = (string)valore;
                }
                else if (row == 15 && col == 1)
                {
                    // Only a ticked or unticked flag exists for this row. Its column 2 cell is
                    // locked, so it never reaches this branch through column 2.
                    qtman.Clo.tab_rif = (bool)valore == true ? 1 : 0;
                }
            }
            else if (tipo == ELEMENT.PAR_TAB)
            {
                // Same pattern as CLO_TAB over 13 rows. Row 12 stores only the flag.
                if (col == 2 && VerStringLen((string)valore) == 0)
                    return 0;
                if (row == 0)
                {
                    if (col == 1)
                        qtman.Par.tab_ta = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_tat = (string)valore;
                }
                else if (row == 1)
                {
                    if (col == 1)
                        qtman.Par.tab_tl = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_tlt = (string)valore;
                }
                else if (row == 2)
                {
                    if (col == 1)
                        qtman.Par.tab_taf = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_taft = (string)valore;
                }
                else if (row == 3)
                {
                    if (col == 1)
                        qtman.Par.tab_ts = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_tst = (string)valore;
                }
                else if (row == 4)
                {
                    if (col == 1)
                        qtman.Par.tab_tr = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_trt = (string)valore;
                }
                else if (row == 5)
                {
                    if (col == 1)
                        qtman.Par.tab_ttl = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_ttlt = (string)valore;
                }
                else if (row == 6)
                {
                    if (col == 1)
                        qtman.Par.tab_ttc = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_ttct = (string)valore;
                }
                else if (row == 7)
                {
                    if (col == 1)
                        qtman.Par.tab_txi = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_txit = (string)valore;
                }
                else if (row == 8)
                {
                    if (col == 1)
                        qtman.Par.tab_tyi = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_tyit = (string)valore;
                }
                else if (row == 9)
                {
                    if (col == 1)
                        qtman.Par.tab_tx = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_txt = (string)valore;
                }
                else if (row == 10)
                {
                    if (col == 1)
                        qtman.Par.tab_ty = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_tyt = (string)valore;
                }
                else if (row == 11)
                {
                    if (col == 1)
                        qtman.Par.tab_pH = (bool)valore == true ? 1 : 0;
                    else
                        qtman.Par.tab_pHt = (string)valore;
                }
                else if (row == 12 && col == 1)
                {
                    qtman.Par.tab_rif = (bool)valore == true ? 1 : 0;
                }
            }
            return 1;
        }
        /// <summary>
        /// Column 0 is accepted unchanged. The column 2 length check runs before the row dispatch,
        /// so it applies to every label cell of the profile layout. Rows 3 and 7 match no branch
        /// and are accepted with nothing stored.
        /// </summary>
        int EditAltimetria(int col, int row, object valore)
        {
            if (col == 0) return 1;
            if (col == 2 && VerStringLen((string)valore) == 0)
                return 0;
            if (row == 0 && col == 1)
            {
                double val = 0;
                // Offset and notch width are parsed with ci, the same culture InitAltimetria used
                // to write them. Text that is not a number is rejected.
                if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                qtman.Alt.offset = val;
            }
            else if (row == 1 && col == 1)
            {
                double val = 0;
                if (!double.TryParse((string)valore, NumberStyles.Number, ci, out val)) return 0;
                qtman.Alt.largTacca = val;
            }
            else if (row == 2 && col == 1)
            {
                // Stores the layer combo text as given.
                qtman.Alt.layer = (string)valore;
            }
            else if (row == 8 && col == 1 && valore is string)
            {
                // In CellValidating the image cell in column 1 does not pass a string, and the
                // empty column 2 cell of this row is left out. The symbol text therefore comes
                // only from ButtonSimboli_DbClick.
                qtman.Alt.vx_simb = (string)valore;
            }
            else if (row == 4)
            {
                // Rows 4 to 6 and 9 to 18 each pair a check box in column 1 with a label text in
                // column 2, in the order InitAltimetria fills them.
                if (col == 1)
                    qtman.Alt.liv_dq = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.liv_dqt = (string)valore;
            }
            else if (row == 5)
            {
                if (col == 1)
                    qtman.Alt.liv_ll = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.liv_llt = (string)valore;
            }
            else if (row == 6)
            {
                if (col == 1)
                    qtman.Alt.liv_pend = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.liv_pendt = (string)valore;
            }
            else if (row == 9)
            {
                if (col == 1)
                    qtman.Alt.vx_prog = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.vx_progt = (string)valore;
            }
            else if (row == 10)
            {
                if (col == 1)
                    qtman.Alt.vx_quota = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.vx_quotat = (string)valore;
            }
            else if (row == 11)
            {
                if (col == 1)
                    qtman.Alt.vx_pendEnt = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.vx_pendEntt = (string)valore;
            }
            else if (row == 12)
            {
                if (col == 1)
                    qtman.Alt.vx_pendUsc = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.vx_pendUsct = (string)valore;
            }
            else if (row == 13)
            {
                if (col == 1)
                    qtman.Alt.vx_varPend = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.vx_varPendt = (string)valore;
            }
            else if (row == 14)
            {
                if (col == 1)
                    qtman.Alt.vx_r = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.vx_rt = (string)valore;
            }
            else if (row == 15)
            {
                if (col == 1)
                    qtman.Alt.vx_tang = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.vx_tangt = (string)valore;
            }
            else if (row == 16)
            {
                if (col == 1)
                    qtman.Alt.vx_freccia = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.vx_frecciat = (string)valore;
            }
            else if (row == 17)
            {
                if (col == 1)
                    qtman.Alt.vx_progi_curva = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.vx_progi_curvat = (string)valore;
            }
            else if (row == 18)
            {
                if (col == 1)
                    qtman.Alt.vx_progf_curva = (bool)valore == true ? 1 : 0;
                else
                    qtman.Alt.vx_progf_curvat = (string)valore;
            }
            return 1;
        }
        /// <summary>
        /// Only column 1 is stored. Row 0 is the line type, row 1 a number parsed with ci, and rows
        /// 2 to 5 are text prefixes.
        /// </summary>
        int EditAllTr(int col, int row, object valore)
        {
            if (col != 1)
                return 1;
            if (row == 0)
            {
                qtman.Tr.it_tipolinea = (string)valore;
            }
            else if (row == 1)
            {
                double trunc = 0;
                if (!double.TryParse((string)valore, NumberStyles.Number, ci, out trunc)) return 0;
                qtman.Tr.it_trunc_len = trunc;
            }
            else
            {
                // The prefixes get a 64-character limit instead of the default 11. A 64-character
                // prefix passes and a 65-character one is rejected before any of the four fields
                // is written.
                int len = 64;
                if (VerStringLen((string)valore, len) == 0) return 0;
                if (row == 2)
                {
                    qtman.Tr.it_rettRadius_prefix = (string)valore;
                }
                else if (row == 3)
                {
                    qtman.Tr.it_arcRadius_prefix = (string)valore;
                }
                else if (row == 4)
                {
                    qtman.Tr.it_clotA_prefix = (string)valore;
                }
                else if (row == 5)
                {
                    qtman.Tr.it_parLen_prefix = (string)valore;
                }
            }
            return 1;
        }

        // controllo lunghezza stringa
        int VerStringLen(string val, int maxLen = 11)
        {
            // Compares Length with maxLen, so a string of exactly maxLen characters passes. A
            // longer one shows a warning built from two translated pieces around the limit and
            // returns 0. The callers then return 0 themselves, which cancels the cell's
            // validation.
            if (val.Length > maxLen)
            {
                MessageBox.Show(diz.TrMsg("La stringa può aver al massimo ") + maxLen.ToString() + diz.TrMsg(" caratteri!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return 0;
            }
            return 1;
        }

        #endregion Funzioni
    }
}
