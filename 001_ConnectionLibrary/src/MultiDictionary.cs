/*
 * Two sorted, string-keyed dictionaries whose values are lists, so one key can hold many items. In
 * both, Add creates a key's list the first time that key is used. The first form also drops a key
 * once its last item is removed.
 */
using System.Collections.Generic;

namespace ConnectionLibrary
{
    public class MultiDictionary<BASEITEM> : SortedDictionary<string, List<BASEITEM>>
    {
        public MultiDictionary()
            : base()
        {
        }
        public void Add(string key, BASEITEM value)
        {
            List<BASEITEM> list;
            try
            {
                // A missing key makes the indexer throw KeyNotFoundException, which is the signal
                // to create and store an empty list.
                list = this[key];
            }
            catch (KeyNotFoundException)
            {
                list = new List<BASEITEM>();
                this[key] = list;
            }

            list.Add(value);
        }
        /// <summary>
        /// The key must exist, or the indexer throws. Removing an item that is not in the list
        /// leaves the list unchanged, and a list that becomes empty takes its key with it.
        /// </summary>
        public void Remove(string key, BASEITEM value)
        {
            this[key].Remove(value);
            if (this[key].Count == 0)
            {
                this.Remove(key);
            }
        }
    }

    // Used to categorize devices by category and sub-category
    public class MultiDictionary<BASEITEM, BASELIST> : SortedDictionary<string, BASELIST>
        where BASEITEM : DeviceMember
        where BASELIST : List<BASEITEM>, IDevicePropertyList, new()
    {
        public MultiDictionary() : base() { }
        public void Add(string key, BASEITEM value)
        {
            BASELIST list;
            if (this.ContainsKey(key))
            {
                list = this[key];
            }
            else
            {
                list = new BASELIST();
                this[key] = list;
            }

            // The item is handed to the list's AddMember rather than List.Add.
            list.AddMember(value);
        }
    }
}
