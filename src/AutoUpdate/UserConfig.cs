/*
 * Holds a single string setting, UsingNetwork, and has no behavior of its own.
 */
namespace AutoUpdate
{
    public class UserConfig
    {
        public string UsingNetwork { get; set; }
    }
}
