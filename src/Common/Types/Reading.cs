/*
 * Holds one mutable sample: when it was taken, its cycle number, a fluorescence value and a
 * temperature. Each property reads or writes its backing field directly and checks nothing, so any
 * value is accepted, including negative cycle numbers.
 */
namespace SelmeRa.RGQDeviceController.Common.Types
{
    using System;

    /// <summary>
    /// Because this is a struct, assignment copies it, so setting a property on a copy leaves the
    /// original unchanged.
    /// </summary>
    public struct Reading
    {
        private DateTime timestamp_;
        private int cycleNumber_;
        private double fluorescence_;
        private double temperature_;

        public DateTime Timestamp
        {
            get
            {
                return timestamp_;
            }
            set
            {
                timestamp_ = value;
            }
        }

        public int CycleNumber
        {
            get
            {
                return cycleNumber_;
            }
            set
            {
                cycleNumber_ = value;
            }
        }

        public double Fluorescence
        {
            get
            {
                return fluorescence_;
            }
            set
            {
                fluorescence_ = value;
            }
        }

        public double Temperature
        {
            get
            {
                return temperature_;
            }
            set
            {
                temperature_ = value;
            }
        }
    }
}
