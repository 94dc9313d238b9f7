// Server replacement (the company's web API cannot be had): getDownloadResource, the download of one resource
// by its source type (e.g. "14" a product's detail bundle) and the id it belongs to, from data/resources.json.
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
            DownloadUrl r = resources.FirstOrDefault(x => x.SourceType == Get(f, "sourceType") && x.RefId == Get(f, "refId"));
            return r != null ? Ok(r) : Fail("资源不存在");
        }
    }
}
