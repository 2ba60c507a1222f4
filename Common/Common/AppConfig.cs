/*
 * Holds application settings, with Language defaulting to "en" unless set.
 */
namespace Common
{
    public class AppConfig
    {
        public string Language { get; set; } = "en";
    }
}
