// Stand-in for the NGUI toolkit: the widgets, the scale tween, AddChild, the UI camera's touch and
// the event listener that scenes wire buttons with. Written for this project, only what src/ and
// play/ call.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
	public Color color = Color.white;
	public float fillAmount = 1;
}

public class UIScrollBar : MonoBehaviour {
	public float value;
}

// While enabled it scales from `from` to `to` over its duration, then calls onFinished.
public class TweenScale : MonoBehaviour {
	public Vector3 from;
	public Vector3 to = new Vector3 (1, 1, 1);
	public float duration = .3f;
	public System.Action onFinished;
	float elapsed;

	public void ResetToBeginning () {
		elapsed = 0;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float f = System.Math.Min (1, elapsed / duration);
		transform.localScale = new Vector3 (from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
		if (f >= 1) {
			enabled = false;
			if (onFinished != null) {
				onFinished ();
			}
		}
	}
}

public static class NGUITools {
	// A clone under parent that keeps the prefab's local position and scale.
	public static GameObject AddChild (GameObject parent, GameObject prefab) {
		GameObject go = (GameObject)Object.Instantiate (prefab);
		go.transform.parent = parent.transform;
		return go;
	}
}

public static class UICamera {
	public static Camera currentCamera;
	public static Vector3 lastTouchPosition;

	// A touch at a screen point reaches an object only when it is active in the hierarchy and has
	// an enabled BoxCollider; it then gets OnPress (true), OnPress (false) and OnClick.
	public static bool Touch (GameObject go, Vector3 position) {
		BoxCollider box = go.GetComponent<BoxCollider> ();
		if (!go.activeInHierarchy || box == null || !box.enabled) {
			return false;
		}
		lastTouchPosition = position;
		go.SendMessage ("OnPress", true);
		go.SendMessage ("OnPress", false);
		go.SendMessage ("OnClick");
		return true;
	}
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate (GameObject go);
	public VoidDelegate onClick;

	void OnClick () {
		if (onClick != null) {
			onClick (gameObject);
		}
	}

	public static UIEventListener Get (GameObject go) {
		UIEventListener listener = go.GetComponent<UIEventListener> ();
		return listener != null ? listener : go.AddComponent<UIEventListener> ();
	}
}
