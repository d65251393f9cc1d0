/*
 * Logging contract taking framework messages at five severity levels, plus settable instrument
 * scope identifier and port name strings.
 */
using Ralsatra.ApplicationFramework.Internationalization;

namespace SelmeRa.RGQDeviceController.Common
{
	public interface ILog
	{
		string InstrumentScopeIdentifier { get; set; }

		string PortName { get; set; }

		void Debug(RalsatraMessage message);
		void Info(RalsatraMessage message);
		void Warn(RalsatraMessage message);
		void Error(RalsatraMessage message);
		void Fatal(RalsatraMessage message);
	}
}
