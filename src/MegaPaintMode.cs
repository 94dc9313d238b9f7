/*
 * Four paint modes: add, subtract, set and multiply.
 */
using UnityEngine;

public enum MegaPaintMode
{
	Add,
	Subtract,
	Set,
	Multiply,
}
