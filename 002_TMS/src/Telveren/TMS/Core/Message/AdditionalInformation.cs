/*
 * Marks a property as extra per-message state; MessagePartType records its PropertyInfo, and
 * Activate copies the property's value between instances.
 */
using System;
using System.Reflection;

namespace Telveren.TMS.Core.Message
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AdditionalInformation : Attribute
    {
        public PropertyInfo PropertyInfo { get; set; }

        public override string ToString()
        {
            return PropertyInfo.PropertyType.Name + " " + PropertyInfo.Name;
        }
    }

}
