namespace Welvitor.PdfCommon.Net.Constants
{
    /// <summary>
    /// Welvitor PDF Constant
    /// </summary>
    /// <typeparam name="T">Type of the constant's value</typeparam>
    public class NativeConstant<T>
    {
        private readonly T _value;


        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="constantValue">The constant's value</param>
        public NativeConstant(T constantValue)
        {
            _value = constantValue;
        }


        /// <summary>
        /// Value of the constant
        /// </summary>
        public T Value
        {
            get { return _value; }
        }
    }
}
