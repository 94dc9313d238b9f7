/*
 * Three normal modes: normals, vertices, or their average.
 */
using UnityEngine;

public enum MegaNormType
{
	Normals,
	Vertices,
	Average,
}
