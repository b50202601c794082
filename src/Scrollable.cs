using UnityEngine;

/*
 * Something that can be scrolled.
 */
public abstract class Scrollable : GameCommandReceiver {

	public bool doReset = true;
	public float speedCoefficient = 1;
	[Header("Performance")]
	public bool useInvokeRepeating = false;
	[Range(0.01f,0.1f)]
	[SerializeField]
	public float timeStep = 0.02f;
	
	protected float deltaTime;
	
	/*
	 * Scroll it on update.
	 */
	protected abstract void Scroll ();
	
	/*
	 * Sets in initial position.
	 */
	protected abstract void Reset ();
	
	// Use this for initialization
	private void Start () {
		OnStart ();
	}

	// Update is called once per frame
	private void Update () {
		if (!useInvokeRepeating) {
			deltaTime = Time.deltaTime;
			Scroll ();
		}
	}
	
	public override void ResetGame () {
		// Turn off doReset to keep the position when the game resets.
		if (doReset)
			Reset ();
	}

	protected virtual void OnStart () {
		if (useInvokeRepeating) {
			deltaTime = timeStep;
			// The fixed step becomes deltaTime, so Scroll sees the same step every call.
			InvokeRepeating ("Scroll", 0, deltaTime);
		}
	}
}
