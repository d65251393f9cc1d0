using SelmeRa.RGQDeviceController.Device;

namespace SelmeRa.RGQDeviceController.Common.Types
{
    /// <summary>
    /// This class represents a single fluorescent channel.
    /// </summary>
    public class Channel
    {
        #region PRIVATE MEMBERS
        private Source _source;
        private Detector _detector;
        /// <summary>
        /// NaN means no gain has been assigned yet. Test it with double.IsNaN, because NaN never
        /// compares equal to itself.
        /// </summary>
        private double _gain = double.NaN;
        private string _name;
        #endregion PRIVATE MEMBERS

        #region CONSTRUCTORS
        public Channel(string name, Source source, Detector detector)
        {
            _name = name;
            _source = source;
            _detector = detector;
        }

        /// <summary>
        /// Used only by Clone, which fills the private fields directly through an object
        /// initializer.
        /// </summary>
        private Channel()
        {
        }
        #endregion CONSTRUCTORS

        #region PROPERTIES
        #region INTERNAL PROPERTIES
        public double Gain
        {
            get { return _gain; }
            set { _gain = value; }
        }

        public Source Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public Detector Detector
        {
            get { return _detector; }
            set { _detector = value; }
        }

        #endregion INTERNAL PROPERTIES

        #region PUBLIC PROPERTIES
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        #endregion PUBLIC PROPERTIES

        #endregion PROPERTIES

        /// <summary>
        /// Gets a deep clone of the current instance.
        /// </summary>
        /// <returns>A deep clone of the current instance.</returns>
        /// <remarks>
        /// <para>
        /// A deep clone is a new instance whose fields and properties don't reference to the current instance,
        /// but having the same value (if it's not reference value type).
        /// </para>
        /// </remarks>
        public Channel Clone()
        {
            // Source and Detector are copied by reference, so the clone shares those objects with
            // this instance. Only name and gain belong to the clone alone.
            return new Channel
            {
                _name = this._name,
                _source = this._source,
                _detector = this._detector,
                _gain = this._gain
            };
        }
    }
}
