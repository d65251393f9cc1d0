/*
 * Thermal setup of a run: the available rotor names and rotors, the selected rotor type, reaction
 * and oil volumes, and recording a named calibrated shoot position.
 */
using System.Collections.Generic;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device.ThermalModel;

namespace SelmeRa.RGQDeviceController.Common
{
	public interface IThermalConfiguration
	{
		//Rotor Stuff
		string[] RotorNames { get; }
		IList<Rotor> Rotors { get; }
		string RotorType { get; set; }

		//volume config
		double ReactionVolume { get; set; }
		double OilVolume { get; set; }

        //calibrations
        void AddCalibratedShoot(string name, int position);
	}
}
