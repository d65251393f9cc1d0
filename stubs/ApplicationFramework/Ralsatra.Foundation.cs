// Replacement for the maker's Ralsatra application framework (Ralsatra.ApplicationFramework.Foundation),
// which cannot be had: only the member the library calls, written from its callers.
namespace Ralsatra.ApplicationFramework.Foundation
{
    /// <summary>A method run asynchronously with its arguments (BeginInvoke / EndInvoke).</summary>
    public delegate object AsyncMethodInvoker(object[] args);
}
