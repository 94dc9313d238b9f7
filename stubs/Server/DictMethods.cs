// Server replacement (the company's web API cannot be had): setCharacterState, the dictionary's learning-state
// editor. Each character moves to the list of its new state (1 learned, 2 learning, 4 rejected; 3 not learned is
// none), keeping its "id:day" entry, and the student's CharacterAmount is answered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    public partial class ApiServer
    {
        Answer SetCharacterState(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null) return Fail("用户不存在");
            string[] cids = (Get(f, "cid") ?? "").Split('|');
            string[] states = (Get(f, "characterState") ?? "").Split('|');
            if (cids.Length != states.Length) return Fail("参数错误");
            CharacterAmount amount = a.CharacterAmount;
            var lists = new Dictionary<string, List<string>>
            {
                { "1", Entries(amount.Learned) }, { "2", Entries(amount.Learning) }, { "4", Entries(amount.Reject) },
            };
            for (int i = 0; i < cids.Length; i++)
            {
                string entry = cids[i];
                foreach (List<string> list in lists.Values)
                {
                    string old = list.FirstOrDefault(x => x.Split(':')[0] == cids[i]);
                    if (old != null) { entry = old; list.Remove(old); }
                }
                List<string> target;
                if (lists.TryGetValue(states[i], out target)) target.Add(entry);
            }
            amount.Learned = Packed(lists["1"]);
            amount.Learning = Packed(lists["2"]);
            amount.Reject = Packed(lists["4"]);
            SaveState();
            return Ok(amount, "保存成功");
        }

        static List<string> Entries(string packed)
        {
            return (packed ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
