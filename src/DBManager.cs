/*
 * Gives the app one Unity component for reading and writing its local SQLite tables through the
 * SimpleSQLManager on the same GameObject. Start fetches that manager, creates the tables and only
 * then calls oldDbManager.MoveOldData, so the move runs against tables that already exist.
 * Selected string columns are DES-encrypted with the shared key and iv before writing and
 * decrypted after reading. These are login passwords, day charge flags, character sources, product
 * prices and asset URLs, and download log fields; several are first prefixed with "Name:" or
 * "Title:", and that prefix is cut off on read. Most Insert methods delete the row with the same
 * key first, so they replace rather than duplicate. Paged queries use an offset of (page-1)*limit
 * and report the page count as ceil(rows/limit).
 */
using SimpleSQL;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

/// <summary>
/// Every public data method goes through sqlManager, which stays null until Start runs, so any call
/// made before Start throws a NullReferenceException.
/// </summary>
public class DBManager : MonoBehaviour
{
    /// <summary>
    /// Taken from this GameObject in Start; if that GameObject carries no SimpleSQLManager it stays
    /// null and every later query throws.
    /// </summary>
    private SimpleSQLManager sqlManager;

	/// <summary>
	/// Expected to be assigned in the Inspector; Start calls it after all tables are created, so
	/// any data it writes lands in tables that already exist.
	/// </summary>
	public OldDbManager oldDbManager;

    /// <summary>
    /// Key and iv are read once, when the component is constructed, and both are passed to every
    /// encryptDES and decryptDES call here, so rows written with one pair must be read back with
    /// the same pair.
    /// </summary>
    private string key = GlobalStaticParameter.GLOBAL_KEY;
    private string iv = GlobalStaticParameter.GLOBAL_IV;

    /// <summary>
    /// No method in this class opens or commits a transaction itself, so callers that batch many
    /// inserts must call this and then Commit around them.
    /// </summary>
    public void BeginTransaction()
    {
        sqlManager.BeginTransaction();
    }

    public void Commit()
    {
        sqlManager.Commit();
    }

    /// <summary>
    /// 清空表
    /// </summary>
    /// <param name="tableName">表名</param>
    public void ClearTable(string tableName)
    {
        // The table name is joined directly into the statement, because a table name cannot be a
        // bound parameter, so it must be an exact table name; the rows are removed but the table
        // and its schema remain.
        string updateSql = "delete from " + tableName;
        sqlManager.Execute(updateSql);
    }

    void Start()
    {
        // This lookup must come first: InitTables and MoveOldData both depend on sqlManager being
        // set.
        sqlManager = gameObject.GetComponent<SimpleSQLManager>();

        //初始化表
        InitTables();
		//db转移
		oldDbManager.MoveOldData();
    }

