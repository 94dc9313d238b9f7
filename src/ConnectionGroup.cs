/*
 * Serializable record pairing a type string and a group string with a sprite.
 */
using System;
using UnityEngine;
using SimpleSQL;

[System.Serializable]
public class ConnectionGroup
{
	public string type;
	public string group;
	public Sprite sprite;
}
