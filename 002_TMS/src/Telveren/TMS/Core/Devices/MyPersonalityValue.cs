/*
 * Describes personality values: an immutable record holding the name, unit, index, value type and
 * optional bounds of one value, plus an attribute carrying a similar name, id, type and unit set
 * through its constructors. Both keep their data as they were given it, with no checking.
 */
using System;

namespace Telveren.TMS.Core.Devices
{
    public class MyPersonalityValue
    {
        /// <summary>
        /// The bounds are plain objects; nothing here checks that they match ValType or that
        /// MinValue is below MaxValue.
        /// </summary>
        public MyPersonalityValue(string name, string unit, int index, ValueType valType, bool checkValue, object minValue, object maxValue)
        {
            this.Name = name;
            this.Unit = unit;
            this.Index = index;
            this.ValType = valType;
            this.CheckValue = checkValue;
            this.MinValue = minValue;
            this.MaxValue = maxValue;
        }

        public string Name { get; }

        public string Unit { get; }

        public int Index { get; }


        /// <summary>
        /// For personality reading to output the correct readable value.
        /// </summary>
        public ValueType ValType { get; }

        /// <summary>
        /// Only a flag paired with MinValue and MaxValue; this class never applies the range
        /// itself.
        /// </summary>
        public bool CheckValue { get; }

        public object MinValue { get; }

        public object MaxValue { get; }
    }

    public class PersonalityEntry : Attribute
    {
        readonly string Name;
        readonly int Id;
        readonly Type Type;
        readonly string Unit;

        public PersonalityEntry()
        {
        }

        public PersonalityEntry(string name, int id)
        {
            this.Name = name;
            this.Id = id;
        }

        /// <summary>
        /// Unit defaults to an empty string, whereas the two-argument constructor leaves both Unit
        /// and Type null.
        /// </summary>
        public PersonalityEntry(string name, int id, Type type, string unit = "")
        {
            this.Name = name;
            this.Id = id;
            this.Unit = unit;
            this.Type = type;
        }
    }
}
