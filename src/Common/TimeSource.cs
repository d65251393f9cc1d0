namespace SelmeRa.RGQDeviceController.Common
{
	using System;
	using System.Threading;

	/// <summary>
	/// Implements the ITimeBase interface for a source of time.
	/// The base implementation is fixed, and will delay in real-time
	/// </summary>
	public class TimeSource : ITimeBase
	{
		/// <summary>
		/// Volatile so Scale changes from another thread are seen without locking. Must be nonzero;
		/// several methods divide by it.
		/// </summary>
		private volatile int speed;

		/// <summary>
		/// Construct an instance of the class running in real time.
		/// </summary>
		public TimeSource()
		{
			this.speed = 1;
		}

		/// <summary>
		/// Returns a value indicating if this is a simulated timebase
		/// </summary>
		public bool Simulated
		{
			get
			{
				// Zero and negative scales also count as simulated.
				return 1 != this.speed;
			}
		}

		/// <summary>
		/// Gets or sets the time scale factor
		/// </summary>
		public int Scale 
		{
			get
			{
				return this.speed;				
			}

			set
			{
				this.speed = value;
			}
		}

		/// <summary>
		/// Delays for a timeSpan
		/// </summary>
		/// <param name="timeSpan"></param>
		public void Delay(TimeSpan timeSpan)
		{		
			// Adds 0.5 before truncating to round to the nearest millisecond, e.g. 1.5 ms sleeps 2
			// ms.
			Delay((int)(timeSpan.TotalMilliseconds + 0.5));
		}

		/// <summary>
		/// Delays for ms milliseconds
		/// </summary>
		/// <param name="ms"></param>
		public void Delay(int ms)
		{		
			if(this.Simulated)
			{
				// Integer division, so at scale 10 a 25 ms delay sleeps 2 ms.
				Thread.Sleep(ms / this.speed);
			}
			else
			{		
			    Thread.Sleep(ms);
			}								
		}

		/// <summary>
		/// Returns the <see cref="System.TimeSpan">time span</see> between the current time and the reference time,
		/// presumably in the past.  This assumes that this timebase started counting that long ago.
		/// </summary>
		/// <param name="ref">The <see cref="System.DateTime">time in the past</see> to measure from</param>
		/// <returns></returns>
		public System.TimeSpan TimeElapsed(System.DateTime @ref)
		{
			// Scales real elapsed time up: 3 s real at scale 10 reads as 30 s.
			return new TimeSpan((DateTime.Now - @ref).Ticks * this.speed);
		}

		/// <summary>
		/// Calculates a future time from a time span.  Potentially useful in logged values
		/// though RGQ won't know what it is in the future until later.
		/// </summary>
		/// <param name="howFar">Time to calculate from now</param>
		/// <returns>Future time</returns>
		public System.DateTime FutureTime(TimeSpan howFar)
		{
			return FutureTime(System.DateTime.Now, howFar);
		}

		/// <summary>
		/// Calculates a future time from a now and a time span.
		/// </summary>
		/// <param name="ref">The reference time</param>
		/// <param name="howFar">Time to calculate from now</param>
		/// <returns>Future time</returns>
		public System.DateTime FutureTime(System.DateTime @ref, TimeSpan howFar)
		{
			// Divides the span, so 60 s at scale 10 lands 6 s after ref.
			return @ref + new TimeSpan(howFar.Ticks / this.speed);
		}

		/// <summary>
		/// Returns the length of a real-span anchored in this timebase's simulated timeline.
		/// </summary>
		public TimeSpan SimulatedTimeSpan(TimeSpan span)
		{
			return new TimeSpan(span.Ticks * this.speed);
		}

		/// <summary>
		/// Returns the length of the simulated-span anchored in real time
		/// </summary>
		public TimeSpan RealTimeSpan(TimeSpan span)
		{
			return new TimeSpan(span.Ticks / this.speed);
		}
	}
}
