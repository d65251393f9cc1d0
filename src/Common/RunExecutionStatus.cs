/*
 * Outcome of a run execution; Undefined is the zero default.
 */
namespace SelmeRa.RGQDeviceController.Common
{
	public enum RunExecutionStatus
	{
		Undefined,
		Succeeded,
		Failed,
		Aborted
	};
}
