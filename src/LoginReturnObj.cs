/*
 * Bundles a Student with lists of timestamps, services, junior tasks, book amounts and users, plus
 * study tasks, config, a character amount and a string parameter map, into one object. Each
 * property stores exactly the reference it is given, so unset members stay null and assigned lists
 * stay shared with whoever set them. No member depends on another, so they can be filled in any
 * order.
 */
using System.Collections.Generic;

public class LoginReturnObj
{
	private Student student;
	/// <summary>
	/// Each TableTimestamp pairs a table name with an int timestamp. Because this is a list,
	/// nothing here stops the same table name from appearing twice.
	/// </summary>
	private List<TableTimestamp> tableTimestampList;
	private List<StudentService> studentServiceList;
	private StudyTask studyTask;
	private PinyinStudyTask pinyinStudyTask;
	private StudentConfig studentConfig;
	private CharacterAmount characterAmount;
	/// <summary>
	/// A Dictionary cannot hold two equal keys, so Param keeps one string value per key. It is null
	/// until assigned.
	/// </summary>
	private Dictionary<string, string> param;
	private List<JuniorTask> juniorTaskList;
	private List<BookAmount> bookAmountList;
	/// <summary>
	/// Holds a list of Student alongside the single Student above; nothing links the two.
	/// </summary>
	private List<Student> userList;

	public LoginReturnObj ()
	{
	}

	public Student Student {
		set {
			this.student = value;
		}
		get {
			return this.student;
		}
	}

	public List<TableTimestamp> TableTimestampList {
		set {
			this.tableTimestampList = value;
		}
		get {
			return this.tableTimestampList;
		}
	}

	public List<StudentService> StudentServiceList {
		set {
			this.studentServiceList = value;
		}
		get {
			return this.studentServiceList;
		}
	}

	public StudyTask StudyTask {
		set {
			this.studyTask = value;
		}
		get {
			return this.studyTask;
		}
	}

	public PinyinStudyTask PinyinStudyTask {
		set {
			this.pinyinStudyTask = value;
		}
		get {
			return this.pinyinStudyTask;
		}
	}

	public StudentConfig StudentConfig {
		set {
			this.studentConfig = value;
		}
		get {
			return this.studentConfig;
		}
	}

	public CharacterAmount CharacterAmount {
		set {
			this.characterAmount = value;
		}
		get {
			return this.characterAmount;
		}
	}

	public Dictionary<string, string> Param {
		set {
			this.param = value;
		}
		get {
			return this.param;
		}
	}

	public List<JuniorTask> JuniorTaskList {
		set {
			this.juniorTaskList = value;
		}
		get {
			return this.juniorTaskList;
		}
	}

	public List<BookAmount> BookAmountList {
		set {
			this.bookAmountList = value;
		}
		get {
			return this.bookAmountList;
		}
	}

	public List<Student> UserList {
		set {
			this.userList = value;
		}
		get {
			return this.userList;
		}
	}
}
