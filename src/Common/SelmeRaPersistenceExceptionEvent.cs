/*
 * Defines an event-aggregator event whose arguments carry one exception, which is set at
 * construction and read-only afterwards.
 */
namespace SelmeRa.RGQDeviceController.Common
{
	using System;
	using Qiagen.ApplicationFramework.Foundation.Events;

	public class SelmeRaPersistenceExceptionEvent : EventAggregatorEventBase<SelmeRaPersistenceExceptionEventArgs>
	{
	}

	public class SelmeRaPersistenceExceptionEventArgs : EventArgs
	{
	  public SelmeRaPersistenceExceptionEventArgs(Exception exception)
	  {
	    this.Exception = exception;
	  }

		public Exception Exception { get; private set; }
	}
}
