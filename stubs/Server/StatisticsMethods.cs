// Server replacement (the company's web API cannot be had): the statistics charts — the last days' accuracy
// totals of the mini games and of the character quizzes, as the saved statistics kept them per day.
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

        Answer GetDayMiniGameAccuracy(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            return a == null ? Fail("用户不存在") : Ok(LastDays(a.DayMiniGames.Values, d => d.DayId, f));
        }
    }
}
