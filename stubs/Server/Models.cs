// Server replacement (the company's web API cannot be had): the data shapes it answers with. Property names are
// the client's own (PascalCase), because the client reads the JSON by property name.
using System.Collections.Generic;

namespace Server
{
    public class ServerMessage { public string Code { get; set; } public string Message { get; set; } }

    public class Answer
    {
        public string Result { get; set; }
        public object Info { get; set; }
        public ServerMessage Message { get; set; }
    }

    public class Student
    {
        public string Sid { get; set; }
        public string Password { get; set; }    // plain: the client keeps it for auto-login and shows it after registering
        public string Name { get; set; }
        public string Sex { get; set; }
        public string Contact { get; set; }
    }

    public class StudyTask
    {
        public string DayId { get; set; }
        public string TodayTask { get; set; }   // comma-joined DictCharacter ids of the day
        public string StudyState { get; set; }  // "0" = not studied yet, "1" = done
    }

    public class CharacterAmount
    {
        public string Id { get; set; }
        public string Sid { get; set; }
        public string Learned { get; set; }     // "cid:dayId|..."
        public string Learning { get; set; }
        public string Reject { get; set; }
        public string Stand { get; set; }
    }

    public class StudentService
    {
        public string Id { get; set; }
        public string Sid { get; set; }
        public string ProductId { get; set; }
        public string ServiceId { get; set; }
        public string ActiveTime { get; set; }
        public string EndTime { get; set; }
        public string CreateTime { get; set; }
        public string Serial { get; set; }
        public string IsEffect { get; set; }
    }

    public class TableTimestamp { public string TableName { get; set; } public int Timestamp { get; set; } }

    public class StudentConfig
    {
        public string Id { get; set; }
        public string Sid { get; set; }
        public string StudyNum { get; set; }
        public string StudyTime { get; set; }
        public string TipsTime { get; set; }
        public string HasTips { get; set; }
        public string HasVictoryAni { get; set; }
        public string Bid { get; set; }
        public string JuniorBid { get; set; }
    }

    public class JuniorTask { public string BookId { get; set; } public string TodayLearned { get; set; } public string TodayState { get; set; } }

    public class BookAmount { public string Bid { get; set; } public string Learned { get; set; } }

    public class PinyinStudyTask { public string DayId { get; set; } public string FinishTime { get; set; } }

    public class LoginReturnObj
    {
        public Student Student { get; set; }
        public List<TableTimestamp> TableTimestampList { get; set; }
        public List<StudentService> StudentServiceList { get; set; }
        public StudyTask StudyTask { get; set; }
        public PinyinStudyTask PinyinStudyTask { get; set; }
        public StudentConfig StudentConfig { get; set; }
        public CharacterAmount CharacterAmount { get; set; }
        public Dictionary<string, string> Param { get; set; }
        public List<JuniorTask> JuniorTaskList { get; set; }
        public List<BookAmount> BookAmountList { get; set; }
        public List<Student> UserList { get; set; }
    }

    public class FeedBack
    {
        public string Id { get; set; }
        public string Sid { get; set; }
        public string Pid { get; set; }
        public string Content { get; set; }
        public string Contact { get; set; }
        public string CreateTime { get; set; }
    }

    public class MoreProducts
    {
        public string Id { get; set; }
        public int Type { get; set; }           // 1 = open ProductUrl in the browser, 2 = download the app
        public string CoverUrl { get; set; }
        public string DetailUrl { get; set; }
        public string ProductUrl { get; set; }
    }

    public class Advertisement
    {
        public string IconUrl { get; set; }
        public string ImageUrl { get; set; }
        public string OpenUrl { get; set; }
    }

    public class MissionRewards { public string Id { get; set; } public string Name { get; set; } }

    // Catalogue rows kept only by the server.
    public class CourseDay { public string DayId { get; set; } public string Characters { get; set; } }

    // A textbook's lesson (the client's BookLesson): its book, its place in the book and its characters.
    public class JuniorLesson { public string Bid { get; set; } public int Sort { get; set; } public string Characters { get; set; } }

    public class Achievement
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }        // mission type counted: day, character, read, write
        public int Count { get; set; }          // distinct ids of that type needed
    }

    // One student's stored state.
    public partial class Account
    {
        public Student Student { get; set; }
        public StudyTask StudyTask { get; set; }
        public List<StudyTask> Tasks { get; set; } = new List<StudyTask>();
        public CharacterAmount CharacterAmount { get; set; }
        public StudentConfig StudentConfig { get; set; }
        public List<StudentService> Services { get; set; } = new List<StudentService>();
        public List<JuniorTask> JuniorTasks { get; set; } = new List<JuniorTask>();
        public List<BookAmount> BookAmounts { get; set; } = new List<BookAmount>();
        public PinyinStudyTask PinyinStudyTask { get; set; }
        public Dictionary<string, List<string>> Missions { get; set; } = new Dictionary<string, List<string>>();
        public List<MissionRewards> Rewards { get; set; } = new List<MissionRewards>();
        public Dictionary<string, CharacterTotal> CharacterStatistics { get; set; } = new Dictionary<string, CharacterTotal>();
        public int CharacterStatisticTime { get; set; }
        public Dictionary<string, AbilityTotal> AbilityStatistics { get; set; } = new Dictionary<string, AbilityTotal>();
        public int AbilityStatisticTime { get; set; }
    }

    // Everything that changes at run time (written to state.json when persisting).
    public partial class State
    {
        public Dictionary<string, Account> Accounts { get; set; } = new Dictionary<string, Account>();
        public List<FeedBack> Feedbacks { get; set; } = new List<FeedBack>();
        public Dictionary<string, byte[]> Recordings { get; set; } = new Dictionary<string, byte[]>();  // "records/<sid>/<poemId>.wav"
    }
}
