// Server replacement (the company's web API cannot be had): the daily course (a day's content, finishing a day), the
// student's character and ability statistics, and the catalogue lists the client caches, seeded from data/*.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public partial class ApiServer
    {
        Dictionary<string, JObject> characters;   // Id → {Id, Source, Spell}
        List<JuniorLesson> juniorLessons;

        void LoadCourseSeeds()
        {
            characters = ReadJson<List<JObject>>("characters.json").ToDictionary(x => (string)x["Id"]);
            juniorLessons = ReadJson<List<JuniorLesson>>("juniorLessons.json");
        }

        Answer CourseCall(string method, Dictionary<string, string> f)
        {
            switch (method)
            {
                case "getDayContent": return GetDayContent(f);
                case "updateStudyTask": return UpdateStudyTask(f);
                case "saveCharacterStatistics": return SaveCharacterStatistics(f);
                case "getCharacterStatisticsTimestamp": return WithAccount(f, a => new { Sid = a.Student.Sid, LastUpdateTime = a.CharacterStatisticTime });
                case "getCharacterStatistics":
                    return WithAccount(f, a => new { Sid = a.Student.Sid, Statistics = Packed(a.CharacterStatistics.Select(x =>
                        x.Key + ":" + string.Join(",", x.Value.StudyCount, x.Value.AnswerCount, x.Value.RightCount, x.Value.Score,
                            x.Value.AnswerTime.ToString(CultureInfo.InvariantCulture)))) });
                case "getAbilityrStatisticsTimestamp": return WithAccount(f, a => new { Sid = a.Student.Sid, LastUpdateTime = a.AbilityStatisticTime });
                case "getAbilityStatistics":
                    return WithAccount(f, a => new { Sid = a.Student.Sid, Statistics = Packed(a.AbilityStatistics.OrderByDescending(x => x.Value.Played).Select(x =>
                        x.Key + ":" + string.Join(",", x.Value.GameTime.ToString(CultureInfo.InvariantCulture), x.Value.AnswerCount, x.Value.RightCount, x.Value.GameCount))) });
                case "getReadList": return Ok(ReadJson<JArray>("reads.json"));
                case "getSystemMessageList": return Ok(ReadJson<JArray>("systemMessages.json"));
                case "getPinyinDayList": return Ok(ReadJson<JArray>("pinyinDays.json"));
                case "getPinyinList": return Ok(ReadJson<JArray>("pinyins.json"));
                case "getAchievementList":
                    return Ok(achievements.Select(x => new { x.Id, x.Name, ConditionDes = x.Type + " × " + x.Count, GifDes = "", IsEffect = "1" }));
                default: return null;
            }
        }

        Answer WithAccount(Dictionary<string, string> f, Func<Account, object> info)
        {
            Account a = Find(Get(f, "sid"));
            return a == null ? Fail("用户不存在") : Ok(info(a));
        }

        // The client reads null, not "", as "no statistics".
        static string Packed(IEnumerable<string> items)
        {
            string s = string.Join("|", items);
            return s == "" ? null : s;
        }

        JObject DayCharacter(string id)
        {
            JObject c = JObject.FromObject(CharacterFiles(id));
            JObject seed;
            if (characters.TryGetValue(id, out seed)) c.Merge(seed);
            return c;
        }

        List<string> CharacterIds(string dayId)
        {
            return DayCharacters(dayId).Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        // What a day teaches: its characters (with their bundle files), its mini games and whether the student has finished it.
        Answer GetDayContent(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null) return Fail("用户不存在");
            string dayId = Get(f, "dayId");
            if (!courseDays.Any(x => x.DayId == dayId)) return Fail("没有这一天的课程");
            return Ok(new
            {
                DayId = dayId,
                Stage = "1",
                TodayTask = CharacterIds(dayId).Select(DayCharacter).ToList(),
                GameList = DayGames(dayId),
                SituationTask = CharacterIds(dayId).Select(DayCharacter).ToList(),
                IsFinished = a.Tasks.Any(x => x.DayId == dayId && x.StudyState == "1"),
            });
        }

        // Finishing the current day: it is marked done, its characters move from learning to learned, the task moves on.
        Answer UpdateStudyTask(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null) return Fail("用户不存在");
            string dayId = Get(f, "dayId");
            if (dayId == a.StudyTask.DayId && a.StudyTask.StudyState == "0")
            {
                a.StudyTask.StudyState = "1";
                List<string> ids = CharacterIds(dayId);
                CharacterAmount amount = a.CharacterAmount;
                amount.Learned = Packed((amount.Learned ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries).Concat(ids.Select(c => c + ":" + dayId)));
                CourseDay next = courseDays.SkipWhile(x => x.DayId != dayId).Skip(1).FirstOrDefault();
                amount.Learning = next == null ? null : Packed(CharacterIds(next.DayId).Select(c => c + ":" + next.DayId));
                if (next != null)
                {
                    a.StudyTask = new StudyTask { DayId = next.DayId, TodayTask = next.Characters, StudyState = "0" };
                    a.Tasks.Add(a.StudyTask);
                }
                SaveState();
            }
            return Ok(new { StudyTask = a.StudyTask, CharacterAmount = a.CharacterAmount });
        }

        // Adds the client's per-character counts to the student's totals (the score is the latest) and bumps the timestamp.
        // A study outside the daily course (no dayId) that leaves every character of the chosen book's current lesson with
        // statistics finishes that lesson: its characters are the book's learned ones, and the book moves on to its next lesson.
        Answer SaveCharacterStatistics(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null) return Fail("用户不存在");
            foreach (CharacterTotal s in JsonConvert.DeserializeObject<List<CharacterTotal>>(Get(f, "characterStatistics") ?? "[]"))
            {
                CharacterTotal t;
                if (!a.CharacterStatistics.TryGetValue(s.Id, out t)) a.CharacterStatistics[s.Id] = t = new CharacterTotal { Id = s.Id };
                t.StudyCount += s.StudyCount;
                t.AnswerCount += s.AnswerCount;
                t.RightCount += s.RightCount;
                t.AnswerTime += s.AnswerTime;
                t.Score = s.Score;
            }
            JuniorTask task = a.JuniorTasks.FirstOrDefault(x => x.BookId == a.StudentConfig.JuniorBid);
            JuniorLesson lesson = task == null ? null : juniorLessons.FirstOrDefault(x => x.Bid == task.BookId && x.Sort.ToString() == task.TodayLearned);
            if (string.IsNullOrEmpty(Get(f, "dayId")) && lesson != null && lesson.Characters.Split(',').All(a.CharacterStatistics.ContainsKey))
            {
                task.TodayState = "1";
                BookAmount book = a.BookAmounts.First(x => x.Bid == task.BookId);
                book.Learned = string.Join(",", (book.Learned ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Union(lesson.Characters.Split(',')));
                if (juniorLessons.Any(x => x.Bid == task.BookId && x.Sort == lesson.Sort + 1))
                {
                    task.TodayLearned = (lesson.Sort + 1).ToString();
                    task.TodayState = "0";
                }
            }
            a.CharacterStatisticTime++;
            SaveState();
            return Ok("保存成功");
        }
    }

    public class CharacterTotal
    {
        public string Id { get; set; }
        public int StudyCount { get; set; }
        public int AnswerCount { get; set; }
        public int RightCount { get; set; }
        public int Score { get; set; }
        public float AnswerTime { get; set; }
    }

    public class AbilityTotal
    {
        public float GameTime { get; set; }
        public int AnswerCount { get; set; }
        public int RightCount { get; set; }
        public int GameCount { get; set; }
        public int Played { get; set; }     // the ability timestamp of its last play: the most recent are answered first
    }
}
