using System;

namespace SelmeRa.RGQDeviceController.Common.Types
{
    public class OTVCalibrationDoneEventArgs : EventArgs
    {
        #region Private Fields
        /// <summary>
        /// The array is stored and returned as given, without a copy, so element changes made by
        /// the raiser or by any subscriber are seen by all. It may be null, since the constructor
        /// does not check it.
        /// </summary>
        Tuple<double,double>[] _otvCalibrations;
        #endregion
        #region Public Constructors

        public OTVCalibrationDoneEventArgs(Tuple<double, double>[] otvCalibrations)
        {
            _otvCalibrations = otvCalibrations;
        }

        /// <summary>
        /// Do not use this constructor.
        /// </summary>
        private OTVCalibrationDoneEventArgs()
        {
        }
        #endregion

        public Tuple<double, double>[] OTVCalibrations
        {
            get
            {
                return _otvCalibrations;
            }
        }
    }

    /// <summary>
    /// Encapsulates an ordered tuple in which the first and second objects can be of different types.
    /// </summary>
    /// <typeparam name="T1">The data type of a Tuple's first component.</typeparam>
    /// <typeparam name="T2">The data type of a Tuple's second component.</typeparam>
    public class Pair<T1, T2>
    {
        #region Private Fields

        /// <summary>
        /// Unlike System.Tuple, both components can be reassigned after construction. Equals and
        /// GetHashCode are not overridden, so two pairs compare by reference, not by their values.
        /// </summary>
        private T1 _first;
        private T2 _second;
        #endregion

        /// <summary>
        /// Creates a new instance of Tuple<T1, T2>. If the type of T1 or T2 is a reference type, 
        /// the new instance's component is initialized to the default value of the component's type. 
        /// </summary>
        public Pair() { }

        /// <summary>
        /// Creates a new instance of Tuple<T1, T2> by using the supplied value.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        public Pair(T1 first, T2 second)
        {
            _first = first;
            _second = second;
        }

        /// <summary>
        /// Gets or sets the value of the Pair<T1, T2> object's first component.
        /// </summary>
        public T1 First
        {
            get
            {
                return _first;
            }
            set
            {
                _first = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the Pair<T1, T2> object's second component.
        /// </summary>
        public T2 Second
        {
            get
            {
                return _second;
            }
            set
            {
                _second = value;
            }
        }
    }
}
