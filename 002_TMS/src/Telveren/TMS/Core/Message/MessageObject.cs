/*
 * Serializes and parses binary messages by reflection. Each subclass marks properties with
 * MsgPart, and MessagePartType collects them once per type into the static Types cache. The
 * ByteStream getter concatenates the bytes that each part's handler in MsgPart.SupportedTypes
 * produces, while the setter walks the same parts consuming bytes from the front. Handlers are
 * looked up through GetBaseType, so all MessageObject subclasses share one handler and lists of
 * them another. A failed parse is rolled back to the previous bytes and rethrown as a
 * MessageObjectException naming the part path; DeepCopy, the logging helpers and Convert all build
 * on this round trip.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace Telveren.TMS.Core.Message
{
    public class MessageObject
    {
        /// <summary>
        /// Keyed by the concrete runtime type; filled lazily by the constructor and
        /// GetPersistentType.
        /// </summary>
        internal static Dictionary<Type, MessagePartType> Types = new Dictionary<Type, MessagePartType>();

        /// <summary>
        /// Scans every start position and returns the first index of needle, or -1; e.g. needle
        /// {2,3} in {1,2,3,2,3} gives 1. An empty needle gives 0, and a needle longer than haystack
        /// gives -1 because limit is negative.
        /// </summary>
        public static int SearchBytes(Byte[] haystack, Byte[] needle)
        {
            int len = needle.Length;
            int limit = haystack.Length - len;
            for (int i = 0; i <= limit; i++)
            {
                int k = 0;
                for (; k < len; k++)
                {
                    if (needle[k] != haystack[i + k]) break;
                }
                if (k == len) return i;
            }
            return -1;
        }

        /// <summary>
        /// Runs the round-trip self-test once before the class is first used; a failed check
        /// surfaces as a TypeInitializationException.
        /// </summary>
        static MessageObject()
        {
            MessageObjectTester test = new MessageObjectTester();
            test.Test();
        }

        public static MessagePartType GetPersistentType(Type t)
        {
            if (!Types.ContainsKey(t))
            {
                CacheType(t);
            }
            return Types[t];
        }

        /// <summary>
        /// Always builds a new entry and overwrites any existing one for the type.
        /// </summary>
        internal static void CacheType(Type t)
        {
            // Locks on the shared dictionary so concurrent writes for different types are serialized.
            lock (Types)
            {
                // when not created before
                MessagePartType entry = new MessagePartType(t);
                Types[t] = entry;
            }
        }

        /// <summary>
        /// Wraps any value in a Helper whose only part is dynamically typed, so a byte[], a message
        /// object or another supported value can be serialized on its own.
        /// </summary>
        public static byte[] Convert(object obj) {
            Helper helper = new Helper(obj);
            return helper.ByteStream;        
        }

        class Helper :  MessageObject
        {
            public Helper(object obj) 
            {
                Obj = obj;

            }

            [MsgPart(
                DynamicTyping = true
            )] object Obj {get;set;}         
                
        }
        
        
        /// <summary>
        /// Compared with 0 in the ByteStream setter: only at level 0 is a failed parse rolled back
        /// and the type name added to the error.
        /// </summary>
        public int StackLevel { get; set; } = 0;
        public MessageObject()
        {
            Type type = GetType();
            if (!Types.ContainsKey(type))
            {
                CacheType(type);
            }
            OnReceiveHandler = null;
        }

        /// <summary>
        /// Ihm weitere Validieurngslogik machen
        /// </summary>
        public virtual void Validate() { }

        /// <summary>
        /// A null value counts as 0 bytes; otherwise the size comes from the handler for the part's
        /// base type, e.g. any MessageObject subclass uses the MessageObject handler.
        /// </summary>
        protected int GetObjectSize(MsgPart part)
        {
            Object _PartSize = part.PropertyInfo.GetValue(this);
            return _PartSize == null
                ? 0
                : MsgPart
                    .SupportedTypes[
                        GetBaseType(UnderlyingType(this, part))
                    ]
                    .GetSize(_PartSize);
        }

        public virtual int Size
        {
            get
            {
                int Ret = 0;
                Type t = this.GetType();
                foreach (KeyValuePair<PropertyInfo, MsgPart> entry in Types[t].MsgParts)
                {
                    Ret += GetObjectSize(entry.Value);
                }
                return Ret;

            }
        }

        /// <summary>
        /// Searches declared methods from the given type up the hierarchy, stopping before
        /// MessageObject itself; returns null if none is found.
        /// </summary>
        public static MethodInfo GetMethodInfo(Type type, string name)
        {
            MethodInfo ret = type.GetTypeInfo().GetDeclaredMethod(name);
            if (ret == null && type.GetTypeInfo().BaseType != typeof(MessageObject))
            {
                ret = GetMethodInfo(type.GetTypeInfo().BaseType, name);
            }
            return ret;
        }

        /// <summary>
        /// Validates a hook by name: the return type must match exactly, and parameters are
        /// compared by position only for as many types as parameterTypes lists.
        /// </summary>
        public static MethodInfo GetMethod(MessageObject msgObj, string name, List<Type> parameterTypes, Type returnType)
        {
            int c = 0;
            if (String.IsNullOrEmpty(name))
            {
                throw new Exception(Config.Translator.Translate("Missing method"));
            }
            else
            {
                MethodInfo minfo = GetMethodInfo(msgObj.GetType(), name);
                ParameterInfo[] paramList = minfo.GetParameters();
                if (minfo.ReturnType != returnType)
                {
                    throw new Exception(Config.Translator.Translate("ReturnType mitmatch"));
                }
                else
                {
                    foreach (Type type in parameterTypes)
                    {
                        if (paramList[c].ParameterType != type)
                        {
                            throw new Exception(Config.Translator.Translate("Parametertype mitmatch"));
                        }
                        c++;
                    }
                    return minfo;
                }
            }
        }

        /// <summary>
        /// E.g. SubMessageObject maps to MessageObject and List&lt;SubMessageObject&gt; to
        /// List&lt;MessageObject&gt;; other types, and those two types themselves, come back
        /// unchanged. The result is the key into MsgPart.SupportedTypes.
        /// </summary>
        public static Type GetBaseType(Type type)
        {
            if (type.GetTypeInfo().IsSubclassOf(typeof(MessageObject)))
            {
                type = typeof(MessageObject);
            }
            if (type.GetTypeInfo().IsGenericType &&
                type.GetTypeInfo().GetGenericTypeDefinition() == typeof(List<>) &&
                type.GetTypeInfo().GenericTypeArguments[0].GetTypeInfo().IsSubclassOf(typeof(MessageObject)))
            {
                type = typeof(List<MessageObject>);
            }
            return type;
        }

        public byte[] ByteStream
        {
            get
            {
                // The buffer is sized before BeforeSerialzeFunc runs; it is resized to fit parts
                // whose size a hook changes.
                byte[] retVal = new byte[Size];
                int offset = 0;
                int curSize = 0;


                // The setter walks this same cached dictionary, so both directions agree on part
                // order.
                foreach (KeyValuePair<PropertyInfo, MsgPart> entry in Types[GetType()].MsgParts)
                {
                    PropertyInfo prop = entry.Key;
                    MsgPart part = entry.Value;
                    // call befrore get method
                    if (part.BeforeSerialzeFunc != null)
                    {
                        // The hook runs with no arguments before this part's size and value are
                        // read, so it can fill in or adjust the part.
                        MethodInfo methodInfo = MessageObject.GetMethodInfo(GetType(), part.BeforeSerialzeFunc);
                        methodInfo.Invoke(this, null);
                    }
                    curSize = GetObjectSize(part);

                    Object curObj = prop.GetValue(this);
                    // Null parts write nothing and do not advance the offset.
                    if (curObj != null)
                    {
                        byte[] curBytes = MsgPart.SupportedTypes[MessageObject.GetBaseType(UnderlyingType(this, part))].Produce(this, curObj, part);
                        if (offset + curSize > retVal.Length)
                        {
                            Array.Resize(ref retVal, offset + curSize);
                        }
                        System.Buffer.BlockCopy(curBytes, 0, retVal, offset, curSize);
                        offset += curSize;
                    }
                }
                // Trims the buffer when it is larger than what was written, e.g. after a hook
                // shrank a part.
                if (offset != retVal.Length)
                {
                    Array.Resize(ref retVal, offset);
                }
                return retVal;
            }
            set
            {
                // Snapshot of the current state, used below to roll back if any part fails.
                byte[] oldVal = ByteStream;
                PropertyInfo curProp = null;
                MsgPart curPart = null;
                try
                {
                    int offset = 0;
                    foreach (KeyValuePair<PropertyInfo, MsgPart> entry in Types[GetType()].MsgParts)
                    {
                        curProp = entry.Key;
                        curPart = entry.Value;
                        Type curPartType = MessageObject.GetBaseType(UnderlyingType(this, curPart));
                        if (MsgPart.SupportedTypes.ContainsKey(curPartType))
                        {
                            // Each handler receives every byte from the current offset to the end
                            // and returns the parsed value. The offset then advances by that
                            // value's size, so a handler never reports how much it consumed.
                            byte[] newVal = new byte[value.Length - offset];
                            Array.Copy(value, offset, newVal, 0, newVal.Length);
                            curProp.SetValue(this, MsgPart.SupportedTypes[curPartType].Consume(this, newVal, curPart));
                            offset += MsgPart.SupportedTypes[curPartType].GetSize(curProp.GetValue(this));
                        }
                        else
                        {
                            throw new Exception(Config.Translator.Translate("Type $1 could not be consumed!", new object[] { MessageObject.UnderlyingType(this, curPart).FullName }));

                        }
                    }
                    // Runs only after every part has parsed; an exception from Validate is handled
                    // like a parse error.
                    Validate();

                }
                catch (Exception e)
                {
                    Exception backupEx = null;
                    if (StackLevel == 0)
                    {
                        // Restoring reuses this setter; its own failure is kept as BackupException
                        // rather than replacing the original error.
                        if (!value.SequenceEqual(oldVal))
                        {
                            try
                            {
                                ByteStream = oldVal;
                            }
                            catch (Exception ex)
                            {
                                backupEx = ex;
                            }
                        }
                    }
                    MessageObjectException mex = null;
                    if (e as MessageObjectException != null)
                    {
                        // Nested failures build a dotted path, e.g. type RemoteBase, part Data and
                        // inner message "X" give "RemoteBase Data.X".
                        mex = new MessageObjectException((StackLevel == 0 ? GetType().Name + " " : "") + (curPart == null ? "#NULL#" : curPart.Name) + "." + (e as MessageObjectException).Message, e.InnerException, backupEx);
                    }
                    else
                    {
                        // Other exceptions start the path with only the part name, quoting the
                        // inner exception's message when there is one, else the exception's own.
                        mex = new MessageObjectException((curPart == null ? "#NULL#" : curPart.Name) + " cause an exception with message '" + (e.InnerException == null ? e.Message == null ? "#NULL#" : e.Message : e.InnerException.Message == null ? "#NULL#" : e.InnerException.Message) + "'", e, backupEx);
                    }

                    throw mex;

                }
            }
        }

        /// <summary>
        /// With DynamicTyping the runtime type of the current value is used, so that property must
        /// hold a non-null value before sizing or parsing.
        /// </summary>
        public static Type UnderlyingType(MessageObject msgObj, MsgPart part)
        {
            return part.DynamicTyping ? part.PropertyInfo.GetValue(msgObj).GetType() : part.PropertyInfo.PropertyType;
        }

        /// <summary>
        /// Returns false when parsing failed but the previous state was restored, and rethrows when
        /// the restore also failed; OnReceive fires only after a successful parse.
        /// </summary>
        public virtual bool Parse(byte[] array)
        {
            bool retVal = false;
            try
            {
                ByteStream = array;
                retVal = true;
                OnReceiveHandler?.Invoke(this, EventArgs.Empty);
            }
            catch (MessageObjectException mex)
            {
                if (mex.BackupException != null)
                {
                    throw mex;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Prepares target so the ByteStream setter can parse sample's bytes. It copies
        /// AdditionalInformation values and recreates nested message objects of the same runtime
        /// type, recursing into each. Byte[] parts without CalcSizeMeth get a zeroed array of the
        /// size the byte[] handler reports for the sample's value; other part values are left to
        /// the parse.
        /// </summary>
        protected void Activate(MessageObject target, MessageObject sample)
        {
            foreach (AdditionalInformation addinf in sample.Infos)
            {
                addinf.PropertyInfo.SetValue(target, addinf.PropertyInfo.GetValue(sample));
            }
            foreach (MsgPart msgPart in sample.Parts)
            {
                Object val = msgPart.PropertyInfo.GetValue(sample);
                if (GetBaseType(msgPart.PropertyInfo.PropertyType) == typeof(MessageObject))
                {
                    if (val != null)
                    {
                        MessageObject msgObj = (MessageObject)Activator.CreateInstance(val.GetType());
                        msgPart.PropertyInfo.SetValue(target, msgObj);

                        Activate(msgObj, (MessageObject)val);
                    }
                    else
                    {
                        msgPart.PropertyInfo.SetValue(target, null);
                    }
                }
                if (GetBaseType(msgPart.PropertyInfo.PropertyType) == typeof(Byte[]))
                {

                    if (String.IsNullOrEmpty(msgPart.CalcSizeMeth))
                    {
                        msgPart.PropertyInfo.SetValue(target, new Byte[MsgPart.SupportedTypes[typeof(byte[])].GetSize(val)]);
                    }
                }
            }

        }

        /// <summary>
        /// Creates an instance of the same type, shapes it with Activate, then copies all part
        /// values by a serialize-and-parse round trip.
        /// </summary>
        public virtual MessageObject DeepCopy()
        {
            MessageObject ret = (MessageObject)Activator.CreateInstance(this.GetType());
            Activate(ret, this);
            ret.ByteStream = this.ByteStream;
            return ret;
        }

        /// <summary>
        /// Logs a deep copy, so later changes to this message do not alter the log entry.
        /// </summary>
        public void LogIngoing(string name, object source, object target, MessageLog parent = null)
        {
            MessageLog msgLog = new MessageLog(DeepCopy());
            msgLog.Parent = parent;
            msgLog.Name = name;
            msgLog.Source = source;
            msgLog.Target = target;
            msgLog.Date = DateTime.Now;
            msgLog.Log();
        }

        /// <summary>
        /// Same steps as LogIngoing.
        /// </summary>
        public void LogOutgoing(string name, object source, object target, MessageLog parent = null)
        {
            MessageLog msgLog = new MessageLog(DeepCopy());
            msgLog.Parent = parent;
            msgLog.Name = name;
            msgLog.Source = source;
            msgLog.Target = target;
            msgLog.Date = DateTime.Now;
            msgLog.Log();
        }

        /// <summary>
        /// Backing delegate for OnReceive, raised by Parse after a successful parse.
        /// </summary>
        EventHandler OnReceiveHandler { get; set; }
        public event EventHandler OnReceive
        {
            add { OnReceiveHandler += value; }
            remove { OnReceiveHandler -= value; }
        }

        /// <summary>
        /// Both lists come from the per-type cache, which the constructor fills.
        /// </summary>
        public List<MsgPart> Parts => Types[GetType()].MsgParts.Values.ToList();
        public List<AdditionalInformation> Infos => Types[GetType()].AdditionalInformations.Values.ToList();
    }
}
