/*
 * Stores a list of elements, each an attribute dictionary paired with a value, and answers queries
 * by testing each element's Matches against a set of attribute pairs. Lookups return the first
 * match, all matches, or whether any exists. RemoveMatching and CondenseAttribute change the list
 * in place. CondenseAttribute drops one attribute from the matrix, keeping for each group of
 * elements that agree on the other attributes the element whose dropped attribute had a given
 * value.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
    /// <summary>
   /// This class represents a collection of elements each of whch take the form Attribute1 => SomeScalar, Attribute2 => SomeScalar ... Attribute_n => SomeScalar => SomeValue.
   /// </summary>
    /// <typeparam name="T"> The types of the dependant variables </typeparam>
    public partial class SMatrix<T>
    {
        /// <summary>
        /// Exposed live through Elements; the list-taking constructors copy it, and copies hold the
        /// same element objects.
        /// </summary>
        private List<SMatrixElement<T>> points;

        public SMatrix()
        {
            this.points = new List<SMatrixElement<T>>();
        }

        public SMatrix(IEnumerable<SMatrixElement<T>> elems)
        {
            this.points = new List<SMatrixElement<T>>();
            this.points = new List<SMatrixElement<T>>(elems);
        }

        /// <summary>
        /// Copies the other matrix's list, so adding or removing elements in either does not affect
        /// the other, though the element objects are shared.
        /// </summary>
        public SMatrix(SMatrix<T> other)
            : this(other.points)
        {
        }

        public int Count
        {
            get
            {
                return this.points.Count;
            }
        }

        /// <summary>
        /// The getter returns the live list, so changes made through it alter this matrix.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Property intentionally implemented writeable.")]
        public List<SMatrixElement<T>> Elements
        {
            get
            {
                return this.points;
            }

            protected set
            {
                this.points = value;
            }
        }

        /// <summary>
        /// Returns the first matching element's value in list order, or default(T) when nothing
        /// matches; ValueExists tells a missing entry from a stored default.
        /// </summary>
        public T Value(Dictionary<string, object> attributes)
        {
            foreach (SMatrixElement<T> point in this.points)
            {
                if (point.Matches(attributes))
                {
                    return point.Value;
                }
            }

            return default(T);
        }

        public bool ValueExists(Dictionary<string, object> attributes)
        {
            List<SMatrixElement<T>> found = new List<SMatrixElement<T>>(this.GetMatching(attributes));
            return found.Count > 0;
        }

        /// <summary>
        /// Returns a new list, so callers may remove elements from this matrix while walking the
        /// result.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", Justification = "Code from downunder")]
        public IEnumerable<SMatrixElement<T>> GetMatching(Dictionary<string, object> attributes)
        {
            List<SMatrixElement<T>> _points = new List<SMatrixElement<T>>();

            foreach (SMatrixElement<T> point in this.points)
            {
                // See if this point matches.
                if (point.Matches(attributes))
                {
                    _points.Add(point);
                }
            }

            return _points;
        }

        public bool HasMatching(Dictionary<string, object> attributes)
        {
            foreach (SMatrixElement<T> point in this.points)
            {
                if (point.Matches(attributes))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Walks backwards so RemoveAt only shifts elements already visited and none is skipped.
        /// </summary>
        public void RemoveMatching(SMatrixAttributeDictionary attributes)
        {
            for (int i = this.points.Count - 1; i >= 0; i--)
            {
                if (this.points[i].Matches(attributes))
                {
                    this.points.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Gathers every element's AttributeNames into a Set&lt;string&gt; and returns them as a
        /// new list.
        /// </summary>
        public IList<string> GetAttributeNames()
        {
            Set<string> result = new Set<string>();
            foreach (SMatrixElement<T> point in this.points)
            {
                result.AddRange(point.AttributeNames);
            }

            return new List<string>(result);
        }

        public IEnumerable<object> GetValuesForAttribute(string attributeName)
        {
            Set<object> result = new Set<object>();
            foreach (SMatrixElement<T> point in this.points)
            {
                if (point.Attributes.ContainsKey(attributeName))
                {
                    result.Add(point.Attributes[attributeName]);
                }
            }

            return result;
        }

        /// <summary>
        /// Each pass takes the first remaining element, drops attributeName from a copy of its
        /// attributes, and gathers the remaining elements that match what is left. If one of that
        /// group also matches attributeName = actualAttributeValue, an element with the reduced
        /// attributes and that value is kept. The whole group is then removed, and groups lacking
        /// the value vanish from the result.
        /// </summary>
        public void CondenseAttribute(string attributeName, object actualAttributeValue)
        {
            // declare a blank Elements array to hold the condensed data
            List<SMatrixElement<T>> result = new List<SMatrixElement<T>>();

            // Works on a copy so the query list can shrink while this.points stays intact until
            // the result replaces it.
            SMatrix<T> remainingRecords = new SMatrix<T>(this);

            while (remainingRecords.Count != 0)
            {
                SMatrixAttributeDictionary attributes = new SMatrixAttributeDictionary(remainingRecords.Elements[0].Attributes);

                attributes.Remove(attributeName);

                SMatrix<T> matchingRecords = new SMatrix<T>(remainingRecords.GetMatching(attributes));

                SMatrixAttributeDictionary attrVal = new SMatrixAttributeDictionary(attributeName, actualAttributeValue);

                T value = matchingRecords.Value(attrVal);

                // Checked separately because Value returns default(T) for no match, which could
                // equal a real stored value.
                if (matchingRecords.ValueExists(attrVal))
                {
                    result.Add(new SMatrixElement<T>(attributes, value));
                }

                // The loop ends only if each pass removes at least the element it started from.
                remainingRecords.RemoveMatching(attributes);
            }

            this.points = result;
        }
    }
}
