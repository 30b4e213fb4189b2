namespace Welvitor.PdfCommon.Net
{
    /// <summary>
    /// Names the module that reports a message or an exception.
    /// </summary>
    public abstract class ModuleIdentification
    {
        private readonly string _name;

        protected ModuleIdentification(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
