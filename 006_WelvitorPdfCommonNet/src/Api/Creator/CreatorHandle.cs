using Microsoft.Win32.SafeHandles;
using System;
using System.Security.Permissions;
using Welvitor.PdfCommon.Net.Enums;

namespace Welvitor.PdfCommon.Net.Api.Creator
{
    /// <summary>
    /// Provide methods for working with a creator handle
    /// </summary>
    public sealed class CreatorHandle : WelvitorHandle
    {
        /// <summary>
        /// Set the function used to report progress
        /// </summary>
        /// <param name="progress">An instance of the Progress delegate. When this parameter is null, no progress will be reported.</param>
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
         public EngineState AttachCallback(Progress progress)
         {
             EngineState state;
             if (!IsInvalid)
             {
                 state = CreatorAccessors.SetProgressCallback(new CreatorIdentification(), handle, progress);
                 SafeInformer.LogVerboseMessage(new CreatorIdentification(), " PDFCreatorSetProgressCallback( {0} ) == {1}", this.handle, state);
                 return state;
             }
             throw new InvalidOperationException("Safe handle is invalid.");
         }
 
         protected override bool ReleaseHandle()
         {
             EngineState state = CreatorAccessors.SetProgressCallback(new CreatorIdentification(), handle, null);
             SafeInformer.LogVerboseMessage(new CreatorIdentification(), " PDFCreatorSetProgressCallback( {0} ) == {1}", this.handle, state);
             state = CreatorAccessors.Close(new CreatorIdentification(), handle);
             SafeInformer.LogVerboseMessage(new CreatorIdentification(), " PdfConverterClose( {0} ) == {1}", this.handle, state);
             return (EngineState.Success == state);
         }
 
     }
 
}
