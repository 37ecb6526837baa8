/*
 * Saves a list of NetworkEntry records as XML in a network.ini file beside the calling assembly,
 * and answers lookups against a static cache of that list. GetMainAppNetworkValue,
 * GetUpdateNetworkValue and GetKeys load the cache from disk on first use. GetByKey and IsLegalKey
 * read the cache without loading it, so one of the loading methods must run first, or instance
 * must be assigned directly. SaveNetworkCfg writes the file but leaves the cache as it was.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

namespace AutoUpdate
{
    public class NetworkTypeCfg
    {
        /// <summary>
        /// Shared cache of entries, null until it is loaded or assigned. The lookup methods reload
        /// from disk only while it is null.
        /// </summary>
        public static List<AutoUpdate.NetworkEntry> instance { get; set; }
        private static List<AutoUpdate.NetworkEntry> getDefault()
        {
            return new List<NetworkEntry>();
        }

        public static void SaveNetworkCfg(List<NetworkEntry> cfg)
        {
            // GetCallingAssembly returns the assembly whose code called this method, so the file
            // is placed in that assembly's directory.
            string dir = System.IO.Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            string fullpath = string.Format("{0}\\network.ini", dir);
            string xml = Tools.Serialize<List<NetworkEntry>>(cfg);

            // Replaces any existing file and writes the serialized XML text followed by a newline.
            StreamWriter writer = new StreamWriter(fullpath);
            writer.WriteLine(xml);
            writer.Close();
        }

        public static List<NetworkEntry> LoadNetworkCfg()
        {
            string dir = System.IO.Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            string fullpath = string.Format("{0}\\network.ini", dir);
            // Starts as an empty list, so a missing file or a failed read returns no entries
            // rather than null.
            List<NetworkEntry> entry = new List<NetworkEntry>();
            if (System.IO.File.Exists(fullpath))
            {
                StreamReader reader = null;
                try
                {
                    reader = new StreamReader(fullpath);
                    string text = reader.ReadToEnd();

                    // When reading or parsing throws, the empty catch below keeps entry as the
                    // empty list created above. The finally block closes the reader in either
                    // case.
                    entry = Tools.Deserialize<List<NetworkEntry>>(text);
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
                
            return entry;
        }

        /// <summary>
        /// Falls back to the first entry when the key is unknown, so the first entry in the file
        /// acts as the default; null when there is no entry.
        /// </summary>
        public static string GetMainAppNetworkValue(string key)
        {
            if (instance == null)
            {
                instance = LoadNetworkCfg();
            }
            // Example: with entries A and B and key C, GetByKey returns null, so the
            // MainAppNetwork value of A is returned.
            NetworkEntry entry = GetByKey(key);

            if (entry == null)
            {
                //如果没有找到配置，取默认配置，如果没有默认配置
                //要么默认配置未加载，要么默认配置不存在
                return instance.Count > 0 ? instance[0].MainAppNetwork : null;
            }

            return entry.MainAppNetwork;
        }

        /// <summary>
        /// Does the same lookup and the same first-entry fallback as GetMainAppNetworkValue, but
        /// returns the AutoUpdateNetwork value.
        /// </summary>
        public static string GetUpdateNetworkValue(string key)
        {
            if (instance == null)
            {
                instance = LoadNetworkCfg();
            }
            NetworkEntry entry = GetByKey(key);

            if (entry == null)
            {
                //如果没有找到配置，取默认配置，如果没有默认配置
                //要么默认配置未加载，要么默认配置不存在
                return instance.Count > 0 ? instance[0].AutoUpdateNetwork : null;
            }

            return entry.AutoUpdateNetwork;
        }

        public static NetworkEntry GetByKey(string key)
        {
            // Uses an exact, case-sensitive comparison and returns the first entry whose Key
            // matches, or null when none does.
            return instance.Find(
                  (NetworkEntry item) =>
                  {
                      return item.Key == key;
                  }
                  );
        }

        /// <summary>
        /// Loads the cache if needed and returns each entry's Key in list order, including
        /// duplicates.
        /// </summary>
        public static List<string> GetKeys()
        {
            if (instance == null)
            {
                instance = LoadNetworkCfg();
            }
            List<string> list = new List<string>();

            foreach (NetworkEntry n in instance)
            {
                list.Add(n.Key);
            }
            return list;
        }

        /// <summary>
        /// True when any cached entry's Key equals key exactly. Unlike GetKeys, this does not load
        /// the cache first.
        /// </summary>
        public static bool IsLegalKey(string key)
        {
            return instance.Exists(
                (NetworkEntry item) =>
                {
                    return item.Key == key;
                }
                );
        }
    }
}
