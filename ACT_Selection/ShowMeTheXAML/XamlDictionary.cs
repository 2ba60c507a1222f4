/*
 * Declares a static class whose static constructor runs no code.
 */
namespace ShowMeTheXAML
{
    public static class XamlDictionary
    {
        static XamlDictionary()
        {
        }
    }
}
