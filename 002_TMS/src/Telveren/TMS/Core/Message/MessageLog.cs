/*
 * Builds a tree of log nodes that mirrors a message. The constructor wraps any value and, for a
 * MessageObject or a list of them, recursively creates child nodes. Those children are linked
 * through the Parent setter, which keeps each parent's Childs list in step. Only a node on which
 * Log() is called gets numbered and appended to the shared static Logs list under the Sync lock;
 * its children stay reachable through Childs. Display properties read the wrapped object on
 * demand, and a missing thread id or date falls back to the parent's.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Telveren.TMS.Core.Message
{
    public class MessageLog
    {
        public static object Sync { get; set; } = new object();
        public static List<MessageLog> Logs { get; set; } = new List<MessageLog>();
        public static int Counter { get; set; } = 0;

        /// <summary>
        /// Creates a group node stamped with the current thread and time; it is not numbered or
        /// listed until Log() is called on it.
        /// </summary>
        public static MessageLog CreateGroup(string name)
        {
            MessageLog Ret = new MessageLog();
            Ret.Name = name;
            Ret.Date = DateTime.Now;
            Ret.IsGroup = true;
            Ret.ThreadId = System.Environment.CurrentManagedThreadId;

            return Ret;
        }

        /// <summary>
        /// Obj is assigned first because every Is* check below reads it; a null or plain value gets
        /// no children.
        /// </summary>
        public MessageLog(Object obj = null)
        {
            Obj = obj;
            if (IsMessageObject)
            {
                foreach (MsgPart part in MessageObject.Parts)
                {
                    // Each part value becomes a child node, which recurses again if it is itself a
                    // MessageObject or a list of them.
                    MessageLog log = new MessageLog(part.PropertyInfo.GetValue(Obj));
                    log.Name = part.Name;
                    log.Parent = this;
                }
            }
            else if (IsListOfMessageObjects)
            {
                int i = 0;
                foreach (MessageObject item in ListOfMessageObjects)
                {
                    MessageLog log = new MessageLog(item);
                    // Name is still empty while the constructor runs, so items are named "[0]",
                    // "[1]" and so on.
                    log.Name = this.Name + "[" + i + "]";
                    log.Parent = this;
                    i++;
                }
            }

        }

        public void Log()
        {
            lock (Sync)
            {
                // Ids are handed out under the lock, so concurrent Log calls get distinct,
                // increasing numbers starting at 0.
                Id = Counter++;
                Logs.Add(this);
            }
        }


        public object Source { get; set; } = null;
        public object Target { get; set; } = null;
        public object Obj { get; private set; } = null;
        public int Id { get; set; }

        public string Name { get; set; } = "";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] int? _ThreadId = null;
        public int? ThreadId { get => _ThreadId; set => _ThreadId = value; }
        /// <summary>
        /// Falls back only one level, to the direct parent's own ThreadId.
        /// </summary>
        public int? ApplicableThreadId => ThreadId ?? Parent?.ThreadId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] DateTime? _Date = null;
        public DateTime? Date { get => _Date; set => _Date = value; }
        /// <summary>
        /// Own date, else the direct parent's, else DateTime.MinValue.
        /// </summary>
        public DateTime ApplicableDate => Date ?? Parent?.Date ?? DateTime.MinValue;
        private MessageLog _Parent { get; set; } = null;
        public MessageLog Parent
        {
            get => _Parent;
            set
            {
                // remove from old parent
                if (Parent != null)
                {
                    // Detaching first means reassigning the same parent moves this node to the end
                    // of its Childs; assigning null only detaches it.
                    Parent.Childs.Remove(this);
                }
                _Parent = value;
                // add to new parent
                if (Parent != null)
                {
                    Parent.Childs.Add(this);
                }
            }
        }
        public List<MessageLog> Childs { get; set; } = new List<MessageLog>();
        public bool IsGroup { get; set; } = false;
        /// <summary>
        /// A group parent prefixes its FullName, e.g. group "Session" and child "Req" give "Session
        /// - Req"; a non-group parent adds nothing.
        /// </summary>
        public string FullName => (Parent != null && Parent.IsGroup ? Parent.FullName + " - " : "") + Name;
        public byte[] ByteArray => (byte[])Obj;
        public MessageObject MessageObject => (MessageObject)Obj;
        public List<MessageObject> ListOfMessageObjects => ((IEnumerable<MessageObject>)Obj).ToList();
        /// <summary>
        /// Root nodes count as both first and last; a node given a parent through Parent is in that
        /// parent's Childs.
        /// </summary>
        public bool IsFirst => Parent == null || Parent.Childs.First() == this;
        public bool IsLast => Parent == null || Parent.Childs.Last() == this;
        public bool IsNull => Obj == null;
        public bool IsByteArray => !IsNull && Obj.GetType() == typeof(byte[]);
        public bool IsMessageObject => !IsNull && MessageObject.GetBaseType(Obj.GetType()) == typeof(MessageObject);
        /// <summary>
        /// GetBaseType maps a List of any MessageObject subclass to List&lt;MessageObject&gt;, so
        /// typed lists are detected too.
        /// </summary>
        public bool IsListOfMessageObjects => !IsNull && MessageObject.GetBaseType(Obj.GetType()) == typeof(List<MessageObject>);
        public bool IsExpandable => !IsNull && (IsMessageObject || IsListOfMessageObjects);
        /// <summary>
        /// Byte length for arrays, serialized size for message objects, the sum of item sizes for
        /// lists, and 0 for null or any other value.
        /// </summary>
        public int Size
        {
            get
            {
                int Ret = 0;
                if (IsByteArray)
                {
                    Ret = ByteArray.Length;
                }
                else if (IsMessageObject)
                {
                    Ret = MessageObject.Size;
                }
                else if (IsListOfMessageObjects)
                {
                    foreach (MessageObject item in ListOfMessageObjects)
                    {
                        Ret += item.Size;
                    }
                }
                return Ret;
            }
        }
        public int ItemCount => IsListOfMessageObjects ? ListOfMessageObjects.Count : 0;
        public string TypeName => IsListOfMessageObjects
            ? "List<" + Obj.GetType().GetTypeInfo().GenericTypeArguments[0].Name + ">"
            : IsNull
                ? ""
                : Obj.GetType().Name;
        public byte[] ByteStream => MessageObject.Convert(Obj);
        string _ByteArrayRepresentationCache { get; set; } = null;
        public string ByteArrayRepresentation
        {
            get
            {
                // Computed once per node; Obj cannot be reassigned after construction, but later
                // changes to its contents are not reflected. Output looks like "01-0A-FF".
                if (_ByteArrayRepresentationCache == null)
                {
                    _ByteArrayRepresentationCache = BitConverter.ToString(ByteStream);
                }
                return _ByteArrayRepresentationCache;
            }
        }
        public override string ToString() => ValueRepresentation;
        public string ValueRepresentation
        {
            get
            {
                string Ret = "";
                // Checks run in this order; e.g. byte[] {1,2} yields "byte[]: 01-02" and a
                // three-item list "ItemCount: 3".
                if (IsNull)
                {
                    Ret = "#null#";
                }
                else if (IsMessageObject)
                {
                    Ret = "Size: " + Size;
                }
                else if (IsByteArray)
                {
                    Ret = "byte[]: " + ByteArrayRepresentation;
                }
                else if (IsListOfMessageObjects)
                {
                    Ret = "ItemCount: " + ItemCount;
                }
                else
                {
                    Ret = "Value: " + Obj.ToString();
                }
                return Ret;
            }
        }


    }
}
