// Stand-in for MegaFiers (the mesh-deformation library of the Unity project): only the two types that
// src/MegaStructs.cs names as field types; nothing uses them.
using UnityEngine;

public class MegaBox3
{
    public Vector3 min;
    public Vector3 max;
}

public class MegaModifiers : MonoBehaviour
{
}
