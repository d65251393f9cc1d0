using System;
using System.Collections.Generic;
using System.Globalization;
using SelmeRa.RGQDeviceController.Common.Exceptions;
using SelmeRa.RGQDeviceController.Common.Interpolator;
using SelmeRa.RGQDeviceController.Resources;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
    /// <summary>
    /// SMatrix of doubles that can collapse an attribute by exact selection or by interpolation.
    /// </summary>
    public class InterpolationMatrix : SMatrix<double>
    {
        #region Constructors

        public InterpolationMatrix()
        {
        }

        public InterpolationMatrix(IEnumerable<SMatrixElement<double>> elems) : base(elems)
        {
        }

        #endregion

        #region Instance methods

        /// <summary>
        /// Needs at least one element. A single element is returned as is, whatever the attribute
        /// value. With two or more, every element must carry attributeName as a value convertible
        /// to double.
        /// </summary>
        public double InterpolatedValue(string attributeName, double actualAttributeValue)
        {
            if (Elements.Count <= 0)
            {
                throw new InterpolationException(TechnicalMessages.InterpolationFailure);
            }
            if (Elements.Count == 1)
            {
                return Elements[0].Value;
            }
            Interpolator interpolator = new Interpolator(false);
            foreach (SMatrixElement<double> elem in this.Elements)
            {
                interpolator.AddPoint(Convert.ToDouble(elem.Attributes[attributeName], CultureInfo.InvariantCulture), elem.Value);
            }
            return interpolator.LookupY(actualAttributeValue);
        }
        /// <summary>
        /// Iterates through the matrix, and removes all elements _containing_ the specified attribute. If
        /// <paramref name="interpolate"/> is set, the values of all elements that have the same set of 
        /// attributes with only one difference - the value of <paramref name="attributeName"/> - are
        /// interpolated and one result value is produced at the <paramref name="actualAttributeValue"/>.
        /// If <paramref name="interpolate"/> is false, the element matching the others whose
        /// <paramref name="attributeName"/> equals <paramref name="actualAttributeValue"/> is chosen.
        /// </summary>
        public void CondenseAttribute(string attributeName, object actualAttributeValue, bool interpolate)
        {
            List<SMatrixElement<double>> result = new List<SMatrixElement<double>>();
            // Works on a copy, so removing finished groups leaves Elements intact until the final
            // assignment.
            SMatrix<double> allInaccurateMatchingElements = new SMatrix<double>(this);

            while (allInaccurateMatchingElements.Count != 0)
            {
                // The group key is the first remaining element's attributes without attributeName.
                // Matches ignores keys an element lacks, so elements missing some of those
                // attributes join the group too.
                SMatrixAttributeDictionary attributes = new SMatrixAttributeDictionary(allInaccurateMatchingElements.Elements[0].Attributes);
                attributes.Remove(attributeName);
                InterpolationMatrix accurateMatchingElements = new InterpolationMatrix(allInaccurateMatchingElements.GetMatching(attributes));
                if (interpolate)
                {
                    // The group always contains at least the element its key came from.
                    if (accurateMatchingElements.Count > 0)
                    {
                        double interpolatedValue = accurateMatchingElements.InterpolatedValue(attributeName, Convert.ToDouble(actualAttributeValue, CultureInfo.InvariantCulture));
                        result.Add(new SMatrixElement<double>(attributes, interpolatedValue));
                    }
                }
                else
                {
                    // The match uses Equals on boxed values, so actualAttributeValue must have the
                    // stored runtime type. A boxed int 5 does not match a stored double 5.0.
                    SMatrixAttributeDictionary firstAttribute = new SMatrixAttributeDictionary(attributeName, actualAttributeValue);
                    // A group with no exact match is dropped from the result without an error.
                    if (accurateMatchingElements.ValueExists(firstAttribute))
                    {
                        result.Add(new SMatrixElement<double>(attributes, accurateMatchingElements.Value(firstAttribute)));
                    }
                }
                // This removes at least the first element, so the loop always ends.
                allInaccurateMatchingElements.RemoveMatching(attributes);
            }

            // Every resulting element has lost attributeName. For example, {Type=heating,
            // Volume=10}→a and {Type=cooling, Volume=10}→b, condensed on Type "heating" without
            // interpolation, leave {Volume=10}→a.
            Elements = result;
        }

        #endregion

    }
}
