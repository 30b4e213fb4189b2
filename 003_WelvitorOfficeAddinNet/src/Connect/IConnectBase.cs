/*
 * Defines a dual, dispatchable COM interface whose single member, dispatch ID 1, takes an option
 * file name and an XML file name.
 */
namespace Welvitor.OfficeAddin.Net.Connect
{
    #region Usings

    using System.Runtime.InteropServices;

    #endregion

    [Guid("8D4C3A5C-81AF-46EF-85D1-D081C4224609")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IConnectBase
    {
        [DispId(1)]
        void ExternalCallCreatePDF(string optionFileName, string xmlFileName);
    }
}
