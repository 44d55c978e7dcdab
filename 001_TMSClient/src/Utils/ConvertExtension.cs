/*
 * Lets any object call Convert<T>() directly, passing the value to Converter.Convert<T>.
 */
namespace TMS.Client.Utils
{
    /// <summary>
    /// obj.Convert&lt;T&gt;(): 同 Converter.Convert&lt;T&gt;(obj)
    /// </summary>
    public static class ConvertExtension
    {
        public static T Convert<T>(this object value)
        {
            return Converter.Convert<T>(value);
        }
    }
}
