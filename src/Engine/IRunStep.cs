using System;

namespace SelmeRa.RGQDeviceController.Engine
{
    /// <summary>
    /// Represents a step to be executed by the cycling engine.
    /// </summary>
    /// <remarks>
    /// Depending upon the step's nature, the engine reduces the 
    /// time remaining, and, if appropriate, processes the resulting data.
    /// 
    /// Depending upon the step's nature, the engine may reject steps it
    /// cannot or will not process, or processes them in an unspecified way.
    /// </remarks>
    public interface IRunStep
    {
        /// <summary>
        /// Gets the estimated time.
        /// </summary>
        /// <value>
        /// The estimated time.
        /// </value>
        TimeSpan EstimatedTime { get; }
        /// <summary>
        /// Gets the time remaining.
        /// </summary>
        /// <value>
        /// The time remaining.
        /// </value>
        TimeSpan TimeRemaining { get; }
        /// <summary>
        /// Gets the temperature.
        /// </summary>
        /// <value>
        /// The temperature.
        /// </value>
        double Temperature { get; }
    }
}
