/*
 * Reflects over a MessageObject type once and records which properties carry MsgPart or
 * AdditionalInformation, storing each attribute instance with its PropertyInfo for later reads and
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Telveren.TMS.Core.Message
{
    public class MessagePartType
    {
        public Type Type { get; private set; }
        public Dictionary<PropertyInfo, MsgPart> MsgParts { get; private set; }
        public Dictionary<PropertyInfo, AdditionalInformation> AdditionalInformations { get; private set; }
        public MessagePartType(Type type)
        {
            Type = type;
            MsgParts = new Dictionary<PropertyInfo, MsgPart>();
            AdditionalInformations = new Dictionary<PropertyInfo, AdditionalInformation>();
            Init(type);
        }

        /// <summary>
        /// Base classes are handled first, so inherited parts are added before the type's own;
        /// ByteStream walks MsgParts in this dictionary's enumeration order.
        /// </summary>
        public void Init(Type type)
        {
            // on the lovels with MessageObject based parents has to call this function for initializing
            if (type.GetTypeInfo().BaseType != typeof(MessageObject))
            {
                Init(type.GetTypeInfo().BaseType);
            }
            // get all MsgParts in the object

            foreach (PropertyInfo prop in type.GetTypeInfo().DeclaredProperties)
            {
                MsgPart part = (MsgPart)prop.GetCustomAttribute(typeof(MsgPart));
                if (part != null)
                {
                    // Links the attribute to its property; Size, ByteStream and Activate reach the
                    // value only through this PropertyInfo.
                    part.PropertyInfo = prop;
                    MsgParts.Add(prop, part);
                }
                AdditionalInformation add = (AdditionalInformation)prop.GetCustomAttribute(typeof(AdditionalInformation));
                if (add != null)
                {
                    add.PropertyInfo = prop;
                    AdditionalInformations.Add(prop, add);
                }
            }

        }




    }
}
