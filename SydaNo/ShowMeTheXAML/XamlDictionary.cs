/*
 * Declares a static class whose static constructor has an empty body.
 */
using System.Windows;
using System.Windows.Markup;

namespace ShowMeTheXAML
{
    public static class XamlDictionary
    {
        static XamlDictionary()
        {
        }
    }
}
