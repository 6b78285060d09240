/*
 * Resizes block references picked by the user. SelectCDSE fills a shared ID array through a
 * filtered selection. ResizeCDSE loads each ID into a factory object and hands it to ResizeSingle,
 * which either replaces the block with a newly inserted one or resizes it in place by Lato and
 * Delta. Resized objects are kept in a list, so later ResizeCDSE calls resize them again, and
 * Libera releases them at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDTranslatorMgd;

namespace Quatania
{
    public class CdSeManger
    {
        private IDizionarioMgd diz;
        private IEntityUtilsMgd ieu;
        private IGeneralUtilsMgd igu;
        private IGestioneOggettoFactoryMgd goFact;
        private IBlockRefIDMgd cdseId;
        public System.Drawing.Point ScreenSelectionPoint { get; set; }
        public double Delta { get; set; }
        public enum LATO
        {
            SX = 1,
            DX = 2,
            UP = 3
        }
        /// <summary>
        /// Passed to Resize_CDSE as its integer value, so DX sends 2.
        /// </summary>
        public LATO Lato { get; set; } = LATO.DX;
        /// <summary>
        /// Filled by SelectCDSE and emptied after the first ResizeCDSE pass, which sets the branch
        /// that later calls take.
        /// </summary>
        private CADDatoArrayMgd cdseIDS = new CADDatoArrayMgd();
        /// <summary>
        /// Objects kept after a resize, released together by Libera.
        /// </summary>
        private List<IGestioneOggettoMgd> cdseNewBlkRef = new List<IGestioneOggettoMgd>();
        public CdSeManger(IDizionarioMgd _diz)
        {
            diz = _diz;
            ieu = CADFactory.GetEntityUtils();
            igu = CADFactory.GetGeneralUtils();
            goFact = IGestioneOggettoFactoryMgd.getFactory(4);
        }
        public int ResizeCDSE()
        {
            int rc = 0;
            // Only the last item's result code is returned, since each iteration overwrites rc.
            if (cdseIDS.GetCount() > 0)
            {
                foreach (CADDatoArrayMgd.CADDato item in cdseIDS)
                {
                    IGestioneOggettoMgd go = (IGestioneOggettoMgd)goFact.getGestioneOggetto(2);
                    if (go != null)
                    {
                        // ResizeSingle erases the entity in cdseId when a replacement is inserted,
                        // so cdseId must point at this item before the call.
                        cdseId = item.GetEntityID() as IBlockRefIDMgd;
                        if (cdseId != null)
                        {
                            go.caricaDaId(cdseId);
                            rc = ResizeSingle(go);
                        }
                    }
                }
                // Once cleared, the next call resizes the kept objects instead of these IDs, some
                // of which may now be erased.
                cdseIDS.Clear();
            }
            else
            {
                foreach (IGestioneOggettoMgd item in cdseNewBlkRef)
                {
                    rc = ResizeSingle(item);
                }
            }
            return rc;
        }
        public void Libera()
        {
            foreach (IGestioneOggettoMgd item in cdseNewBlkRef)
            {
                if (item != null)
                    item.liberaPtr();
            }
            cdseNewBlkRef.Clear();
        }
        public int SelectCDSE()
        {
            CADDatoArrayMgd CDSEFilter = new CADDatoArrayMgd();
            igu.Prompt(diz.TrMsg("\nSelezionare i cartigli sezione..."));
            CDSEFilter.Add(2, "CD-SE*");
            CDSEFilter.Add(5020, "INSERT");

            int rc = ieu.SSGetEntity(cdseIDS, null, null, null, CDSEFilter, 10002);
            ScreenSelectionPoint = Cursor.Position;
            return rc;
        }
        private int ResizeSingle(IGestioneOggettoMgd go)
        {
            int rc = 0;
            int isnew = -1;
            IBlockRefIDMgd bRef = go.Insert_CDSE_Ridefinito(ref isnew);
            // isnew 1 means a new reference was inserted: the old object is released, the old
            // entity is erased under a document lock, and the new reference is loaded, resized and
            // kept.
            if (bRef != null && isnew == 1)
            {
                go.liberaPtr();
                igu.LockCurDoc(true);
                ieu.EraseEntity(cdseId);
                igu.LockCurDoc(false);
                cdseId = bRef;
                go = (IGestioneOggettoMgd)goFact.getGestioneOggetto(2);
                go.caricaDaId(cdseId);
                rc = go.Resize_CDSE((int) Lato, Delta);
                cdseNewBlkRef.Add(go);
            }
            else if (isnew == 2)
            {
                // isnew 2 means a resize in place; the object is kept once, even across repeated
                // ResizeCDSE calls.
                rc = go.Resize_CDSE((int) Lato, Delta);
                if (cdseNewBlkRef.Contains(go) == false)
                {
                    cdseNewBlkRef.Add(go);
                }
            }
            else
            {
                // Neither resized nor kept: released here, unless Libera releases it as a kept one.
                if (cdseNewBlkRef.Contains(go) == false)
                    go.liberaPtr();
                rc = 0;
            }
            return rc;
        }
    }
}
