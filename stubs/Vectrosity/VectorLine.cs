// Stand-in for Vectrosity 2.0 (the line-drawing library of the Unity project; global namespace as in that release,
// the scripts have no `using Vectrosity`): a line keeps its points and its GameObject; nothing is drawn.
using UnityEngine;

public enum LineType { Continuous, Discrete }

public enum Joins { Fill, Weld, None }

public class VectorLine
{
    public GameObject vectorObject;
    public int minDrawIndex;
    public int maxDrawIndex;
    private readonly Vector2[] points;

    public VectorLine(string name, Vector2[] linePoints, Color color, Material lineMaterial, float width, LineType lineType)
        : this(name, linePoints, color, lineMaterial, width, lineType, Joins.None)
    {
    }

    public VectorLine(string name, Vector2[] linePoints, Color color, Material lineMaterial, float width, LineType lineType, Joins joins)
    {
        points = linePoints;
        vectorObject = new GameObject("Vector " + name);
    }

    // Sets every point of the line to (0,0).
    public void ZeroPoints()
    {
        for (int i = 0; i < points.Length; i++)
            points[i] = Vector2.zero;
    }

    public void Draw()
    {
    }
}
