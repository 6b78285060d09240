using System;
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.Tracciato
{
    internal partial class SegmentoTrIterator : ISegmentoTrIterator, IDisposable
    {
        private unsafe ICSegmentoTr* seg;

        public unsafe SegmentoTrIterator(ICSegmentoTr* segTr)
        {
            this.seg = segTr;
        }

        public unsafe ICSegmentoTr* getPtr()
        {
            return this.seg;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Cleanup runs only on an explicit Dispose call; when disposing is false, nothing is
            // released.
            if (disposing)
                this.Libera();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Once cleanup has run, the finalizer no longer needs to run.
            GC.SuppressFinalize(this);
        }
    }
}
