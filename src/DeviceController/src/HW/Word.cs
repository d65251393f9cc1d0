using System;
using System.Diagnostics.CodeAnalysis;

namespace SelmeRa.RGQDeviceController.Device
{
    internal class Word
    {
        #region Constructors

        public Word(UInt16 value)
        {
            m_Value = value;
        }

        public Word(Byte high, Byte low)
        {
            High = high;
            Low = low;
        }

        private Word()
        {
        }

        #endregion

        #region Instance methods

        public byte Low
        {
            get => Convert.ToByte(m_Value & 0x00FF);
            set
            {
                m_Value ^= Convert.ToUInt16(Low);
                m_Value |= value;
            }
        }

        public byte High
        {
            get => Convert.ToByte(m_Value >> 8);
            set
            {
                m_Value ^= Convert.ToUInt16(High << 8);
                m_Value |= Convert.ToUInt16(value << 8);
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "No named alternate provided.")]
        public static implicit operator UInt16(Word word)
        {
            return word.m_Value;
        }
        #endregion

        #region Instance fields

        private UInt16 m_Value;

        #endregion
    }
}
