// Server replacement (the company's web API cannot be had): getDownloadResource — the download of a resource by
// its source type ("9" a poem's content bundle) and id, looked up in data/resources.json.
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    public class DownloadUrl
    {
        public string Id { get; set; }
        public string SourceType { get; set; }
        public string RefId { get; set; }
        public string Url { get; set; }
        public string RawUrl { get; set; }
        public int Version { get; set; }
    }

    public partial class ApiServer
    {
        List<DownloadUrl> resources;

        Answer GetDownloadResource(Dictionary<string, string> f)
        {
            resources = resources ?? ReadJson<List<DownloadUrl>>("resources.json");
            DownloadUrl found = resources.FirstOrDefault(r => r.SourceType == Get(f, "sourceType") && r.RefId == Get(f, "refId"));
            return found == null ? Fail("资源不存在") : Ok(found);
        }
    }
}
