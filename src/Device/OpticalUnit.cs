namespace SelmeRa.RGQDeviceController.Device
{
    public abstract class OpticalUnit
    {
        /// <summary>
        /// Optical Unit Position
        /// </summary>
        private int _position;
        /// <summary>
        /// Optical Unit Name.
        /// </summary>
        private string _name;


        /// <summary>
        /// Gets or Sets the Position value.
        /// </summary>
        public int Position
        {
            get { return _position; }
            set
            {
                // The comparison only skips storing an equal value; nothing else happens on
                // change, so every assignment ends with the field equal to the value.
                if(_position != value)
                {
                    _position = value;
                }
            }
        }

        /// <summary>
        /// Gets or Sets the Name value.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if(_name != value)
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// Protected so only subclasses build units; until a subclass assigns them, Position is 0
        /// and Name is null.
        /// </summary>
        protected OpticalUnit()
        {
        }
    }    
}
