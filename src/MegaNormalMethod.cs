/*
 * Two choices of normal method: Unity or Mega.
 */
using UnityEngine;

public enum MegaNormalMethod
{
	Unity,
	Mega,
}
