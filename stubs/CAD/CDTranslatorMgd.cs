// Plain stand-in for the CAD add-on's translator (Quatania.CDTranslatorMgd): texts stay Italian.
namespace Quatania.CDTranslatorMgd
{
    public interface IDizionarioMgd
    {
        string TrMsg(string message);
    }

    /// <summary>
    /// An abstract class, since net48's C# holds no static members on interfaces.
    /// </summary>
    public abstract class IDizionarioFactoryMgd
    {
        public static IDizionarioFactoryMgd getFactory() => new DizionarioFactory();

        public abstract IDizionarioMgd getDizionario(string name);
    }

    internal class DizionarioFactory : IDizionarioFactoryMgd
    {
        public override IDizionarioMgd getDizionario(string name) => new Dizionario();
    }

    internal class Dizionario : IDizionarioMgd
    {
        public string TrMsg(string message) => message;
    }
}
