/*
 * Callback signature for a language change, receiving the language as a string.
 */
namespace Landevik.Common.Resources
{
	public delegate void OnLanguageChangeHandler(string language);
}
