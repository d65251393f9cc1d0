/*
 * Builds command 1, mapping a source position through a fixed six-entry table to a parameter code;
 * GetPosition reverses the table by scanning it.
 */
using System;
using System.Collections.Generic;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class MoveSourceCommand : RGQCommand
	{
		private const byte CommandId = 1;

		private Dictionary<int, int> m_converter;

		public MoveSourceCommand()
			: base(CommandId)
		{
			m_converter = new Dictionary<int, int>(6);
			m_converter.Add(1, 5);
			m_converter.Add(2, 6);
			m_converter.Add(3, 7);
			m_converter.Add(4, 8);
			m_converter.Add(5, 3);
			m_converter.Add(6, 4);
		}

		public MoveSourceCommand(int position)
			: this()
		{
			SetPosition(position);
		}

		public int GetPosition()
		{
			foreach (int key in m_converter.Keys)
			{
				if (m_converter[key] == ParameterValue)
				{
					return key;
				}
			}
			// int.MinValue marks a parameter that matches no table entry.
			return int.MinValue;
		}

		public void SetPosition(int value)
		{
			// Positions outside 1..6 throw KeyNotFoundException; e.g. position 5 sends 3 and
			// position 1 sends 5.
			ParameterValue = Convert.ToUInt16(m_converter[value]);
		}
	}
}
