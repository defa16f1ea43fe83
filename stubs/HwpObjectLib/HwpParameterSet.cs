// Plain stand-in for the Hangul word processor's automation object (HwpObjectLib, a host program):
// parameter sets and parameter arrays, the named values that actions read and fill.
using System;
using System.Collections.Generic;

namespace HwpObjectLib
{
    public interface IDHwpParameterSet
    {
        object Item(string itemID);
        void SetItem(string itemID, object value);
        IDHwpParameterSet CreateItemSet(string itemID, string setID);
        IDHwpParameterArray CreateItemArray(string itemID, int count);
    }

    public interface IDHwpParameterArray
    {
        void SetItem(int index, object value);
    }

    /// <summary>Named items (case-insensitive names); an item can hold a sub-set or an array.</summary>
    public class HwpParameterSet : IDHwpParameterSet
    {
        internal readonly Dictionary<string, object> items = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public HwpParameterSet(string setID)
        {
            SetID = setID;
        }

        public string SetID { get; }

        public object Item(string itemID)
        {
            object value;
            return items.TryGetValue(itemID, out value) ? value : null;
        }

        public void SetItem(string itemID, object value)
        {
            items[itemID] = value;
        }

        internal bool ItemExist(string itemID)
        {
            return items.ContainsKey(itemID);
        }

        public IDHwpParameterSet CreateItemSet(string itemID, string setID)
        {
            HwpParameterSet sub = items.ContainsKey(itemID) ? items[itemID] as HwpParameterSet : null;
            if (sub == null)
            {
                sub = new HwpParameterSet(setID);
                items[itemID] = sub;
            }
            return sub;
        }

        public IDHwpParameterArray CreateItemArray(string itemID, int count)
        {
            HwpParameterArray array = new HwpParameterArray(count);
            items[itemID] = array;
            return array;
        }

        /// <summary>The value of an item in this set or, when absent here, in one of its sub-sets.</summary>
        internal object Find(string itemID)
        {
            object value;
            if (items.TryGetValue(itemID, out value))
                return value;
            foreach (object item in items.Values)
            {
                HwpParameterSet sub = item as HwpParameterSet;
                if (sub != null && (value = sub.Find(itemID)) != null)
                    return value;
            }
            return null;
        }

        internal string FindString(string itemID, string fallback = "")
        {
            object value = Find(itemID);
            return value == null ? fallback : Convert.ToString(value);
        }

        internal int FindInt(string itemID, int fallback = 0)
        {
            object value = Find(itemID);
            if (value == null)
                return fallback;
            if (value is bool)
                return (bool)value ? 1 : 0;
            try { return Convert.ToInt32(value); }
            catch { return fallback; }
        }

        /// <summary>Copies every item of source into this set (sub-sets item by item).</summary>
        internal void MergeFrom(HwpParameterSet source)
        {
            foreach (KeyValuePair<string, object> item in source.items)
            {
                HwpParameterSet sub = item.Value as HwpParameterSet;
                if (sub != null)
                    ((HwpParameterSet)CreateItemSet(item.Key, sub.SetID)).MergeFrom(sub);
                else
                    items[item.Key] = item.Value;
            }
        }
    }

    public class HwpParameterArray : IDHwpParameterArray
    {
        private readonly object[] values;

        public HwpParameterArray(int count)
        {
            values = new object[Math.Max(0, count)];
        }

        internal int Count
        {
            get { return values.Length; }
        }

        internal object Item(int index)
        {
            return values[index];
        }

        public void SetItem(int index, object value)
        {
            values[index] = value;
        }
    }
}
