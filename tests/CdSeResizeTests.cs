using System.IO;
using System.Linq;
using CADHost;
using Quatania;
using Quatania.CDTranslatorMgd;
using Xunit;

namespace Tests
{
    [Collection("CAD drawing")]
    public class CdSeResizeTests
    {
        private static CdSeManger Load(string drawing)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, drawing);
            Drawing.Load(file);
            return new CdSeManger(IDizionarioFactoryMgd.getFactory().getDizionario("cdcart.dll"));
        }

        private static string Sizes() => string.Join("; ", Drawing.Entities.Select(e => $"{e.Name} {e.X} {e.Width} {e.Height}{(e.Outdated ? " old" : "")}"));

        [Fact]
        public void Q1_ResizesOutdatedAndCurrentBlocksAgainAndAgain()
        {
            var csm = Load("INSERT CD-SE1 0 0 120 40 outdated\nINSERT CD-SE2 0 60 120 40\nINSERT ALTRO 0 0 10 10\n");
            Assert.Equal(2, csm.SelectCDSE());
            csm.Lato = CdSeManger.LATO.SX;
            csm.Delta = 5;
            Assert.Equal(1, csm.ResizeCDSE());
            Assert.Equal("CD-SE2 -5 125 40; ALTRO 0 10 10; CD-SE1 -5 125 40", Sizes());

            csm.Lato = CdSeManger.LATO.UP;
            csm.ResizeCDSE();
            csm.Lato = CdSeManger.LATO.DX;
            csm.ResizeCDSE();
            Assert.Equal("CD-SE2 -5 130 45; ALTRO 0 10 10; CD-SE1 -5 130 45", Sizes());
            csm.Libera();
        }

        [Fact]
        public void Q1_NothingSelectedWhenNoBlockIsASectionTitleBlock()
        {
            var csm = Load("INSERT ALTRO 0 0 10 10\nINSERT XCD-SE1 0 0 10 10\n");
            Assert.Equal(0, csm.SelectCDSE());
            Assert.Equal(0, csm.ResizeCDSE());
            Assert.Equal("ALTRO 0 10 10; XCD-SE1 0 10 10", Sizes());
        }
    }
}
