using System.Collections.Generic;
using UnityEngine;

/*
 * ItemSet contains a number of arranged items
 * to be scrolled all at once.
 */
public class ItemSet : MonoBehaviour {
	
	private List<Item> items;
	private Vector3 startPosition;
	
	// Use this for initialization
	void Start () {
		items = new List<Item>();
		// Children that are inactive when this runs are left out: GetComponentsInChildren skips
		// them by default.
		foreach(Item item in this.GetComponentsInChildren<Item>()) {
			items.Add (item);
		}
	}
	
	public List<Item> Items {
		get {
			return items;
		}
	}
	
	public Vector3 StartPosition {
		get {
			return startPosition;
		}
	}
	
	/*
	 * Sets world position for initial positions.
	 */
	public void Initialize() {
		// Must be called before Reset, or Reset moves the set to the zero vector.
		startPosition = transform.localPosition;
	}
	
	/*
	 * Scrolls left.
	 */
	public void Scroll(float speed) {
		// Moves left by speed in local units each call, with no time scaling.
		transform.localPosition = new Vector3(transform.localPosition.x - speed, transform.localPosition.y, transform.localPosition.z);
	}
	
	/*
	 * Moves to the start position.
	 */
	public void Reset() {
		transform.localPosition = startPosition;
		// Items is null until Start has run, so an early Reset only moves the set and hides it.
		if(items != null) {
			foreach (Item item in items) {
				item.Reset ();
			}
		}
		// Resetting leaves the set inactive until it is turned on again.
		gameObject.SetActive (false);
	}
}
