/*
 * Keeps one instance across scenes and, in Awake, works out how far the screen differs from
 * optimalWidth by optimalHeight.
 */
using UnityEngine;

public class ScreenSettings : MonoBehaviour {
	public float optimalWidth;
	public float optimalHeight;
	
	private Vector3 scale;
	private float ratioScale;
	private float defaultScale;
	
	private static ScreenSettings instance;
	public static ScreenSettings Instance {
		get {
			return instance;
		}
	}

	public Vector3 Scale {
		get {
			return scale;
		}
	}

	public float RatioScale {
		get {
			return ratioScale;
		}
	}

	public float DefaultScale {
		get {
			return defaultScale;
		}
	}

	private void Awake () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad(transform.gameObject);
		} else if (this != instance) {
			Destroy(transform.gameObject);
		}

		Screen.fullScreen = true;
		
		// Multiplying by 1f makes the aspect division below floating point rather than integer.
		float screenWidth = Screen.width * 1f;
		float screenHeight = Screen.height * 1f;
		
		scale = new Vector3(screenWidth / optimalWidth, screenHeight / optimalHeight, 1);
		ratioScale = screenWidth / screenHeight / (optimalWidth / optimalHeight);
		
		// ratioScale equals scale.x / scale.y, so this picks the smaller factor: 1024x768 against
		// 1280x720 gives 0.8 and 1.07, and 0.8 is used.
		if (ratioScale <= 1) {
			defaultScale = scale.x;
		} else {
			defaultScale = scale.y;
		}
	}
}
