/*
 * Contract with one member that takes a string and returns nothing.
 */
namespace MyIxmeRio
{
    public interface IClipboardManager
    {
        void Copy(string text);
    }

}
