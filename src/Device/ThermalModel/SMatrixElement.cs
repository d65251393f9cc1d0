using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
	/// <summary>
	/// This represents an element in the S-Matrix. The element has a set of attributes and value. The attributes are essentially the configuration corresponding the value.
	/// Note, that a qualifiedattributename for instance "syn1.brightness" also can be used as an attribute name, in order to create relations between attributes.
	/// </summary>
	/// <typeparam name="T">The type of the value stored in this element</typeparam>
	public class SMatrixElement<T>
	{
		private SMatrixAttributeDictionary _attributes;
		private T _value;

		/// <summary>
		/// Parameter-less constructor. Supports xml serialization.
		/// </summary>
		public SMatrixElement()
		{
			this._attributes = new SMatrixAttributeDictionary();
		}

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="attributes"> A dictionary of the attributes corresponding to this value</param>
		/// <param name="value"> The elements value</param>
		public SMatrixElement(Dictionary<string, string> attributes, T value)
		{
			this._attributes = new SMatrixAttributeDictionary();

			// Parse the attribute values into doubles (if necessary)
			double attrValue = 0.0;
			foreach (KeyValuePair<string, string> entry in attributes)
			{
				// Values that parse under the invariant culture become doubles, so "10" and "1e1"
				// both become 10.0 and no longer equal the string "10". All other values stay
				// strings.
				if (double.TryParse(entry.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out attrValue))
				{
					this._attributes.Add(entry.Key, attrValue);
				}
				else
				{
					this._attributes.Add(entry.Key, entry.Value);
				}
			}

			this._value = value;
		}

		/// <summary>
		/// Constructor. <see cref="SMatrixElement{T}"/>
		/// </summary>
		/// <param name="attributes">The attributes corresponding to this value</param>
		/// <param name="value">The elements value</param>
		public SMatrixElement(SMatrixAttributeDictionary attributes, T value)
		{
			this._attributes = new SMatrixAttributeDictionary();
			// Keeps the caller's dictionary by reference. Later edits to it change this element's
			// attributes.
			this._attributes = attributes;
			this._value = value;
		}

		/// <summary>
		/// Returns the names for the attributes for this element
		/// </summary>
		public IEnumerable<string> AttributeNames
		{
			get
			{
				return this._attributes.Keys;
			}
		}

		/// <summary>
		/// Gets the collection of attributes corresponding to the value
		/// </summary>
		public SMatrixAttributeDictionary Attributes
		{
			get { return this._attributes; }
		}

		/// <summary>
		/// Gets/Sets the value
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", Justification = "Code from downunder")]
		public T Value
		{
			get { return this._value; }
			set { this._value = value; }
		}

		/// <summary>
		/// Determines whether conditions match the attributes stored in this SMatrixElement's dictionary
		/// </summary>
		/// <param name="testValues">Test values</param>
		/// <returns> Whether every test value whose name is an attribute of this element equals that attribute</returns>
		public bool Matches(Dictionary<string, object> testValues)
		{
			// Keys the element lacks are ignored, so an empty testValues matches everything.
			// Comparison uses Equals on boxed values, so an int 10 never equals a stored double
			// 10.0, and a stored null value throws.
			foreach (KeyValuePair<string, object> entry in testValues)
			{
				if (_attributes.ContainsKey(entry.Key))
				{
					if (!_attributes[entry.Key].Equals(entry.Value))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Format attributes and value to a string
		/// </summary>
		/// <returns>A string containing the attributes and the value</returns>
		public override string ToString()
		{
			return this._attributes.ToString() + "=" + this._value;
		}
	}
}
