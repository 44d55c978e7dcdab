// Stand-in for NHibernate.Mapping.Attributes (not served by any registry): the attributes
// that TMS.Core.Model uses to name a class's table, its id and generator, and its columns.
using System;

namespace NHibernate.Mapping.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public class ClassAttribute : Attribute
    {
        public string Table { get; set; }
    }

    /// <summary>Base of the attributes that stand in order under one member.</summary>
    public abstract class PositionedAttribute : Attribute
    {
        protected PositionedAttribute(int position) { Position = position; }
        public int Position { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class IdAttribute : PositionedAttribute
    {
        public IdAttribute(int position) : base(position) { }
        public string Name { get; set; }
        public string Column { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class GeneratorAttribute : PositionedAttribute
    {
        public GeneratorAttribute(int position) : base(position) { }
        public string Class { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PropertyAttribute : Attribute
    {
        public string Column { get; set; }
    }
}
