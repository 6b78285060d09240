/*
 * Describes a graphic entity by identifier, a kind from the nested enum (line, polyline or
 * planimetric section), a name and a length.
 */
using System;

namespace RaldaDor.ClouldViewerDomain.Entities
{
    public class GraphicObj : DomainVisualObject
    {
		public GraphicObjType Type { get; set; }
		public string Name { get; set; }
        public double Lenght { get; set; }

        public GraphicObj(int id, GraphicObjType type, string name, double lenght)
            : base(id)
        {
            Type = type;
            Name = name;
            Lenght = lenght;
        }

		public enum GraphicObjType
		{
			Line,
			Polyline,
			PlanimetricSection
		}
	}
}
