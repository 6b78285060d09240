using System;
using System.Runtime.InteropServices;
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

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
        {
            // Cleanup runs only on an explicit Dispose call; when flag is false, nothing is
            // released.
            if (flag)
                this.ji();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Once cleanup has run, the finalizer no longer needs to run.
            GC.SuppressFinalize((object) this);
        }
    }
}
