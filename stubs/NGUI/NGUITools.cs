// Stand-in for the NGUI library (nothing is drawn): NGUITools, NGUI's helper functions the scripts call.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f, 1f); }
	public static AudioSource PlaySound(AudioClip clip, float volume) { return PlaySound(clip, volume, 1f); }

	// Plays the clip once on an AudioSource of the main (UI) camera, where the listener is.
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		volume *= soundVolume;
		Camera cam = Camera.main;
		if (clip == null || volume <= 0.01f || cam == null) return null;
		AudioSource source = cam.GetComponent<AudioSource>();
		if (source == null) source = cam.gameObject.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

	public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		AttachTo(go, parent);
		return go;
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.name = prefab.name;
		AttachTo(go, parent);
		return go;
	}

	static void AttachTo(GameObject go, GameObject parent)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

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

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	public static T FindInParents<T>(Transform trans) where T : Component
	{
		return trans != null ? FindInParents<T>(trans.gameObject) : null;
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

	public static void MakePixelPerfect(Transform t)
	{
		if (t == null) return;
		UIWidget widget = t.GetComponent<UIWidget>();
		if (widget != null) { widget.MakePixelPerfect(); return; }
		for (int i = 0; i < t.childCount; ++i) MakePixelPerfect(t.GetChild(i));
	}
}
