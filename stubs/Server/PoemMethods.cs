// Server replacement (the company's web API cannot be had): the poems (data/poems.json) and the students'
// recitations, stored by savePoemRecord and handed back by getPoemRecord as a download under /files/records/.
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    public class Poem
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string CoverUrl { get; set; }
        public string IsCharge { get; set; }
        public string Stand { get; set; }
    }

    public partial class ApiServer
    {
        List<Poem> poems;

        Answer GetPoemList()
        {
            poems = poems ?? ReadJson<List<Poem>>("poems.json");
            return Ok(poems);
        }

        static string RecordFile(string sid, string poemId) { return "records/" + sid + "/" + poemId + ".wav"; }

        Answer SavePoemRecord(Dictionary<string, string> f, byte[] file)
        {
            string sid = Get(f, "sid"), poemId = Get(f, "poemId");
            if (Find(sid) == null) return Fail("用户不存在");
            if (file == null || file.Length == 0) return Fail("录音文件为空");
            state.Recordings[RecordFile(sid, poemId)] = file;
            SaveState();
            return Ok("保存成功", "保存成功");
        }

        // The student's recording of the poem, or no download (Info null, still Code "1") when there is none.
        Answer GetPoemRecord(Dictionary<string, string> f)
        {
            string sid = Get(f, "sid"), poemId = Get(f, "poemId"), name = RecordFile(sid, poemId);
            if (!state.Recordings.ContainsKey(name)) return Ok(null, "暂无录音");
            return Ok(new DownloadUrl { Id = name, SourceType = "", RefId = poemId, Url = "{base}/files/" + name, RawUrl = "{base}/files/" + name, Version = 1 });
        }

        // The stored recording a /files/ path names, if any.
        public byte[] Recording(string filesPath)
        {
            byte[] file;
            lock (gate) return state.Recordings.TryGetValue(filesPath.Substring("/files/".Length), out file) ? file : null;
        }
    }
}
