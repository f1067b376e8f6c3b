/*
 * Keeps command parameters in a dictionary keyed by integer position, each wrapped in a nested
 * Parameter whose Value holds the object that was added. Lookup by object compares either the
 * wrapper or its Value. Lookup by name compares the wrapper's ParameterName, which is copied from
 * the added object when that object is a DbParameter. Positions need not be contiguous, because
 * removal leaves gaps and Insert shifts higher keys up by one. Several members of the base
 * contract throw NotImplementedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;


namespace Iris.SyncProvider.IrisAPIProvider
{
    public class IrisParameterCollection : DbParameterCollection
    {

        /// <summary>
        /// The key is the position reported to callers; the values are wrappers, not the caller's
        /// objects.
        /// </summary>
        readonly Dictionary<Int32, Parameter> _list = new Dictionary<Int32, Parameter>();

        internal IrisParameterCollection()
        {

        }


        public override Int32 Add(object value)
        {
            // Starts at Count and probes upward for a free key; e.g. if keys 0 and 2 remain after
            // removing 1, Count is 2, key 2 is taken, so the new key is 3.
            Int32 index = _list.Count;
            while (_list.ContainsKey(index))
                index++;
            DbParameter p = value as DbParameter;
            // A value that is not a DbParameter gets a null name and can only be found by value.
            _list.Add(index, new Parameter { Value = value, ParameterName = p != null ? p.ParameterName : null });
            return index;
        }

        public override Boolean Contains(object value)
        {
            return IndexOf(value) > -1;
        }

        public override void Clear()
        {
            _list.Clear();
        }

        public override Int32 IndexOf(object value)
        {
            foreach (var kvp in _list)
            {
                // The first clause matches a wrapper passed in, as RemoveAt by name does; the
                // second matches the originally added object. With duplicates, enumeration order
                // decides which key is returned.
                if (kvp.Value.Equals(value) || Equals(kvp.Value.Value, value))
                    return kvp.Key;
            }
            return -1;
        }

        public override void Insert(Int32 index, object value)
        {
            // Entries shift only when the slot is taken; walking keys from the highest down moves
            // each to key+1 before the lower one lands there, e.g. keys 0,1,2 with Insert(1) move
            // 2 to 3, then 1 to 2, freeing 1.
            if (_list.ContainsKey(index))
            {
                List<Int32> keys = new List<Int32>(_list.Keys);
                keys.Sort();
                for (Int32 i = keys.Count - 1; i >= 0 && keys[i] >= index; i--)
                {
                    _list[keys[i] + 1] = _list[keys[i]];
                    _list.Remove(keys[i]);
                }
            }
            // The wrapper gets no ParameterName here, so name lookups will not find it.
            _list.Add(index, new Parameter { Value = value });
        }

        public override void Remove(object value)
        {
            // An unmatched value gives -1, and removing a key that is not present does nothing.
            RemoveAt(IndexOf(value));
        }

        public override void RemoveAt(Int32 index)
        {
            _list.Remove(index);
        }

        public override void RemoveAt(String parameterName)
        {
            foreach (var kvp in _list)
            {
                if (kvp.Value.ParameterName == parameterName)
                {
                    // Passing the wrapper lets IndexOf match on its first clause; the loop breaks
                    // at once because the dictionary has just changed.
                    Remove(kvp.Value);
                    break;
                }
            }
        }

        protected override void SetParameter(Int32 index, DbParameter value)
        {
            // Copies the metadata into a fresh wrapper, then stores the given parameter itself as
            // Value so that GetParameter(int) returns it.
            _list[index] = Parameter.NewParameter(value);
            _list[index].Value = value;
        }

        protected override void SetParameter(String parameterName, DbParameter value)
        {
            // Replaces only Value on the wrapper found by name; the wrapper's own name and type
            // stay as they were.
            _list[IndexOf(parameterName)].Value = value;
        }


        public override Int32 Count
        {
            get { return _list.Count; }
        }

        public override object SyncRoot
        {
            get { throw new NotImplementedException(); }
        }

        public override bool IsFixedSize
        {
            get { throw new NotImplementedException(); }
        }

        public override bool IsReadOnly
        {
            get { throw new NotImplementedException(); }
        }

        public override bool IsSynchronized
        {
            get { throw new NotImplementedException(); }
        }

        public override Int32 IndexOf(String parameterName)
        {
            foreach (var kvp in _list)
            {
                if (kvp.Value.ParameterName == parameterName)
                    return kvp.Key;
            }
            return -1;
        }

        public override IEnumerator GetEnumerator()
        {
            // Enumerates the wrappers from a snapshot list, so the dictionary can change during
            // iteration; order follows dictionary enumeration, not key order.
            List<Parameter> l = new List<Parameter>();
            l.AddRange(_list.Values);
            return l.GetEnumerator();
        }

        protected override DbParameter GetParameter(Int32 index)
        {
            // Returns the stored object, so this cast fails if Add was given something that is not
            // a DbParameter.
            return (DbParameter)_list[index].Value;
        }

        protected override DbParameter GetParameter(String parameterName)
        {
            foreach (var kvp in _list)
            {
                // Unlike the index overload, this returns the wrapper rather than the added
                // object.
                if (kvp.Value.ParameterName == parameterName)
                    return kvp.Value;
            }
            return null;
        }

        public class Parameter : DbParameter
        {

            /// <summary>
            /// Copies metadata only; Value and SourceVersion are left at their defaults.
            /// </summary>
            public static Parameter NewParameter(DbParameter p)
            {
                return new Parameter
                {
                    DbType = p.DbType,
                    Direction = p.Direction,
                    IsNullable = p.IsNullable,
                    ParameterName = p.ParameterName,
                    SourceColumn = p.SourceColumn,
                    SourceColumnNullMapping = p.SourceColumnNullMapping,
                    Size = p.Size
                };
            }

            public override void ResetDbType()
            {
                DbType = System.Data.DbType.Object;
            }

            public override System.Data.DbType DbType  { get; set; }

            public override System.Data.ParameterDirection Direction
            {
                get;
                set;
            }

            public override bool IsNullable
            {
                get;
                set;
            }

            public override string ParameterName
            {
                get;
                set;
            }

            public override string SourceColumn
            {
                get;
                set;
            }

            public override System.Data.DataRowVersion SourceVersion
            {
                get;
                set;
            }

            public override object Value
            {
                get;
                set;
            }

            public override bool SourceColumnNullMapping
            {
                get;
                set;
            }

            public override int Size
            {
                get;
                set;
            }
        }


        public override bool Contains(string value)
        {
            return IndexOf(value) > -1;
        }

        public override void CopyTo(Array array, int index)
        {
            throw new System.NotImplementedException();
        }

        public override void AddRange(Array values)
        {
            throw new System.NotImplementedException();
        }
    }
}
