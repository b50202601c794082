/*
 * Scrolls a queue of child item sets chosen at random without repeats. Scroll keeps three sets
 * queued and moves each active one by the run speed. It activates the next set when the one before
 * reaches x 0, and resets and drops the front set once it passes endPositionX. Reset empties the
 * queue and can place the first set at x 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollableItemSets : Scrollable {
	[Header("Scrollable item sets")]
	public bool firstOnScreen;

	private List<ItemSet> itemSets = new List<ItemSet>();
	private List<int> activeItemSets = new List<int>();
	private float endPositionX;
	private int minActiveItemSets = 3;

	private void Start () {
		ItemSet[] items = gameObject.GetComponentsInChildren<ItemSet>();
		foreach (ItemSet i in items) {
			i.Initialize();
			i.gameObject.SetActive(false);
			itemSets.Add(i);
		}
		Reset();
		OnStart();
	}

	protected override void Scroll () {
		// With fewer sets than minActiveItemSets, the top-up loop would have no unqueued index
		// left to draw.
		if (itemSets.Count >= minActiveItemSets) {
			if (activeItemSets.Count > 0) {
				if (itemSets[activeItemSets[0]].transform.localPosition.x <= endPositionX) {
					itemSets[activeItemSets[0]].Reset();
					activeItemSets.RemoveAt(0);
				}
			}
			
			while (activeItemSets.Count < minActiveItemSets) {
				AddRandomItemSet();
			}

			if (activeItemSets.Count > 0) {
				float step = RunSettings.Instance.Speed * speedCoefficient * deltaTime;
				for (int i = 0; i < activeItemSets.Count; i++) {
					if (itemSets[activeItemSets[i]].gameObject.activeSelf) {
						itemSets[activeItemSets[i]].Scroll(step);
						if (i < activeItemSets.Count - 1) {
							if (itemSets[activeItemSets[i]].transform.localPosition.x <= 0f &&
							    !itemSets[activeItemSets[i + 1]].gameObject.activeSelf) {
								itemSets[activeItemSets[i + 1]].gameObject.SetActive(true);
							}
						}
					}
				}
			}
		}
	}

	protected override void Reset () {
		for (int i = 0; i < activeItemSets.Count; i++) {
			itemSets[activeItemSets[i]].Reset();
		}
		activeItemSets = new List<int>();
		if (firstOnScreen) {
			AddRandomItemSet();
			Vector3 startPosition = new Vector3(0, itemSets[activeItemSets[0]].transform.localPosition.y,
			                                    itemSets[activeItemSets[0]].transform.localPosition.z);
			itemSets[activeItemSets[0]].transform.localPosition = startPosition;
		}
	}

	private void AddRandomItemSet () {
		activeItemSets.Add(GetRandomItemSetIndex());
		// This is recomputed from the front set: a start x of 20 and an optimalWidth of 1280 give
		// 20 - 12.8 * 3 = -18.4.
		endPositionX = itemSets[activeItemSets[0]].StartPosition.x - ScreenSettings.Instance.optimalWidth / 100
						* minActiveItemSets;
		// Only the front set is switched on here, and Scroll switches on the later sets.
		itemSets[activeItemSets[0]].gameObject.SetActive(true);
	}

	private int GetRandomItemSetIndex () {
		List<int> possibleItemSets = new List<int>();
		for (int i = 0; i < itemSets.Count; i++) {
			if (!activeItemSets.Contains(i)) {
				possibleItemSets.Add(i);
			}
		}
		// Random.Range with ints excludes the upper bound, so every unqueued index is equally
		// likely.
		return possibleItemSets[Random.Range(0, possibleItemSets.Count)];
	}
}
