/*
 * Three repeat modes: loop, clamp and ping-pong.
 */
using UnityEngine;

public enum MegaRepeatMode
{
	Loop,
	Clamp,
	PingPong,
}
