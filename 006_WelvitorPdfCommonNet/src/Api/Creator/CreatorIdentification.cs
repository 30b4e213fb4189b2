/*
 * Names the creator module "Creator" through ModuleIdentification's ToString.
 */
namespace Welvitor.PdfCommon.Net.Api.Creator
{
    public sealed class CreatorIdentification : ModuleIdentification
    {
        public CreatorIdentification() : base("Creator")
        {
        }
    }
}
