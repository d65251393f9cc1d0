using SelmeRa.RGQDeviceController.Common;

namespace SelmeRa.RGQDeviceController.Device.RGQ
{
	/// <summary>
	/// Abstract base class for all communication handlers.
	/// </summary>
	public abstract class CommunicationHandler
	{
		/// <summary>
		/// Assigned once in the constructor and exposed to derived handlers only through the
		/// read-only Log property.
		/// </summary>
		private readonly ILog log;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="logger">The logger</param>
		protected CommunicationHandler(ILog logger)
		{
			// The logger is stored as given, with no null check here.
			this.log = logger;
		}

		/// <summary>
		/// Gets the logger
		/// </summary>
		public ILog Log
		{
			get { return this.log; }
		}

		/// <summary>
		/// Executes the specified cmd.
		/// </summary>
		/// <param name="cmd">The cmd.</param>
		/// <returns>
		/// True, if communication succeeded.
		/// </returns>
		internal abstract bool Execute(RGQCommand cmd);
	}
}
