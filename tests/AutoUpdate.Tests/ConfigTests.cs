/*
 * Tests the updater's configuration helpers one at a time: saving and loading the network list and
 * choosing addresses by key, reading appSettings from an Express config file, and
 * Tools.ConvertObject carrying a SysAutoUpdate record to sysAutoUpdateVo and back. The network
 * tests clear the static NetworkTypeCfg.instance before the key lookups, so the lookups do not
 * rest on what an earlier call left there.
 */
using System.Collections.Generic;
using System.IO;
using AutoUpdate;
using AutoUpdate.SysAutoUpdateWebService;
using Best.EMS.Client.AutoUpdate;
using Xunit;

namespace AutoUpdate.Tests
{
    public class ConfigTests
    {
        private static string NetworkIni
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(ConfigTests).Assembly.Location), "network.ini"); }
        }

        [Fact]
        public void NetworkCfgIsSavedLoadedAndChosenByKeyWithTheFirstAsFallback()
        {
            NetworkTypeCfg.SaveNetworkCfg(new List<NetworkEntry>()
            {
                new NetworkEntry("内网", "http://lan/ws/", "http://lan/files/"),
                new NetworkEntry("外网", "http://wan/ws/", "http://wan/files/")
            });
            List<NetworkEntry> loaded = NetworkTypeCfg.LoadNetworkCfg();
            Assert.Equal(2, loaded.Count);
            Assert.Equal("http://wan/files/", loaded[1].AutoUpdateNetwork);

            NetworkTypeCfg.instance = null;
            Assert.Equal(new[] { "内网", "外网" }, NetworkTypeCfg.GetKeys());
            Assert.True(NetworkTypeCfg.IsLegalKey("外网"));
            Assert.False(NetworkTypeCfg.IsLegalKey("其他"));
            Assert.Equal("http://wan/ws/", NetworkTypeCfg.GetMainAppNetworkValue("外网"));
            // 其他 is not a key, so both lookups fall back to the first entry, 内网.
            Assert.Equal("http://lan/ws/", NetworkTypeCfg.GetMainAppNetworkValue("其他"));
            Assert.Equal("http://lan/files/", NetworkTypeCfg.GetUpdateNetworkValue("其他"));
        }

        [Fact]
        public void UnreadableNetworkCfgGivesAnEmptyListAndNoNetwork()
        {
            // This is INI-style text, not the serialized NetworkEntry list that network.ini holds
            // elsewhere in these tests, so loading gives an empty list instead of throwing, and no
            // key then finds an address.
            File.WriteAllText(NetworkIni, "[network]\nkey=value\n");
            Assert.Empty(NetworkTypeCfg.LoadNetworkCfg());

            NetworkTypeCfg.instance = null;
            Assert.Null(NetworkTypeCfg.GetMainAppNetworkValue("外网"));
            Assert.Null(NetworkTypeCfg.GetUpdateNetworkValue("外网"));
        }

        [Fact]
        public void ExpressConfigReadsAppSettingsAndIsNullWhenMissing()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<configuration><appSettings><add key=\"WebIIS\" value=\"http://host/files/\" /></appSettings></configuration>");
            Assert.Equal("http://host/files/", ExpressConfig.LoadExpressConfig(file).GetAppSettingByKey("WebIIS"));
            File.Delete(file);
            // The file is gone by now, and a missing file gives null rather than an exception.
            Assert.Null(ExpressConfig.LoadExpressConfig(file));
        }

        [Fact]
        public void ConvertObjectCarriesTheRecordToTheServerTypeAndBack()
        {
            SysAutoUpdate record = new SysAutoUpdate()
            {
                filePath = @"\lib\说明.txt",
                downAddress = "lib/说明.txt",
                fileSize = 42,
                fileSizeSpecified = true,
                udf1 = " 0123abcd ",
                operationType = "Success",
                updateDesc = "说明",
                operate = SysAutoUpdate.operateType.DELETE
            };
            // The null element comes back as null at the same index, so the list keeps its length.
            List<sysAutoUpdateVo> vos = Tools.ConvertObject<sysAutoUpdateVo>(new List<SysAutoUpdate>() { record, null });
            Assert.Null(vos[1]);
            Assert.Equal(operateType.DELETE, vos[0].operate);
            // The record never sets operateSpecified, yet it comes out true, so the DELETE reaches
            // the wire.
            Assert.True(vos[0].operateSpecified && vos[0].fileSizeSpecified);
            // The padded " 0123abcd " comes out trimmed.
            Assert.Equal("0123abcd", vos[0].udf1);

            SysAutoUpdate back = Tools.ConvertObject<SysAutoUpdate>(vos.ToArray())[0];
            // Compared as serialized text, so every serialized property has to survive both
            // conversions.
            Assert.Equal(Tools.Serialize(record), Tools.Serialize(back));
        }
    }
}
