// Stand-in for ExitGames.Client.Photon.Hashtable (Photon's client library is not available here): the key/value
// table that room and player custom properties travel in. A missing key reads as null, and foreach yields
// DictionaryEntry items, as the callers iterate it.
using System.Collections;
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get
            {
                object value;
                TryGetValue(key, out value);
                return value;
            }
            set { base[key] = value; }
        }

        public new IEnumerator<DictionaryEntry> GetEnumerator()
        {
            foreach (KeyValuePair<object, object> pair in (Dictionary<object, object>)this)
            {
                yield return new DictionaryEntry(pair.Key, pair.Value);
            }
        }
    }
}
