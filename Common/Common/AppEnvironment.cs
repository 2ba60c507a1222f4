/*
 * Stores the AppConfig passed to Initialize; Config stays null until then.
 */
namespace Common
{
    public class AppEnvironment
    {
        public AppConfig Config { get; private set; }
        public void Initialize(AppConfig config)
        {
            Config = config;
        }
    }
}
