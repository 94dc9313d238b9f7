// Server replacement (the company's web API cannot be had): the mini games — the days that have games (seeded from
// data/miniGameDays.json, each game naming its bundle file), and the ability statistics a student's games send.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Server
{
    public partial class ApiServer
    {
        List<MiniGameDay> miniGameDays;

        List<MiniGameDay> MiniGameDays { get { return miniGameDays ?? (miniGameDays = ReadJson<List<MiniGameDay>>("miniGameDays.json")); } }

        // The mini games of a day (DayContent.GameList), none for a day without games.
        public List<MiniGame> DayGames(string dayId)
        {
            MiniGameDay d = MiniGameDays.FirstOrDefault(x => x.Id == dayId);
            return d == null ? new List<MiniGame>() : d.Games;
        }

        Answer GetMiniGameDayList()
        {
            return Ok(MiniGameDays.Select(d => new { d.Id, d.Name, d.Sort, d.IsCharge }).ToList());
        }

        // Adds each game type's time and answers to the student's totals (AbilityStatistics, one more game played) and to the day's
        // totals, and bumps the student's ability timestamp so the client reloads its statistics.
        Answer SaveAbilityStatistics(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null) return Fail("用户不存在");
            List<AbilityStatistics> list = JsonConvert.DeserializeObject<List<AbilityStatistics>>(Get(f, "abilityStatistics") ?? "[]");
            string dayId = Get(f, "dayId") ?? "";
            DayMiniGameAccuracy day;
            if (!a.DayMiniGames.TryGetValue(dayId, out day)) a.DayMiniGames[dayId] = day = new DayMiniGameAccuracy { DayId = dayId, Sid = a.Student.Sid };
            foreach (AbilityStatistics s in list)
            {
                AbilityTotal total;
                if (!a.AbilityStatistics.TryGetValue(s.AbilityType, out total)) a.AbilityStatistics[s.AbilityType] = total = new AbilityTotal();
                total.GameTime += s.GameTime;
                total.AnswerCount += s.AnswerCount;
                total.RightCount += s.RightCount;
                total.GameCount += 1;
                total.Played = a.AbilityStatisticTime + 1;
                day.AnswerCount += s.AnswerCount;
                day.RightCount += s.RightCount;
                day.AnswerTime += s.GameTime;
            }
            a.AbilityStatisticTime++;
            SaveState();
            return Ok("保存成功", "保存成功");
        }

        // For in-process tests: a copy of the student's per-game totals.
        public Dictionary<string, AbilityTotal> AbilityTotals(string sid)
        {
            lock (gate)
            {
                Account a = Find(sid);
                return a == null ? null : a.AbilityStatistics.ToDictionary(x => x.Key, x => new AbilityTotal
                    { GameTime = x.Value.GameTime, AnswerCount = x.Value.AnswerCount, RightCount = x.Value.RightCount, GameCount = x.Value.GameCount });
            }
        }
    }

    // A mini game of a day: Type is a MiniGameMainContral.Type name, Url its bundle ("{base}" = this server).
    public class MiniGame { public string Id { get; set; } public string Type { get; set; } public string Url { get; set; } }

    // Seed row: a day (the client's Day) with its mini games.
    public class MiniGameDay
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Sort { get; set; }
        public string IsCharge { get; set; }
        public List<MiniGame> Games { get; set; } = new List<MiniGame>();
    }

    // A row the client sends (its AbilityStatistics): one game type's counts of this play.
    public class AbilityStatistics : AbilityTotal { public string AbilityType { get; set; } }

    // The client's DayMiniGameAccuracy: a day's mini-game totals.
    public class DayMiniGameAccuracy
    {
        public string DayId { get; set; }
        public string Sid { get; set; }
        public int AnswerCount { get; set; }
        public int RightCount { get; set; }
        public float AnswerTime { get; set; }
    }

    public partial class Account
    {
        public Dictionary<string, DayMiniGameAccuracy> DayMiniGames { get; set; } = new Dictionary<string, DayMiniGameAccuracy>();  // by DayId
    }
}
