/*
 * Draws straight lines as VectorLine objects, growing each one from its start toward its end over
 * successive frames. Every created line is kept in lines, so callers can delete some of them by
 * position or clear them all. Each endpoint pair is also appended to pointsList.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SimpleSQL;

public class LineTool : MonoBehaviour
{
	public List<VectorLine> lines;
	public Material lineMaterial;
	public Color color = Color.red;
	public float width = 10;
	public LineType lineType;

	public List<Vector2> pointsList;
	/// <summary>
	/// Fraction of the length added each frame; at 0.02 a line reaches its end after 50 frames.
	/// </summary>
	public float speed = 0.02f;


	// Use this for initialization
	void Start ()
	{
		lines = new List<VectorLine> ();
	
	}

	public void DrawTest ()
	{

		Vector2 from = new Vector2 (100, 100);
		Vector2 to = new Vector2 (200, 200);

		Draw (from,to);
	}

	public void Draw (Vector2 from, Vector2 to)
	{
		StartCoroutine (DrawAnim (from, to));
	}

	void  AddToPointsList (Vector2 v)
	{

		if (pointsList == null) {
			pointsList = new List<Vector2> ();
		}
		pointsList.Add (v);
	}

	IEnumerator DrawAnim (Vector2 from, Vector2 to)
	{
		Vector2 tempTo = from;

		Vector2[] points = new Vector2[]{from,tempTo};
		AddToPointsList (from);
		AddToPointsList (to);

		float dis = 0;
		// The line is added before the first yield, so it is already the last entry when Draw
		// returns.
		VectorLine line = new VectorLine ("Line", points, color, lineMaterial, width, lineType);
		lines.Add (line);
		
		// Stops once the end is reached; clamping dis to 1 makes the last frame land exactly on
		// the end point.
		while (Vector2.Distance (to, tempTo) > 0 && dis < 1) {
			dis += speed;
			if (dis > 1) {
				dis = 1;
			}

			tempTo = Vector2.Lerp (from, to, dis);
			points [1] = tempTo;

			line.Draw ();

			yield return null;

		}
	}

	/// <summary>
	/// Destroys the objects of lines whose position appears in indexs. The survivors keep their
	/// order but move down, so earlier positions no longer refer to the same lines.
	/// </summary>
	public void RemoveLines (List<int> indexs)
	{
		List<VectorLine> deletes = new List<VectorLine> ();
		List<VectorLine> remains = new List<VectorLine> ();
		for (int i=0; i<lines.Count; i++) {
			bool isRemove = false;
			foreach (int index in indexs) {
				if (index == i) {
					isRemove = true;
					break;
				}
			}
			if (isRemove) {
				deletes.Add (lines [i]);
			} else {
				remains.Add (lines [i]);
			}
		}

		foreach (VectorLine vl in deletes) {
			Destroy (vl.vectorObject);
		}

		lines = remains;
	}

	public void ClearLines ()
	{
		foreach (VectorLine vl in lines) {
			Destroy (vl.vectorObject);
		}

		lines = new List<VectorLine> ();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
