/*
 * Gathers one student's data into a single object: the Student, a StudentService list, today's
 * StudyTask, a CharacterAmount record and a JuniorTask list. Every member is a plain reference
 * property, so nothing is copied and all five start null.
 */
using UnityEngine;

public class StudentInfo{
	private Student student;
	private System.Collections.Generic.List<StudentService> studentServiceList;
	private StudyTask todayTask;
	private CharacterAmount characterAmount;
	private System.Collections.Generic.List<JuniorTask> juniorTaskList;
	
	public Student Student
	{
		get{return student;}
		set{student=value;}
	}
	public System.Collections.Generic.List<StudentService> StudentServiceList
	{
		get{return studentServiceList;}
		set{studentServiceList=value;}
	}
	public StudyTask TodayTask
	{
		get{return todayTask;}
		set{todayTask=value;}
	}
	public CharacterAmount CharacterAmount
	{
		get{return characterAmount;}
		set{characterAmount=value;}
	}
	public System.Collections.Generic.List<JuniorTask> JuniorTaskList
	{
		get{return juniorTaskList;}
		set{juniorTaskList=value;}
	}
}
