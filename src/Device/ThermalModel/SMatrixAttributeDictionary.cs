/*
 * Wraps a string-to-object dictionary of attribute names and values, with constructors for an
 * empty set, a copy or a single pair, and a readable ToString for trace output.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
    /// <summary>
    /// Helper class used to Populate an SMatrix's Attributes. Improves readability of code.
    /// </summary>
    [Serializable]
    public class SMatrixAttributeDictionary : Dictionary<string, object>
    {
        public SMatrixAttributeDictionary()
            : base()
        { 
        }

        public SMatrixAttributeDictionary(SMatrixAttributeDictionary attributes)
            : base(attributes)
        {
        }

        public SMatrixAttributeDictionary(string attributes, object value)
            : base()
        {
            this.Add(attributes, value);
        }

        /// <summary>
        /// Lets the serializable dictionary be rebuilt during deserialization.
        /// </summary>
        protected SMatrixAttributeDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder("SMatrixAttributeDictionary( ");
            foreach (KeyValuePair<string, object> kvp in this)
            {
                s.AppendFormat("{0} = {1}, ", kvp.Key, kvp.Value);
            }

            // Trims the trailing ", " after the last pair, or with no pairs the space after "( ".
            // So {Type=heating} prints as SMatrixAttributeDictionary( Type = heating) and an empty
            // one as SMatrixAttributeDictionary().
            s.Length -= this.Count > 0 ? 2 : 1;
            s.Append(")");

            return s.ToString();
        }
    }
}
