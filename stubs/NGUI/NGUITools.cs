// Stand-in for the NGUI library (nothing is drawn): NGUITools, NGUI's helper functions the scripts call.
using UnityEngine;

public static class NGUITools
{
	// Plays a clip on the main camera's audio source, as NGUI plays it at the listener.
	public static AudioSource PlaySound(AudioClip clip, float volume = 1f)
	{
		Camera cam = Camera.main;
		if (clip == null || cam == null) return null;
		AudioSource source = cam.GetComponent<AudioSource>() ?? cam.gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.Play();
		return source;
	}

	public static void MakePixelPerfect(Transform t) { }

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

	public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

	// The camera that draws the given layer: the main camera if it does, else the first camera that does.
	public static Camera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		Camera cam = Camera.main;
		if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
		foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
			if (o is Camera c && c && c.enabled && (c.cullingMask & layerMask) != 0) return c;
		return null;
	}

	// Adds (or resizes) a BoxCollider matching the widget's size, so the object can be clicked.
	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		if (go == null) return null;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) box = go.AddComponent<BoxCollider>();
		UIWidget widget = go.GetComponent<UIWidget>();
		if (widget != null)
		{
			box.center = Vector3.zero;
			box.size = new Vector3(widget.width, widget.height, 0f);
		}
		return box;
	}
}
