/*
 * Declares an empty static class whose static constructor does nothing.
 */
namespace ShowMeTheXAML;

public static class XamlDictionary
{
	static XamlDictionary()
	{
	}
}
