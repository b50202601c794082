/*
 * Runs the current mission during play: each frame while running, it checks the goal, marks and
 * saves it, and shows a completion message. In infinite mode the next mission follows at once.
 * Otherwise afterGoalAchieved runs and checking stops until StartGame or ResetGame.
 * FindNextMission picks the first unachieved mission in Level, then Priority, order.
 */
using UnityEngine;

public class MissionSettings : GameCommandReceiver {
	public bool infiniteMode = false;
	public GameCommand afterGoalAchieved;

	private Mission mission;
	private bool isRunning = false;

	private void Awake () {
		// The inspector value becomes the stored setting, which StartGame reads back.
		GamePropertyService.Instance.InfiniteMode = infiniteMode;
	}

	private void Update () {
		if (mission != null && mission.CheckGoalAchieved() && isRunning) {
			mission.GoalAchieved = true;
			MissionService.Instance.Update(mission);
			string message = Languages.MissionCompleted[GameData.Lang] + "\n" + mission.Description;
			if (infiniteMode) {
				GameGUI.Instance.runtimeMessage.Add(message);
				FindNextMission();
			} else {
				GameGUI.Instance.importantMessage.Add(message);
				GameGUI.Instance.notificationMessage.Add(string.Empty);
				afterGoalAchieved.Execute();
				isRunning = false;
			}
		}
	}

	private void FindNextMission () {
		// A mission still in progress is kept, so restarting does not skip it.
		if (mission == null || mission.GoalAchieved) {
			mission = MissionService.Instance.GetList().Find(PossibleMission);
			if (mission != null) {
				GameGUI.Instance.notificationMessage.Add(mission.Description);
				GameGUI.Instance.runtimeMessage.Add(Languages.Mission[GameData.Lang] + ": " + mission.Description);
			} else {
				Debug.LogWarning("<color=teal>There are no more missions available.</color>");
			}
		}
	}

	private bool PossibleMission (Mission m) {
		if (mission == null) {
			if (!m.GoalAchieved) {
				return true;
			}
		} else if (!m.GoalAchieved && m.Priority > mission.Priority) {
			return true;
		}
		return false;
	}

	public override void StartGame () {
		infiniteMode = GamePropertyService.Instance.InfiniteMode;
		Mission current = mission;
		FindNextMission();
		isRunning = true;
		// A mission that FindNextMission has just found is already announced.
		if (mission != null && mission == current) {
			GameGUI.Instance.notificationMessage.Add(mission.Description);
			GameGUI.Instance.runtimeMessage.Add(Languages.Mission[GameData.Lang] + ": " + mission.Description);
		}
	}

	public override void StopGame () {
		if (infiniteMode) {
			isRunning = false;
		}
	}

	public override void ResetGame () {
		FindNextMission();
		isRunning = true;
	}
}
