// A point of a handwritten stroke (screen pixels) that BinaryFormatter can store: Write keeps a stroke × point
// array of them, null where no point was drawn, and saves it in WriteData.
using System;

[Serializable]
public class Vector2Serializable
{
	private float x;
	private float y;

	public Vector2Serializable (float x, float y)
	{
		this.x = x;
		this.y = y;
	}

	public float X{get{return x;}}
	public float Y{get{return y;}}
}
