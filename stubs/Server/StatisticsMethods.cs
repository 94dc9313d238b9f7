// Server replacement (the company's web API cannot be had): the statistics charts — the last days' accuracy
// totals of the mini games (kept per day when saved) and of the character quizzes (the totals of each day's characters).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    public partial class ApiServer
    {
        // The last `num` days up to `dayId` that have totals, in day order.
        static List<T> LastDays<T>(IEnumerable<T> days, Func<T, string> dayOf, Dictionary<string, string> f)
        {
            int upTo, num;
            if (!int.TryParse(Get(f, "dayId"), out upTo)) upTo = int.MaxValue;
            if (!int.TryParse(Get(f, "num"), out num)) num = 7;
            List<T> shown = days.Where(d => { int id; return int.TryParse(dayOf(d), out id) && id <= upTo; })
                .OrderBy(d => int.Parse(dayOf(d))).ToList();
            return shown.Skip(Math.Max(0, shown.Count - num)).ToList();
        }

        // A course day's character-quiz totals: the student's totals of that day's characters (Count = characters with totals).
        Answer GetDayCharacterGameAccuracy(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null) return Fail("用户不存在");
            var days = courseDays.Select(d =>
            {
                List<CharacterTotal> totals = CharacterIds(d.DayId).Where(a.CharacterStatistics.ContainsKey).Select(c => a.CharacterStatistics[c]).ToList();
                return new
                {
                    d.DayId, Sid = a.Student.Sid, AnswerCount = totals.Sum(t => t.AnswerCount), RightCount = totals.Sum(t => t.RightCount),
                    Score = totals.Sum(t => t.Score), Count = totals.Count,
                };
            });
            return Ok(LastDays(days.Where(d => d.Count > 0), d => d.DayId, f));
        }

        Answer GetDayMiniGameAccuracy(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            return a == null ? Fail("用户不存在") : Ok(LastDays(a.DayMiniGames.Values, d => d.DayId, f));
        }
    }
}
