/*
 * Base class for native handles that the wrapper owns and releases itself. Handle values 0 and -1
 * count as invalid, and ToString gives the raw handle number.
 */
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;

namespace Welvitor.PdfCommon.Net.Api
{
    /// <summary>
    /// An handle wrapper
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
    public abstract class WelvitorHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Passing true marks the handle as owned, so a subclass's ReleaseHandle runs when the
        /// wrapper is disposed or finalized.
        /// </summary>
        protected WelvitorHandle() : base(true)
        {
        }

        public override string ToString()
        {
            return handle.ToString();
        }
    }
}
