using SelmeRa.RGQDeviceController.Common.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelmeRa.RGQDeviceController.Common.Interpolator
{
    /// <summary>
    /// Keeps points in insertion order and builds sorted copies by X and by Y only when a lookup
    /// needs them. Lookups need at least one point, and at least two when extrapolating.
    /// </summary>
    public class Interpolator
    {
        //-- Private members -------------------------
        private List<PointPair> _pointCollection;
        /// <summary>
        /// Sorted by X for LookupY; null means it must be rebuilt. _pointCollectionByY plays the
        /// same role for LookupX.
        /// </summary>
        private List<PointPair> _pointCollectionByX;
        private List<PointPair> _pointCollectionByY;
        private bool _allowExtrapolation;
        //--------------------------------------------

        #region CONSTRUCTORS
        /// <summary>
        /// Creates a new Interpolator object with extrapolation enabled.
        /// </summary>
        public Interpolator()
        {
            _pointCollection = new List<PointPair>();
            _allowExtrapolation = true;
        }
        
        /// <summary>
        /// Creates a new Interpolator object and enables or disables extrapolation.  Extrapolation
        /// starts returning points that extend the line beyond the end points in the collection.
        /// </summary>
        /// <param name="allowExtrapolation"></param>
        public Interpolator(bool allowExtrapolation)
        {
            _pointCollection = new List<PointPair>();
            _allowExtrapolation = allowExtrapolation;
        }
        /// <summary>
        /// Allows accessing the point collection like an array.
        /// </summary>
        public PointPair this[int index]
        {
            get { return _pointCollection[index]; }
            set
            {
                _pointCollection[index] = value;
                // Replacing a point keeps the count unchanged, so the count check in the lookups
                // would not notice it; the copies must be cleared here.
                _pointCollectionByX = null;
                _pointCollectionByY = null;
            }
        }

        /// <summary>
        /// Create a clone of an existing Interpolator instance.
        /// </summary>
        /// <param name="copy"></param>
        public Interpolator(Interpolator copy)
        {
            _pointCollection = new List<PointPair>();
            _allowExtrapolation = copy._allowExtrapolation;

            foreach (PointPair p in copy._pointCollection)
            {
                // Each point is copied, so edits to the clone's points do not reach the original.
                // Its sorted copies start null and are built on its first lookup.
                _pointCollection.Add(new PointPair (p.XValue, p.YValue));
            }

        }
        #endregion CONSTRUCTORS

        /// <summary>
        /// Adds a new PointPair value to the collection.
        /// </summary>
        /// <param name="xvalue">x value</param>
        /// <param name="yvalue">y value</param>
        public void AddPoint(double xvalue, double yvalue)
        {
            AddPoint(new PointPair(xvalue, yvalue));
        }

        /// <summary>
        /// Adds a new PointPair value to the collection.
        /// </summary>
        /// <param name="pointPair">PointPair value</param>
        public void AddPoint(PointPair pointPair)
        {
            _pointCollection.Add(pointPair);
            _pointCollectionByX = null;
            _pointCollectionByY = null;
        }

        /// <summary>
        /// Inserts a new PointPair value into the collection at the given index.
        /// </summary>
        /// <param name="pointPair">PointPair value</param>
        public void InsertPoint(int index, PointPair pointPair)
        {
            _pointCollection.Insert(index, pointPair);
            _pointCollectionByX = null;
            _pointCollectionByY = null;
        }

        /// <summary>
        /// Clears all PointPair values from the collection.
        /// </summary>
        public void Clear()
        {
            _pointCollection.Clear();
            _pointCollectionByX = null;
            _pointCollectionByY = null;
        }

        /// <summary>
        /// Given an x value, calculates the y value based on the interpolation of the
        /// ordered (x,y) value pairs.
        /// </summary>
        /// <param name="xvalue">x value</param>
        /// <returns>interpolated y value</returns>
        public double LookupY(double xvalue)
        {
            // Make sure _pointCollectionByX is sorted by x-values in this.
            // If _pointCollectionByX has the same number of entries as the
            // _pointCollection, then assume the user hasn't made any changes.
            // Otherwise, re-allocate and re-sort _pointCollectionByX.
            if (_pointCollectionByX == null || _pointCollectionByX.Count != _pointCollection.Count)
            {
                _pointCollectionByX = new List<PointPair>(_pointCollection);
                _pointCollectionByX.Sort(new SortByX());
            }
            
            // The NaN Y value is never compared, because SortByX looks only at X. BinarySearch
            // returns the match index, or the complement of the index of the next larger point.
            int nearestIndex = _pointCollectionByX.BinarySearch(new PointPair(xvalue, Double.NaN), new SortByX());
            
            // If we have an exact match, then we're done just return it.
            if (nearestIndex >= 0)
            {
                return _pointCollectionByX[nearestIndex].YValue;
            }
            
            // If we don't have an exact match then we'll need to interpolate...
            
            // At this point in time "index" should be the index for the closest point greater
            // than the point we're looking for.
            PointPair p1 = null;
            PointPair p0 = null;
            // Turns the complement into the insertion index. For example, -3 becomes 2, so points
            // 0 and 1 lie below xvalue.
            nearestIndex = ~nearestIndex;
            
            // If there are no points less than the one we're looking for, just use the 1st two points in the list.
            if (nearestIndex == 0)
            {
                p0 = _pointCollectionByX[0];
                
                // If we are not doing extrapolate then just return the first point because it's the closest.
                if (!_allowExtrapolation)
                {
                    return p0.YValue;
                }
                // With only one point this index does not exist, so extrapolating below the range
                // needs two or more points.
                p1 = _pointCollectionByX[1];
            }
            else if (nearestIndex >= _pointCollectionByX.Count)
            {
                p1 = _pointCollectionByX[_pointCollectionByX.Count - 1];
                
                // If we are not doing extrapolate then just return the last point because it's the closest.
                if (!_allowExtrapolation)
                {
                    return p1.YValue;
                }
                p0 = _pointCollectionByX[_pointCollectionByX.Count - 2];
            }
            else
            {
                p1 = _pointCollectionByX[nearestIndex];
                p0 = _pointCollectionByX[nearestIndex - 1];
            }
            
            // Find the slope then interpolate the y value
            double slope = (p1.YValue - p0.YValue) / (p1.XValue - p0.XValue);
            
            return (p0.YValue + ((xvalue - p0.XValue) * slope));
        }

        /// <summary>
        /// Given a y value, calculates the x value based on the interpolation of the
        /// ordered (x,y) value pairs.
        /// </summary>
        /// <param name="yvalue">y value to lookup</param>
        /// <returns>interpolated x value</returns>
        public double LookupX(double yvalue)
        {
            // Make sure _pointCollectionByYis sorted by y-values in this.
            // If _pointCollectionByY has the same number of entries as the
            // _pointCollection, then assume the user hasn't made any changes.
            // Otherwise, re-allocate and re-sort _pointCollectionByY.
            if (_pointCollectionByY == null || _pointCollectionByY.Count != _pointCollection.Count)
            {
                _pointCollectionByY = new List<PointPair>(_pointCollection);
                _pointCollectionByY.Sort(new SortByY());
            }
            
            // The NaN X value is never compared, because SortByY looks only at Y.
            int nearestIndex = _pointCollectionByY.BinarySearch(new PointPair(Double.NaN, yvalue), new SortByY());
            
            // If we have an exact match, then we're done just return it.
            if (nearestIndex >= 0)
            {
                return _pointCollectionByY[nearestIndex].XValue;
            }
            
            // If we don't have an exact match then we'll need to interpolate...
            
            // At this point in time "index" should be the index for the closest point greater
            // than the point we're looking for.
            PointPair p1 = null;
            PointPair p0 = null;
            nearestIndex = ~nearestIndex;
            
            // If there are no points less than the one we're looking for, just use the 1st two points in the list.
            if (nearestIndex == 0)
            {
                p0 = _pointCollectionByY[0];
                
                // If we are not doing extrapolate then just return the first point because it's the closest.
                if (!_allowExtrapolation)
                {
                    return p0.XValue;
                }
                p1 = _pointCollectionByY[1];
            }
            else if (nearestIndex >= _pointCollectionByY.Count)
            {
                p1 = _pointCollectionByY[_pointCollectionByY.Count - 1];
                
                // If we are not doing extrapolate then just return the last point because it's the closest.
                if (!_allowExtrapolation)
                {
                    return p1.XValue;
                }
                p0 = _pointCollectionByY[_pointCollectionByY.Count - 2];
            }
            else
            {
                p1 = _pointCollectionByY[nearestIndex];
                p0 = _pointCollectionByY[nearestIndex - 1];
            }

            // This is the inverse slope, dx/dy. Example: p0=(10,1), p1=(20,3), y=2 gives slope 5
            // and x=15. Equal Y values at the ends give an infinite or NaN result, as above.
            double slope = (p1.XValue - p0.XValue) / (p1.YValue - p0.YValue);

            return  p0.XValue + (yvalue - p0.YValue) * slope;
        }

        /// <summary>
        /// Gets the point count.
        /// </summary>
        public int Count
        {
            get { return _pointCollection.Count; }
        }

        /// <summary>
        /// Gets the raw point collection.
        /// </summary>
        public List<PointPair> Points
        {
            // This is the live list. Edits made through it do not clear the sorted copies; those
            // are rebuilt only when the count differs.
            get { return _pointCollection; }
        }
    }

    /// <summary>
    /// Encapsulates a (x,y) value pair.
    /// </summary>
    public class PointPair : SelmeRa.RGQDeviceController.Common.Types.Pair<double, double>
    {
        #region CONSTRUCTORS
        public PointPair() { }

        public PointPair(double xvalue, double yvalue) : base(xvalue, yvalue) { }
        #endregion CONSTRUCTORS

        public double XValue
        {
            get { return First; }
            set { First = value; }
        }

        public double YValue
        {
            get { return Second; }
            set { Second = value; }
        }
    }

    /// <summary>
    /// Implementation for IComparer that will sort PointPairs by X value.
    /// </summary>
    public class SortByX : IComparer<PointPair>
    {
        public int Compare(PointPair x, PointPair y)
        {
            // double.CompareTo sorts NaN before every number, so NaN coordinates collect at the
            // low end.
            return x.XValue.CompareTo(y.XValue);
        }
    }

    /// <summary>
    /// Implementation for IComparer that will sort PointPairs by Y value.
    /// </summary>
    public class SortByY : IComparer<PointPair>
    {
        public int Compare(PointPair x, PointPair y)
        {
            return x.YValue.CompareTo(y.YValue);
        }
    }
}
