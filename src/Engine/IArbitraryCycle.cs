/*
 * Free-form cycle built from holds, acquisitions and auto-gain and enumerated as run steps;
 * AddAutoGain can replace the caller's channel through ref.
 */
using System;
using System.Collections.Generic;
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Engine
{
    public interface IArbitraryCycle : IEnumerable<IRunStep>
    {
        void AddHold(double temp, TimeSpan time);
        void AddAcquisition(Channel channel);
        void AddAutoGain(ref Channel channel, IEnumerable<IEnumerable<int>> tubeIdsPerAssay, double low, double high, double minGain, double maxGain);
    }
}
