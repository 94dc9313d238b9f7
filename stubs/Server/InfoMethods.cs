// Server replacement (the company's web API cannot be had): the product's help and contact texts, its versions per
// platform and the resources of the coming study days that the client caches, seeded from data/*.json.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    public partial class ApiServer
    {
        List<ProductInfo> productInfos;
        // Public for in-process tests, which may change the published versions.
        public List<ProductVersion> Versions { get; private set; }

        // For in-process tests: the current ad (null: none).
        public Advertisement CurrentAdvertisement { get { lock (gate) return advertisement; } set { lock (gate) advertisement = value; } }

        void LoadInfoSeeds()
        {
            productInfos = ReadJson<List<ProductInfo>>("productInfo.json");
            Versions = ReadJson<List<ProductVersion>>("versions.json");
        }

        Answer GetProductInfoList(Dictionary<string, string> f)
        {
            return Ok(productInfos.Where(x => x.Pid == Get(f, "pid") && x.IsEffect == "1").ToList());
        }

        Answer GetVersionList(Dictionary<string, string> f)
        {
            return Ok(Versions.Where(x => x.Pid == Get(f, "pid")).ToList());
        }

        // The resources of `num` course days from dayId (default: the student's current day).
        Answer GetCacheDownloadList(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null) return Fail("用户不存在");
            int num;
            int.TryParse(Get(f, "num"), out num);
            string dayId = Get(f, "dayId") ?? a.StudyTask.DayId;
            List<CourseDay> days = courseDays.SkipWhile(x => x.DayId != dayId).Take(num).ToList();
            List<Character> characters = days
                .SelectMany(d => d.Characters.Split(',', StringSplitOptions.RemoveEmptyEntries)).Select(CharacterFiles).ToList();
            return Ok(new DownloadObj
            {
                Characters = characters,
                SiCharacters = characters,
                Games = days.SelectMany(d => DayGames(d.DayId)).ToList(),
                Reads = days.Select(d => new DownloadUrl
                    { Id = d.DayId, SourceType = "1", RefId = d.DayId, Url = "{base}/files/read_" + d.DayId + ".unity3d", Version = 1 }).ToList(),
            });
        }

        // A character with the bundle files the server names for it, for every platform.
        static Character CharacterFiles(string id)
        {
            Func<string, string> url = kind => "{base}/files/character_" + id + kind + ".unity3d";
            return new Character
            {
                Id = id,
                AssetBundlePcUrl = url(""), AssetBundleAndroidUrl = url(""), AssetBundleIOSUrl = url(""),
                AssetBundleExPcUrl = url("_ex"), AssetBundleExAndroidUrl = url("_ex"), AssetBundleExIOSUrl = url("_ex"),
                AssetBundleWritePcUrl = url("_write"), AssetBundleWriteAndroidUrl = url("_write"), AssetBundleWriteIOSUrl = url("_write"),
                AssetBundleSiPcUrl = url("_si"), AssetBundleSiAndroidUrl = url("_si"), AssetBundleSiIOSUrl = url("_si"),
                AssetBundleVersion = 1, AssetBundleExVersion = 1, AssetBundleWriteVersion = 1, AssetBundleSiVersion = 1,
            };
        }
    }

    public class ProductInfo
    {
        public string Id { get; set; }
        public string Pid { get; set; }
        public string Code { get; set; }        // "help", "contactUS"
        public string ClientType { get; set; }
        public string Content { get; set; }
        public string IsEffect { get; set; }
        public string Version { get; set; }
    }

    public class ProductVersion
    {
        public string Id { get; set; }
        public string Pid { get; set; }
        public string Version { get; set; }     // dotted, e.g. "1.1.0"
        public string Platform { get; set; }    // the client's system type: "1" iOS, "2" Android, "3" PC
        public string Url { get; set; }
        public string Changed { get; set; }
        public string CreateTime { get; set; }
    }

    public class Character
    {
        public string Id { get; set; }
        public string AssetBundlePcUrl { get; set; }
        public string AssetBundleAndroidUrl { get; set; }
        public string AssetBundleIOSUrl { get; set; }
        public string AssetBundleExPcUrl { get; set; }
        public string AssetBundleExAndroidUrl { get; set; }
        public string AssetBundleExIOSUrl { get; set; }
        public string AssetBundleWritePcUrl { get; set; }
        public string AssetBundleWriteAndroidUrl { get; set; }
        public string AssetBundleWriteIOSUrl { get; set; }
        public string AssetBundleSiPcUrl { get; set; }
        public string AssetBundleSiAndroidUrl { get; set; }
        public string AssetBundleSiIOSUrl { get; set; }
        public int AssetBundleVersion { get; set; }
        public int AssetBundleExVersion { get; set; }
        public int AssetBundleWriteVersion { get; set; }
        public int AssetBundleSiVersion { get; set; }
    }

    public class DownloadObj
    {
        public List<Character> Characters { get; set; }
        public List<Character> SiCharacters { get; set; }
        public List<MiniGame> Games { get; set; }
        public List<DownloadUrl> Reads { get; set; }
    }
}
