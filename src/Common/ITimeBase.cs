/*
 * Clock that can be simulated and scaled, offering delays, elapsed and future times, and
 * conversion between simulated and real spans.
 */
using System;

namespace SelmeRa.RGQDeviceController.Common
{
	public interface ITimeBase
	{
		bool Simulated { get; }

		int Scale { get; set; }

		void Delay(TimeSpan timeSpan);
		void Delay(int ms);

		TimeSpan TimeElapsed( DateTime @ref);
		DateTime FutureTime(TimeSpan howFar);
		DateTime FutureTime(DateTime @ref, TimeSpan howFar);
		TimeSpan SimulatedTimeSpan(TimeSpan span);
		TimeSpan RealTimeSpan(TimeSpan span);
	}
}
