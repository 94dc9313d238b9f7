// A textbook edition of the textbook ("junior") course: its id (the DictCharacter/BookLesson Bid) and name.
public class Book
{
	private int id;
	private string name;

	public int Id {get{return id;}set{id = value;}}
	public string Name {get{return name;}set{name = value;}}
}
