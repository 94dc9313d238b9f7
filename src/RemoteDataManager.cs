/*
 * Keeps a local database in step with data from a server or from bundled Resources text files, one
 * table at a time, by comparing a stored local timestamp with the server's timestamp for that
 * table. Each public Query method checks login where it needs to and asks CheckTableIsLatest, or a
 * statistics variant, whether the local copy is current; if so it returns rows from
 * getDBManager(). Otherwise it stores the caller's GameObject and method name, starts a reload
 * from a file or through PostToServer, and returns null, -1 or false. Server callbacks clear the
 * old table and hand the reply to an UpdateLocal method, which inserts rows in a transaction,
 * writes the new timestamp, commits and SendMessages the stored caller so it can query again. The
 * shared checkOnce flag allows one reload on an empty result; a second empty result throws a
 * UnityException.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using JsonFx.Json;

/// <summary>
/// getDBManager(), getStudentInfoManager(), gameObject and StopAllCoroutines are not declared here,
/// so they come from the GlobalBase chain, which therefore includes a Unity component. All state
/// below belongs to one instance, so every query made through one instance shares the same callback
/// slot and checkOnce flag.
/// </summary>
public class RemoteDataManager : GlobalBase
{
    /// <summary>
    /// Request object that sends every server call in this class; CheckTableIsLatest also sets its
    /// isHiddeWhenRet flag before each freshness check.
    /// </summary>
    public DataRequestBase dataRequestAPIImp;

    /// <summary>
    /// Maps a table name to its server timestamp. The RemoteTableTimestamps setter fills it, and
    /// getRemoteTableTimestampValue reads it. It stays null until the first list is assigned.
    /// </summary>
    private Dictionary<string, TableTimestamp> remoteTableTimstampsDic = null;

    /// <summary>
    /// Last list assigned through RemoteTableTimestamps. CheckTableTimestampIsLoad treats null as
    /// "server timestamps not loaded yet".
    /// </summary>
    private List<TableTimestamp> remoteTableTimestamps = null;

    /// <summary>
    /// Single pending-callback slot shared by all queries. Each query that starts a reload
    /// overwrites it, so if two reloads overlap, only the caller that wrote last is notified, and
    /// it is notified once per finished reload.
    /// </summary>
    public GameObject remoteCallbackTarget;

    /// <summary>
    /// Name of the method invoked on remoteCallbackTarget with SendMessage after a reload;
    /// DontRequireReceiver is used, so a name the target lacks is ignored.
    /// </summary>
    public string remoteCallbaclFunction;

    /// <summary>
    /// Allows one retry: the first empty local result sets this flag and starts a reload, and an
    /// empty result while it is true throws DB_NO_RECORD. The flag is shared by every query, and
    /// nothing in this class sets it back to false, so after any one query has used the retry,
    /// empty results from every query throw.
    /// </summary>
    public bool checkOnce = false;

    /// <summary>
    /// Only writes to the Unity log; no dialog is shown and execution continues.
    /// </summary>
    private void ShowError(string msg)
    {
        Debug.Log(msg);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    #region 同步服务器端数据
    /*--------------------------------------更新表时间戳表---------------------------------*/
    private List<TableTimestamp> RemoteTableTimestamps
    {
        // Stores the list and merges it into the name map. Names that appear in an earlier list
        // but not in this one keep their old entry. A null value would make the foreach below
        // throw.
        set
        {
            remoteTableTimestamps = value;
            if (remoteTableTimstampsDic == null)
            {
                remoteTableTimstampsDic = new Dictionary<string, TableTimestamp>();
            }
            foreach (TableTimestamp item in remoteTableTimestamps)
            {
                // Remove, then Add, replaces an existing entry instead of throwing on a duplicate
                // key; if one list holds the same name twice, the later item wins.
                remoteTableTimstampsDic.Remove(item.TableName);
                remoteTableTimstampsDic.Add(item.TableName, item);
            }
        }
        get
        {
            return this.remoteTableTimestamps;
        }
    }

    /// <summary>
    /// 根据映射获得服务器表时间戳（尚未取得或服务器没有该表时为0）
    /// </summary>
    /// <param name="key">表名</param>
    /// <returns></returns>
    private TableTimestamp getRemoteTableTimestampValue(string key)
    {
        // Before any server timestamps are loaded, callers get a placeholder that carries only the
        // table name, with every other field at its type default.
        if (remoteTableTimstampsDic == null)
        {
            return new TableTimestamp { TableName = key };
        }
        TableTimestamp value = null;
        //TryGetValue字典公开的方法，决定是否有指定键
        if (remoteTableTimstampsDic.TryGetValue(key, out value))
        {
            // Found: the server's stamp for this table, which the UpdateLocal methods then write
            // as the local stamp.
            return value;
        }
        else
        {
            // A table the server list does not mention also gets a name-only placeholder, so
            // callers never receive null from this method.
            return new TableTimestamp { TableName = key };
        }
    }

    /// <summary>
    ///检测客户端表是否为最新，如果为最新则下次使用数据库，否则更新服务器数据
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    private bool CheckTableIsLatest(string tableName)
    {
        // Set on every freshness check, before any request is posted, so it applies to whatever
        // request the caller then sends.
        dataRequestAPIImp.isHiddeWhenRet = true;
        // Refreshes the server stamps from the student info manager when that data is available,
        // so the comparison below uses the newest list.
        InitRemoteTableTimestamp();
        TableTimestamp remoteTableTimestamp = getRemoteTableTimestampValue(tableName);
        TableTimestamp localTableTimestamp = getDBManager().FindTableTimestampByKey(tableName);
        // A missing local stamp, or one older than the server's, means the table must be reloaded.
        // Example: local 5 and remote 7 returns false here.
        if (localTableTimestamp == null || localTableTimestamp.Timestamp < remoteTableTimestamp.Timestamp)
        {
            return false;
        }
        // A local stamp that reaches this point is non-null and not older than the remote one, so
        // this test passes. Example: local 7 and remote 7, or local 8 and remote 7, both return
        // true.
        if (localTableTimestamp != null || localTableTimestamp.Timestamp == remoteTableTimestamp.Timestamp)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The same freshness rule applied to one student's character statistics. The remote stamp is
    /// dereferenced without a null check, so callers first confirm
    /// CheckCharacterStatisticsTimestampIsLoad.
    /// </summary>
    private bool CheckCharacterStatisticsTimestampIsLatest(string sid)
    {
        CharacterStatisticTimestamp remoteCharacterStatisticTimestamp = getStudentInfoManager().CharacterStatisticsTimeStamp;
        CharacterStatisticTimestamp localCharacterStatisticTimestamp = getDBManager().FindCharacterStatisticTimestampBySid(sid);
        // Stale when no local stamp exists for this sid, or when its LastUpdateTime is earlier
        // than the server's.
        if (localCharacterStatisticTimestamp == null || localCharacterStatisticTimestamp.LastUpdateTime < remoteCharacterStatisticTimestamp.LastUpdateTime)
        {
            return false;
        }
        if (localCharacterStatisticTimestamp != null || localCharacterStatisticTimestamp.LastUpdateTime == remoteCharacterStatisticTimestamp.LastUpdateTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Mirrors the character-statistics check for ability statistics, using the stamp kept on the
    /// student info manager and the local stamp stored per sid.
    /// </summary>
    private bool CheckAbilityStatisticsTimestampIsLatest(string sid)
    {
        AbilityStatisticTimestamp remoteAbilityStatisticTimestamp = getStudentInfoManager().AbilityStatisticsTimeStamp;
        AbilityStatisticTimestamp localAbilityStatisticTimestamp = getDBManager().FindAbilityStatisticTimestampBySid(sid);
        if (localAbilityStatisticTimestamp == null || localAbilityStatisticTimestamp.LastUpdateTime < remoteAbilityStatisticTimestamp.LastUpdateTime)
        {
            return false;
        }
        if (localAbilityStatisticTimestamp != null || localAbilityStatisticTimestamp.LastUpdateTime == remoteAbilityStatisticTimestamp.LastUpdateTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Tries the login-time stamp list first. It reports true once any list has been assigned
    /// through RemoteTableTimestamps, including by InitRemoteTableTimestampWithOutLogin.
    /// </summary>
    private bool CheckTableTimestampIsLoad()
    {
        InitRemoteTableTimestamp();
        if (remoteTableTimestamps == null)
        {
            return false;
        }
        return true;
    }

    private bool CheckCharacterStatisticsTimestampIsLoad()
    {
        // The stamp is non-null only after InitCharacterStatisticsTimestamp has stored a
        // successful reply, or after other code has set it on the student info manager.
        if (getStudentInfoManager().CharacterStatisticsTimeStamp == null)
        {
            return false;
        }
        return true;
    }

    private bool CheckAbilityStatisticsTimestampIsLoad()
    {
        // Non-null only after InitAbilityStatisticsTimestamp has stored a successful reply, or
        // after other code has set it.
        if (getStudentInfoManager().AbilityStatisticsTimeStamp == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 更新表时间戳
    /// </summary>
    /// <param name="value"></param>
    private void UpdateTableTimestamp(TableTimestamp value)
    {
        // Called last inside each UpdateLocal transaction, so the local stamp moves forward only
        // when every insert before it succeeded.
        getDBManager().UpdateTableTimestamp(value);
    }

    /// <summary>
    /// 添加客户端表戳
    /// </summary>
    /// <param name="value"></param>
    private void InsertTableTimestamp(TableTimestamp value)
    {
        getDBManager().InsertTableTimestamp(value);
    }

    /// <summary>
    /// 检测客户端是否已经登入
    /// </summary>
    /// <returns>true登入false未登入</returns>
    private bool CheckLogin()
    {
        // Queries that return null when this is false never start a reload, so their callback is
        // never fired.
        return getStudentInfoManager().IsLogin;
    }

    private void ClearTable(string tableName)
    {
        // Each server callback calls this before the UpdateLocal method opens its transaction.
        getDBManager().ClearTable(tableName);
    }

    /// <summary>
    /// 初始化服务器时间戳
    /// </summary>
    private void InitRemoteTableTimestamp()
    {
        // All three conditions must hold; otherwise the previous RemoteTableTimestamps stay as
        // they are, which may still be null.
        GameObject studentInfoObject = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
        if (studentInfoObject != null && getStudentInfoManager().IsLoginWithOutLogin && getStudentInfoManager().TableTimestampList != null)
        {
            RemoteTableTimestamps = getStudentInfoManager().TableTimestampList;
        }
    }

    /// <summary>
    /// Response handler named in the getTableTimestamp requests. On code "1" it stores the list and
    /// wakes the waiting caller, which then queries again and passes CheckTableTimestampIsLoad.
    /// </summary>
    private void InitRemoteTableTimestampWithOutLogin(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            List<TableTimestamp> tableTimestamps = ret["info"] as List<TableTimestamp>;
            RemoteTableTimestamps = tableTimestamps;
            remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            // On failure the message is only logged and the caller is not notified, so the request
            // chain stops here.
            ShowError(message.Message);
        }
    }

    /// <summary>
    /// Handler for getCharacterStatisticsTimestamp. It stores the server stamp on the student info
    /// manager, where CheckCharacterStatisticsTimestampIsLoad reads it.
    /// </summary>
    private void InitCharacterStatisticsTimestamp(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            CharacterStatisticTimestamp CharacterStatisticsTimestamp = ret["info"] as CharacterStatisticTimestamp;
            getStudentInfoManager().CharacterStatisticsTimeStamp = CharacterStatisticsTimestamp;
            remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            ShowError(message.Message);
            // Unlike the ability handler, the caller is notified on failure too. Because the stamp
            // is still null, its next query posts the stamp request again, or throws in methods
            // that already set checkOnce.
            remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Handler for the ability stamp request. It notifies the caller only on success; on failure it
    /// logs and nothing else happens.
    /// </summary>
    private void InitAbilityStatisticsTimestamp(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            AbilityStatisticTimestamp abilityStatisticsTimestamp = ret["info"] as AbilityStatisticTimestamp;
            getStudentInfoManager().AbilityStatisticsTimeStamp = abilityStatisticsTimestamp;
            remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    

    /*----------------------------------年级数据表-------------------------------*/
    private List<Day> getDaysFromFile()
    {
        // Day rows come from the bundled Resources text asset, not from the server.
        TextAsset txt = (TextAsset)Resources.Load("Data/Days");
        List<Day> days = new List<Day>();
        // Records are separated by '|' and fields by ','. Example: "1,A,1,0|2,B,2,1" gives two
        // Days, the first with Id "1", Name "A", Sort "1" and IsCharge "0". A record with fewer
        // than four fields throws IndexOutOfRangeException.
        string[] arrStr = txt.text.Split('|');
        foreach (string str in arrStr)
        {
            string[] item = str.Split(',');
            Day day = new Day();
            // All four fields are stored as strings, without parsing.
            day.Id = item[0];
            day.Name = item[1];
            day.Sort = item[2];
            day.IsCharge = item[3];
            days.Add(day);
        }
        if (days.Count == 0)
        {
            return null;
        }
        return days;
    }

    /// <summary>
    /// 请求获得课本章节类别信息
    /// </summary>
    /// <returns></returns>
    public DayWithPage QueryDayList(int page, int limit, GameObject target, string function)
    {
        // A null return means either not logged in, in which case no callback follows, or a reload
        // has run, after which the target has already been messaged.
        if (!CheckLogin())
        {
            return null;
        }
        // When the local Day table is current it is read in pages; otherwise it is reloaded from
        // the file.
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_DAY))
        {
            DayWithPage dayWithPage = getDBManager().QueryDayByPage(page, limit);
            if (dayWithPage != null)
            {
                return dayWithPage;
            }
            else
            {
                // Within this branch dayWithPage is always null, so only checkOnce decides between
                // one reload and throwing.
                if (dayWithPage == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    // UpdateLocalDataDay runs synchronously and its SendMessage reaches the target
                    // before this method returns null, so the target's callback runs inside this
                    // call.
                    UpdateLocalDataDay(getDaysFromFile());
                    return null;
                }
                else
                {
                    // Reached on an empty page once any query has already used the shared retry.
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            // The stale path loads the file again without clearing the table first, so the rows
            // are inserted on top of the existing Day rows, and the stamp then advances to the
            // server value.
            UpdateLocalDataDay(getDaysFromFile());
            return null;
        }
    }

    /// <summary>
    /// 更新本地数据库中课本章节类别
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalDataDay(List<Day> list)
    {
        // Pattern shared by every UpdateLocal method: begin, insert, write the stamp, commit,
        // notify. The stamp is written after the inserts, so a failed insert leaves the old stamp
        // and the next query sees the table as stale again.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (Day day in list)
                {
                    getDBManager().InsertDay(day);
                }
            }
            // Uses the server's Day stamp, or the name-only placeholder when server stamps are not
            // loaded.
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_DAY));
        }
        catch (Exception ex)
        {
            // The exception is logged and swallowed; Commit and the callback below still run, so
            // rows inserted before the failure are committed.
            Debug.Log(ex.Message);
        }
        getDBManager().Commit();
        // Notifies whichever caller last wrote the shared callback slot, so it can repeat its
        // query.
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Server-reply handler that replaces Day rows. ClearTable uses the literal name "Day", while
    /// the stamp uses GlobalStaticParameter.TABLE_DAY.
    /// </summary>
    private void QueryDayListRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            //清空就数据
            ClearTable("Day");
            // When "info" is not a List<Day>, the as-cast yields null; UpdateLocalDataDay then
            // skips the inserts but still advances the stamp.
            List<Day> list = ret["info"] as List<Day>;
            UpdateLocalDataDay(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }
    /*----------------------------------教科书课文数据表-------------------------------*/
    private List<DictCharacter> getDictCharacterFromFile(string bid)
    {
        // Character rows also come from a bundled text asset; each record has seven
        // comma-separated fields in the order Bid, Lid, Id, Sort, IsWrite, Source, Spell.
        TextAsset txt = (TextAsset)Resources.Load("Data/DictCharacter");
        List<DictCharacter> list = new List<DictCharacter>();
        String[] arrStr = txt.text.Split('|');
        foreach (String str in arrStr)
        {
            string[] item = str.Split(',');
            // An empty bid loads every record; any other bid keeps only rows whose first field
            // equals it. Example: bid "3" keeps "3,..." rows and skips "30,..." rows, because the
            // test is exact string equality.
            if (item[0] == bid || bid == String.Empty)
            {
                DictCharacter dictCharacter = new DictCharacter();
                dictCharacter.Bid = item[0];
                dictCharacter.Lid = item[1];
                dictCharacter.Id = item[2];
                // Sort is the only numeric field; a non-integer value throws FormatException and
                // stops the whole load.
                dictCharacter.Sort = int.Parse(item[3]);
                dictCharacter.IsWrite = item[4];
                dictCharacter.Source = item[5];
                dictCharacter.Spell = item[6];
                list.Add(dictCharacter);
            }
        }
        if (list.Count == 0)
        {
            return null;
        }
        return list;
    }

    /// <summary>
    /// 根据id集合获得字典中的汉字集合
    /// </summary>
    /// <param name="ids">字典的ids都好分割的字符串</param>
    /// <returns>当前checkCount下题库的汉字</returns>
    public List<DictCharacter> QueryDictCharacterListByIds(string ids, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        // The id list can span several books, so the reloads below read the whole file by passing
        // String.Empty.
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_BOOK_CHARACTER))
        {
            List<DictCharacter> list = getDBManager().QueryDictCharacterListByIds(ids);
            if (list != null)
            {
                return list;
            }
            else
            {
                if (list == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    // On an empty result after the stamp check, the whole character file is
                    // reloaded once. The target hears back synchronously through
                    // UpdateLocalDictCharacter before null is returned.
                    UpdateLocalDictCharacter(getDictCharacterFromFile(String.Empty));
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            UpdateLocalDictCharacter(getDictCharacterFromFile(String.Empty));
            return null;
        }
    }

    /// <summary>
    /// Single-character lookup with the same freshness, retry and throw rules as
    /// QueryDictCharacterListByIds, and it also reloads the full file.
    /// </summary>
    public DictCharacter QueryDictCharacterListById(string id, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_BOOK_CHARACTER))
        {
            DictCharacter ret = getDBManager().QueryDictCharacterListById(id);
            if (ret != null)
            {
                return ret;
            }
            else
            {
                if (ret == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    UpdateLocalDictCharacter(getDictCharacterFromFile(String.Empty));
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            UpdateLocalDictCharacter(getDictCharacterFromFile(String.Empty));
            return null;
        }
    }

    /// <summary>
    /// 根据bid分页获得字典数据
    /// </summary>
    /// <param name="bid">课本id</param>
    /// <param name="page">当前页面</param>
    /// <param name="limit">显示数量</param>
    /// <returns></returns>
    public DictCharacterWithPage QueryDictCharacterList(string bid, int page, int limit, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        // Unlike the id-based lookups, this reload reads only the rows for bid, but the stamp
        // written afterwards covers the whole TABLE_BOOK_CHARACTER table.
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_BOOK_CHARACTER))
        {
            DictCharacterWithPage dictCharacterWithPage = getDBManager().QueryDictCharacterByPage(bid, page, limit);
            if (dictCharacterWithPage != null)
            {
                return dictCharacterWithPage;
            }
            else
            {
                if (dictCharacterWithPage == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    UpdateLocalDictCharacter(getDictCharacterFromFile(bid));
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            UpdateLocalDictCharacter(getDictCharacterFromFile(bid));
            return null;
        }
    }

    /// <summary>
    /// Returns -1 both when not logged in and when a reload was started, so callers cannot tell the
    /// two apart from the value alone; a real count is 0 or more from the DB manager.
    /// </summary>
    public int QueryCharacterCountByBookId(string bid, bool needWrite, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return -1;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_BOOK_CHARACTER))
        {
            // No empty-result retry exists here: a current table returns whatever count the DB
            // manager gives, including 0.
            int count = getDBManager().QueryCharacterCountByBookId(bid, needWrite);
            return count;
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            UpdateLocalDictCharacter(getDictCharacterFromFile(bid));
            return -1;
        }
    }


    /// <summary>
    ///  随机获得除id那个之外的汉字
    /// </summary>
    /// <returns></returns>
    public List<Character> QueryRandomCharacterWithOutById(string cid, string bid, int limit, GameObject target, string function)
    {
        // Both the freshness check and the reload are keyed on bid; cid and limit only shape the
        // local random query.
        if (!CheckLogin())
        {
            return null;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_BOOK_CHARACTER))
        {
            List<Character> list = getDBManager().QueryRandomCharacterWithOutById(cid, bid, limit);
            if (list != null)
            {
                return list;
            }
            else
            {
                if (list == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    UpdateLocalDictCharacter(getDictCharacterFromFile(bid));
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            UpdateLocalDictCharacter(getDictCharacterFromFile(bid));
            return null;
        }
    }

    /// <summary>
    /// Reads lesson.Bid to reload that book's rows, so lesson must be non-null whenever this takes
    /// a reload path.
    /// </summary>
    public List<Character> QueryCharacterByLesson(BookLesson lesson, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_BOOK_CHARACTER))
        {
            List<Character> list = getDBManager().QueryCharacterByLesson(lesson);
            if (list != null)
            {
                return list;
            }
            else
            {
                if (list == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    UpdateLocalDictCharacter(getDictCharacterFromFile(lesson.Bid));
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            UpdateLocalDictCharacter(getDictCharacterFromFile(lesson.Bid));
            return null;
        }
    }

    /// <summary>
    /// 更新本地数据库中的本地资源信息
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalDictCharacter(List<DictCharacter> list)
    {
        // Same begin, insert, stamp, commit, notify sequence as UpdateLocalDataDay, under the
        // TABLE_BOOK_CHARACTER stamp.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (DictCharacter dictCharacter in list)
                {
                    getDBManager().InsertDictCharacter(dictCharacter);
                }
            }
            // When the file filter matched nothing, list is null, no rows are inserted, and the
            // stamp still advances, so later checks see the table as current.
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_BOOK_CHARACTER));
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Server-reply handler for character rows. Unlike the other handlers, it does not clear the
    /// table before inserting.
    /// </summary>
    private void QueryDictCharacterRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            List<DictCharacter> list = ret["info"] as List<DictCharacter>;
            UpdateLocalDictCharacter(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    /*----------------------------------巢窝数据表-------------------------------*/
    public ReadWithPage QueryReadList(int page, int limit, GameObject target, string function)
    {
        // Read data has no file source: a stale table is fetched from the API server, and the
        // reply arrives later through QueryReadRemoteCallBack.
        if (!CheckLogin())
        {
            return null;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_READ))
        {
            ReadWithPage readWithPage = getDBManager().QueryReadByPage(page, limit);
            if (readWithPage != null)
            {
                return readWithPage;
            }
            else
            {
                // No checkOnce retry here: an empty local result throws at once even on the first
                // call.
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getReadList");
            ht.Add("callBack", "QueryReadRemoteCallBack");
            // The callBack entry names the handler method in this class that reads the reply's
            // "message" and "info" entries; the caller gets null now and a SendMessage after the
            // reply has been stored.
            dataRequestAPIImp.PostToServer<List<Read>>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }
    }

    /// <summary>
    /// 更新本地数据库中的本地资源信息
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalRead(List<Read> list)
    {
        // Stores server Read rows under the TABLE_READ stamp and then wakes the caller.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (Read read in list)
                {
                    getDBManager().InsertRead(read);
                }
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_READ));
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    private void QueryReadRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            // Old rows are deleted first so the server list replaces the table rather than adding
            // to it.
            ClearTable("Read");
            List<Read> list = ret["info"] as List<Read>;
            UpdateLocalRead(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }


    /*----------------------------------产品信息表、版本-------------------------------*/

    public ProductVersion QueryLastProductVersion(GameObject target, string function)
    {
        // Version checks run without login, so the table stamps may not exist yet; in that case
        // the stamp list is fetched first, and the caller must call again after being notified.
        if (!CheckTableTimestampIsLoad())
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("method", "getTableTimestamp");
                ht.Add("callBack", "InitRemoteTableTimestampWithOutLogin");
                // Uses the Login server type, as do the other requests that work without a login
                // in this class.
                dataRequestAPIImp.PostToServer<List<TableTimestamp>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
                remoteCallbackTarget = target;
                remoteCallbaclFunction = function;
                return null;
            }
            catch (Exception ex)
            {
                // Coroutines on this component are stopped before the error is rethrown as a
                // UnityException with the same message.
                StopAllCoroutines();
                throw new UnityException(ex.Message);
            }
        }
        // A second call, after the stamps arrived, reaches this check and either reads the newest
        // version locally or fetches the version list.
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_VERSION))
        {
            ProductVersion version = getDBManager().QueryLastProductVersion();
            if (version != null)
            {
                return version;
            }
            else
            {
                // No checkOnce retry here: a current table with no version row throws at once.
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getVersionList");
            ht.Add("callBack", "QueryProductVersionRemoteCallBack");
            dataRequestAPIImp.PostToServer<List<ProductVersion>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            return null;
        }
    }

    /// <summary>
    /// 更新本地数据库中的课本版本信息
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalProductVersion(List<ProductVersion> list)
    {
        // Here the catch block is empty, so a failed insert is not even logged; the stamp stays
        // old and the caller is still notified.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (ProductVersion version in list)
                {
                    getDBManager().InsertProductVersion(version);
                }
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_VERSION));
        }
        catch (Exception)
        {
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Replaces all ProductVersion rows with the server list.
    /// </summary>
    private void QueryProductVersionRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable("ProductVersion");
            List<ProductVersion> list = ret["info"] as List<ProductVersion>;
            UpdateLocalProductVersion(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    public ProductInfo QueryProductInfo(string code, GameObject target, string function)
    {
        // No login or stamp-load check: when server stamps are not loaded, the placeholder stamp
        // is compared with the local one.
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_PRODUCT_INFO))
        {
            ProductInfo info = getDBManager().QueryProductInfo(code);
            if (info != null)
            {
                return info;
            }
            else
            {
                // On the first empty lookup the whole product-info list is fetched once; a later
                // miss for an unknown code throws.
                if (info == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    Hashtable ht = new Hashtable();
                    ht.Add("method", "getProductInfoList");
                    ht.Add("callBack", "QueryProductInfoRemoteCallBack");
                    dataRequestAPIImp.PostToServer<List<ProductInfo>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }

        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getProductInfoList");
            ht.Add("callBack", "QueryProductInfoRemoteCallBack");
            dataRequestAPIImp.PostToServer<List<ProductInfo>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            return null;
        }
    }

    /// <summary>
    /// 更新本地数据库中的产品信息
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalProductInfo(List<ProductInfo> list)
    {
        // Stores the full product-info list under the TABLE_PRODUCT_INFO stamp.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (ProductInfo productInfo in list)
                {
                    getDBManager().InsertProductInfo(productInfo);
                }
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_PRODUCT_INFO));
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Clears and reloads ProductInfo from the reply's "info" list.
    /// </summary>
    private void QueryProductInfoRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable("ProductInfo");
            List<ProductInfo> list = ret["info"] as List<ProductInfo>;
            UpdateLocalProductInfo(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }
    /*-----------------------------------产品文本表------------------------------------*/
    public ProductShowWithPage QueryProductShowWithPage(int page, int limit, GameObject target, string function)
    {
        // Besides the timestamp, cached rows are only accepted when they were written for the
        // running app version.
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_PRODUCT_SHOW))
        {
            ProductShowWithPage show = getDBManager().QueryProductShowWithPage(page, limit);
            // Only the first row's ForVersion is inspected, and it stands for the whole page.
            if (show != null && show.ProductShowList != null && show.ProductShowList.Count > 0)
            {
                // Contains is a substring test. Example: with GLOBAL_VERSION "2.1", a ForVersion
                // of "2.1" or "2.10" passes and "3.0" fails, which triggers a full refetch.
                if (show.ProductShowList[0].ForVersion != null && show.ProductShowList[0].ForVersion.Contains(GlobalStaticParameter.GLOBAL_VERSION))
                {
                    return show;
                }
                else
                {
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    Hashtable ht = new Hashtable();
                    ht.Add("method", "getProductShowList");
                    ht.Add("callBack", "QueryProductShowRemoteCallBack");
                    dataRequestAPIImp.PostToServer<List<ProductShow>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
                    return null;
                }
            }
            else
            {
                // A non-null page with an empty or null ProductShowList fails the check above and
                // reaches here with show != null, so it throws at once instead of retrying.
                if (show == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    Hashtable ht = new Hashtable();
                    ht.Add("method", "getProductShowList");
                    ht.Add("callBack", "QueryProductShowRemoteCallBack");
                    dataRequestAPIImp.PostToServer<List<ProductShow>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getProductShowList");
            ht.Add("callBack", "QueryProductShowRemoteCallBack");
            dataRequestAPIImp.PostToServer<List<ProductShow>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            return null;
        }
    }

    public ProductShow QueryProductShow(string productId, string serviceId, GameObject target, string function)
    {
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_PRODUCT_SHOW))
        {
            ProductShow show = getDBManager().QueryProductShow(productId, serviceId);
            if (show != null)
            {
                // Same version test as the paged query, applied to the single row found; a row
                // written for another version triggers a refetch of the whole list.
                if (show.ForVersion != null && show.ForVersion.Contains(GlobalStaticParameter.GLOBAL_VERSION))
                {
                    return show;
                }
                else
                {
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    Hashtable ht = new Hashtable();
                    ht.Add("method", "getProductShowList");
                    ht.Add("callBack", "QueryProductShowRemoteCallBack");
                    dataRequestAPIImp.PostToServer<List<ProductShow>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
                    return null;
                }
            }
            else
            {
                // No checkOnce retry here: a current table without this productId and serviceId
                // throws at once.
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getProductShowList");
            ht.Add("callBack", "QueryProductShowRemoteCallBack");
            dataRequestAPIImp.PostToServer<List<ProductShow>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            return null;
        }
    }
    /// <summary>
    /// 更新本地数据库中的产品文本信息
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalProductShow(List<ProductShow> list)
    {
        // Stores the server list under the TABLE_PRODUCT_SHOW stamp and then wakes the caller.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (ProductShow productShow in list)
                {
                    getDBManager().InsertProductShow(productShow);
                }
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_PRODUCT_SHOW));
        }
        catch (Exception ex)
        {
            // Logs through ShowError, which has the same effect as Debug.Log; the commit and
            // callback still follow.
            ShowError(ex.Message);
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Clears ProductShow before the new rows are stored.
    /// </summary>
    private void QueryProductShowRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            //清空旧数据
            ClearTable("ProductShow");
            List<ProductShow> list = ret["info"] as List<ProductShow>;
            UpdateLocalProductShow(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    /*-----------------------------------诗词-------------------------------------*/
    /// <summary>
    /// 根据类型分页获取古诗词
    /// </summary>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// param name="type">Poem</param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public PoemWithPage QueryPoemWithPage(int page, int limit, string type, GameObject target, string function)
    {
        // The freshness check uses TABLE_POEM_SREAD for every type, so one stamp covers all poem
        // types, and a reload fetches the full list regardless of type.
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_POEM_SREAD))
        {
            PoemWithPage poemWithPage = getDBManager().QueryPoemWithPage(page, limit, type);
            if (poemWithPage != null)
            {
                return poemWithPage;
            }
            else
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getPoemList");
            ht.Add("callBack", "QueryPoemRemoteCallBack");
            // Poems come from the API server type, like Read and Pinyin, and unlike the Login-type
            // product and message requests.
            dataRequestAPIImp.PostToServer<List<Poem>>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }
    }

    /// <summary>
    /// 更新古诗词
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalPoem(List<Poem> list)
    {
        // Inserts every poem from the reply, then advances the poem stamp.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (Poem poem in list)
                {
                    getDBManager().InsertPoem(poem);
                }
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_POEM_SREAD));
        }
        catch (Exception ex)
        {
            ShowError(ex.Message);
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }


    /// <summary>
    /// 查询古诗词 更新本地数据库
    /// </summary>
    /// <param name="ret"></param>
    private void QueryPoemRemoteCallBack(Hashtable ret)
    {

        // Replaces all Poem rows on a successful reply.
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable("Poem");
            List<Poem> list = ret["info"] as List<Poem>;
            UpdateLocalPoem(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    /*-----------------------------------系统消息模块-------------------------------------*/
    public List<SystemMessage> QuerySystemMessageList(string sid, GameObject target, string function)
    {
        // Message queries work without login, so the table stamps are fetched first when missing;
        // the caller is expected to repeat the call after it is notified.
        if (!CheckTableTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getTableTimestamp");
            ht.Add("callBack", "InitRemoteTableTimestampWithOutLogin");
            dataRequestAPIImp.PostToServer<List<TableTimestamp>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }

        // After this check the request does not filter by sid; the server list replaces the whole
        // table, and sid only filters the local query.
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_SYSTEM_MESSAGE))
        {
            List<SystemMessage> list = getDBManager().QuerySystemMessageList(sid);
            // A null list uses the shared retry once and then throws; an empty but non-null list
            // is returned as it is.
            if (list == null && !checkOnce)
            {
                checkOnce = true;
                remoteCallbackTarget = target;
                remoteCallbaclFunction = function;
                Hashtable ht = new Hashtable();
                ht.Add("method", "getSystemMessageList");
                ht.Add("callBack", "QuerySystemMessagRemoteCallBack");
                dataRequestAPIImp.PostToServer<List<SystemMessage>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
                return null;
            }
            else if (list == null && checkOnce)
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
            else
            {
                return list;
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getSystemMessageList");
            ht.Add("callBack", "QuerySystemMessagRemoteCallBack");
            dataRequestAPIImp.PostToServer<List<SystemMessage>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            return null;
        }
    }

    /// <summary>
    /// Paged version with the same stamp, retry and fetch rules as QuerySystemMessageList.
    /// </summary>
    public SystemMessageWithPage QuerySystemMessageWithPage(int page, int limit, GameObject target, string function)
    {
        if (!CheckTableTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getTableTimestamp");
            ht.Add("callBack", "InitRemoteTableTimestampWithOutLogin");
            dataRequestAPIImp.PostToServer<List<TableTimestamp>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }

        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_SYSTEM_MESSAGE))
        {
            SystemMessageWithPage messageWithPage = getDBManager().QuerySystemMessageWithPage(page, limit);
            if (messageWithPage == null && !checkOnce)
            {
                checkOnce = true;
                remoteCallbackTarget = target;
                remoteCallbaclFunction = function;
                Hashtable ht = new Hashtable();
                ht.Add("method", "getSystemMessageList");
                ht.Add("callBack", "QuerySystemMessagRemoteCallBack");
                dataRequestAPIImp.PostToServer<List<SystemMessage>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
                return null;
            }
            else if (messageWithPage == null && checkOnce)
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
            else
            {
                return messageWithPage;
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getSystemMessageList");
            ht.Add("callBack", "QuerySystemMessagRemoteCallBack");
            dataRequestAPIImp.PostToServer<List<SystemMessage>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            return null;
        }
    }

    /// <summary>
    /// Returns -1 while the stamps or messages are being fetched, and otherwise the local unread
    /// count for sid.
    /// </summary>
    public int QueryUnReadSystemMessage(string sid, GameObject target, string function)
    {
        if (!CheckTableTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getTableTimestamp");
            ht.Add("callBack", "InitRemoteTableTimestampWithOutLogin");
            dataRequestAPIImp.PostToServer<List<TableTimestamp>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return -1;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_SYSTEM_MESSAGE))
        {
            int count = getDBManager().QueryUnReadSystemMessage(sid);
            return count;
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getSystemMessageList");
            ht.Add("callBack", "QuerySystemMessagRemoteCallBack");
            dataRequestAPIImp.PostToServer<List<SystemMessage>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            return -1;
        }
    }

    /// <summary>
    /// 更新本地系统消息
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalSystemMessage(List<SystemMessage> list)
    {
        // Stores server messages under TABLE_SYSTEM_MESSAGE and then notifies the waiting caller.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (SystemMessage systemeMessage in list)
                {
                    getDBManager().InsertSystemMessage(systemeMessage);
                }
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_SYSTEM_MESSAGE));
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Clears SystemMessage before saving the new list.
    /// </summary>
    private void QuerySystemMessagRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable("SystemMessage");
            List<SystemMessage> list = ret["info"] as List<SystemMessage>;
            UpdateLocalSystemMessage(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    /*------------------------ 成就-----------------------*/
    public AchievementWithPage QueryAchievementWithPage(string[] ids, int page, int limit, GameObject target, string function)
    {
        // Achievement queries also load table stamps first when they are missing, because they run
        // without a login check.
        if (!CheckTableTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getTableTimestamp");
            ht.Add("callBack", "InitRemoteTableTimestampWithOutLogin");
            dataRequestAPIImp.PostToServer<List<TableTimestamp>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_ACHIEVEMENT))
        {
            // Returned as is, including null; this query has no empty-result retry or throw.
            AchievementWithPage achievementWithPage = getDBManager().QueryAchievementWithPage(ids, page, limit);
            return achievementWithPage;
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getAchievementList");
            ht.Add("callBack", "QueryAchievementRemoteCallBack");
            dataRequestAPIImp.PostToServer<List<Achievement>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            return null;
        }
    }

    public List<Achievement> QueryAchievementWithIds(string[] ids, GameObject target, string function)
    {
        if (!CheckTableTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getTableTimestamp");
            ht.Add("callBack", "InitRemoteTableTimestampWithOutLogin");
            dataRequestAPIImp.PostToServer<List<TableTimestamp>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_ACHIEVEMENT))
        {
            // Unlike the paged form, a null result throws at once.
            List<Achievement> list = getDBManager().QueryAchievementWithIds(ids);
            if (list != null)
            {
                return list;
            }
            else
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getAchievementList");
            ht.Add("callBack", "QueryAchievementRemoteCallBack");
            dataRequestAPIImp.PostToServer<List<Achievement>>(gameObject, ht, DataRequestBase.ServerType.Login, true, null);
            return null;
        }
    }

    /// <summary>
    /// 更新本地成就
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalAchievement(List<Achievement> list)
    {
        // Stores the achievement list under the TABLE_ACHIEVEMENT stamp.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (Achievement achievement in list)
                {
                    getDBManager().InsertAchievement(achievement);
                }
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_ACHIEVEMENT));
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Replaces all Achievement rows with the reply's list.
    /// </summary>
    private void QueryAchievementRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable("Achievement");
            List<Achievement> list = ret["info"] as List<Achievement>;
            UpdateLocalAchievement(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }


    /*-----------------------------拼音-----------------------*/

    public List<PinyinDay> QueryPinyinDayList(GameObject target, string function)
    {
        // Pinyin queries require login but do not preload table stamps; when the stamps are
        // missing, the placeholder stamp is compared with the local one.
        if (!CheckLogin())
        {
            return null;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_PINYIN_DAY))
        {
            List<PinyinDay> pinyinDayList = getDBManager().QueryPinyinDayList();
            if (pinyinDayList != null)
            {
                return pinyinDayList;
            }
            else
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getPinyinDayList");
            ht.Add("callBack", "QueryPinyinDayListRemoteCallBack");
            // Stale pinyin days are fetched from the API server; null is returned until the reply
            // has been stored.
            dataRequestAPIImp.PostToServer<List<PinyinDay>>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }
    }

    /// <summary>
    /// 更新本地数据库中的汉字拼音
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalPinyinDay(List<PinyinDay> list)
    {
        // The catch block here is empty, so insert failures vanish silently; the stamp is then
        // left unchanged and the caller is still notified.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (PinyinDay pinyinDay in list)
                {
                    getDBManager().InsertPinyinDay(pinyinDay);
                }
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_PINYIN_DAY));
        }
        catch (Exception)
        {
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Clears PinyinDay before the new rows are inserted.
    /// </summary>
    private void QueryPinyinDayListRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable("PinyinDay");
            List<PinyinDay> list = ret["info"] as List<PinyinDay>;
            UpdateLocalPinyinDay(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    public PinyinWithPage QueryPinyinWithPage(int page, int limit, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_PINYIN))
        {
            PinyinWithPage pinyinWithPage = getDBManager().QueryPinyinWithPage(page, limit);
            if (pinyinWithPage != null)
            {
                return pinyinWithPage;
            }
            else
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getPinyinList");
            ht.Add("callBack", "QueryPinyinListRemoteCallBack");
            // Shares the getPinyinList request and handler with QueryPinyinList, since both read
            // the same TABLE_PINYIN data.
            dataRequestAPIImp.PostToServer<List<Pinyin>>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }
    }

    /// <summary>
    /// 获得本地拼音
    /// </summary>
    /// <param name="texts">通过分割的id集合</param>
    /// <param name="target"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    public List<Pinyin> QueryPinyinList(string texts, GameObject target, string function)
    {
        // texts is passed straight to the DB manager's lookup; the freshness check does not depend
        // on it.
        if (!CheckLogin())
        {
            return null;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_PINYIN))
        {
            List<Pinyin> pinyinList = getDBManager().QueryPinyinList(texts);
            if (pinyinList != null)
            {
                return pinyinList;
            }
            else
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getPinyinList");
            ht.Add("callBack", "QueryPinyinListRemoteCallBack");
            dataRequestAPIImp.PostToServer<List<Pinyin>>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }
    }

    /// <summary>
    /// 更新本地数据库中的汉字拼音
    /// </summary>
    /// <param name="list"></param>
    private void UpdateLocalPinyin(List<Pinyin> list)
    {
        // Inserts the server pinyin rows and then advances the TABLE_PINYIN stamp.
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (Pinyin pinyin in list)
                {
                    getDBManager().InsertPinyin(pinyin);
                }
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_PINYIN));
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Replaces all Pinyin rows on success.
    /// </summary>
    private void QueryPinyinListRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable("Pinyin");
            List<Pinyin> list = ret["info"] as List<Pinyin>;
            UpdateLocalPinyin(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    /// <summary>
    /// Statistics use a per-student stamp kept on the student info manager instead of the
    /// table-stamp list, so the first step is to load that stamp for sid.
    /// </summary>
    public CharacterStatistics QueryCharacterStatistcs(string sid, string cid, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        // Without a loaded stamp, only the stamp is requested; the statistics themselves are
        // fetched on the next call if the stamp shows them stale.
        if (!CheckCharacterStatisticsTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatisticsTimestamp");
            ht.Add("callBack", "InitCharacterStatisticsTimestamp");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticTimestamp>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }

        if (CheckCharacterStatisticsTimestampIsLatest(sid))
        {

            CharacterStatistics characterStatistics = getDBManager().QueryCharacterStatistics(sid, cid);
            if (characterStatistics != null)
            {
                return characterStatistics;
            }
            else
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatistics");
            ht.Add("callBack", "QueryCharacterStatistcsRemoteCallBack");
            ht.Add("sid", sid);
            // The server returns all of this student's statistics as one packed string;
            // UpdateCharacterStatistics unpacks it after the handler clears the table.
            dataRequestAPIImp.PostToServer<CharacterStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }
    }

    /// <summary>
    /// Same two-step flow as QueryCharacterStatistcs, returning all of the student's rows.
    /// </summary>
    public List<CharacterStatistics> QueryCharacterStatistcsList(string sid, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        if (!CheckCharacterStatisticsTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatisticsTimestamp");
            ht.Add("callBack", "InitCharacterStatisticsTimestamp");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticTimestamp>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }

        if (CheckCharacterStatisticsTimestampIsLatest(sid))
        {

            List<CharacterStatistics> ret = getDBManager().QueryCharacterStatistcsList(sid);
            if (ret != null)
            {
                return ret;
            }
            else
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatistics");
            ht.Add("callBack", "QueryCharacterStatistcsRemoteCallBack");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }
    }

    /// <summary>
    /// Returns true when local statistics are current, false when a request has started, and throws
    /// when the stamp is still missing after the shared retry was spent.
    /// </summary>
    public Boolean InitCharacterStatistics(string sid, GameObject target, string function)
    {
        if (!CheckCharacterStatisticsTimestampIsLoad() && !checkOnce)
        {
            checkOnce = true;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatisticsTimestamp");
            ht.Add("callBack", "InitCharacterStatisticsTimestamp");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticTimestamp>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return false;
        }
        // Also throws when checkOnce was set by another query before this method ever requested
        // the stamp.
        if (!CheckCharacterStatisticsTimestampIsLoad() && checkOnce)
        {
            throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
        }
        // A stale or missing local stamp starts a statistics reload; the caller hears back through
        // the callback and should call again.
        if (!CheckCharacterStatisticsTimestampIsLatest(sid))
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatistics");
            ht.Add("callBack", "QueryCharacterStatistcsRemoteCallBack");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return false;
        }
        return true;
    }

    /// <summary>
    /// ids is passed to the local query only; a reload always fetches every statistic for sid.
    /// </summary>
    public List<CharacterStatistics> QueryCharacterStatistcsListByIds(string sid, string ids, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        if (!CheckCharacterStatisticsTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatisticsTimestamp");
            ht.Add("callBack", "InitCharacterStatisticsTimestamp");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticTimestamp>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }

        if (CheckCharacterStatisticsTimestampIsLatest(sid))
        {

            List<CharacterStatistics> ret = getDBManager().QueryCharacterStatistcsListByIds(sid, ids);
            if (ret != null)
            {
                return ret;
            }
            else
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatistics");
            ht.Add("callBack", "QueryCharacterStatistcsRemoteCallBack");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }
    }

    /// <summary>
    /// Paged, sorted form of the id lookup. page, limit and sort go to the DB manager unchanged,
    /// and a null page throws.
    /// </summary>
    public CharacterStatisticsWithPage QueryCharacterStatistcsPageByIds(string sid, string ids, int page, int limit, string sort, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        if (!CheckCharacterStatisticsTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatisticsTimestamp");
            ht.Add("callBack", "InitCharacterStatisticsTimestamp");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticTimestamp>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }

        if (CheckCharacterStatisticsTimestampIsLatest(sid))
        {

            CharacterStatisticsWithPage ret = getDBManager().QueryCharacterStatistcsPageByIds(sid, ids, page, limit, sort);
            if (ret != null)
            {
                return ret;
            }
            else
            {
                throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatistics");
            ht.Add("callBack", "QueryCharacterStatistcsRemoteCallBack");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }

    }

    public List<CharacterStatistics> QueryMasteryCharacterStatistcsList(string sid, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        // Unlike the other character-statistics queries, the stamp request here uses the shared
        // retry.
        if (!CheckCharacterStatisticsTimestampIsLoad() && !checkOnce)
        {
            checkOnce = true;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatisticsTimestamp");
            ht.Add("callBack", "InitCharacterStatisticsTimestamp");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticTimestamp>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }
        // Throws whenever the stamp is missing and checkOnce is already true, even when another
        // query set the flag.
        if (!CheckCharacterStatisticsTimestampIsLoad() && checkOnce)
        {
            throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
        }
        if (CheckCharacterStatisticsTimestampIsLatest(sid))
        {
            List<CharacterStatistics> characters = getDBManager().QueryMasteryCharacterStatistcsList(sid);
            if (characters != null)
            {
                return characters;
            }
            else
            {
                // Because the stamp request above sets the same flag, an empty mastery list after
                // that request throws here instead of refetching.
                if (characters == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    Hashtable ht = new Hashtable();
                    ht.Add("method", "getCharacterStatistics");
                    ht.Add("callBack", "QueryCharacterStatistcsRemoteCallBack");
                    ht.Add("sid", sid);
                    dataRequestAPIImp.PostToServer<CharacterStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }

        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getCharacterStatistics");
            ht.Add("callBack", "QueryCharacterStatistcsRemoteCallBack");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<CharacterStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;


        }
    }
    /// <summary>
    /// 更新本地汉字统计信息
    /// </summary>
    /// <param name="data"></param>
    private void UpdateCharacterStatistics(CharacterStatisticsRemote data)
    {
        // Rebuilds one student's rows from a packed string in a single transaction; the handler
        // has already cleared the table.
        getDBManager().BeginTransaction();
        try
        {
            string sid = data.Sid;
            Debug.Log(sid);
            string statistics = data.Statistics;
            string[] arrStr = null;

            // A null Statistics string inserts nothing, but the stamp update below still runs.
            if (statistics != null)
            {
                arrStr = statistics.Split('|');
            }
            if (arrStr != null)
            {

                // Each '|' record has the form "cid:study,answer,right,score" with an optional
                // fifth field. Example: "c1:3,5,4,80" gives StudyCount 3, AnswerCount 5,
                // RightCount 4 and Score 80.
                foreach (string str in arrStr)
                {
                    CharacterStatistics stat = new CharacterStatistics();
                    // Each record is split twice on ':'; a record without ':' makes index [1]
                    // throw, which ends the loop.
                    string cid = str.Split(':')[0];
                    string[] strType = str.Split(':')[1].Split(',');
                    stat.Id = cid;
                    stat.Sid = sid;
                    stat.StudyCount = int.Parse(strType[0]);
                    stat.AnswerCount = int.Parse(strType[1]);
                    stat.RightCount = int.Parse(strType[2]);
                    stat.Score = int.Parse(strType[3]);
                    // AnswerTime is set only when a fifth field exists. Example:
                    // "c2:1,2,2,100,3.5" sets AnswerTime to 3.5, while a four-field record leaves
                    // it at its default.
                    if (strType.Length >= 5)
                    {
                        // The invariant culture makes '.' the decimal separator on every device
                        // locale, so "3.5" parses the same everywhere.
                        stat.AnswerTime = float.Parse(strType[4], System.Globalization.CultureInfo.InvariantCulture);
                    }

                    getDBManager().InsertCharacterStatistics(stat);
                }
            }
            Debug.Log(getStudentInfoManager().CharacterStatisticsTimeStamp.Sid);
            // The stamp is written last inside the try block, so a parse failure skips it and the
            // next check sees the statistics as stale and fetches them again.
            getDBManager().UpdateCharacterStatisticTimestamp(getStudentInfoManager().CharacterStatisticsTimeStamp);
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
        // Commits whatever was inserted before any failure, then notifies the caller.
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Handler for getCharacterStatistics. It deletes all CharacterStatistics rows, for every
    /// student, before the reply for one sid is inserted.
    /// </summary>
    private void QueryCharacterStatistcsRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable("CharacterStatistics");
            CharacterStatisticsRemote data = ret["info"] as CharacterStatisticsRemote;
            Debug.Log(data.Sid);
            Debug.Log(data);
            UpdateCharacterStatistics(data);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    /// <summary>
    /// Ability statistics follow the character-statistics flow with their own stamp; the reply is
    /// unpacked by UpdateAbilityStatistics.
    /// </summary>
    public AbilityStatistics QueryAbilityStatistics(string sid, string abilityType, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }

        // The stamp request is not gated by checkOnce here, so it repeats on each call until
        // InitAbilityStatisticsTimestamp stores a stamp.
        if (!CheckAbilityStatisticsTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getAbilityrStatisticsTimestamp");
            ht.Add("callBack", "InitAbilityStatisticsTimestamp");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<AbilityStatisticTimestamp>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }

        // A current stamp with no row for abilityType refetches once through the shared retry and
        // throws after that.
        if (CheckAbilityStatisticsTimestampIsLatest(sid))
        {
            AbilityStatistics abilityStatistics = getDBManager().QueryAbilityStatistics(sid, abilityType);
            if (abilityStatistics != null)
            {
                return abilityStatistics;
            }
            else
            {
                if (abilityStatistics == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    Hashtable ht = new Hashtable();
                    ht.Add("method", "getAbilityStatistics");
                    ht.Add("callBack", "QueryAbilityStatisticsRemoteCallBack");
                    ht.Add("sid", sid);
                    dataRequestAPIImp.PostToServer<AbilityStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }

            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getAbilityStatistics");
            ht.Add("callBack", "QueryAbilityStatisticsRemoteCallBack");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<AbilityStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }
    }

    /// <summary>
    /// List form of QueryAbilityStatistics with the same stamp, retry and refetch rules.
    /// </summary>
    public List<AbilityStatistics> QueryAbilityStatisticsList(string sid, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }

        if (!CheckAbilityStatisticsTimestampIsLoad())
        {
            Hashtable ht = new Hashtable();
            ht.Add("method", "getAbilityrStatisticsTimestamp");
            ht.Add("callBack", "InitAbilityStatisticsTimestamp");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<AbilityStatisticTimestamp>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            return null;
        }

        if (CheckAbilityStatisticsTimestampIsLatest(sid))
        {
            Debug.Log(1);
            List<AbilityStatistics> abilityStatisticsList = getDBManager().QueryAbilityStatisticsList(sid);
            if (abilityStatisticsList != null)
            {
                return abilityStatisticsList;
            }
            else
            {
                if (abilityStatisticsList == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    Hashtable ht = new Hashtable();
                    ht.Add("method", "getAbilityStatistics");
                    ht.Add("callBack", "QueryAbilityStatisticsRemoteCallBack");
                    ht.Add("sid", sid);
                    dataRequestAPIImp.PostToServer<AbilityStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }
        }
        else
        {
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            Hashtable ht = new Hashtable();
            ht.Add("method", "getAbilityStatistics");
            ht.Add("callBack", "QueryAbilityStatisticsRemoteCallBack");
            ht.Add("sid", sid);
            dataRequestAPIImp.PostToServer<AbilityStatisticsRemote>(gameObject, ht, DataRequestBase.ServerType.API, true, null);
            return null;
        }
    }
    /// <summary>
    /// 更新本地能力统计信息
    /// </summary>
    /// <param name="data"></param>
    private void UpdateAbilityStatistics(AbilityStatisticsRemote data)
    {
        // Rebuilds ability rows from a packed string, then saves the server stamp as the local
        // one.
        getDBManager().BeginTransaction();
        try
        {
            string sid = data.Sid;
            string statistics = data.Statistics;
            if (statistics != null)
            {
                // Records take the form "type:gameTime,answer,right,games". Example:
                // "speed:12.5,10,8,2" gives GameTime 12.5, AnswerCount 10, RightCount 8 and
                // GameCount 2, with GameTime parsed in the invariant culture.
                string[] arrStr = statistics.Split('|');
                if (arrStr != null)
                {
                    foreach (string str in arrStr)
                    {
                        AbilityStatistics stat = new AbilityStatistics();

                        string abilityType = str.Split(':')[0];
                        string[] strType = str.Split(':')[1].Split(',');

                        stat.Sid = sid;
                        stat.AbilityType = abilityType;
                        stat.GameTime = float.Parse(strType[0], System.Globalization.CultureInfo.InvariantCulture);
                        stat.AnswerCount = int.Parse(strType[1]);
                        stat.RightCount = int.Parse(strType[2]);
                        stat.GameCount = int.Parse(strType[3]);
                        getDBManager().InsertAbilityStatistics(stat);
                    }
                }
            }
            // As with character statistics, a parse failure skips this stamp write, so the data is
            // fetched again on the next check.
            getDBManager().UpdateAbilityStatisticTimestamp(getStudentInfoManager().AbilityStatisticsTimeStamp);
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Clears AbilityStatistics for every student before unpacking the reply.
    /// </summary>
    private void QueryAbilityStatisticsRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable("AbilityStatistics");
            AbilityStatisticsRemote data = ret["info"] as AbilityStatisticsRemote;
            UpdateAbilityStatistics(data);
        }
        else
        {
            ShowError(message.Message);
        }
    }

    /// <summary>
    /// Lessons have no server request here: a stale table or an empty first result is reloaded from
    /// the bundled Lessons file.
    /// </summary>
    public BookLessonWithPage QueryBookLessonList(int page, int limit, string bid, GameObject target, string function)
    {
        if (!CheckLogin())
        {
            return null;
        }
        if (CheckTableIsLatest(GlobalStaticParameter.TABLE_LESSONS))
        {
            BookLessonWithPage bookLessonWithPage = null;
            try
            {
                // A database error is rethrown as a UnityException with the same message, so the
                // retry below is not used for it.
                bookLessonWithPage = getDBManager().QueryBookLessonByPage(page, limit, bid);
            }
            catch (Exception e)
            {
                throw new UnityException(e.Message);
            }
            if (bookLessonWithPage != null)
            {
                return bookLessonWithPage;
            }
            else
            {
                if (bookLessonWithPage == null && !checkOnce)
                {
                    checkOnce = true;
                    remoteCallbackTarget = target;
                    remoteCallbaclFunction = function;
                    // Runs synchronously, so the target is messaged before this method returns
                    // null.
                    UpdateLocalDataBookLesson(getLessonFromFile());
                    return null;
                }
                else
                {
                    throw new UnityException(GlobalStaticParameter.DB_NO_RECORD);
                }
            }

        }
        else
        {
            // A stale table is refilled from the file without clearing it first, and the server
            // lesson stamp is then written.
            remoteCallbackTarget = target;
            remoteCallbaclFunction = function;
            UpdateLocalDataBookLesson(getLessonFromFile());
            return null;
        }
    }
    /// <summary>
    /// Records are '|'-separated, with fields in the order Id, Name, Bid, Sort. Example: "7,Lesson
    /// A,3,2" gives Id "7", Name "Lesson A", Bid "3" and Sort 2.
    /// </summary>
    private List<BookLesson> getLessonFromFile()
    {
        TextAsset txt = (TextAsset)Resources.Load("Data/Lessons");
        List<BookLesson> lessons = new List<BookLesson>();
        string[] arrStr = txt.text.Split('|');
        foreach (string str in arrStr)
        {
            string[] item = str.Split(',');
            BookLesson lesson = new BookLesson();
            lesson.Id = item[0];
            lesson.Name = item[1];
            lesson.Bid = item[2];
            // Sort must be an integer; a bad value throws FormatException and aborts the whole
            // file load.
            lesson.Sort = int.Parse(item[3]);
            lessons.Add(lesson);
        }
        if (lessons.Count == 0)
        {
            return null;
        }
        return lessons;
    }
    /// <summary>
    /// Inserts lessons and advances the TABLE_LESSONS stamp in one transaction, then notifies the
    /// caller.
    /// </summary>
    private void UpdateLocalDataBookLesson(List<BookLesson> list)
    {
        getDBManager().BeginTransaction();
        try
        {
            if (list != null)
            {
                foreach (BookLesson bookLesson in list)
                {
                    getDBManager().InsertBookLesson(bookLesson);
                }
            }
            UpdateTableTimestamp(getRemoteTableTimestampValue(GlobalStaticParameter.TABLE_LESSONS));
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
        getDBManager().Commit();
        remoteCallbackTarget.SendMessage(remoteCallbaclFunction, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Server-reply handler for lessons that clears BookLesson before storing the reply's list; no
    /// query in this class posts a request naming it.
    /// </summary>
    private void QueryBookLessonListRemoteCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        if (message.Code.Equals("1"))
        {
            ClearTable("BookLesson");
            List<BookLesson> list = ret["info"] as List<BookLesson>;
            UpdateLocalDataBookLesson(list);
        }
        else
        {
            ShowError(message.Message);
        }
    }
    #endregion
}
