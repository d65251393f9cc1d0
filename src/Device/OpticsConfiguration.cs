/*
 * Holds a device's optical setup as lists of sources, detectors and default channels. The
 * constructor creates the lists empty and callers fill them in place, since the list setters are
 * private.
 */
using System.Linq;
using System.Collections.Generic;
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Device
{
	public class OpticsConfiguration
	{
		#region Constructors

		public OpticsConfiguration()
		{
			Sources = new List<Source>();
			Detectors = new List<Detector>();
			DefaultChannels = new List<Channel>();
		}

		#endregion

		#region Properties

		public string ModelDescription { get; set; }

		public List<Source> Sources { get; private set; }
		public List<Detector> Detectors { get; private set; }
		public List<Channel> DefaultChannels { get; private set; }

		/// <summary>
		/// Evaluated on each enumeration, so the names follow the current list contents.
		/// </summary>
		public IEnumerable<string> SourceNames => Sources.Select(s => s.Name);
		public IEnumerable<string> DetectorNames => Detectors.Select(d => d.Name);

		public int ModelId { get; set; }

		#endregion

		#region Instance methods

		/// <summary>
		/// Returns the first detector whose name matches exactly. Enumerable.First throws
		/// InvalidOperationException when none match.
		/// </summary>
		public Detector DetectorByName(string detectorName)
		{
			return this.Detectors.First(d => d.Name == detectorName);
		}
		public Source SourceByName(string sourceName)
		{
			return this.Sources.First(s => s.Name == sourceName);
		}

		#endregion
	}
}
