using System;
using System.Collections.Generic;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Engine
{
    /// <summary>
    /// Represents a a step to be executed by the engine, where the temperature remains constant and the device acquires data on the specified channel.
    /// </summary>
    public interface IAcquisitionStep : IRunStep
    {
        /// <summary>
        /// Gets the timestamp.
        /// </summary>
        /// <value>
        /// The timestamp.
        /// </value>
        DateTime Timestamp { get; }
        /// <summary>
        /// Gets the name of the channel.
        /// </summary>
        /// <value>
        /// The name of the channel.
        /// </value>
        string ChannelName { get; }
        /// <summary>
        /// Gets the reading.
        /// </summary>
        /// <value>
        /// The reading.
        /// </value>
        IDictionary<int, Reading> Reading { get; }

        /// <summary>
        /// Every member here is a getter or a lookup. ReadingByTube returns one tube's result
        /// without walking the Reading dictionary, and ChannelName identifies the channel the
        /// readings came from.
        /// </summary>
        AcquisitionNumberInfo AcquisitionNumberInfo {get;}

        /// <summary>
        /// Gets the reading by tube.
        /// </summary>
        /// <param name="tubeId">The tube id.</param>
        /// <returns>the actual tube measurement</returns>
        Reading ReadingByTube(int tubeId);
    }
}