    /// <summary>
    /// Each CreateTable call maps one data class to a table. DictCharacter is the only table
    /// wrapped in a fallback, so an exception from any other table leaves Start before MoveOldData
    /// runs.
    /// </summary>
    private void InitTables()
    {
        #region  系统数据

        sqlManager.CreateTable<Downloadlog>();

        #endregion

        #region  业务数据
        sqlManager.CreateTable<Loginlog>();

        sqlManager.CreateTable<Day>();

        // If creating DictCharacter raises a SQLiteException, the existing table is dropped and
        // created again from the class, which discards every stored character row; the second
        // CreateTable has no handler, so a repeat failure propagates.
        try
        {

            sqlManager.CreateTable<DictCharacter>();
        }
        catch (SimpleSQL.SQLiteException)
        {
            string sql = "DROP TABLE DictCharacter";
            sqlManager.Execute(sql);
            sqlManager.CreateTable<DictCharacter>();
        }

        sqlManager.CreateTable<Read>();

        sqlManager.CreateTable<ProductVersion>();

        sqlManager.CreateTable<ProductInfo>();

        sqlManager.CreateTable<ProductShow>();

        sqlManager.CreateTable<Poem>();

        sqlManager.CreateTable<SystemMessage>();

		sqlManager.CreateTable<SystemMessageState>();

        sqlManager.CreateTable<Achievement>();

        sqlManager.CreateTable<Pinyin>();

        sqlManager.CreateTable<AbilityStatistics>();

        sqlManager.CreateTable<CharacterStatistics>();
		
		sqlManager.CreateTable<AbilityStatisticTimestamp>();
		
		sqlManager.CreateTable<CharacterStatisticTimestamp>();

		sqlManager.CreateTable<BookLesson>();
        #endregion
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// 检查是否有且只有一个
    /// </summary>
    private bool checkListHasOnlyOne<T>(List<T> list)
    {
        // Null and empty lists only log at info level, while a list with more than one item logs
        // an error; only a list of exactly one item returns true.
        if (list == null || list.Count == 0)
        {
            Debug.Log(typeof(T).ToString() + " not found");
            return false;
        }
        if (list.Count > 1)
        {
            Debug.LogError(typeof(T).ToString() + " found >1");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Logs the message, then turns the GameObject off and on again, which in Unity fires OnDisable
    /// and OnEnable on its components but does not run Start a second time; callers return normally
    /// after it, so a failure reaches them only through the log.
    /// </summary>
    private void ShowError(string msg)
    {
		Debug.Log(msg);
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    void Update()
    {

    }
    /// <summary>
    /// 查询最后一次登录日志
    /// </summary>
    public Loginlog GetLastLoginLog()
    {
        // Rows are sorted newest first by LoginTime and only the first is kept; its Password is
        // decrypted in place, so the returned object holds plain text while the stored row stays
        // encrypted.
        string sql = "select * from Loginlog order by LoginTime desc";
        List<Loginlog> query = null;

        query = sqlManager.Query<Loginlog>(sql);

        if (query != null && query.Count > 0)
        {
			// Only reached when at least one row came back; an empty table returns null below
			// instead.
			Loginlog d = query[0];
			d.Password = Util.decryptDES(key,iv,d.Password);
			return d;
        }

        return null;
    }

    /// <summary>
    /// 插入登录日志
    /// </summary>
    public void InsertLoginLogByLog(Loginlog data)
    {
		// The caller's Password field is overwritten with its ciphertext, so the object holds the
		// encrypted value after this call; unlike InsertLoginLog, earlier rows for the same Sid
		// are kept.
		data.Password = Util.encryptDES(key,iv,data.Password);
		sqlManager.Execute("insert into Loginlog (Sid,Password,LoginTime) values (?,?,?)", data.Sid, data.Password, data.LoginTime);
    }

    /// <summary>
    /// 插入登录日志
    /// </summary>
    public void InsertLoginLog(Student student)
    {
        // A fresh Loginlog is built, so the Student passed in keeps its plain password; the
        // timestamp comes from Util.GetTimeStamp at the moment of the call.
        Loginlog data = new Loginlog();
        data.Sid = student.Sid;
		data.Password = Util.encryptDES(key,iv,student.Password);
        data.LoginTime = Util.GetTimeStamp();
        // Removing any earlier row for this Sid before inserting keeps at most one login row per
        // Sid written through this method.
        sqlManager.Execute("delete from Loginlog where Sid=?", data.Sid);
        sqlManager.Execute("insert into Loginlog (Sid,Password,LoginTime) values (?,?,?)", data.Sid, data.Password, data.LoginTime);
    }

    /// <summary>
    /// 删除登录日志
    /// </summary>
    public void DeleteLoginLog(string sid)
    {
		sqlManager.Execute("delete from Loginlog where Sid=?",sid);
    }

    #region  表时间戳管理

    /// <summary>
    /// Acts as an upsert keyed on TableName: the old row is removed and the new pair inserted, and
    /// errors from the insert are reported through ShowError rather than thrown.
    /// </summary>
    public void InsertTableTimestamp(TableTimestamp data)
    {
        string sql = "insert into TableTimestamp (TableName,Timestamp) values (?,?)";
        try
        {

            // DeleteTableTimestamp handles an empty name and its own SQL errors through ShowError
            // without throwing, so the insert below still runs even when the delete did nothing.
            DeleteTableTimestamp(data);
            sqlManager.Execute(sql, data.TableName, data.Timestamp);

        }
        catch (Exception e)
        {
			ShowError(e.Message);
			return;
        }
    }

    /// <summary>
    /// A null or empty TableName is rejected before any SQL runs, because a delete without that
    /// filter would not target a single table's row.
    /// </summary>
    public void DeleteTableTimestamp(TableTimestamp data)
    {
        //判断是否有主键
        if (data.TableName == null || data.TableName.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "TableTimestamp" + " where " + "TableName" + "=?";

        try
        {
            sqlManager.Execute(sql, data.TableName);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// The existence check goes through FindTableTimestamp, which also filters on Timestamp when it
    /// is nonzero. Take a stored row ("Day", 100) updated with ("Day", 200): the lookup asks for
    /// name Day and timestamp 200, finds nothing, and takes the insert path, which deletes Day
    /// first and then inserts 200. With Timestamp 0 the lookup matches on name alone.
    /// </summary>
    public void UpdateTableTimestamp(TableTimestamp data)
    {
        // The insert path returns early, so the key check below applies only when a matching row
        // already exists.
        if (FindTableTimestamp(data) == null)
        {
            InsertTableTimestamp(data);
            return;
        }
        //判断是否有主键
        if (data.TableName == null || data.TableName.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        // TableName is set to the same value it is filtered on, so in effect only Timestamp
        // changes.
        string sql = "update TableTimestamp set TableName=? ,Timestamp=? where TableName=?";
        try
        {

            sqlManager.Execute(sql, data.TableName, data.Timestamp, data.TableName);



        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Null TableName and zero Timestamp each act as "no filter", which gives four cases: name
    /// only, name and time, time only, or the whole table. An empty-string name is not null, so it
    /// filters on the empty string. Returns null after an SQL error and a possibly empty list
    /// otherwise.
    /// </summary>
    public List<TableTimestamp> QueryTableTimestamp(TableTimestamp data)
    {

        List<TableTimestamp> query = null;

        string sql = "select * from " + "TableTimestamp" + " ";

        //设值查询语句
        try
        {

            // The four branches between them cover every null/zero combination, so query is always
            // assigned unless the query itself throws.
            if (data.TableName != null && data.Timestamp == 0)
            {
                sql += "where TableName=?";

                query = sqlManager.Query<TableTimestamp>(sql,data.TableName);
            }
            else if (data.TableName != null && data.Timestamp != 0)
            {
                sql += "where TableName=? and Timestamp=?";

                query = sqlManager.Query<TableTimestamp>(sql, data.TableName, data.Timestamp);
            }
            else if (data.TableName == null && data.Timestamp != 0)
            {
                sql += "where  Timestamp=?";

                query = sqlManager.Query<TableTimestamp>(sql, data.Timestamp);
            }
            else if (data.TableName == null && data.Timestamp == 0)
            {
                query = sqlManager.Query<TableTimestamp>(sql);
            }

        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;

        }

        return query;
    }

    /// <summary>
    /// Uses the same four-way filter as QueryTableTimestamp but returns only the first matching
    /// row, or null when nothing matches or an error was shown.
    /// </summary>
    public TableTimestamp FindTableTimestamp(TableTimestamp data)
    {
        List<TableTimestamp> query = null;

        string sql = "select * from " + "TableTimestamp" + " ";

        //设值查询语句
        try
        {

            if (data.TableName != null && data.Timestamp == 0)
            {
                sql += "where TableName=?";

                query = sqlManager.Query<TableTimestamp>(sql,data.TableName);
            }
            else if (data.TableName != null && data.Timestamp != 0)
            {
                sql += "where TableName=? and Timestamp=?";

                query = sqlManager.Query<TableTimestamp>(sql, data.TableName, data.Timestamp);
            }
            else if (data.TableName == null && data.Timestamp != 0)
            {
                sql += "where  Timestamp=?";

                query = sqlManager.Query<TableTimestamp>(sql, data.Timestamp);
            }
            else if (data.TableName == null && data.Timestamp == 0)
            {
                query = sqlManager.Query<TableTimestamp>(sql);
            }

        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;

        }
        //返回查询结果
        if (query != null && query.Count >= 1)
        {
            // When several rows match, the first row in the order the database returns them is
            // used, since the query has no ORDER BY.
            return query[0];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Filters on TableName alone, regardless of timestamp; a null or empty name is reported
    /// through ShowError and returns null without querying.
    /// </summary>
    public TableTimestamp FindTableTimestampByKey(string tableName)
    {
        List<TableTimestamp> query = null;

        //判断是否有主键
        if (tableName == null || tableName.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return null;
        }
        //组织查询语句
        string sql = "select * from " + "TableTimestamp" + " ";
        //设值查询语句
        try
        {
            sql += "where TableName=?";

            query = sqlManager.Query<TableTimestamp>(sql, tableName);
        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;
        }
        //返回查询结果
        if (query != null && query.Count >= 1)
        {
            return query[0];
        }
        else
        {
            return null;
        }
    }

    #endregion

    #region characterStatisticTimestamp

    /// <summary>
    /// Upsert keyed on Sid: removes any existing row for that Sid, then inserts Sid and
    /// LastUpdateTime, reporting SQL errors through ShowError.
    /// </summary>
    public void InsertCharacterStatisticTimestamp(CharacterStatisticTimestamp data)
    {
        string sql = "insert into CharacterStatisticTimestamp (Sid,LastUpdateTime) values (?,?)";
        try
        {

            // The delete guards against an empty Sid itself and does not throw, so the insert is
            // still attempted with whatever Sid was given.
            DeleteCharacterStatisticTimestamp(data);
            sqlManager.Execute(sql, data.Sid, data.LastUpdateTime);

        }
        catch (Exception e)
        {
			ShowError(e.Message);
			return;
        }
    }

    /// <summary>
    /// Deletes every row for the Sid; a null or empty Sid is reported and nothing is deleted.
    /// </summary>
    public void DeleteCharacterStatisticTimestamp(CharacterStatisticTimestamp data)
    {
        //判断是否有主键
        if (data.Sid == null || data.Sid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "CharacterStatisticTimestamp" + " where " + "Sid" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Sid);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Finds the row with FindCharacterStatisticTimestamp, which matches Sid and LastUpdateTime
    /// together when the time is nonzero. A stored (s1, 500) updated with (s1, 600) therefore finds
    /// nothing and goes straight to the insert, which replaces the s1 row.
    /// </summary>
    public void UpdateCharacterStatisticTimestamp(CharacterStatisticTimestamp data)
    {
        if (FindCharacterStatisticTimestamp(data) == null)
        {
            InsertCharacterStatisticTimestamp(data);
            return;
        }
        // Logs the Sid of every update that reaches the replace branch.
        Debug.Log(data.Sid);
        //判断是否有主键
        if (data.Sid == null || data.Sid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }

        try
        {
            // InsertCharacterStatisticTimestamp deletes by Sid again before inserting, so after
            // both calls the Sid has at most one row, holding the new LastUpdateTime.
            DeleteCharacterStatisticTimestamp(data);
            InsertCharacterStatisticTimestamp(data);

        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Null Sid and zero LastUpdateTime are treated as wildcards, giving four filter cases; an SQL
    /// error returns null, while no match returns an empty list.
    /// </summary>
    public List<CharacterStatisticTimestamp> QueryCharacterStatisticTimestamp(CharacterStatisticTimestamp data)
    {

        List<CharacterStatisticTimestamp> query = null;

        string sql = "select * from " + "CharacterStatisticTimestamp" + " ";

        //设值查询语句
        try
        {

            if (data.Sid != null && data.LastUpdateTime == 0)
            {
                sql += "where Sid=?";

                query = sqlManager.Query<CharacterStatisticTimestamp>(sql,data.Sid);
            }
            else if (data.Sid != null && data.LastUpdateTime != 0)
            {
                sql += "where Sid=? and LastUpdateTime=?";

                query = sqlManager.Query<CharacterStatisticTimestamp>(sql, data.Sid, data.LastUpdateTime);
            }
            else if (data.Sid == null && data.LastUpdateTime != 0)
            {
                sql += "where  LastUpdateTime=?";

                query = sqlManager.Query<CharacterStatisticTimestamp>(sql, data.LastUpdateTime);
            }
            else if (data.Sid == null && data.LastUpdateTime == 0)
            {
                query = sqlManager.Query<CharacterStatisticTimestamp>(sql);
            }

        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;

        }

        return query;
    }

    /// <summary>
    /// Same four-way filter as the list query, reduced to its first row or null.
    /// </summary>
    public CharacterStatisticTimestamp FindCharacterStatisticTimestamp(CharacterStatisticTimestamp data)
    {
        List<CharacterStatisticTimestamp> query = null;

        string sql = "select * from " + "CharacterStatisticTimestamp" + " ";

        //设值查询语句
        try
        {

            if (data.Sid != null && data.LastUpdateTime == 0)
            {
                sql += "where Sid=?";

                query = sqlManager.Query<CharacterStatisticTimestamp>(sql,data.Sid);
            }
            else if (data.Sid != null && data.LastUpdateTime != 0)
            {
                sql += "where Sid=? and LastUpdateTime=?";

                query = sqlManager.Query<CharacterStatisticTimestamp>(sql, data.Sid, data.LastUpdateTime);
            }
            else if (data.Sid == null && data.LastUpdateTime != 0)
            {
                sql += "where  LastUpdateTime=?";

                query = sqlManager.Query<CharacterStatisticTimestamp>(sql, data.LastUpdateTime);
            }
            else if (data.Sid == null && data.LastUpdateTime == 0)
            {
                query = sqlManager.Query<CharacterStatisticTimestamp>(sql);
            }

        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;

        }
        //返回查询结果
        if (query != null && query.Count >= 1)
        {
            return query[0];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Looks up by Sid only; a null or empty Sid is reported through ShowError and returns null
    /// without querying.
    /// </summary>
    public CharacterStatisticTimestamp FindCharacterStatisticTimestampBySid(string sid)
    {
        List<CharacterStatisticTimestamp> query = null;

        //判断是否有主键
        if (sid == null || sid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return null;
        }
        //组织查询语句
        string sql = "select * from " + "CharacterStatisticTimestamp" + " ";
        //设值查询语句
        try
        {
            sql += "where Sid=?";

            query = sqlManager.Query<CharacterStatisticTimestamp>(sql, sid);
        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;
        }
        //返回查询结果
        if (query != null && query.Count >= 1)
        {
            return query[0];
        }
        else
        {
            return null;
        }
    }

    #endregion

    #region abilityStatisticTimestamp

    /// <summary>
    /// Same upsert as the character timestamp version, applied to AbilityStatisticTimestamp and
    /// keyed on Sid.
    /// </summary>
    public void InsertAbilityStatisticTimestamp(AbilityStatisticTimestamp data)
    {
        string sql = "insert into AbilityStatisticTimestamp (Sid,LastUpdateTime) values (?,?)";
        try
        {

            DeleteAbilityStatisticTimestamp(data);
            sqlManager.Execute(sql, data.Sid, data.LastUpdateTime);

        }
        catch (Exception e)
        {
			ShowError(e.Message);
			return;
        }
    }

    public void DeleteAbilityStatisticTimestamp(AbilityStatisticTimestamp data)
    {
        //判断是否有主键
        if (data.Sid == null || data.Sid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "AbilityStatisticTimestamp" + " where " + "Sid" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Sid);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Mirrors UpdateCharacterStatisticTimestamp: a lookup that includes a nonzero LastUpdateTime
    /// misses when the stored time differs, and the insert path then replaces the Sid's row.
    /// </summary>
    public void UpdateAbilityStatisticTimestamp(AbilityStatisticTimestamp data)
    {
        if (FindAbilityStatisticTimestamp(data) == null)
        {
            InsertAbilityStatisticTimestamp(data);
            return;
        }
        //判断是否有主键
        if (data.Sid == null || data.Sid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }

        try
        {
            // The insert deletes by Sid again, so the Sid ends with at most one row holding the
            // given time.
            DeleteAbilityStatisticTimestamp(data);
            InsertAbilityStatisticTimestamp(data);

        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Null Sid and zero LastUpdateTime act as wildcards across the four branches; returns null
    /// only after an SQL error.
    /// </summary>
    public List<AbilityStatisticTimestamp> QueryAbilityStatisticTimestamp(AbilityStatisticTimestamp data)
    {

        List<AbilityStatisticTimestamp> query = null;

        string sql = "select * from " + "AbilityStatisticTimestamp" + " ";

        //设值查询语句
        try
        {

            if (data.Sid != null && data.LastUpdateTime == 0)
            {
                sql += "where Sid=?";

                query = sqlManager.Query<AbilityStatisticTimestamp>(sql,data.Sid);
            }
            else if (data.Sid != null && data.LastUpdateTime != 0)
            {
                sql += "where Sid=? and LastUpdateTime=?";

                query = sqlManager.Query<AbilityStatisticTimestamp>(sql, data.Sid, data.LastUpdateTime);
            }
            else if (data.Sid == null && data.LastUpdateTime != 0)
            {
                sql += "where  LastUpdateTime=?";

                query = sqlManager.Query<AbilityStatisticTimestamp>(sql, data.LastUpdateTime);
            }
            else if (data.Sid == null && data.LastUpdateTime == 0)
            {
                query = sqlManager.Query<AbilityStatisticTimestamp>(sql);
            }

        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;

        }

        return query;
    }

    /// <summary>
    /// Returns the first row of the same four-way filter, or null.
    /// </summary>
    public AbilityStatisticTimestamp FindAbilityStatisticTimestamp(AbilityStatisticTimestamp data)
    {
        List<AbilityStatisticTimestamp> query = null;

        string sql = "select * from " + "AbilityStatisticTimestamp" + " ";

        //设值查询语句
        try
        {

            if (data.Sid != null && data.LastUpdateTime == 0)
            {
                sql += "where Sid=?";

                query = sqlManager.Query<AbilityStatisticTimestamp>(sql,data.Sid);
            }
            else if (data.Sid != null && data.LastUpdateTime != 0)
            {
                sql += "where Sid=? and LastUpdateTime=?";

                query = sqlManager.Query<AbilityStatisticTimestamp>(sql, data.Sid, data.LastUpdateTime);
            }
            else if (data.Sid == null && data.LastUpdateTime != 0)
            {
                sql += "where  LastUpdateTime=?";

                query = sqlManager.Query<AbilityStatisticTimestamp>(sql, data.LastUpdateTime);
            }
            else if (data.Sid == null && data.LastUpdateTime == 0)
            {
                query = sqlManager.Query<AbilityStatisticTimestamp>(sql);
            }

        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;

        }
        //返回查询结果
        if (query != null && query.Count >= 1)
        {
            return query[0];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Filters on Sid only and rejects a null or empty Sid before querying.
    /// </summary>
    public AbilityStatisticTimestamp FindAbilityStatisticTimestampBySid(string sid)
    {
        List<AbilityStatisticTimestamp> query = null;

        //判断是否有主键
        if (sid == null || sid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return null;
        }
        //组织查询语句
        string sql = "select * from " + "AbilityStatisticTimestamp" + " ";
        //设值查询语句
        try
        {
            sql += "where Sid=?";

            query = sqlManager.Query<AbilityStatisticTimestamp>(sql, sid);
        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;
        }
        //返回查询结果
        if (query != null && query.Count >= 1)
        {
            return query[0];
        }
        else
        {
            return null;
        }
    }

    #endregion

    #region Day

    /// <summary>
    /// Replaces any Day with the same Id. Errors are not shown but rethrown as a new Exception that
    /// carries only the message text.
    /// </summary>
    public void InsertDay(Day data)
    {
        string sql = "insert into Day(Id,Name,Sort,IsCharge) values (?,?,?,?)";
        try
        {

            // The delete runs before IsCharge is encrypted; it only needs Id, and it reports an
            // empty Id through ShowError without stopping the insert.
            DeleteDay(data);
            // IsCharge is stored as the encryption of Name, a colon and the flag; for Name "Day1"
            // and IsCharge "1" the plain text is "Day1:1". The readers below use the Name prefix
            // to cut the flag back out, so Name must not change between write and read. The
            // caller's IsCharge now holds ciphertext.
            data.IsCharge = Util.encryptDES(key,iv,data.Name+":"+data.IsCharge);
            sqlManager.Execute(sql, data.Id, data.Name, data.Sort, data.IsCharge);
        }
        catch (Exception e)
        {

			// The original exception's type and stack trace are not carried over, only its
			// Message.
			throw new Exception(e.Message);

        }
    }

    /// <summary>
    /// Deletes by Id alone; a null or empty Id is reported through ShowError and nothing is run.
    /// </summary>
    public void DeleteDay(Day data)
    {
        //判断是否有主键
        if (data.Id == null || data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "Day" + " where " + "Id" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Rewrites all columns of the Day with this Id; a null or empty Id is reported and nothing
    /// changes.
    /// </summary>
    public void UpdateDay(Day data)
    {
        //判断是否有主键
        if (data.Id == null || data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update Day set Id=? " +
            " ,Name=? " +
            " ,Sort=? " +
            " ,IsCharge=? " +
            "where Id=?";
        try
        {
            // Encrypts Name, a colon and IsCharge exactly as InsertDay does and writes the
            // ciphertext back into the caller's object, so the same object must have IsCharge
            // reset to plain text before it is passed in again.
            data.IsCharge = Util.encryptDES(key,iv,data.Name+":"+data.IsCharge);
            sqlManager.Execute(sql, data.Id, data.Name, data.Sort, data.IsCharge, data.Id);


        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Returns one page of Days with IsCharge decrypted, or null when the page is empty or an error
    /// was shown.
    /// </summary>
    public DayWithPage QueryDayByPage(int page,int limit)
    {
        DayWithPage result = null;
		List<Day> result1 = null;
		List<Day> result2 = null;

		//计算开始条目数
		int start  = (page-1)*limit;
        //组织查询语句
        string sql = "select * from Day limit ?,?";
        string sqlCount = "select * from Day";

        try
        {
			// With two arguments SQLite reads LIMIT ?,? as offset then row count, so page 2 with
			// limit 5 reads rows 6 to 10.
			result1 = sqlManager.Query<Day>(sql,start,limit);
			// The whole table is loaded just to count rows for Total and for the offset check
			// below.
			result2 = sqlManager.Query<Day>(sqlCount);
			// If the offset is at or past the last row, the query steps back one page: with 10
			// rows, limit 5 and page 3, the offset of 10 becomes 5 and rows 6 to 10 are returned,
			// while Page still reports 3.
			if(start >= result2.Count){
				start -= limit;
				result1 = sqlManager.Query<Day>(sql,start,limit);
			
			}

			// This loop runs before the empty check, so a null result would throw here; the catch
			// below then shows the error and returns null.
			foreach(Day d in result1){
				string isCharge = d.IsCharge;
				string newIsCharge = Util.decryptDES(key,iv,isCharge);
				// Cuts the text after "Name:" and removes spaces. For Name "Day1" and decrypted
				// "Day1:1", IndexOf gives 0, and 0 + 4 + 1 = 5, so the flag is "1".
				d.IsCharge = newIsCharge.Substring(newIsCharge.IndexOf(d.Name+":")+d.Name.Length+1).Replace(" ",string.Empty);
			}

		    // An empty page returns null rather than an empty DayWithPage.
		    if(result1 == null || result1.Count == 0){
				return null;
			}

            result = new DayWithPage();
			result.Page = page;
            result.DayList = result1;
			// Converting both counts to float makes the division fractional before rounding up: 11
			// rows with limit 5 give 2.2, so Total is 3.
			result.Total = Mathf.CeilToInt(float.Parse(result2.Count.ToString())/float.Parse( limit.ToString()));
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return null;
        }

        return result;
    }

    /// <summary>
    /// Looks a Day up by Id and decrypts IsCharge with the same Name-prefix cut used by the paged
    /// query; a null or empty id returns null without querying.
    /// </summary>
    public Day FindDayByKey(string id)
    {
        List<Day> query = null;

        //判断是否有主键
        if (id == null || id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return null;
        }
        //组织查询语句
        string sql = "select * from " + "Day" + " ";




        try
        {
            sql += "where Id=?";
            query = sqlManager.Query<Day>(sql, id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;
        }
        if (query != null && query.Count >= 1)
        {
			// Only the first match is decrypted and returned; since the query filters on Id,
			// further rows would share that Id.
			string isCharge = query[0].IsCharge;
			string decryptCharge = Util.decryptDES(key,iv,isCharge);
			query[0].IsCharge = decryptCharge.Substring(decryptCharge.IndexOf(query[0].Name+":")+query[0].Name.Length+1).Replace(" ",string.Empty);
            return query[0];
        }
        else
        {
            return null;
        }
    }

    #endregion

    #region DictCharacter

    /// <summary>
    /// Replaces the character identified by Id and Bid, encrypts Source in place and stores a
    /// composite Key column. Errors are rethrown as a new Exception whose message is the original
    /// stack trace text.
    /// </summary>
    public void InsertDictCharacter(DictCharacter data)
    {
        string sql = "insert into DictCharacter (Key,Id,Lid,IsWrite,Bid,Source,Sort,Spell) values (?,?,?,?,?,?,?,?)";
        try
        {

            // Deletes only the row with this Id and Bid, so the same character Id under other Bid
            // values is left alone.
            DeleteDictCharacter(data);
            data.Source = Util.encryptDES(key,iv,data.Source);
            // Key is built as Id + "A" + Lid + "B" + Bid; for Id "12", Lid "3" and Bid "7" it is
            // "12A3B7". It is the first bound value, matching the first column in the insert list.
            sqlManager.Execute(sql,data.Id+"A"+data.Lid+"B"+data.Bid,data.Id, data.Lid,data.IsWrite,data.Bid, data.Source, data.Sort, data.Spell);
        }
        catch (Exception e)
        {

			// The new exception's message is e.StackTrace rather than e.Message.
			throw new Exception(e.StackTrace);
        }
    }

    /// <summary>
    /// Requires both Id and Bid; if either is null or empty the problem is reported through
    /// ShowError and nothing is deleted.
    /// </summary>
    public void DeleteDictCharacter(DictCharacter data)
    {
        //判断是否有主键
        if (data.Id == null || data.Id.Equals(string.Empty) || data.Bid == null || data.Bid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "DictCharacter" + " where " + "Id" + "=?";

        try
        {
            // The guard above has already ensured Bid is set, so the delete filters on Id and Bid
            // together.
            if(data.Bid!=null && data.Bid!=string.Empty){
				sql +=" and Bid=?";
				sqlManager.Execute(sql,data.Id,data.Bid);
			}else{
				sqlManager.Execute(sql, data.Id);
			}

        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Finds the row by Id and Bid and rewrites its columns; Source is encrypted here, so it must
    /// be plain text on entry and the caller's object ends up holding ciphertext.
    /// </summary>
    public void UpdateDictCharacter(DictCharacter data)
    {
        //判断是否有主键
        if (data.Id == null || data.Id.Equals(string.Empty) || data.Bid == null || data.Bid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }

        string sql = "update DictCharacter set Id=?,Lid=?,IsWrite=?,Bid=? " +
            " ,Source=? " +
            " ,Sort=? " +
            " ,Spell=? " +
            "where Id=? and Bid=?";
        try
        {
            
            // Key is not among the updated columns, so it keeps the value built at insert time.
            data.Source = Util.encryptDES(key,iv,data.Source);
            sqlManager.Execute(sql, data.Id, data.Lid, data.IsWrite, data.Bid, data.Source, data.Sort, data.Spell,data.Id, data.Bid);


        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Returns one page of characters for a book, ordered by lesson and then Sort, with Source
    /// reduced to its first decrypted character; an empty page returns null.
    /// </summary>
    public DictCharacterWithPage QueryDictCharacterByPage(string bid,int page, int limit)
    {
        DictCharacterWithPage result = null;
		List<DictCharacter> result1 = null;
		List<DictCharacter> result2 = null;
		//计算开始条目数
		int start  = (page-1)*limit;
        //组织查询语句
		string sql = "select * from DictCharacter where bid=? order by cast(lid as integer) asc,Sort asc limit ?,? ";
		string sqlCount = "select * from DictCharacter  where bid=?";
        try
        {
			// Lid is cast to integer so lessons sort numerically: as text "10" would come before
			// "9". The arguments bind in order bid, offset and row count.
			result1 = sqlManager.Query<DictCharacter>(sql,bid,start,limit);
			result2 = sqlManager.Query<DictCharacter>(sqlCount,bid);
			// Null or empty Source values are left as they are; all others are decrypted and cut
			// to their first character, so any text after it is not returned.
			if(result1 !=null && result1.Count > 0){
				foreach(DictCharacter d in result1){
					if(d.Source != null && d.Source != string.Empty){
						d.Source = Util.decryptDES(key,iv,d.Source).Substring(0,1);
					}
					
				}
			}else{
				return null;
			}
            result = new DictCharacterWithPage();
			result.Page = page;
            result.DictCharacterList = result1;
			// Total is based on every row for this bid: 23 rows with limit 10 gives ceil(2.3) = 3.
			result.Total = Mathf.CeilToInt(float.Parse(result2.Count.ToString())/float.Parse( limit.ToString()));
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return null;
        }

        return result;
    }

	/// <summary>
	/// Counts a book's characters by loading the matching rows and taking the list length;
	/// needWrite adds the IsWrite = 1 filter. After an error the result is 0, the same value as an
	/// empty book.
	/// </summary>
	public int QueryCharacterCountByBookId(string bid,bool needWrite)
    {
		List<DictCharacter> result1 = null;
		int count = 0;

		string sqlCount = "select * from DictCharacter  where bid=?";
        try
        {
			// The filter is appended before the query runs; bid stays the only bound parameter.
			if(needWrite){
				sqlCount += " and IsWrite = 1";
			}
			result1 = sqlManager.Query<DictCharacter>(sqlCount,bid);
			if(result1!=null){
				 count = result1.Count;
			}
			
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return 0;
        }

		return count;
    }

    /// <summary>
    /// Returns the characters of one lesson as Character objects carrying Id, first-character
    /// Source and Spell, or null when the lesson has none or an error was shown.
    /// </summary>
    public List<Character> QueryCharacterByLesson(BookLesson lesson)
    {
		List<Character> result = null;
		List<DictCharacter> result1 = null;
		//组织查询语句
		string sql = "select * from DictCharacter where Lid=?  order by cast(lid as integer) asc, Sort asc";
        try
        {
			// Every row shares the same Lid here, so the ordering comes down to Sort ascending.
			result1 = sqlManager.Query<DictCharacter>(sql,lesson.Id);
			if(result1 !=null && result1.Count > 0){
				foreach(DictCharacter d in result1){
					
					d.Source = Util.decryptDES(key,iv,d.Source).Substring(0,1);
					
				}
			}else{
				return null;
			}
			// The mapping copies only Id, Source and Spell; any other DictCharacter columns are
			// dropped.
			result = new List<Character>();
			foreach(DictCharacter d in result1){
				Character tmpCharacter = new Character();
				tmpCharacter.Id = d.Id;
				tmpCharacter.Source = d.Source;
				tmpCharacter.Spell = d.Spell;
				result.Add(tmpCharacter);
			}
        
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return null;
        }

        return result;
    }


    
	/// <summary>
	/// Returns characters from the same book that can be shown alongside character cid, in a fixed
	/// order. It first checks that the book has any rows at all and returns null if not. The main
	/// query then keeps rows other than cid whose Spell differs from cid's, whose Sort is below
	/// cid's Sort + 10 and whose lesson number is at most cid's.
	/// </summary>
	public List<Character> QueryRandomCharacterWithOutById(string cid, string bid, int limit)
    {
        List<Character> result = null;
        List<DictCharacter> result1 = null;
        List<DictCharacter> allList = null;
        // This first load only tests whether the book has any characters; the rows themselves are
        // not used further.
        string sqlAll = "select * from DictCharacter  where bid=?";
        try
        {
            allList = sqlManager.Query<DictCharacter>(sqlAll,bid);
            if(allList == null || allList.Count == 0){
                return null;
            }
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return null;
        }
        //组织查询语句
        string sql = "select * from DictCharacter where bid=? and Id != ? and Spell != (select Spell from DictCharacter where bid=? and  Id = ?) and Sort<(select Sort+10  from DictCharacter where bid=? and  Id = ?) and cast(Lid as integer)<cast((select Lid+1 from DictCharacter where bid=? and  Id = ?) as integer) order by cast(Lid as integer) asc, Sort asc limit ?,? ";

		// An offset of 1 skips the first row of the ordered candidates.
		int start = 1;
 
        try
        {
            // Each subquery takes bid and cid, so the pair is bound four times, followed by the
            // offset and limit*2. With cid in lesson 3 at Sort 5, candidates come from lessons up
            // to 3 with Sort below 15, and at most limit*2 rows are returned. SQLite turns the
            // text Lid into a number for Lid+1, so the cast comparison is numeric. If cid is not
            // in the book the subqueries yield NULL, no row matches, and null is returned.
            result1 = sqlManager.Query<DictCharacter>(sql,bid,cid,bid,cid,bid,cid,bid,cid, start, limit*2);
            if(result1 !=null && result1.Count > 0){
                foreach(DictCharacter d in result1){
                    
                    d.Source = Util.decryptDES(key,iv,d.Source).Substring(0,1);
                    
                }
            }else{
                return null;
            }
            result = new List<Character>();
            foreach(DictCharacter d in result1){
                Character tmpCharacter = new Character();
                tmpCharacter.Id = d.Id;
                tmpCharacter.Source = d.Source;
                tmpCharacter.Spell = d.Spell;
                result.Add(tmpCharacter);
            }
        
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return null;
        }

        return result;
    }


    /// <summary>
    /// Requires both id and bid, and returns the first matching character with its Source
    /// decrypted.
    /// </summary>
    public DictCharacter FindDictCharacterByKey(string id,string bid)
    {
        List<DictCharacter> query = null;

        //判断是否有主键
        if (id == null || id.Equals(string.Empty) || bid == null || bid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return null;
        }
        //组织查询语句
        string sql = "select * from " + "DictCharacter" + " ";




        try
        {
            sql += "where Id=? and Bid =?";
            query = sqlManager.Query<DictCharacter>(sql, id,bid);
        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;
        }
        if (query != null && query.Count >= 1)
        {
			// A decrypted Source longer than one character is cut to its first character; a
			// one-character or empty value is returned as is.
			string decryptSource = Util.decryptDES(key,iv,query[0].Source);
			if(decryptSource.Length>1){
				query[0].Source = decryptSource.Substring(0,1);
			}else{
				query[0].Source = decryptSource;
			}
            return query[0];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// ids is a comma-separated list placed directly inside IN ( ), so it must already be valid SQL
    /// values. Only Id and Source are selected, so other fields of the returned objects keep their
    /// defaults. Returns null when nothing matches or an error was shown.
    /// </summary>
    public List<DictCharacter> QueryDictCharacterListByIds(string ids)
    {

        List<DictCharacter> query = null;

        //判断是否有主键
        if (ids == null || ids.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return null;
        }
        //组织查询语句
		string sql = "select distinct Id,Source from DictCharacter ";
        try
        {
            // The ordering uses lid and Sort even though they are not in the select list.
            sql += "where Id in ("+ids+")"+" order by cast(lid as integer) asc, Sort asc";


            // No bound parameters are passed, because the id list is already part of the statement
            // text.
            query = sqlManager.Query<DictCharacter>(sql);
        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;

        }
		if(query!=null && query.Count>0){
			foreach(DictCharacter d in query){
				d.Source = Util.decryptDES(key,iv,d.Source).Substring(0,1);
			}
			
		}

        if (query != null && query.Count >= 1)
        {
			return query;
		}
		else
		{
			return null;
		}
    }

	/// <summary>
	/// Single-id form of the query above: the id is bound as a parameter, Source is cut to its
	/// first decrypted character, and only the first distinct row is returned.
	/// </summary>
	public DictCharacter QueryDictCharacterListById(string id)
	{
		
		List<DictCharacter> query = null;
		
		//判断是否有主键
		if (id == null || id.Equals(string.Empty))
		{
			ShowError("primary key can not be null");
			return null;
		}
		//组织查询语句
		string sql = "select distinct Id,Source from DictCharacter ";
		try
		{
			sql += "where Id = ?";
			
			
			// DISTINCT on Id and Source leaves one row for each different stored Source with this
			// Id, and only the first is kept below.
			query = sqlManager.Query<DictCharacter>(sql, id);
		}
		catch (Exception e)
		{
			ShowError(e.Message);
			
			return null;
			
		}
		if(query!=null && query.Count>0){
			foreach(DictCharacter d in query){
				d.Source = Util.decryptDES(key,iv,d.Source).Substring(0,1);
			}
			
		}
		
		if (query != null && query.Count >= 1)
		{
			return query[0];
		}
		else
		{
			return null;
		}
	}

    #endregion

    #region Read

    /// <summary>
    /// Replaces any Read with the same Id; no column is encrypted, and errors are rethrown with the
    /// original message only.
    /// </summary>
    public void InsertRead(Read data)
    {
        string sql = "insert into Read (Id,Title,CoverUrl,IsCharge) values (?,?,?,?)";
        try
        {

            DeleteRead(data);
            sqlManager.Execute(sql, data.Id, data.Title, data.CoverUrl, data.IsCharge);
        }
        catch (Exception e)
        {

			throw new Exception(e.Message);

        }
    }

    /// <summary>
    /// Id must be non-null: Equals is called on it directly, so null throws a
    /// NullReferenceException here, outside the try, while an empty string is reported through
    /// ShowError.
    /// </summary>
    public void DeleteRead(Read data)
    {
        //判断是否有主键
		if(data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "Read" + " where " + "Id" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Same non-null requirement on Id as DeleteRead, followed by a full-row update matched on Id.
    /// </summary>
    public void UpdateRead(Read data)
    {
        //判断是否有主键
		if(data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update Read set Id=? " +
            " ,Title=? " +
            " ,CoverUrl=? " +
            " ,IsCharge=? " +
            "where Id=?";
        try
        {
            sqlManager.Execute(sql, data.Id, data.Title, data.CoverUrl, data.IsCharge, data.Id);


        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Returns a page of Reads ordered by Id. Unlike the Day and DictCharacter pages, an empty page
    /// still returns a wrapper with an empty list, and there is no step-back when the offset passes
    /// the end.
    /// </summary>
    public ReadWithPage QueryReadByPage(int page,int limit)
    {
        ReadWithPage result = null;
        List<Read> result1 = null;
        List<Read> result2 = null;

        //计算开始条目数
        int start  = (page-1)*limit;
        //组织查询语句
        string sql = "select * from Read order by Id asc limit ?,? ";
        string sqlCount = "select * from Read";

        try
        {
            result1 = sqlManager.Query<Read>(sql,start,limit);
            result2 = sqlManager.Query<Read>(sqlCount); 

            // Total comes from the full table count: 7 rows with limit 3 gives ceil(2.33) = 3.
            result = new ReadWithPage();
            result.Page = page;
            result.ReadList = result1;
            result.Total = Mathf.CeilToInt(float.Parse(result2.Count.ToString())/float.Parse( limit.ToString()));
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return null;
        }

        return result;
    }

    /// <summary>
    /// Looks up by Id and returns the first row, or null for a missing or empty id.
    /// </summary>
    public Read FindReadByKey(string id)
    {
        List<Read> query = null;

        //判断是否有主键
        if (id == null || id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return null;
        }
        //组织查询语句
		string sql = "select * from " + "Read" + " ";




        try
        {
			sql += "where Id=?";
			query = sqlManager.Query<Read>(sql, id);
        }
        catch (Exception e)
        {
			ShowError(e.Message);

			return null;
        }
        if (query != null && query.Count >= 1)
        {
            return query[0];
        }
        else
        {
            return null;
        }
    }

    #endregion

    #region ProductVersion

    /// <summary>
    /// Replaces the ProductVersion with the same Id; nothing is encrypted and errors are rethrown
    /// with their message.
    /// </summary>
    public void InsertProductVersion(ProductVersion data)
    {
        string sql = "insert into ProductVersion (Id,Pid,Version,Changed,Platform,Url,CreateTime) values (?,?,?,?,?,?,?)";
        try
        {

            DeleteProductVersion(data);
            sqlManager.Execute(sql, data.Id, data.Pid, data.Version, data.Changed, data.Platform, data.Url, data.CreateTime);
        }
        catch (Exception e)
        {

			throw new Exception(e.Message);

        }
    }

    /// <summary>
    /// Deletes by Id; a null or empty Id is reported through ShowError and nothing runs.
    /// </summary>
    public void DeleteProductVersion(ProductVersion data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "ProductVersion" + " where " + "Id" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Rewrites all seven columns of the row with this Id; Id is bound twice, as a new value and as
    /// the filter.
    /// </summary>
    public void UpdateProductVersion(ProductVersion data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update ProductVersion set Id=? " +
            " ,Pid=? " +
            " ,Version=? " +
            " ,Changed=?" +
            " ,Platform=?" +
            " ,Url=?" +
            " ,CreateTime=?" +
            " where Id=?";
        try
        {
            sqlManager.Execute(sql, data.Id, data.Pid, data.Version, data.Changed, data.Platform, data.Url, data.CreateTime, data.Id);
        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    #endregion
    /// <summary>
    /// 查询最近的productVersion
    /// </summary>
    public ProductVersion QueryLastProductVersion()
    {
		// Returns the ProductVersion with the highest Version for the current platform, or null
		// when there is none or an error was shown.
		ProductVersion r = null;

		List<ProductVersion> query;
        // Descending order puts the highest Version first, and only that row is used below.
        string sql = "select * from ProductVersion where Platform=? order by Version desc ";

        try
        {
			// The Platform filter is whatever Util.getSystemType returns, the same value
			// QueryProductShowWithPage compares with "1".
			query = sqlManager.Query<ProductVersion>(sql,Util.getSystemType());
		}
		catch (Exception e)
		{
			ShowError(e.Message);
			return null;
		}
		if(query == null || query.Count == 0){
			return null;
		}

		r = query[0];

		return r;
    }

    #region ProductInfo
    /// <summary>
    /// 插入productinfo
    /// </summary>
    public void InsertProductInfo(ProductInfo data)
    {
        // Replaces any ProductInfo with the same Id; errors are rethrown with their message.
        string sql = "insert into ProductInfo (Id,Pid,Code,ClientType,Content,IsEffect,Version) values (?,?,?,?,?,?,?)";
        try
        {

            DeleteProductInfo(data);
            sqlManager.Execute(sql, data.Id, data.Pid, data.Code, data.ClientType, data.Content, data.IsEffect, data.Version);
        }
        catch (Exception e)
        {

			throw new Exception(e.Message);

        }
    }

    /// <summary>
    /// Deletes by Id after the usual null or empty check.
    /// </summary>
    public void DeleteProductInfo(ProductInfo data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "ProductInfo" + " where " + "Id" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Full-row update by Id; Id is bound twice, as the new value and as the filter.
    /// </summary>
    public void UpdateProductInfo(ProductInfo data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update ProductInfo set Id=? " +
            " ,Pid=? " +
            " ,Code=? " +
            " ,ClientType=?" +
            " ,Content=?" +
            " ,IsEffect=?" +
            " ,Version=?" +
            " where Id=?";
        try
        {
            sqlManager.Execute(sql, data.Id, data.Pid, data.Code, data.ClientType, data.Content, data.IsEffect, data.Version, data.Id);
        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }
    #endregion
    /// <summary>
    /// 根据产品类型查询最近的最新的productinfo
    /// </summary>
    public ProductInfo QueryProductInfo(string code)
    {
        // Returns the first ProductInfo whose Code matches, or null when none does.
        ProductInfo r = null;

        List<ProductInfo> query;
        string sql = "select * from ProductInfo where Code=?  ";

        try
        {
            query = sqlManager.Query<ProductInfo>(sql, code);
        }
        catch (Exception e)
        {
            // Unlike most lookups here, an SQL error is rethrown as a UnityException rather than
            // shown and turned into null.
            throw new UnityException(e.Message);
        }
        if (query == null || query.Count == 0)
        {
            return null;
        }

        r = query[0];

        return r;
    }

    #region ProductShow

    /// <summary>
    /// 插入ProductShow
    /// </summary>
    public void InsertProductShow(ProductShow data)
    {
        // Lists 27 columns with 27 placeholders, and the Execute call below binds them in the same
        // order, so adding a column means changing all three together.
        string sql = "insert into ProductShow (Id,ForVersion,ServiceId, Title, Des, Content,AssetBundlePcUrl,AssetBundleAndroidUrl,AssetBundleIOSUrl,AssetBundleVersion, Price, VipPrice, ShowVipPrice,Unit, PriceShow, PayType, IsIOS,AppId, IsHot, CoverUrl, PayUrl, HasRealGoods, Platforms, Product, ForProducts, ProductSort, IsEffect) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
        try
        {
            DeleteProductShow(data);
            // Price, VipPrice and Unit are each stored as the encryption of Title, a colon and the
            // value; the readers locate the value by the Title prefix, so Title must be the same
            // when the row is read. These fields of the caller's object now hold ciphertext.
            data.Price = Util.encryptDES(key,iv,data.Title+":"+data.Price);
            data.VipPrice = Util.encryptDES(key,iv,data.Title+":"+data.VipPrice);
            data.Unit = Util.encryptDES(key,iv,data.Title+":"+data.Unit);
            // Each asset bundle URL is encrypted without a prefix and only when it is non-null, so
            // null URLs are stored as null.
            if(data.AssetBundlePcUrl!=null){
                data.AssetBundlePcUrl = Util.encryptDES(key,iv,data.AssetBundlePcUrl);
            }
            if(data.AssetBundleIOSUrl!=null){
                data.AssetBundleIOSUrl = Util.encryptDES(key,iv,data.AssetBundleIOSUrl);
            }
            if(data.AssetBundleAndroidUrl!=null){
                data.AssetBundleAndroidUrl = Util.encryptDES(key,iv,data.AssetBundleAndroidUrl);
            }
            sqlManager.Execute(sql, data.Id, data.ForVersion, data.ServiceId, data.Title, data.Des, data.Content,data.AssetBundlePcUrl,data.AssetBundleAndroidUrl,data.AssetBundleIOSUrl,data.AssetBundleVersion, data.Price, data.VipPrice, data.ShowVipPrice, data.Unit, data.PriceShow, data.PayType, data.IsIOS,data.AppId, data.IsHot, data.CoverUrl, data.PayUrl, data.HasRealGoods, data.Platforms, data.Product, data.ForProducts, data.ProductSort, data.IsEffect);
        }
        catch (Exception e)
        {

			throw new Exception(e.Message);

        }
    }

    /// <summary>
    /// 删除ProductShow
    /// </summary>
    public void DeleteProductShow(ProductShow data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "ProductShow" + " where " + "Id" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// 更新ProductShow
    /// </summary>
    public void UpdateProductShow(ProductShow data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        // Full-row update by Id, with 27 set columns followed by Id for the filter, 28 bound
        // values in all.
        string sql = "update ProductShow set Id=? " +
            " ,ForVersion=? " +
            " ,ServiceId=? " +
            " ,Title=?" +
            " ,Des=?" +
            " ,Content=?" +
            " ,AssetBundlePcUrl=?" +
            " ,AssetBundleAndroidUrl=?" +
            " ,AssetBundleIOSUrl=?" +
            " ,AssetBundleVersion=?" +
            " ,Price=?" +
            " ,VipPrice=?" +
            " ,ShowVipPrice=?" +
            " ,Unit=?" +
            " ,PriceShow=?" +
            " ,PayType=?" +
            " ,IsIOS=?" +
            " ,AppId=?" +
            " ,IsHot=?" +
            " ,CoverUrl=?" +
            " ,PayUrl=?" +
            " ,HasRealGoods=?" +
            " ,Platforms=?" +
            " ,Product=?" +
            " ,ForProducts=?" +
            " ,ProductSort=?" +
            " ,IsEffect=?" +
            " where Id=?";
        try
        {
            // Uses the same Title-prefixed encryption as the insert and overwrites the caller's
            // fields, so they must be plain text on entry.
            data.Price = Util.encryptDES(key,iv,data.Title+":"+data.Price);
            data.VipPrice = Util.encryptDES(key,iv,data.Title+":"+data.VipPrice);
            data.Unit = Util.encryptDES(key,iv,data.Title+":"+data.Unit);
            if(data.AssetBundlePcUrl!=null){
                data.AssetBundlePcUrl = Util.encryptDES(key,iv,data.AssetBundlePcUrl);
            }
            if(data.AssetBundleIOSUrl!=null){
                data.AssetBundleIOSUrl = Util.encryptDES(key,iv,data.AssetBundleIOSUrl);
            }
            if(data.AssetBundleAndroidUrl!=null){
                data.AssetBundleAndroidUrl = Util.encryptDES(key,iv,data.AssetBundleAndroidUrl);
            }
            sqlManager.Execute(sql, data.Id, data.ForVersion, data.ServiceId, data.Title, data.Des, data.Content, data.AssetBundlePcUrl, data.AssetBundleAndroidUrl, data.AssetBundleIOSUrl, data.AssetBundleVersion, data.Price, data.VipPrice, data.ShowVipPrice, data.Unit, data.PriceShow, data.PayType, data.IsIOS, data.AppId, data.IsHot, data.CoverUrl, data.PayUrl, data.HasRealGoods, data.Platforms, data.Product, data.ForProducts, data.ProductSort, data.IsEffect, data.Id);
        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    #endregion

   
    /// <summary>
    /// 获取产品列表
    /// </summary>
    public ProductShowWithPage QueryProductShowWithPage(int page,int limit)
    {

        // Returns one page of products with prices, unit and URLs decrypted. Errors are both shown
        // and rethrown as a UnityException, so callers receive an exception rather than null; an
        // empty page returns null.
        ProductShowWithPage r = null;
        List<ProductShow> query = null;
        List<ProductShow> query1 = null;
        int start  = (page-1)*limit;
		// The device type is read once and decides below whether only IOS-flagged products are
		// listed.
		string deviceType = Util.getSystemType();

        string sql = "select * from ProductShow order by IsHot desc,ProductSort asc limit ?,? ";
        string sqlCount = "select * from ProductShow";

		// When the type is "1", both the page query and the count query keep only rows with IsIOS
		// '1', so Total counts the same set of products the page draws from.
		if(deviceType.Equals("1")){
			sql = "select * from ProductShow where IsIOS='1' order by IsHot desc,ProductSort asc limit ?,? ";
			sqlCount = "select * from ProductShow where IsIOS='1'";
		}


        try
        {
            query = sqlManager.Query<ProductShow>(sql, start, limit);
            query1 = sqlManager.Query<ProductShow>(sqlCount);
            if(query == null || query.Count == 0){
               return null;
            }
            // Rows are decrypted in place, so the objects in the returned list hold plain values.
            foreach(ProductShow p in query){
                string price = Util.decryptDES(key,iv,p.Price);
                string vipPrice = Util.decryptDES(key,iv,p.VipPrice);
                string unit = Util.decryptDES(key,iv,p.Unit);

                // The value starts just after "Title:". For Title "Book" and decrypted
                // "Book:12.5", IndexOf gives 0, and 0 + 1 + 4 = 5, so the price is "12.5".
                p.Price = price.Substring(price.IndexOf(p.Title+":")+1+p.Title.Length);
                p.VipPrice = vipPrice.Substring(vipPrice.IndexOf(p.Title+":")+1+p.Title.Length);
                p.Unit = unit.Substring(unit.IndexOf(p.Title+":")+1+p.Title.Length);
                // A non-empty price is parsed and reformatted to two decimals, so "12.5" becomes
                // "12.50"; Unit keeps its decrypted text without formatting.
                if( p.Price!=string.Empty)
                {
                    p.Price = float.Parse(p.Price).ToString("F2");
                }
                if( p.VipPrice!=string.Empty)
                {
                    p.VipPrice = float.Parse(p.VipPrice).ToString("F2");
                }
                // URLs are decrypted as a whole, because they were stored without a Title prefix.
                if(p.AssetBundlePcUrl!=null){
                    string pcurl = Util.decryptDES(key,iv,p.AssetBundlePcUrl);
                    p.AssetBundlePcUrl = pcurl;
                }
                if(p.AssetBundleIOSUrl!=null){
                    string iosUrl = Util.decryptDES(key,iv,p.AssetBundleIOSUrl);
                    p.AssetBundleIOSUrl = iosUrl;
                }
                if(p.AssetBundleAndroidUrl!=null){
                    string androidUrl = Util.decryptDES(key,iv,p.AssetBundleAndroidUrl);
                    p.AssetBundleAndroidUrl = androidUrl;
                }

            }
            r = new ProductShowWithPage();
            r.Page = page;
            r.ProductShowList = query;
            r.Total = Mathf.CeilToInt(float.Parse(query1.Count.ToString())/float.Parse( limit.ToString()));
        }
        catch (Exception e)
        {
            ShowError(e.Message);

            // After ShowError the exception is still thrown, so callers must handle it.
            throw new UnityException(e.Message);
        }

        return r;
    }

    /// <summary>
    /// 查询指定productshow
    /// </summary>
    public ProductShow QueryProductShow(string productId, string serviceId)
    {
        // Finds a product by Product and ServiceId and decrypts its price fields and URLs the same
        // way as the paged query. Only the SQL query is inside the try, so a failure while
        // decrypting or parsing a price reaches the caller as an exception.
        ProductShow r = null;

        List<ProductShow> query;
        string sql = "select * from ProductShow where Product=? and ServiceId=? ";

        try
        {
            query = sqlManager.Query<ProductShow>(sql, productId,serviceId);
			if(query != null && query.Count>0){
				r = query[0];

			}else{
				return null;
			}
        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;

        }

        // Decryption starts only after the query succeeded and returned a row, so r is not null
        // here.
        string price = Util.decryptDES(key,iv,r.Price);
        string vipPrice = Util.decryptDES(key,iv,r.VipPrice);
        string unit = Util.decryptDES(key,iv,r.Unit);

        r.Price = price.Substring(price.IndexOf(r.Title+":")+1+r.Title.Length);
        r.VipPrice = vipPrice.Substring(vipPrice.IndexOf(r.Title+":")+1+r.Title.Length);
        r.Unit = unit.Substring(unit.IndexOf(r.Title+":")+1+r.Title.Length);
        if( r.Price!=string.Empty)
        {
            r.Price = float.Parse(r.Price).ToString("F2");
        }
        if( r.VipPrice!=string.Empty)
        {
            r.VipPrice = float.Parse(r.VipPrice).ToString("F2");
        }
        if(r.AssetBundlePcUrl!=null){
            string pcurl = Util.decryptDES(key,iv,r.AssetBundlePcUrl);
            r.AssetBundlePcUrl = pcurl;
        }
        if(r.AssetBundleIOSUrl!=null){
            string iosUrl = Util.decryptDES(key,iv,r.AssetBundleIOSUrl);
            r.AssetBundleIOSUrl = iosUrl;
        }
        if(r.AssetBundleAndroidUrl!=null){
            string androidUrl = Util.decryptDES(key,iv,r.AssetBundleAndroidUrl);
            r.AssetBundleAndroidUrl = androidUrl;
        }

        return r;
    }
    #region poem

    /// <summary>
    /// Replaces any Poem with the same Id; nothing is encrypted and errors are rethrown with their
    /// message.
    /// </summary>
    public void InsertPoem(Poem data)
    {
        string sql = "insert into Poem (Id, Type, Title, CoverUrl, IsCharge, Stand) values (?,?,?,?,?,?)";
        try
        {
            DeletePoem(data);
 
            sqlManager.Execute(sql, data.Id, data.Type, data.Title,data.CoverUrl,data.IsCharge,data.Stand);
        }
        catch (Exception e)
        {

			throw new Exception(e.Message);

        }
    }

    public void DeletePoem(Poem data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "Poem" + " where " + "Id" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    public void UpdatePoem(Poem data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update Poem set Id=? " +
            " ,Type=? " +
            " ,Title=? " +
            " ,CoverUrl=? " +
            " ,IsCharge=? " +
            " ,Stand=? " +
            "where Id=?";
        try
        {
            sqlManager.Execute(sql, data.Id, data.Type, data.Title, data.CoverUrl, data.IsCharge, data.Stand, data.Id);


        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Type "0" lists poems whose recording file exists for the current student, paging over those
    /// files; any other type pages the poems of that Type straight from SQL. Both paths return a
    /// PoemWithPage, and null only after an error.
    /// </summary>
    public PoemWithPage QueryPoemWithPage(int  page, int limit, string type)
    {
        PoemWithPage result = null;
        List<Poem> result1 = null;
        List<Poem> result2 = null;
        List<Poem> result3 = null;
        List<Poem> result4 = null;
        //计算开始条目数
        int start  = (page-1)*limit;
        //组织查询语句
        string sqlCount = type.Equals("0")? "select * from Poem " :"select * from Poem where Type=? ";


        try
        {
            // The type "0" branch does its paging in memory, so it reads every poem once and
            // checks the file system for each.
            if(type .Equals("0"))
            {
                // Needs the global student info object and its Student; if either is missing the
                // NullReferenceException is caught and shown, and the method returns null.
                StudentInfoManager sm = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
                // The statement here is the unfiltered select, so all poems are loaded, in
                // whatever order the table returns them.
                result2 = sqlManager.Query<Poem>(sqlCount,type);

                result3 = new List<Poem>();
                result4 = new List<Poem>();
                int start1 = 0;
                // Recordings are looked up at base/Sid/Clips/Id.wav, where base is
                // temporaryCachePath when getSystemType returns "2" or "1" and streamingAssetsPath
                // otherwise.
                foreach(Poem p in result2){
                    string filePath = string.Empty;
                    if(Util.getSystemType().Equals("2")){
                        filePath = Path.Combine(Application.temporaryCachePath, sm.Student.Sid);
                    }else if(Util.getSystemType().Equals("1")){
                        filePath = Path.Combine(Application.temporaryCachePath, sm.Student.Sid);
                    }else{
                        filePath = Path.Combine(Application.streamingAssetsPath, sm.Student.Sid);
                    }
                    filePath = Path.Combine(filePath,"Clips");
                    filePath = Path.Combine(filePath,p.Id+".wav");
                    if(File.Exists(filePath)){
                        // start1 counts poems that have a file, and a poem is added once that
                        // count reaches the offset, until the page is full. With limit 5 and page
                        // 2 the offset is 5, so the 6th to 10th poems with files are taken.
                        if(start1 >= start && result3.Count < limit){
                            result3.Add(p);
                        }
                        start1++;
                    }
                    
                    
                }
                // A second pass collects every poem with a file, only so that Total can be
                // computed.
                foreach(Poem p in result2){
                    string filePath = string.Empty;
                    if(Util.getSystemType().Equals("2")){
                        filePath = Path.Combine(Application.temporaryCachePath, sm.Student.Sid);
                    }else if(Util.getSystemType().Equals("1")){
                        filePath = Path.Combine(Application.temporaryCachePath, sm.Student.Sid);
                    }else{
                        filePath = Path.Combine(Application.streamingAssetsPath, sm.Student.Sid);
                    }
                    filePath = Path.Combine(filePath,"Clips");
                    filePath = Path.Combine(filePath,p.Id+".wav");
                    if(File.Exists(filePath)){
                       
                        result4.Add(p);
                        
                        
                    }
                    
                }
                
                result = new PoemWithPage();
                result.Page = page;
                result.List = result3;
                // With 12 poems that have recordings and limit 5, Total is ceil(2.4) = 3.
                result.Total = Mathf.CeilToInt(float.Parse(result4.Count.ToString())/float.Parse( limit.ToString()));

            }
            else
            {
                // "Sort INTEGER" is taken as a type name; SQLite gives integer affinity to any
                // type name containing INT, so Id is ordered numerically.
                string sql1 = "select * from Poem where Type=? order by cast(Id as Sort INTEGER) asc limit ?,? ";
                string sqlCount1 = "select * from Poem where Type=? ";
                result1 = sqlManager.Query<Poem>(sql1,type,start,limit);
                result2 = sqlManager.Query<Poem>(sqlCount1,type); 

                result = new PoemWithPage();
                result.Page = page;
                result.List = result1;
                result.Total = Mathf.CeilToInt(float.Parse(result2.Count.ToString())/float.Parse( limit.ToString()));
            }

                        
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return null;
        }

        return result;
    }

    #endregion

    #region SystemMessage

    /// <summary>
    /// Replaces any SystemMessage with the same Id; errors are rethrown with their message.
    /// </summary>
    public void InsertSystemMessage(SystemMessage data)
    {
        string sql = "insert into SystemMessage (Id, Title, Content, Platform, CreateTime, IsPop, Stand) values (?,?,?,?,?,?,?)";
        try
        {

            DeleteSystemMessage(data);
            sqlManager.Execute(sql, data.Id, data.Title,data.Content,data.Platform, data.CreateTime, data.IsPop, data.Stand);
        }
        catch (Exception e)
        {

			throw new Exception(e.Message);

        }
    }

    public void DeleteSystemMessage(SystemMessage data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "SystemMessage" + " where " + "Id" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    public void UpdateSystemMessage(SystemMessage data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update SystemMessage set Id=? " +
            " ,Title=? " +
            " ,Content=? " +
            " ,Platform=?" +
            " ,CreateTime=?" +
            " ,IsPop=? " +
            " ,Stand=? " +
            "where Id=?";
        try
        {
            sqlManager.Execute(sql, data.Id, data.Title,data.Content, data.Platform, data.CreateTime, data.IsPop, data.Stand, data.Id);


        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

	/// <summary>
	/// Counts unread messages for a student as all messages minus those that have a state row with
	/// a non-null IsRead for that student. For example, 8 messages with 3 read leave 5. Returns 0
	/// after an error.
	/// </summary>
	public int QueryUnReadSystemMessage(string sid){
		int unReadCount = 0;
		List<SystemMessage> result1 = null;
		List<SystemMessage> result2 = null;
		// The Sid test in WHERE turns the left join into a match on existing state rows only, and
		// starting from SystemMessage means state rows for deleted messages are not counted.
		string sqlRead = @"select SystemMessage.*,SystemMessageState.IsRead from SystemMessage left join SystemMessageState on SystemMessageState.Id = SystemMessage.Id  where SystemMessageState.IsRead is not null and SystemMessageState.Sid =?";
		string sql = "select * from SystemMessage";
		try
		{
			result1 = sqlManager.Query<SystemMessage>(sqlRead,sid);
			result2 = sqlManager.Query<SystemMessage>(sql);
			// UpdateSystemMessageState keeps one state row per Sid and Id, so the subtraction is
			// not skewed by duplicate rows it wrote.
			unReadCount = result2.Count - result1.Count;

		}
		catch (Exception e)
		{
			ShowError(e.Message);
			return 0;
		}

		return unReadCount;

	}

	/// <summary>
	/// Returns every message together with its read state for a student, or null when there are
	/// none or an error was shown.
	/// </summary>
	public List<SystemMessage> QuerySystemMessageList( string sid){
		List<SystemMessage> result1 = null;
		string sql1 = string.Empty;
		object[] args = new object[0];
		// An empty sid gives every message an IsRead of 0, newest first. A null sid is not equal
		// to string.Empty, so it takes the join path, where Sid = NULL matches no state row.
		if(sid == string.Empty){
			 sql1 = "select SystemMessage.*,0 as IsRead from SystemMessage order by SystemMessage.CreateTime desc";
		}else{
			 // Sid sits in the join condition, so messages without a state row still appear with
			 // IsRead NULL. SQLite sorts NULL first in ascending order, so unread messages come
			 // before read ones, each group newest first.
			 sql1 = "select SystemMessage.*,SystemMessageState.IsRead from SystemMessage left join SystemMessageState on SystemMessageState.Id = SystemMessage.Id and SystemMessageState.Sid =? order by SystemMessageState.IsRead asc,SystemMessage.CreateTime desc";
			 args = new object[]{sid};
		}
	
		try
		{
			result1 = sqlManager.Query<SystemMessage>(sql1, args);

			if(result1 == null || result1.Count == 0){
				return null;
			}

		}
		catch (Exception e)
		{
			ShowError(e.Message);
			return null;
		}

		return result1;

	}

    /// <summary>
    /// Pages the messages with their read state; returns null when the table is empty or an error
    /// was shown.
    /// </summary>
    public SystemMessageWithPage QuerySystemMessageWithPage(int  page, int limit)
    {
		SystemMessageWithPage result = null;
		List<SystemMessage> result1 = null;
		List<SystemMessage> result2 = null;

        //计算开始条目数
        int start  = (page-1)*limit;
        //组织查询语句
		StudentInfoManager sm = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		// Same join and ordering as QuerySystemMessageList, with offset and row count added.
		string sql1 = "select SystemMessage.*,SystemMessageState.IsRead from SystemMessage left join SystemMessageState on SystemMessageState.Id = SystemMessage.Id and SystemMessageState.Sid =? order by SystemMessageState.IsRead asc,SystemMessage.CreateTime desc  limit ?,? ";
		string sqlCount1 = "select * from SystemMessage";


        try
        {
			// The student's Sid is bound only when IsLoginWithOutLogin is true; otherwise an empty
			// string is bound, so only state rows stored with an empty Sid can mark messages read.
			result1 = sqlManager.Query<SystemMessage>(sql1,sm.IsLoginWithOutLogin ? sm.Student.Sid : string.Empty,start,limit);
			result2 = sqlManager.Query<SystemMessage>(sqlCount1);
			
			// An empty message table returns null before a wrapper is built; Total counts all
			// messages.
			if(result2 == null || result2.Count == 0){
				return null;
			}
			
			result = new SystemMessageWithPage();
			result.Page = page;
			result.List = result1;
			result.Total = Mathf.CeilToInt(float.Parse(result2.Count.ToString())/float.Parse( limit.ToString()));
			
		
			
		}
		catch (Exception e)
		{
			ShowError(e.Message);
			return null;
		}
		if(result.Total == 0){
			return null;
		}
        return result;
    }

    #endregion

    #region 成就管理

    /// <summary>
    /// 插入Achievement
    /// </summary>
    public void InsertAchievement(Achievement data)
    {
        // Replaces any Achievement with the same Id; errors are rethrown with their message.
        string sql = "insert into Achievement (Id,Name,ConditionDes,GifDes,IsEffect) values (?,?,?,?,?)";
        try
        {
            DeleteAchievement(data);
            sqlManager.Execute(sql, data.Id,data.Name,data.ConditionDes,data.GifDes, data.IsEffect);
        }
        catch (Exception e)
        {

			throw new Exception(e.Message);

        }
    }

    /// <summary>
    /// 删除Achievement
    /// </summary>
    public void DeleteAchievement(Achievement data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "Achievement" + " where " + "Id" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// 更新Achievement
    /// </summary>
    public void UpdateAchievement(Achievement data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update Achievement set Id=? " +
            " ,Name=? " +
            " ,ConditionDes=? " +
            " ,GifDes=?" +
            " ,IsEffect=?" +

            " where Id=?";
        try
        {
            sqlManager.Execute(sql, data.Id,data.Name,data.ConditionDes,data.GifDes, data.IsEffect,data.Id);
        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// 获取成就列表
    /// </summary>
    /// <param name="ids">已获得的成就id</param>
    /// <param name="page">页码</param>
    /// <param name="limit">每页条数</param>
    public AchievementWithPage QueryAchievementWithPage(string[]  ids, int page, int limit)
    {

        // Pages all achievements, with HasReceive set to 1 for those whose Id is in ids and 0
        // otherwise. Total counts every achievement, whether received or not.
        AchievementWithPage r = null;
		List<Achievement> query = null;
		List<Achievement> query1 = null;
        int start  = (page-1)*limit;
		List<object> args = new List<object>();


		// Without ids every row gets HasReceive 0. CAST AS UNSIGNED gives numeric affinity in
		// SQLite, so Id sorts as a number.
		string sql = @"select Id,Name,ConditionDes,GifDes,IsEffect,0 as HasReceive from Achievement order by cast(Id as UNSIGNED) asc  limit ?,? ";
		// One placeholder is added per id, with the id values bound before the paging values. For
		// ids {"3","5"} the condition reads Id in (?,?), and the arguments are "3", "5", offset
		// and limit. Received achievements sort first, then by numeric Id.
		if(ids!=null && ids.Length>0){
			string selectStr = @"select  (select case when Id in (";
			string orderStr = @") THEN 1 ELSE 0 END) as HasReceive,Id as Id,Name,ConditionDes,GifDes,IsEffect from Achievement  order by   HasReceive  desc,cast(Id as UNSIGNED) asc  limit ?,?";
			string idStr = string.Empty;
			foreach(string temp in ids){
				if(idStr.Equals(string.Empty)){
					idStr+="?";
				}else{
					idStr+=",?";
				}
				args.Add(temp);
				
			}
			sql = selectStr+idStr+orderStr;
		}
		// Offset and limit are appended after any id values, matching the placeholder order of
		// whichever statement was built.
		args.Add(start);
		args.Add(limit);
		string sqlCount = "select * from Achievement";

        try
        {
			if(ids!=null && ids.Length>0){
				query = sqlManager.Query<Achievement>(sql, args.ToArray());
			}else{
				query = sqlManager.Query<Achievement>(sql, start, limit);
			}

            
			// The count query loads all achievements; it ignores ids, so Total covers the whole
			// table.
			query1 = sqlManager.Query<Achievement>(sqlCount);
			r = new AchievementWithPage();
            r.Page = page;
			r.List = query;
            r.Total = Mathf.CeilToInt(float.Parse(query1.Count.ToString())/float.Parse( limit.ToString()));
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return null;
        }

        return r;
    }
    /// <summary>
    /// 根据ids获取成就信息
    /// </summary>
	public List<Achievement> QueryAchievementWithIds(string[] ids)
    {
		// Returns the achievements whose Id is in ids, each marked HasReceive 1, in whatever order
		// the table returns them.
		List<Achievement> query = null;
		string sql = string.Empty;
		List<object> args = new List<object>();
		if(ids!=null && ids.Length>0){
			// One placeholder is added per id and the values are bound in the same order; without
			// ids no statement is built.
			string selectStr = @"select 1 as HasReceive,Id as Id,Name,ConditionDes,GifDes,IsEffect from Achievement where id in (";
			string orderStr = @") ";
			string idStr = string.Empty;
			foreach(string temp in ids){
				if(idStr.Equals(string.Empty)){
					idStr+="?";
				}else{
					idStr+=",?";
				}
				args.Add(temp);
				
			}
			sql = selectStr+idStr+orderStr;
		}

        try
        {
			query = sqlManager.Query<Achievement>(sql, args.ToArray());

        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return null;
        }
			return query;
    }




    #endregion

    #region 拼音管理

    /// <summary>
    /// 插入PinyinDay
    /// </summary>
    public void InsertPinyinDay(PinyinDay data)
    {
        // Replaces any PinyinDay with the same Id; errors are rethrown with their message.
        string sql = "insert into PinyinDay (Id,IsCharge,PyIds,PcUrl,AndroidUrl,IosUrl,Sort,Version) values (?,?,?,?,?,?,?,?)";
        try
        {

            DeletePinyinDay(data);
            sqlManager.Execute(sql, data.Id, data.IsCharge, data.PyIds, data.PcUrl, data.AndroidUrl,data.IosUrl, data.Sort, data.Version);
        }
        catch (Exception e)
        {

			throw new Exception(e.Message);

        }
    }

    public void DeletePinyinDay(PinyinDay data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "PinyinDay" + " where " + "Id" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    public void UpdatePinyinDay(PinyinDay data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update PinyinDay set Id=?" +
            " ,IsCharge=?" +
            " ,PyIds=?" +
            " ,PcUrl=?" +
            " ,AndroidUrl=?" +
            " ,IosUrl=?" +
            " ,Sort=?" +
            " ,Version=?" +

            " where Id=?";
        try
        {
            sqlManager.Execute(sql, data.Id, data.IsCharge, data.PyIds, data.PcUrl, data.AndroidUrl,data.IosUrl, data.Sort, data.Version, data.Id);
        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// 根据dayId查询id小于此dayId的pyDay
    /// </summary>
    public List<PinyinDay> QueryPinyinDayListBeforeDayId(int id)
    {
        // Returns the pinyin days whose id is below the given value, ordered by Sort;
        // QueryPinyinWithPage uses them to decide which pinyin count as studied.
        List<PinyinDay> r = null;

        string sql = "select * from PinyinDay where id<? order by Sort ";

        try
        {
            r = sqlManager.Query<PinyinDay>(sql,id);

        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;
        }

        return r;
    }

    /// <summary>
    /// 获取PinyinDayList
    /// </summary>
    public List<PinyinDay> QueryPinyinDayList()
    {
        // Returns all pinyin days ordered by Sort, or null after an error.
        List<PinyinDay> r = null;

        string sql = "select * from PinyinDay order by Sort ";

        try
        {
            r = sqlManager.Query<PinyinDay>(sql);

        }
        catch (Exception e)
        {
            ShowError(e.Message);

            return null;
        }
        return r;
    }

    /// <summary>
    /// 插入Pinyin
    /// </summary>
    public void InsertPinyin(Pinyin data)
    {
        // Lists 45 columns with 45 placeholders, bound in the same order by the call below.
        string sql = "insert into Pinyin (Id,Sort,Text,Type,ToneIndex,Pinyin1,Pinyin2,Pinyin3,Pinyin4,Character1,CharacterSplit11,CharacterSplit12,CharacterSplit13,CharacterPinyinNoTone1,CharacterPinyin1,Phrase1,PhrasePinyin1,Character2,CharacterSplit21,CharacterSplit22,CharacterSplit23,CharacterPinyinNoTone2,CharacterPinyin2,Phrase2,PhrasePinyin2,Character3,CharacterSplit31,CharacterSplit32,CharacterSplit33,CharacterPinyinNoTone3,CharacterPinyin3,Phrase3,PhrasePinyin3,Character4,CharacterSplit41,CharacterSplit42,CharacterSplit43,CharacterPinyinNoTone4,CharacterPinyin4,Phrase4,PhrasePinyin4,PcUrl,AndroidUrl,IosUrl,Version) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
        try
        {

            // Replaces by Id; the delete reports an empty Id through ShowError but does not stop
            // the insert.
            DeletePinyin(data);
            sqlManager.Execute(sql, data.Id, data.Sort, data.Text, data.Type, data.ToneIndex, data.Pinyin1, data.Pinyin2, data.Pinyin3, data.Pinyin4, data.Character1, data.CharacterSplit11, data.CharacterSplit12, data.CharacterSplit13, data.CharacterPinyinNoTone1, data.CharacterPinyin1, data.Phrase1, data.PhrasePinyin1, data.Character2, data.CharacterSplit21, data.CharacterSplit22, data.CharacterSplit23, data.CharacterPinyinNoTone2, data.CharacterPinyin2, data.Phrase2, data.PhrasePinyin2, data.Character3, data.CharacterSplit31, data.CharacterSplit32, data.CharacterSplit33, data.CharacterPinyinNoTone3, data.CharacterPinyin3, data.Phrase3, data.PhrasePinyin3, data.Character4, data.CharacterSplit41, data.CharacterSplit42, data.CharacterSplit43, data.CharacterPinyinNoTone4, data.CharacterPinyin4, data.Phrase4, data.PhrasePinyin4, data.PcUrl, data.AndroidUrl,data.IosUrl,data.Version);
        }
        catch (Exception e)
        {

			throw new Exception(e.Message);

        }
    }

    public void DeletePinyin(Pinyin data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        //组织删除语句
        string sql = "delete from " + "Pinyin" + " where " + "Id" + "=?";

        try
        {
            sqlManager.Execute(sql, data.Id);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }

    public void UpdatePinyin(Pinyin data)
    {
        //判断是否有主键
        if (data.Id == null||data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update Pinyin set Id=?,Sort=?,Text=?,Type=?,ToneIndex=?,Pinyin1=?,Pinyin2=?,Pinyin3=?,Pinyin4=?,Character1=?,CharacterSplit11=?,CharacterSplit12=?,CharacterSplit13=?,CharacterPinyinNoTone1=?,CharacterPinyin1=?,Phrase1=?,PhrasePinyin1=?,Character2=?,CharacterSplit21=?,CharacterSplit22=?,CharacterSplit23=?,CharacterPinyinNoTone2=?,CharacterPinyin2=?,Phrase2=?,PhrasePinyin2=?,Character3=?,CharacterSplit31=?,CharacterSplit32=?,CharacterSplit33=?,CharacterPinyinNoTone3=?,CharacterPinyin3=?,Phrase3=?,PhrasePinyin3=?,Character4=?,CharacterSplit41=?,CharacterSplit42=?,CharacterSplit43=?,CharacterPinyinNoTone4=?,CharacterPinyin4=?,Phrase4=?,PhrasePinyin4=?,PcUrl=?,AndroidUrl=?,IosUrl=?,Version=? where Id=?";
        try
        {
            sqlManager.Execute(sql, data.Id, data.Sort, data.Text, data.Type, data.ToneIndex, data.Pinyin1, data.Pinyin2, data.Pinyin3, data.Pinyin4, data.Character1, data.CharacterSplit11, data.CharacterSplit12, data.CharacterSplit13, data.CharacterPinyinNoTone1, data.CharacterPinyin1, data.Phrase1, data.PhrasePinyin1, data.Character2, data.CharacterSplit21, data.CharacterSplit22, data.CharacterSplit23, data.CharacterPinyinNoTone2, data.CharacterPinyin2, data.Phrase2, data.PhrasePinyin2, data.Character3, data.CharacterSplit31, data.CharacterSplit32, data.CharacterSplit33, data.CharacterPinyinNoTone3, data.CharacterPinyin3, data.Phrase3, data.PhrasePinyin3, data.Character4, data.CharacterSplit41, data.CharacterSplit42, data.CharacterSplit43, data.CharacterPinyinNoTone4, data.CharacterPinyin4, data.Phrase4, data.PhrasePinyin4, data.PcUrl, data.AndroidUrl, data.IosUrl,data.Version, data.Id);
        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    public PinyinWithPage QueryPinyinWithPage(int page,int limit)
    {
        // Returns one page of pinyin marked IsStudied when its Text belongs to a day before the
        // student's current task day.
        PinyinWithPage r = null;
        List<Pinyin> query = null;
        List<Pinyin> query1 = null;
		List<object> args = new List<object>();

		StudentInfoManager sm = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		// DayId must be numeric text: int.Parse runs outside the try, so other text throws to the
		// caller.
		int dataPoint = int.Parse(sm.PinyinStudyTask.DayId);
		
		// A finished task moves the cutoff up by one, so the current day counts as studied. With
		// DayId "4", an open task uses days 1 to 3 and a finished one uses days 1 to 4.
		if(sm.PinyinStudyTask.FinishTime!= null && !sm.PinyinStudyTask.FinishTime.Equals("0")){
			dataPoint+=1;
		}

		// QueryPinyinDayListBeforeDayId uses a strict id < dataPoint, so the cutoff day itself is
		// excluded.
		List<PinyinDay> pdl = QueryPinyinDayListBeforeDayId(dataPoint);
		string idStr = string.Empty;
		string pinyinStr = string.Empty;
		// Every day's PyIds string is joined with commas and then split, giving one value per
		// entry. PyIds "a,b" and "c" give "a,b,c", which means three placeholders and three
		// arguments. An empty day list still yields one empty string, so one placeholder is bound
		// to "".
		if(pdl!=null){
			foreach(PinyinDay pd in pdl){
				if(idStr.Equals(string.Empty)){
					idStr += pd.PyIds;

				}else{
					idStr = idStr + ","+ pd.PyIds;
				}
			}
			string[] ids = idStr.Split(new char[]{','});
			foreach(string id in ids){
				if(pinyinStr.Equals(string.Empty)){
					pinyinStr = "?";
				}else{
					pinyinStr = pinyinStr + ",?";
				}
				args.Add(id);
				
			}
		}
		
        
        
        //计算开始条目数
        int start  = (page-1)*limit;
		args.Add(start);
		args.Add(limit);
        //组织查询语句
		string sql = string.Empty;
		// Without any studied values every row gets IsStudied 0; both versions order Id as an
		// integer through the INT in the type name.
		if(pinyinStr.Equals(string.Empty)){
			sql = @"select *,0 as IsStudied  from Pinyin order by cast(Id as Sort INTEGER) asc limit ?,? ";
		}else{
			// The placeholders for studied texts come first and are bound before the paging values
			// added above, matching the order of args.
			sql =       "select *,(select case when Text in ("+pinyinStr+") then 1 else 0 end) as IsStudied  from Pinyin order by cast(Id as Sort INTEGER) asc limit ?,? ";
		}

        string sqlCount = "select * from Pinyin";
        try
        {
            query = sqlManager.Query<Pinyin>(sql,args.ToArray());
            query1 = sqlManager.Query<Pinyin>(sqlCount);
            
             r = new PinyinWithPage();
             r.Page = page;
             r.List = query;
             r.Total = Mathf.CeilToInt(float.Parse(query1.Count.ToString())/float.Parse( limit.ToString()));
        }
        catch (Exception e)
        {

            ShowError(e.Message);

            return null;
        }

        return r;
    }

    /// <summary>
    /// Returns the pinyin rows whose Text is in the comma-separated texts, in table order, or null
    /// after an error.
    /// </summary>
    public List<Pinyin> QueryPinyinList(string texts)
    {
		// texts must not be null: Split runs outside the try. Each entry, including an empty one
		// from a trailing comma, becomes its own bound value.
		string[] textArr = texts.Split(new char[]{','});
        List<Pinyin> result = null;
		string sql =  "select * from Pinyin where Text in (";
		string endStr = ") ";
		string pinyinStr = string.Empty;
		List<object> args = new List<object>();
		foreach(string id in textArr){
			if(pinyinStr.Equals(string.Empty)){
				pinyinStr = "?";
			}else{
				pinyinStr = pinyinStr + ",?";
			}
			args.Add(id);
			
		}
		sql = sql+pinyinStr + endStr;
        try
        {
			result = sqlManager.Query<Pinyin>(sql, args.ToArray());
          
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return null;
        }

        return result;
    }



    #endregion

    #region 汉字统计

    /// <summary>
    /// Replaces the statistics row for this student and character pair; errors are rethrown with
    /// their message.
    /// </summary>
    public void InsertCharacterStatistics(CharacterStatistics data)
    {
        string sql = "insert into CharacterStatistics (Sid,Id,StudyCount,AnswerCount,RightCount,Score,AnswerTime)values (?,?,?,?,?,?,?)";
        try
        {
            DeleteCharacterStatistics(data);
            sqlManager.Execute(sql, data.Sid, data.Id, data.StudyCount, data.AnswerCount, data.RightCount, data.Score, data.AnswerTime);

        }
        catch (Exception e)
        {
            throw new Exception(e.Message);

        }
    }

    /// <summary>
    /// Deletes the row matching both Id and Sid. Only Id is checked, and a null Sid is bound as
    /// NULL, which matches no row.
    /// </summary>
    public void DeleteCharacterStatistics(CharacterStatistics data)
    {
        //判断是否有主键
        if (data.Id == null || data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        // Id is bound first and Sid second, following the order of the placeholders.
        string sql = "delete from CharacterStatistics where Id=? and Sid = ?" ;
        try
        {
            sqlManager.Execute(sql, data.Id,data.Sid);

        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// Full-row update of the row matching Id and Sid; the last two bound values are the filter.
    /// </summary>
    public void UpdateCharacterStatistics(CharacterStatistics data)
    {
        //判断是否有主键
        if (data.Id == null || data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update CharacterStatistics set Sid=? " +
            " ,Id=? " +
            " ,StudyCount=? " +
            " ,AnswerCount=? " +
            " ,RightCount=? " +
            " ,Score=? " +
            " ,AnswerTime=? " +
            "where Id=? and Sid=?";
        try
        {
            sqlManager.Execute(sql, data.Sid, data.Id, data.StudyCount, data.AnswerCount, data.RightCount, data.Score, data.AnswerTime, data.Id, data.Sid);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }
    /// <summary>
    /// 查询指定学生指定汉字的统计信息
    /// </summary>
    /// <param name="sid">学生id</param>
    /// <param name="cid">汉字id</param>
    public CharacterStatistics QueryCharacterStatistics(string sid,string cid)
    {
        // Returns the first statistics row for the student and character, or null; SQL errors are
        // rethrown as a UnityException.
        CharacterStatistics r = null;

        List<CharacterStatistics> query;
        string sql = "select * from CharacterStatistics where Sid=? and Id=? ";

        try
        {
            query = sqlManager.Query<CharacterStatistics>(sql, sid,cid);

        }
        catch (Exception e)
        {
            throw new UnityException(e.Message);
        }
        if (query == null || query.Count == 0)
        {
            return null;
        }

        r = query[0];

        return r;
    }

        /// <summary>
    /// 查询指定 学生id 的所有字的统计信息
    /// </summary>
    /// <param name="sid">学生id</param>
    public List<CharacterStatistics> QueryCharacterStatistcsList(string sid)
    {
        // Returns every statistics row for the student, possibly an empty list; SQL errors are
        // rethrown as a UnityException.
        List<CharacterStatistics> query;
        string sql = "select * from CharacterStatistics where Sid=?  ";

        try
        {
            query = sqlManager.Query<CharacterStatistics>(sql, sid);

        }
        catch (Exception e)
        {
            throw new UnityException(e.Message);
        }
        

        return query;
    }

    /// <summary>
    /// 查询指定学生指定汉字的统计信息
    /// </summary>
    /// <param name="sid">学生id</param>
    /// <param name="ids">汉字id列表</param>
    public List<CharacterStatistics> QueryCharacterStatistcsListByIds(string sid,string ids)
    {    
        // Every character in ids is returned, even without statistics: the left join starts from
        // DictCharacter, and each CASE replaces a missing count with 0. Sid is null for characters
        // that have no statistics. DISTINCT merges rows for the same Id across books when their
        // values are equal.
        List<CharacterStatistics> query;
        
        // ids is placed into IN ( ) as text, so it must already be valid SQL values; sid is the
        // only bound parameter.
        string sql = @"select DISTINCT DictCharacter.Id,CharacterStatistics.Sid,case when CharacterStatistics.StudyCount is null then 0 else CharacterStatistics.StudyCount end as StudyCount,case when  CharacterStatistics.AnswerCount is null then 0 else CharacterStatistics.AnswerCount end as AnswerCount,case when CharacterStatistics.RightCount is null then 0 else CharacterStatistics.RightCount end as RightCount,case when CharacterStatistics.Score is null then 0 else CharacterStatistics.Score end as Score,case when CharacterStatistics.AnswerTime is null then 0 else CharacterStatistics.AnswerTime end as AnswerTime  from DictCharacter left join CharacterStatistics on DictCharacter.Id = CharacterStatistics.Id and CharacterStatistics.Sid = ? where DictCharacter.Id in ("+ids+")";
        try
        {
            query = sqlManager.Query<CharacterStatistics>(sql, sid);
            
        }
        catch (Exception e)
        {
            throw new UnityException(e.Message);
        }
        
        return query;
    }

    /// <summary>
    /// Pages the statistics of the listed characters, ordered by a mastery score built from them,
    /// and returns null for an empty page. SQL errors are rethrown as a UnityException.
    /// </summary>
    public CharacterStatisticsWithPage QueryCharacterStatistcsPageByIds(string sid,string ids,int page,int limit,string sort)
    {    
        CharacterStatisticsWithPage r = new CharacterStatisticsWithPage();
        
        List<CharacterStatistics> query;
        List<CharacterStatistics> query1;
        
        int start  = (page-1)*limit;

        // The score is StudyCount*5 + RightCount*150/AnswerCount, and sort is appended as given,
        // so it must be empty, asc or desc. With integer counts, CAST AS decimal keeps them
        // integers in SQLite, so StudyCount 2, RightCount 3 and AnswerCount 4 score 10 + 450/4 =
        // 10 + 112 = 122. A zero AnswerCount makes SQLite return NULL for the division, and these
        // rows sort first in ascending order.
        string sql = @"select DISTINCT DictCharacter.Id,CharacterStatistics.Sid,case when CharacterStatistics.StudyCount is null then 0 else CharacterStatistics.StudyCount end as StudyCount,case when  CharacterStatistics.AnswerCount is null then 0 else CharacterStatistics.AnswerCount end as AnswerCount,case when CharacterStatistics.RightCount is null then 0 else CharacterStatistics.RightCount end as RightCount,case when CharacterStatistics.Score is null then 0 else CharacterStatistics.Score end as Score,case when CharacterStatistics.AnswerTime is null then 0 else CharacterStatistics.AnswerTime end as AnswerTime  from DictCharacter left join CharacterStatistics on DictCharacter.Id = CharacterStatistics.Id and CharacterStatistics.Sid = ? where DictCharacter.Id in ("+ids+")"+" order by cast(StudyCount as integer)*5 +cast(RightCount as decimal(9,2))*150 /cast(AnswerCount as decimal(9,2)) "+sort;

        try
        {
            // The count query reuses the same statement without the limit, so Total counts exactly
            // the rows the pages are drawn from.
            string sql1 = sql+" limit ?,?" ;
            string sqlCount = sql;

            query = sqlManager.Query<CharacterStatistics>(sql1, sid,start,limit);
            query1 = sqlManager.Query<CharacterStatistics>(sqlCount,sid);
            if(query == null || query.Count == 0){
               return null;
            }
            r.Total = Mathf.CeilToInt(float.Parse(query1.Count.ToString())/float.Parse( limit.ToString()));
            r.Page = page;
            r.List = query;
        }
        catch (Exception e)
        {
            throw new UnityException(e.Message);
        }
        
        return r;
    }

    /// <summary>
    /// Returns the student's statistics whose score, computed as in the paged query, reaches
    /// GlobalStaticParameter.GLOBAL_MASTERY_SCORE; SQL errors are rethrown as a UnityException.
    /// </summary>
    public List<CharacterStatistics> QueryMasteryCharacterStatistcsList(string sid)
    {
        List<CharacterStatistics> query;
		// The threshold is written into the statement text. Rows with AnswerCount 0 get a NULL
		// score, which fails the comparison, so they are never returned.
		string sql = "select * from CharacterStatistics where Sid=?  and cast(StudyCount as integer)*5 +cast(RightCount as decimal(9,2))*150 /cast(AnswerCount as decimal(9,2))>="+GlobalStaticParameter.GLOBAL_MASTERY_SCORE;

        try
        {
            query = sqlManager.Query<CharacterStatistics>(sql, sid);

        }
        catch (Exception e)
        {
            throw new UnityException(e.Message);
        }


        return query;
    }

    #endregion

    #region 能力游戏统计

    /// <summary>
    /// 插入AbilityStatistics
    /// </summary>
    public void InsertAbilityStatistics(AbilityStatistics data)
    {
        // Replaces the statistics row for this student and ability type; errors are rethrown with
        // their message.
        string sql = "insert into AbilityStatistics (Sid,AbilityType,GameTime,AnswerCount,RightCount,GameCount,CreateTime) values (?,?,?,?,?,?,?)";
        try
        {
            DeleteAbilityStatistics(data);
            sqlManager.Execute(sql, data.Sid, data.AbilityType, data.GameTime, data.AnswerCount, data.RightCount, data.GameCount, data.CreateTime);

        }
        catch (Exception e)
        {
            throw new Exception(e.Message);

        }
    }

    /// <summary>
    /// 删除AbilityStatistics
    /// </summary>
    public void DeleteAbilityStatistics(AbilityStatistics data)
    {
        //判断是否有主键
        if (data.Sid == null || data.Sid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }

        // The key is the pair of AbilityType and Sid, but only Sid is checked above; AbilityType
        // is bound first.
        string sql = "delete from AbilityStatistics where AbilityType=? and Sid = ?";
        try
        {

            sqlManager.Execute(sql, data.AbilityType, data.Sid);

        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// 更新AbilityStatistics
    /// </summary>
    public void UpdateAbilityStatistics(AbilityStatistics data)
    {
        //判断是否有主键
        if (data.Sid == null || data.Sid.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        string sql = "update AbilityStatistics set Sid=? " +
            " ,AbilityType=? " +
            " ,GameTime=? " +
            " ,AnswerCount=? " +
            " ,RightCount=? " +
            " ,GameCount=? " +
            " ,CreateTime=? " +
            "where AbilityType=? and Sid=?";
        try
        {
            sqlManager.Execute(sql, data.Sid, data.AbilityType, data.GameTime, data.AnswerCount, data.RightCount, data.GameCount, data.CreateTime, data.AbilityType, data.Sid);
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }
    /// <summary>
    /// 查询指定学生指定能力类型的统计信息
    /// </summary>
    /// <param name="sid">学生id</param>
    /// <param name="abilityType">能力类型</param>
    public AbilityStatistics QueryAbilityStatistics(string sid, string abilityType)
    {
        // Returns the first row for the student and ability type, or null; SQL errors are rethrown
        // as a UnityException.
        AbilityStatistics r = null;

        List<AbilityStatistics> query;
        string sql = "select * from AbilityStatistics where Sid=? and AbilityType=? ";

        try
        {
            query = sqlManager.Query<AbilityStatistics>(sql, sid, abilityType);

        }
        catch (Exception e)
        {
            throw new UnityException(e.Message);
        }
        if (query == null || query.Count == 0)
        {
            return null;
        }

        r = query[0];

        return r;
    }

    /// <summary>
    /// 查询指定学生的所有能力统计信息
    /// </summary>
    /// <param name="sid">学生id</param>
    public List<AbilityStatistics> QueryAbilityStatisticsList(string sid)
    {
        // Returns the student's ability rows, newest CreateTime first.
        List<AbilityStatistics> query;
        string sql = "select * from AbilityStatistics where Sid=? order by CreateTime desc";

        try
        {
            query = sqlManager.Query<AbilityStatistics>(sql, sid);
            // An empty result returns null here, whereas QueryCharacterStatistcsList returns an
            // empty list.
            if(query == null || query.Count == 0){
               return null;
            }

        }
        catch (Exception e)
        {
            throw new UnityException(e.Message);
        }

        return query;
    }



    /// <summary>
    /// 更新系统消息为已读
    /// </summary>
    public void UpdateSystemMessageState(string sid,SystemMessage data)
    {
        //判断是否有主键
        if (data.Id == null || data.Id.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        // Deleting and then inserting leaves one state row per Sid and message Id, with IsRead
        // "1"; the unread count and the message lists read this row.
        string sqlDelete = "delete from SystemMessageState where Sid=? and Id =?";
        string sql = "insert into SystemMessageState (Sid,Id, IsRead)  values (?,?,?)";
        try
        {
            sqlManager.Execute(sqlDelete,sid,data.Id);

            sqlManager.Execute(sql, sid,data.Id,"1");
        }
        catch (Exception e)
        {
            ShowError(e.Message);
            return;
        }
    }
    #endregion
    
    #region 资源下载

    /// <summary>
    /// Reports whether a resource is already downloaded at the required version. Looking it up by
    /// encrypted url only finds a row if encryptDES returns the same text for the same input, as
    /// saveDownloadResource relies on when it stores it.
    /// </summary>
    public bool checkIsDownload(string url,DownLoadBase.DownloadType type,int version)
    {
		// The parameter is replaced by its ciphertext, so the file check below also receives the
		// encrypted url.
		url = Util.encryptDES(key,iv,url);
        string sql = "select * from Downloadlog where url=?";
        List<Downloadlog> query = null;
        try
        {
            
            query = sqlManager.Query<Downloadlog>(sql, url);
            if (query != null && query.Count > 0)
            {
                Downloadlog d = query[0];
                // A stored version lower than the requested one means the resource needs to be
                // fetched again, so false is returned without checking the file.
                if (d.Version < version)
                {
                    return false;

                }

                // When the version is current, the answer is whatever
                // SZUtil.checkFileExistsWithUrl returns; any exception in this method also returns
                // false.
                if (SZUtil.checkFileExistsWithUrl(url,type))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        catch (Exception)
        {

            return false;
        }
    }

    /// <summary>
    /// Returns the decrypted local path stored for a url, or an empty string when there is no row
    /// or an error occurs.
    /// </summary>
    public string getAssetPath(string url)
    {
		url = Util.encryptDES(key,iv,url);
        string sql = "select * from Downloadlog where url=?";
        List<Downloadlog> query = null;
        try
        {

            query = sqlManager.Query<Downloadlog>(sql, url);
            if (query != null && query.Count > 0)
            {
			    // Only the returned copy is decrypted; the stored Path stays encrypted.
			    query[0].Path = Util.decryptDES(key,iv,query[0].Path);
                return query[0].Path;
            }
            else
            {
                return string.Empty;
            }
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

	/// <summary>
	/// Finds a log row by plain Type and encrypted name and returns its decrypted Url, or an empty
	/// string when there is none or an error occurs.
	/// </summary>
	public string getAssetUrlByTypeAndName(string type,string name)
	{
		name = Util.encryptDES(key,iv,name);
		string sql = "select * from Downloadlog where Type=? and Name =?";
		List<Downloadlog> query = null;
		try
		{
			
			query = sqlManager.Query<Downloadlog>(sql, type, name);
			if (query != null && query.Count > 0)
			{
				// The row's Path property is only used to carry the decrypted Url out; it is not
				// written back.
				query[0].Path = Util.decryptDES(key,iv,query[0].Url);
				return query[0].Path;
			}
			else
			{
				return string.Empty;
			}
		}
		catch (Exception)
		{
			return string.Empty;
		}
	}


    /// <summary>
    /// 清空资源下载日志
    /// </summary>
    public void DeleteAllDownLog()
    {
        // Any failure is ignored and not reported.
        try{
            sqlManager.Execute("delete from Downloadlog ");
        }
        catch (Exception)
        {
        }

        
    }

    /// <summary>
    /// 获取资源下载日志
    /// </summary>
    public Downloadlog QueryDownloadlog(string url)
    {
        // The returned row comes straight from the table, so its Url, Path and Name stay
        // encrypted; SQL errors are rethrown as a UnityException.
        url = Util.encryptDES(key,iv,url);
        Downloadlog r = null;

        List<Downloadlog> query;
        string sql = "select * from Downloadlog where Url=? ";

        try
        {
            query = sqlManager.Query<Downloadlog>(sql, url);

        }
        catch (Exception e)
        {
            throw new UnityException(e.Message);
        }
        if (query == null || query.Count == 0)
        {
            return null;
        }

        // The first match is returned; saveDownloadResource deletes by Url before inserting, so it
        // leaves at most one row per Url.
        r = query[0];

        return r;
    }

    /// <summary>
    /// 更新资源下载记录
    /// </summary>
    public void UpdateDownloadResource(Downloadlog data)
    {
        //判断是否有主键
        if (data.Url == null || data.Url.Equals(string.Empty))
        {
            ShowError("primary key can not be null");
            return;
        }
        // Url is matched and stored exactly as given, so it must already be in the encrypted form
        // that other lookups use.
        string sqlDelete = "delete from Downloadlog where Url =?";
        
        try
        {
            sqlManager.Execute(sqlDelete,data.Url);
            // Path is encrypted here and the caller's object is changed, so Path must be plain
            // text on entry; Name is stored as given.
            data.Path = Util.encryptDES(key,iv,data.Path);
            sqlManager.Execute("insert into Downloadlog (Type,Url,Path,Version,Name,DownTime) " +
            "values	 (?,?,?,?,?,?)", data.Type, data.Url, data.Path, data.Version, data.Name,data.DownTime);
        }
        catch (Exception e)
        {

            ShowError(e.Message);
            return;
        }
    }

    /// <summary>
    /// 保存下载的资源
    /// </summary>
    /// <param name="type">保存资源类型</param>
    /// <param name="url">url地址</param>
    /// <param name="www">www数据流</param>
    public void saveDownloadResource(string url, UnityEngine.WWW www,int version,string name, DownLoadBase.DownloadType type)
    {
            // Files go under the resource save path, in AssetBundle and then the subfolder chosen
            // by Util.GetChildPathByDownloadType for this type.
            string filepath = System.IO.Path.Combine(Util.GetResourceSavePath(), "AssetBundle");

        filepath = Util.GetChildPathByDownloadType(filepath, type);

        Downloadlog data = new Downloadlog();
        data.Type = Util.GetDownloadLogType(type);
        string filename = string.Empty;
        // Texture file names are URL-encoded with Util.UrlEncode before use; other types keep the
        // name taken from the URL.
        if(type == DownLoadBase.DownloadType.texture)
        {
            filename  = System.IO.Path.Combine(filepath, Util.UrlEncode(Util.getFileNameFromUrl(url)));
        }
        else{
            filename = System.IO.Path.Combine(filepath, Util.getFileNameFromUrl(url));
        }
        // The saved file loses its extension: a name ending in "cover.png" is written as "cover".
        // Poem recordings keep the full name.
        string path = filename.Substring(0,filename.LastIndexOf("."));
        // Only poemRecord keeps its extension, so the stored path matches the file name taken from
        // the URL.
        if(type==DownLoadBase.DownloadType.poemRecord)
        {
            path = filename;
        }

        if(!System.IO.Directory.Exists(filepath)){
            System.IO.Directory.CreateDirectory(filepath);
        }
        // An empty download writes no file, but the log row below is still saved.
        if(www.bytes.Length > 0)
        {
            System.IO.File.WriteAllBytes(path, www.bytes);
        }
		// Url, a non-empty name and path are encrypted before saving, matching how
		// checkIsDownload, getAssetPath and getAssetUrlByTypeAndName query them. A null or empty
		// name is stored unencrypted.
		url = Util.encryptDES(key,iv,url);
		if(name!=null && name != string.Empty){
			name = Util.encryptDES(key,iv,name);
		}
        path = Util.encryptDES(key,iv,path);
        data.Url = url;
        data.Path = path;
        data.Version = version;
        data.Name = name;
        data.DownTime = Util.GetTimeStamp();

        
        try
        {
			// Deleting by the encrypted url first leaves one log row per resource. Failures here
			// are only logged, while file write errors above propagate to the caller.
			sqlManager.Execute("delete from Downloadlog where Url=? ",url);
			sqlManager.Execute("insert into Downloadlog (Type,Url,Path,Version,Name,DownTime) " +
												"values	 (?,?,?,?,?,?)", data.Type, url, path, version, name,data.DownTime);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            return;
        }
    }
    #endregion
		

	#region BookLesson

	/// <summary>
	/// Replaces any BookLesson with the same Id; errors are rethrown with their message.
	/// </summary>
	public void InsertBookLesson(BookLesson data)
	{
		string sql = "insert into BookLesson(Id,Bid,Sort,Name) values (?,?,?,?)";
		try
		{
			
			DeleteBookLesson(data);
			sqlManager.Execute(sql, data.Id, data.Bid,data.Sort, data.Name);
		}
		catch (Exception e)
		{
			
			throw new Exception(e.Message);
			
		}
	}
	
	/// <summary>
	/// Deletes by Id after the usual null or empty check.
	/// </summary>
	public void DeleteBookLesson(BookLesson data)
	{
		//判断是否有主键
		if(data.Id == null||data.Id.Equals(string.Empty))
		{
			ShowError("primary key can not be null");
			return;
		}
		//组织删除语句
		string sql = "delete from " + "BookLesson" + " where " + "Id" + "=?";
		
		try
		{
			sqlManager.Execute(sql, data.Id);
		}
		catch (Exception e)
		{
			ShowError(e.Message);
			return;
		}
	}
	
	/// <summary>
	/// Full-row update by Id, which is bound twice, as the new value and as the filter.
	/// </summary>
	public void UpdateBookLesson(BookLesson data)
	{
		//判断是否有主键
		if(data.Id == null||data.Id.Equals(string.Empty))
		{
			ShowError("primary key can not be null");
			return;
		}
		string sql = "update BookLesson set Id=?,Bid=?,Sort=?,Name=? where Id=?";
		try
		{
			sqlManager.Execute(sql, data.Id, data.Bid, data.Sort, data.Name, data.Id);
		}
		catch (Exception e)
		{
			
			ShowError(e.Message);
			return;
		}
	}
	
	/// <summary>
	/// Returns one page of lessons for a book ordered by Sort, or null when the page is empty or an
	/// error was shown. A page past the end throws a UnityException with
	/// GlobalStaticParameter.DB_OUT_PAGE, raised outside the try so it reaches the caller.
	/// </summary>
	public BookLessonWithPage QueryBookLessonByPage(int page, int limit, string bid)
	{
		BookLessonWithPage result = null;
		List<BookLesson> result1 = null;
		List<BookLesson> result2 = null;
		
		//计算开始条目数
		int start  = (page-1)*limit;
		//组织查询语句
		string sql = "select * from BookLesson where Bid =? order by Sort  limit ?,?";
		string sqlCount = "select * from BookLesson where Bid =? ";
		
		try
		{
			result1 = sqlManager.Query<BookLesson>(sql, bid, start, limit);
			result2 = sqlManager.Query<BookLesson>(sqlCount, bid);
			// With 10 lessons, limit 5 and page 3 the offset of 10 is not below the count, so it
			// drops to 5.
			if(start >= result2.Count) {
				start -= limit;
			}
			// The page is queried again with the possibly adjusted offset, and this result
			// replaces the first one.
			result1 = sqlManager.Query<BookLesson>(sql, bid, start, limit);
			if(result1 == null){
				return null;
			}
			result = new BookLessonWithPage();
			result.Page = page;
			result.List = result1;
			result.Total = Mathf.CeilToInt(float.Parse(result2.Count.ToString())/float.Parse( limit.ToString()));
		}
		catch (Exception e)
		{
			ShowError(e.Message);
			return null;
		}
		
		
		if(result1 == null || result1.Count == 0){

			return null;
		}
		// Continuing the example, Total is ceil(10/5) = 2, so page 3 throws here even though rows
		// 6 to 10 were found.
		if(page > result.Total){
			throw new UnityException(GlobalStaticParameter.DB_OUT_PAGE);
		}	
		
		return result;
	}
	
	/// <summary>
	/// Looks up a lesson by Id and returns the first row, or null for a missing or empty id.
	/// </summary>
	public BookLesson FindBookLessonByKey(string id)
	{
		List<BookLesson> query = null;
		
		//判断是否有主键
		if (id == null || id.Equals(string.Empty))
		{
			ShowError("primary key can not be null");
			return null;
		}
		//组织查询语句
		string sql = "select * from " + "BookLesson" + " ";
		
		
		try
		{
			sql += "where Id=?";
			query = sqlManager.Query<BookLesson>(sql, id);
		}
		catch (Exception e)
		{
			ShowError(e.Message);
			
			return null;
		}
		if (query != null && query.Count >= 1)
		{
			return query[0];
		}
		else
		{
			return null;
		}
	}
	
	#endregion
}
