/*
 * Shared enums for mesh modifiers, plus a struct that carries a bounding box, offset, modifier set
 * and game object together.
 */
using UnityEngine;

public enum MegaModChannel
{
    None = 0,
	/// <summary>
	/// The channel values are bit flags, so they can be combined with bitwise OR.
	/// </summary>
	Verts = 0x1,
	UV = 0x2,
	UV1 = 0x4,
	UV2 = 0x8,
	Normals = 0x10,
	Tris = 0x20,
	Col = 0x40,
	Selection = 0x80,
	/// <summary>
	/// 0x7FFF sets the low fifteen bits, which covers every flag above.
	/// </summary>
	All = 0x7FFF
}

public enum MegaAlter
{
	Offset,
	Scale,
	Both,
}

public enum MegaAffect
{
	X,
	Y,
	Z,
	XY,
	XZ,
	YZ,
	XYZ,
	None,
}

public enum MegaAxis
{
	X,
	Y,
	Z,
}

public enum MegaJobType
{
	Modifier,
	FaceNormalCalc,
	VertexNormalCalc,
	FaceTangentCalc,
	VertexTangentCalc,
}

public enum IMGFormat
{
	Tga,
	Jpg,
}

public enum MeshShapeType
{
	Fill,
	Tube,
	Box,
	Ribbon,
}

public struct MegaModContext
{
	public MegaBox3 bbox;
	public Vector3 Offset;
	public MegaModifiers mod;
	public GameObject go;
}
