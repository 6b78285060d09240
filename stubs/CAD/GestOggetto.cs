// Plain stand-in for the CAD add-on's object management (Quatania.CDEngineeringMix.GestOggetto):
// section title blocks on the drawing held by CADHost.Drawing.
using CADHost;
using Quatania.CADInterfaceMgd;

namespace Quatania.CDEngineeringMix.GestOggetto
{
    public interface IGestioneOggettoMgd
    {
        void caricaDaId(IBlockRefIDMgd id);
        IBlockRefIDMgd Insert_CDSE_Ridefinito(ref int isnew);
        int Resize_CDSE(int lato, double delta);
        void liberaPtr();
    }

    /// <summary>
    /// An abstract class, since net48's C# holds no static members on interfaces.
    /// </summary>
    public abstract class IGestioneOggettoFactoryMgd
    {
        public static IGestioneOggettoFactoryMgd getFactory(int type) => new GestioneOggettoFactory();

        public abstract object getGestioneOggetto(int type);
    }

    internal class GestioneOggettoFactory : IGestioneOggettoFactoryMgd
    {
        public override object getGestioneOggetto(int type) => new GestioneOggetto();
    }

    internal class GestioneOggetto : IGestioneOggettoMgd
    {
        private const int k_sx = 1, k_dx = 2, k_up = 3;

        private Entity _entity;

        public void caricaDaId(IBlockRefIDMgd id) => _entity = (id as EntityIDMgd)?.Entity;

        /// <summary>
        /// An outdated reference is replaced by a new one of the current definition (isnew 1); a
        /// current one comes back as it is (isnew 2).
        /// </summary>
        public IBlockRefIDMgd Insert_CDSE_Ridefinito(ref int isnew)
        {
            if (_entity == null)
                return null;
            if (!_entity.Outdated)
            {
                isnew = 2;
                return new EntityIDMgd(_entity);
            }
            isnew = 1;
            var entity = Drawing.Add(new Entity
            {
                Type = _entity.Type, Name = _entity.Name, X = _entity.X, Y = _entity.Y, Width = _entity.Width, Height = _entity.Height
            });
            Drawing.Save();
            return new EntityIDMgd(entity);
        }

        /// <summary>
        /// Moves the left (SX) or right (DX) edge or the top (UP) outwards by delta; 1 when done.
        /// </summary>
        public int Resize_CDSE(int lato, double delta)
        {
            if (_entity == null || !Drawing.Entities.Contains(_entity))
                return 0;
            switch (lato)
            {
                case k_sx: _entity.X -= delta; _entity.Width += delta; break;
                case k_dx: _entity.Width += delta; break;
                case k_up: _entity.Height += delta; break;
                default: return 0;
            }
            Drawing.Save();
            return 1;
        }

        public void liberaPtr() => _entity = null;
    }
}
