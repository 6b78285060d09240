// Plain stand-in for the CAD host's managed interface layer (Quatania.CADInterfaceMgd and
// Quatania.CADFactoryMgd), working on the drawing held by CADHost.Drawing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CADHost;
using Quatania.CADInterfaceMgd;

namespace Quatania.CADInterfaceMgd
{
    public interface IEntityIDMgd
    {
        void GetLayer(ref string layer);
        /// <summary>
        /// The add-on's type code of a custom entity (800 node, 802 link, ...); 0 for others.
        /// </summary>
        void GetCDType(ref int type);
    }

    public interface IBlockRefIDMgd : IEntityIDMgd
    {
    }

    public class EntityIDMgd : IBlockRefIDMgd
    {
        public Entity Entity { get; }

        public EntityIDMgd(Entity entity)
        {
            Entity = entity;
        }

        public void GetLayer(ref string layer) => layer = Entity.Layer;
        public void GetCDType(ref int type) => type = Entity.TypeCode;

        public override bool Equals(object obj) => obj is EntityIDMgd other && other.Entity == Entity;
        public override int GetHashCode() => Entity.GetHashCode();
    }

    /// <summary>
    /// Array of (group code, value) pairs: a selection filter, or the entities a selection found.
    /// </summary>
    public class CADDatoArrayMgd : IEnumerable
    {
        public class CADDato
        {
            public int Code { get; }
            public object Value { get; }

            public CADDato(int code, object value)
            {
                Code = code;
                Value = value;
            }

            public IEntityIDMgd GetEntityID() => Value as IEntityIDMgd;
        }

        private readonly List<CADDato> _items = new List<CADDato>();

        public void Add(int code, object value) => _items.Add(new CADDato(code, value));
        public int GetCount() => _items.Count;
        public void Clear() => _items.Clear();
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
        internal IEnumerable<CADDato> Items => _items;
    }

    public interface IEntityUtilsMgd
    {
        int SSGetEntity(CADDatoArrayMgd result, object firstPoint, object secondPoint, object points, CADDatoArrayMgd filter, int mode);
        void EraseEntity(IEntityIDMgd id);
    }

    public interface IGeneralUtilsMgd
    {
        void Prompt(string message);
        void LockCurDoc(bool lockDocument);
    }

    internal class EntityUtils : IEntityUtilsMgd
    {
        private const int k_name = 2;
        private const int k_type = 5020;

        /// <summary>
        /// The user of the stand-in picks every entity that passes the filter (group 2: block name
        /// with * wildcards; 5020: entity type); returns how many.
        /// </summary>
        public int SSGetEntity(CADDatoArrayMgd result, object firstPoint, object secondPoint, object points, CADDatoArrayMgd filter, int mode)
        {
            result.Clear();
            foreach (var entity in Drawing.Entities.Where(e => filter.Items.All(f => Passes(e, f))))
                result.Add(-1, new EntityIDMgd(entity));
            return result.GetCount();
        }

        private static bool Passes(Entity entity, CADDatoArrayMgd.CADDato filter)
        {
            string value = filter.Code == k_name ? entity.Name : filter.Code == k_type ? entity.Type : null;
            if (value == null)
                return true;
            var pattern = "^" + Regex.Escape((string)filter.Value).Replace("\\*", ".*") + "$";
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }

        public void EraseEntity(IEntityIDMgd id)
        {
            if (id is EntityIDMgd entityId)
                Drawing.Entities.Remove(entityId.Entity);
            Drawing.Save();
        }
    }

    internal class GeneralUtils : IGeneralUtilsMgd
    {
        public void Prompt(string message) => System.Console.WriteLine(message);
        public void LockCurDoc(bool lockDocument) { }
    }
}

namespace Quatania.CADFactoryMgd
{
    public static class CADFactory
    {
        public static IEntityUtilsMgd GetEntityUtils() => new EntityUtils();
        public static IGeneralUtilsMgd GetGeneralUtils() => new GeneralUtils();
    }
}
