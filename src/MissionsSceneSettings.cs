/*
 * Pages through the mission list on a menu screen, missionsOnScreen entries at a time, starting at
 * bookmark. Each redraw destroys every MissionObject in the scene and instantiates one prefab copy
 * per visible mission, stacked downward. Next and Prev move bookmark by a page and redraw, while
 * ShowButtons hides any arrow that has nowhere to go.
 */
using UnityEngine;

public class MissionsSceneSettings : MonoBehaviour {
	private static MissionsSceneSettings instance;
	public static MissionsSceneSettings Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(MissionsSceneSettings)) as MissionsSceneSettings;
			}
			// The scene is searched again on every access so that duplicates are reported.
			if (FindObjectsOfType(typeof(MissionsSceneSettings)).Length > 1) {
				Debug.LogWarning("<color=teal>There are more than one " + instance.GetType() + ".</color>");
			}
			return instance;
		}
	}

	public MissionObject missionPrefab;
	public int missionsOnScreen = 3;
	public float spaceBetweenMissionElements = 0.02f;
	public GameGUIButton previousButton;
	public GameGUIButton nextButton;

	private int missionsTotal;
	private int bookmark = 0;
	private float missionElementHeight;

	private void Start () {
		// The prefab background's vertical scale is taken as one entry's height.
		missionElementHeight = missionPrefab.background.guiTexture.transform.localScale.y;
		missionsTotal = MissionService.Instance.GetList().Count;
		ShowMissions();
	}

	private void ShowMissions () {
		ShowButtons();
		MissionObject[] objects = FindObjectsOfType<MissionObject>();
		for (int j = objects.Length - 1; j >= 0; j--) {
			Destroy(objects[j].gameObject);
		}
		if (missionsTotal > 0) {
			float height = 0;
			// The i >= 0 bound ends the loop at once if bookmark has gone negative.
			for (int i = bookmark; (i < bookmark + missionsOnScreen) && (i < missionsTotal) && (i >= 0); i++) {
				Mission mission = MissionService.Instance.GetList()[i];
				MissionObject missionObject = Instantiate(missionPrefab, missionPrefab.transform.position - new Vector3(0, height, 0),
					missionPrefab.transform.rotation) as MissionObject;
				missionObject.description.guiText.text = mission.Description;
				if (mission.GoalAchieved) {
					missionObject.description.guiText.color = missionPrefab.inactiveColor;
					missionObject.goal.guiText.text = Languages.GoalAchieved[GameData.Lang];
				} else {
					missionObject.description.guiText.color = missionPrefab.activeColor;
					missionObject.goal.guiText.text = string.Empty;
				}
				// Each entry sits one height plus the gap below the last: a height of 0.1 and a
				// gap of 0.02 give offsets 0, 0.12 and 0.24.
				height += missionElementHeight + spaceBetweenMissionElements;
			}
		}
	}

	private void ShowButtons () {
		if (bookmark != 0) {
			previousButton.gameObject.SetActive(true);
		} else {
			previousButton.gameObject.SetActive(false);
		}
		// Next appears only if a mission lies beyond the current page. With 7 missions and 3 per
		// page, it is shown at bookmark 3 (7 - 6 = 1) and hidden at bookmark 6 (7 - 9 = -2).
		if (missionsTotal - (bookmark + missionsOnScreen) <= 0) {
			nextButton.gameObject.SetActive(false);
		} else {
			nextButton.gameObject.SetActive(true);
		}
	}

	public void Next () {
		bookmark += missionsOnScreen;
		if (bookmark >= missionsTotal) {
			// This steps back onto the last full page: with 6 missions and 3 per page, moving from
			// 3 to 6 gives 6 - 0 - 3 = 3.
			bookmark = missionsTotal - (missionsTotal % missionsOnScreen) - missionsOnScreen;
		}
		ShowMissions();
	}

	public void Prev () {
		bookmark -= missionsOnScreen;
		if (bookmark < 0) {
			bookmark = 0;
		}
		ShowMissions();
	}
}
