// Server replacement (the company's web API cannot be had): the methods the client's scripts call, working on the
// server's own state (accounts, progress, missions, feedback) and its catalogue seeded from data/*.json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Server
{
    public partial class ApiServer
    {
        const string InitPassword = "123456";      // GlobalStaticParameter.GLOBAL_INIT_PASSWORD
        const string ProductCode = "1";            // GLOBAL_PRODUCTCODE
        const string VipCode = "SZ01";             // GLOBAL_PRODUCT_VIPCODE
        static readonly string[] JuniorBooks = { "2", "3", "4", "5" };

        State state = new State();
        readonly object gate = new object();
        List<TableTimestamp> tables;
        List<MoreProducts> moreProducts;
        Advertisement advertisement;
        List<CourseDay> courseDays;
        List<Achievement> achievements;
        readonly Random random = new Random();

        void LoadSeeds()
        {
            tables = ReadJson<List<TableTimestamp>>("tables.json");
            moreProducts = ReadJson<List<MoreProducts>>("moreProducts.json");
            advertisement = ReadJson<List<Advertisement>>("advertisement.json").FirstOrDefault();
            courseDays = ReadJson<List<CourseDay>>("courseDays.json");
            achievements = ReadJson<List<Achievement>>("achievements.json");
            LoadInfoSeeds();
            LoadCourseSeeds();
        }

        static Answer Ok(object info, string message = "成功")
        {
            return new Answer { Result = "success", Info = info, Message = new ServerMessage { Code = "1", Message = message } };
        }

        static Answer Fail(string message)
        {
            return new Answer { Result = "fail", Info = null, Message = new ServerMessage { Code = "0", Message = message } };
        }

        static string Get(Dictionary<string, string> f, string name)
        {
            string v;
            return f.TryGetValue(name, out v) ? v : null;
        }

        static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }

        Answer Call(string method, Dictionary<string, string> f, byte[] file)
        {
            lock (gate)
            {
                try
                {
                    switch (method)
                    {
                        case "getMoreProducts": return Ok(moreProducts);
                        case "getAdvertisement": return advertisement != null ? Ok(advertisement) : Fail("暂无广告");
                        case "getTableTimestamp": return Ok(tables);
                        case "getProductInfoList": return GetProductInfoList(f);
                        case "getVersionList": return GetVersionList(f);
                        case "getCacheDownloadList":
                        case "getCacheDownloadListByDayId": return GetCacheDownloadList(f);
                        case "login": return Login(f);
                        case "autoRegister": return AutoRegister();
                        case "saveStudent": return SaveStudent(f);
                        case "saveStudentConfig": return SaveStudentConfig(f);
                        case "submitFeedback": return SubmitFeedback(f);
                        case "updateMission": return UpdateMission(f);
                        case "getTask": return GetTask(f);
                        case "getCharacter": return GetCharacter(f);
                        case "setCharacterState": return SetCharacterState(f);
                        default: return CourseCall(method, f) ?? Fail("未知的请求方法：" + method);
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("ApiServer " + method + ": " + e);
                    return Fail("服务器异常，请稍后重试");
                }
            }
        }

        Account Find(string sid)
        {
            Account a;
            return sid != null && state.Accounts.TryGetValue(sid, out a) ? a : null;
        }

        string DayCharacters(string dayId)
        {
            CourseDay d = courseDays.FirstOrDefault(x => x.DayId == dayId);
            return d == null ? "" : d.Characters;
        }

        Answer Login(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null || a.Student.Password != Get(f, "password")) return Fail("用户名或密码错误");
            return Ok(new LoginReturnObj
            {
                Student = a.Student,
                StudyTask = a.StudyTask,
                CharacterAmount = a.CharacterAmount,
                StudentServiceList = a.Services,
                TableTimestampList = tables,
                StudentConfig = a.StudentConfig,
                JuniorTaskList = a.JuniorTasks,
                BookAmountList = a.BookAmounts,
                PinyinStudyTask = a.PinyinStudyTask,
                UserList = new List<Student> { a.Student },
                Param = new Dictionary<string, string> { { "GLOBAL_APIURL", "127.0.0.1:" + Port } },
            }, "登录成功");
        }

        Answer AutoRegister()
        {
            string sid;
            do sid = random.Next(10000000, 100000000).ToString(); while (state.Accounts.ContainsKey(sid));
            string first = courseDays.Count > 0 ? courseDays[0].DayId : "1";
            var a = new Account
            {
                Student = new Student { Sid = sid, Password = InitPassword, Name = "", Sex = "", Contact = "" },
                StudyTask = new StudyTask { DayId = first, TodayTask = DayCharacters(first), StudyState = "0" },
                CharacterAmount = new CharacterAmount
                {
                    Id = sid, Sid = sid, Learned = null, Reject = null, Stand = "",  // none: null, as the client splits any text
                    Learning = string.Join("|", DayCharacters(first).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(c => c + ":" + first)),
                },
                StudentConfig = new StudentConfig
                    { Id = sid, Sid = sid, StudyNum = "4", StudyTime = "30", TipsTime = "10", HasTips = "1", HasVictoryAni = "1", Bid = "1", JuniorBid = "" },
                JuniorTasks = JuniorBooks.Select(b => new JuniorTask { BookId = b, TodayLearned = "1", TodayState = "0" }).ToList(),
                BookAmounts = JuniorBooks.Select(b => new BookAmount { Bid = b, Learned = "" }).ToList(),
                PinyinStudyTask = new PinyinStudyTask { DayId = "1", FinishTime = "0" },
            };
            a.Tasks.Add(a.StudyTask);
            state.Accounts[sid] = a;
            SaveState();
            return Ok(a.Student, "注册成功");
        }

        // Student fields come from Util.objectToForm; only the supplied ones change.
        Answer SaveStudent(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null) return Fail("用户不存在");
            if (Get(f, "password") == "") f.Remove("password");
            Fill(a.Student, f, "Sid");
            SaveState();
            return Ok(a.Student, "保存成功");
        }

        Answer SaveStudentConfig(Dictionary<string, string> f)
        {
            string sid = Get(f, "sid");
            Account a = Find(sid);
            if (a == null) return Fail("用户不存在");
            a.StudentConfig = a.StudentConfig ?? new StudentConfig { Id = sid, Sid = sid };
            Fill(a.StudentConfig, f, "Id", "Sid");
            SaveState();
            return Ok(a.StudentConfig, "保存成功");
        }

        Answer SubmitFeedback(Dictionary<string, string> f)
        {
            var fb = new FeedBack { Id = (state.Feedbacks.Count + 1).ToString(), Pid = Get(f, "pid") };
            Fill(fb, f, "Id", "Pid");
            fb.Sid = Get(f, "sid");
            fb.CreateTime = Now();
            state.Feedbacks.Add(fb);
            SaveState();
            return Ok("提交成功", "提交成功，感谢您的反馈");
        }

        // Records the ids of a mission event and answers the achievements newly reached.
        Answer UpdateMission(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null) return Fail("用户不存在");
            string type = Get(f, "type") ?? "";
            List<string> done;
            if (!a.Missions.TryGetValue(type, out done)) a.Missions[type] = done = new List<string>();
            foreach (string id in (Get(f, "id") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
                if (!done.Contains(id)) done.Add(id);
            int count = type == "character"
                ? (a.CharacterAmount.Learned ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries).Length
                : done.Count;
            var earned = achievements
                .Where(x => x.Type == type && count >= x.Count && !a.Rewards.Any(r => r.Id == x.Id))
                .Select(x => new MissionRewards { Id = x.Id, Name = x.Name }).ToList();
            a.Rewards.AddRange(earned);
            SaveState();
            return Ok(earned);
        }

        Answer GetTask(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            return a == null ? Fail("用户不存在") : Ok(a.Tasks);
        }

        // Sets the string properties of obj whose names appear among the fields (any case), except the skipped ones.
        static void Fill(object obj, Dictionary<string, string> f, params string[] skip)
        {
            foreach (PropertyInfo p in obj.GetType().GetProperties())
            {
                string v;
                if (p.PropertyType == typeof(string) && !skip.Contains(p.Name) && f.TryGetValue(p.Name, out v)) p.SetValue(obj, v);
            }
        }

        // For in-process tests: gives the student the product's VIP service for `days` days (extends a running one).
        public void MakeVip(string sid, int days)
        {
            lock (gate)
            {
                Account a = Find(sid);
                if (a == null) throw new ArgumentException("no student " + sid);
                StudentService s = a.Services.FirstOrDefault(x => x.ServiceId == VipCode && x.IsEffect == "1");
                DateTime end = s != null && DateTime.Parse(s.EndTime) > DateTime.Now ? DateTime.Parse(s.EndTime) : DateTime.Now;
                if (s == null)
                {
                    s = new StudentService
                    {
                        Id = (a.Services.Count + 1).ToString(), Sid = sid, ProductId = ProductCode, ServiceId = VipCode,
                        ActiveTime = Now(), CreateTime = Now(), Serial = "0", IsEffect = "1",
                    };
                    a.Services.Add(s);
                }
                s.EndTime = end.AddDays(days).ToString("yyyy-MM-dd HH:mm:ss");
                SaveState();
            }
        }

        // For in-process tests: a copy of what is stored.
        public Student GetStudent(string sid)
        {
            lock (gate) { Account a = Find(sid); return a == null ? null : new Student { Sid = a.Student.Sid, Password = a.Student.Password, Name = a.Student.Name, Sex = a.Student.Sex, Contact = a.Student.Contact }; }
        }

        public List<FeedBack> Feedbacks { get { lock (gate) return state.Feedbacks.ToList(); } }
    }
}
