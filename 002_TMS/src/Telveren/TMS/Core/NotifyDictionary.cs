/*
 * Wraps a dictionary so that adding or removing keys raises PropertyChanged for bound listeners.
 * The indexer setter sends new keys through Add, which notifies, but overwrites an existing key
 * without any event.
 */
using Telveren.TMS.Core;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Telveren.TMS.Core
{
    public class NotifyDictionary<TKey, TValue> : Dictionary<TKey, TValue>, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        new public TValue this[TKey key]
        {
            get
            {
                // Missing keys give default(TValue), such as 0 or null, rather than the base
                // indexer's KeyNotFoundException.
                TValue res;
                if (!ContainsKey(key))
                    res = default(TValue);
                else
                    res = base[key];
                return res;
            }
            set
            {
                if (ContainsKey(key))
                {
                    base[key] = value;
                }
                else
                {
                    Add(key, value);
                }
            }
        }
       

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
       
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public void myAdd(TKey key, TValue value)
        {
            base.Add((TKey)key, (TValue)value);
            ListChanged();
        }
        public void myRemove(TKey key)
        {
            base.Remove(key);
            ListChanged();
        }
        /// <summary>
        /// These are hidden with new, not overridden, so calls through a Dictionary or IDictionary
        /// reference skip notification.
        /// </summary>
        new public void Add(TKey key, TValue value)
        {
            // A duplicate key throws here, before any event is raised.
            base.Add((TKey)key, (TValue)value);
            ListChanged();
        }
        new public void Remove(TKey key)
        {
            base.Remove(key);
            // Fires even when the key was absent and nothing was removed.
            ListChanged();
        }              
        void ListChanged()
        {
            // A null property name tells listeners that every property may have changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }                
    }
}
