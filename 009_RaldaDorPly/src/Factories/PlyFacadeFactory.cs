/*
 * Gives callers an IPlyFacade, returning a new PlyFacade on every Create call.
 */
using RaldaDor.Ply.Facades;
using RaldaDor.Ply.Interfaces;

namespace RaldaDor.Ply.Factories
{
    public static class PlyFacadeFactory
    {
        public static IPlyFacade Create()
        {
            return new PlyFacade();
        }
    }
}
