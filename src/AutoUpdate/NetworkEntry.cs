/*
 * Holds one keyed network setting that pairs a main-application network value with an auto-update
 * network value. NetworkTypeCfg stores lists of these and looks them up by Key.
 */
namespace AutoUpdate
{
    public class NetworkEntry
    {
        public string Key { get; set; }
        public string MainAppNetwork { get; set; }
        public string AutoUpdateNetwork { get; set; }
        public NetworkEntry()
        { }
        public NetworkEntry(string key, string mainappNetwork, string autoUpdateNetwork)
        {
            this.Key = key;
            this.MainAppNetwork = mainappNetwork;
            this.AutoUpdateNetwork = autoUpdateNetwork;
        }
    }
}
