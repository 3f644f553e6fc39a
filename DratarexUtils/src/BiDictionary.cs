/*
 * Keeps a one-to-one mapping between keys and values by holding two dictionaries, one for each
 * direction, which every mutating method updates together so a value can be found by key and a key
 * by value. Add replaces a key's old value but refuses a value already owned by another key.
 * AddValue does the mirror: it moves a value to a new key but refuses a key already in use.
 * Re-adding an exact existing pair is a silent no-op in both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dratarex.Utils
{
    public class BiDictionary<K, V> : IDictionary<K, V>
    {
        /// <summary>
        /// Forward map from key to value; Keys, Count, the indexer getter, enumeration and CopyTo
        /// all read from it.
        /// </summary>
        private Dictionary<K, V> keyValues = new Dictionary<K, V>();
        /// <summary>
        /// Reverse map from value to key; it must always hold exactly the inverted entries of
        /// keyValues, which is why each add and remove touches both maps.
        /// </summary>
        private Dictionary<V, K> valueKeys = new Dictionary<V, K>();

        public K Key(V v)
        {
            return valueKeys[v];
        }

        public V Value(K k)
        {
            return keyValues[k];
        }

        public ICollection<K> Keys
        {
            get { return keyValues.Keys; }
        }

        /// <summary>
        /// Read from the reverse map's keys, so its order need not match the order of Keys.
        /// </summary>
        public ICollection<V> Values
        {
            get { return valueKeys.Keys; }
        }

        public int Count
        {
            get { return keyValues.Count; }
        }

        public V this[K key]
        {
            get
            {
                return keyValues[key];
            }
            // Assignment goes through Add, so it throws ArgumentException when the value already
            // belongs to a different key instead of overwriting.
            set
            {
                this.Add(key, value);
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(K key, V value)
        {
            // This early exit stops an identical pair from reaching the throw below, since that
            // pair's value is already present; Contains scans every pair, so the check costs a
            // full pass.
            if (Contains(new KeyValuePair<K, V>(key, value)))
            {
                return;
            }

            if (!Values.Contains(value))
            {
                V oldValue;
                // When the key already had a value, that value's reverse entry is dropped first;
                // e.g. with {1→"a"}, Add(1,"b") leaves {1→"b"} and "a" no longer maps back to 1.
                if (keyValues.TryGetValue(key, out oldValue)) {
                    valueKeys.Remove(oldValue);
                }
                keyValues[key] = value;
                valueKeys[value] = key;
            }
            else
            {
                // The message shows the existing pair that owns the value, followed by the
                // rejected pair.
                throw new ArgumentException(String.Format("[{0},{1}] is paired. [{2},{3}] can't be added.",valueKeys[value],value,key,value));
            }  
        }

        /// <summary>
        /// Value-side counterpart of Add: a value may move to a new key, but a key already paired
        /// with some other value is rejected.
        /// </summary>
        public void AddValue(V value, K key)
        {
            if (Contains(new KeyValuePair<K, V>(key, value)))
            {
                return;
            }

            if (!Keys.Contains(key))
            {
                K oldKey;
                // If the value was paired before, its old key is removed, so with {1→"a"},
                // AddValue("a",2) leaves only {2→"a"}.
                if (valueKeys.TryGetValue(value, out oldKey))
                {
                    keyValues.Remove(oldKey);
                }
                keyValues[key] = value;
                valueKeys[value] = key;
            }
            else
            {
                throw new ArgumentException(String.Format("[{0},{1}] is paired. [{2},{3}] can't be added.",key,keyValues[key],key,value));
            }  
        }

        public void Add(KeyValuePair<K, V> item)
        {
            this.Add(item.Key, item.Value);     
        }

        /// <summary>
        /// Unpacks the pair like Add(KeyValuePair) does, but applies the value-first conflict rules
        /// of AddValue.
        /// </summary>
        public void AddValue(KeyValuePair<K, V> item)
        {
            this.AddValue(item.Value, item.Key);     
        }

        public bool TryGetValue(K key, out V value)
        {
            return keyValues.TryGetValue(key, out value);
        }

        public bool TryGetKey(V value, out K key)
        {
            return valueKeys.TryGetValue(value, out key);
        }


        /// <summary>
        /// Removes only when both the key and the value match a stored pair; a key that is present
        /// with a different value returns false and changes nothing.
        /// </summary>
        public bool Remove(KeyValuePair<K, V> item)
        {
            if (!Contains(item))
            {
                return false;
            }
            keyValues.Remove(item.Key);
            valueKeys.Remove(item.Value);
            return true;
        }

        public bool ContainsKey(K key)
        {
            return keyValues.ContainsKey(key);
        }

        /// <summary>
        /// Looks up the value first so its reverse entry can be removed too; a missing key returns
        /// false.
        /// </summary>
        public bool Remove(K key)
        {
            V value = default(V);
            if (this.keyValues.TryGetValue(key, out value))
            {
                keyValues.Remove(key);
                valueKeys.Remove(value);
                return true;
            }
            return false;
        }

        public bool ContainsValue(V value)
        {
            return valueKeys.ContainsKey(value);
        }

        /// <summary>
        /// Mirror of Remove(K): finds the key through the reverse map, then clears both entries.
        /// </summary>
        public bool RemoveValue(V value)
        {
            K key = default(K);
            if (this.valueKeys.TryGetValue(value, out key))
            {
                keyValues.Remove(key);
                valueKeys.Remove(value);
                return true;
            }
            return false;
        }

        public void Clear()
        {
            keyValues.Clear();
            valueKeys.Clear();
        }

        /// <summary>
        /// Linear scan comparing whole KeyValuePair structs, so both key and value must be equal by
        /// their Equals.
        /// </summary>
        public bool Contains(KeyValuePair<K, V> item)
        {
            Boolean isContains = false;
            foreach (KeyValuePair<K,V> kv in keyValues)
            {
                isContains = kv.Equals(item);
                if (isContains)
                {
                    break;
                }
            }
            return isContains;
        }

        /// <summary>
        /// Enumerates the forward map, yielding pairs in key→value form.
        /// </summary>
        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            return this.keyValues.GetEnumerator();
        }

        public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex)
        {
            ((ICollection)this.keyValues).CopyTo(array, arrayIndex);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((ICollection)this.keyValues).GetEnumerator();
        }
    } 
}
