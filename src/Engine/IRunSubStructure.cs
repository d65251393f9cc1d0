/*
 * Group of steps that is itself a run step, exposing its steps, the current step, and readings per
 * tube mapped by string key.
 */
using System.Collections.Generic;
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Engine
{
    public interface IRunSubStructure : IRunStep
    {
        IEnumerable<IRunStep> Steps { get; }
        IRunStep CurrentStep { get; }

        IDictionary<string, Reading[]> GetReadingsByTube(int tubeId);

        IDictionary<int, IDictionary<string, Reading[]>> Readings();
    }
}
