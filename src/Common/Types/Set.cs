/*
 * An unordered collection of distinct items, stored as the keys of a dictionary whose values are
 * always null. Adding the same item twice leaves one copy. The static Union, Intersect, Exclusive
 * and Subtract methods copy the first collection into a new set and then add or remove items from
 * the second, so neither input is changed. A null first collection gives an empty starting set,
 * and a null second collection makes the result equal to the first.
 */
namespace SelmeRa.RGQDeviceController.Common.Types {
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    public class Set<T> : ICollection<T> {
        private Dictionary<T, object> store_;

        public Set() {
            store_ = new Dictionary<T, object>();
        }

        public Set(IEnumerable<T> itemCollection) {
            store_ = new Dictionary<T, object>();
            AddRange(itemCollection);
        }

        /// <summary>
        /// Returns whichever key the dictionary enumerates first; Dictionary does not define that
        /// order, so this is not the earliest-added item.
        /// </summary>
        public T First {
            get {
                var firstKeyEnumerator = store_.Keys.GetEnumerator();
                firstKeyEnumerator.MoveNext();

                return firstKeyEnumerator.Current;
            }
        }

        public int Count {
            get { return store_.Count; }
        }

        public bool IsReadOnly {
            get { return false; }
        }

        [SuppressMessage( "Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Set arithmetic is implemented as 'static'." )]
        public static Set<T> Union(IEnumerable<T> firstCollection, IEnumerable<T> secondCollection) {
            var union = new Set<T>(firstCollection);

            union.AddRange(secondCollection);
            return union;
        }

        [SuppressMessage( "Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Set arithmetic is implemented as 'static'." )]
        public static Set<T> Intersect(IEnumerable<T> firstCollection, IEnumerable<T> secondCollection) {
            var intersection = new Set<T>(firstCollection);

            if (secondCollection != null) {
                // Subtract(intersection, second) yields exactly the items missing from the second
                // collection, and those are removed. Example: {1,2,3} with {2,3,4}: Subtract gives
                // {1}, leaving {2,3}.
                intersection.RemoveAll(Subtract(intersection, secondCollection));
            }

            return intersection;
        }

        [SuppressMessage( "Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Set arithmetic is implemented as 'static'." )]
        public static Set<T> Exclusive(IEnumerable<T> firstCollection, IEnumerable<T> secondCollection) {
            var exclusion = new Set<T>(firstCollection);

            if (secondCollection != null) {
                // The second collection becomes a set first, so an item repeated there toggles
                // only once. Example: {1,2} with [2,2,3]: 2 is removed and 3 is added, giving
                // {1,3}.
                foreach (var item in new Set<T>(secondCollection)) {
                    if (exclusion.Contains(item)) {
                        exclusion.Remove(item);
                    } else {
                        exclusion.Add(item);
                    }
                }
            }

            return exclusion;
        }

        [SuppressMessage( "Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Set arithmetic is implemented as 'static'." )]
        public static Set<T> Subtract(IEnumerable<T> firstCollection, IEnumerable<T> secondCollection) {
            var subtraction = new Set<T>(firstCollection);

            if (secondCollection != null) {
                // Items not present are skipped, so duplicates or extra items in the second
                // collection have no effect.
                foreach (var item in secondCollection) {
                    if (subtraction.Contains(item)) {
                        subtraction.Remove(item);
                    }
                }
            }

            return subtraction;
        }

        public void Add(T item) {
            // Uses indexer assignment rather than Dictionary.Add, so an existing item is
            // overwritten instead of throwing; a null item still throws, because Dictionary
            // rejects null keys.
            store_[item] = null;
        }

        public void AddRange(IEnumerable<T> itemCollection) {
            if (itemCollection != null) {
                foreach (var item in itemCollection) {
                    store_[item] = null;
                }
            }
        }

        public bool Remove(T item) {
            return store_.Remove(item);
        }

        public void RemoveAll(IEnumerable<T> itemCollection) {
            if (itemCollection != null) {
                foreach (var item in itemCollection) {
                    store_.Remove(item);
                }
            }
        }

        public bool Contains(T item) {
            return store_.ContainsKey(item);
        }

        public void Clear() {
            store_.Clear();
        }

        /// <summary>
        /// Does no bounds check of its own: the array needs Count free slots from arrayIndex
        /// onward, or the array indexer throws.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex) {
            int index = arrayIndex;
            foreach (T key in store_.Keys) {
                array[index] = key;
                ++index;
            }
        }

        public IEnumerator<T> GetEnumerator() {
            // Enumerates the dictionary keys, so changing the set during a foreach makes the
            // enumerator throw.
            return store_.Keys.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
