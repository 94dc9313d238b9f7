// Server replacement (the company's web API cannot be had): getCharacter, one character by id with its texts
// and the bundle files it names (served as placeholders under /files/).
using System.Collections.Generic;

namespace Server
{
    public partial class ApiServer
    {
        Answer GetCharacter(Dictionary<string, string> f)
        {
            string id = Get(f, "cid") ?? "";
            return characters.ContainsKey(id) ? Ok(DayCharacter(id)) : Fail("汉字不存在");
        }
    }
}
