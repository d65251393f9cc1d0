/*
 * Wraps a 16-bit unsigned value, lets its high and low bytes be read or replaced separately, and
 * converts implicitly to UInt16.
 */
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
            HighByte = high;
            LowByte = low;
        }

        private Word()
        {
        }

        #endregion

        #region Instance methods

        public byte LowByte
        {
            get => Convert.ToByte(m_Value & 0x00FF);
            set
            {
                // XOR with the current low byte clears those eight bits, then the OR writes the
                // new byte. For example, 0x12AB with new low byte 0x34 becomes 0x1200, then
                // 0x1234.
                m_Value ^= Convert.ToUInt16(LowByte);
                m_Value |= value;
            }
        }

        public byte HighByte
        {
            get => Convert.ToByte(m_Value >> 8);
            set
            {
                // Same clear-then-set pattern, applied to the upper eight bits.
                m_Value ^= Convert.ToUInt16(HighByte << 8);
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
