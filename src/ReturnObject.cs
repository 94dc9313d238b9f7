/// <summary>
/// Generic response wrapper: a string Result, an Info payload of type T and a ServerMessage.
/// </summary>
public class ReturnObject<T> {
	private string result;
	private T info;
	private ServerMessage message;
	
	public string Result {
		get{return result;} 
		set{result = value;}
	}
	public T Info {
		get{return info;} 
		set{info = value;}
	}
	public ServerMessage Message{
		get{return message;} 
		set{message = value;}
	}
}
