/*
 * Stores and lists missions, reconciling stored missions with their current definitions.
 * GetOrCreate always builds a fresh mission from the arguments and keeps only the stored
 * GoalAchieved flag. GetList returns a new copy of GameData.Missions sorted by Level and then
 * Priority, and the type filter and reset build on it.
 */
using System.Collections.Generic;

public class MissionServiceImpl : MissionService {
	private MissionDAO missionDAO = MissionDAOPlayerPrefs.Instance;
	private List<Mission> missions;

	private bool Add (Mission mission) {
		return missionDAO.Add(mission);
	}
	
	private Mission Get<T> (int id, params object[] args) {
		return missionDAO.Get<T>(id, args);
	}
	
	public override Mission GetOrCreate<T> (int id, params object[] args) {
		Mission existingMission = Get<T>(id, args);
		Mission newMission = MissionFactory.Instance.Create<T>(args);
		newMission.Id = id;
		if (existingMission == null) {
			existingMission = newMission;
			Add(existingMission);
		} else {
			// Progress is carried over before comparing, so a stored mission is replaced and saved
			// only when some other part of it differs from the fresh one.
			newMission.GoalAchieved = existingMission.GoalAchieved;
			if (!existingMission.Equals(newMission)) {
				existingMission = newMission;
				Update(existingMission);
			}
		}
		return existingMission;
	}
	
	public override bool Update (Mission mission) {
		return missionDAO.Update(mission);
	}

	public override void ResetAll () {
		ResetScoreMissions();
	}

	private void ResetScoreMissions () {
		foreach (Mission m in GetList(typeof(MissionScore))) {
			m.GoalAchieved = false;
			Update(m);
		}
	}

	public override List<Mission> GetList () {
		missions = new List<Mission>();
		missions.AddRange(GameData.Missions);
		missions.Sort(delegate (Mission m1, Mission m2) {
				int compare = m1.Level.CompareTo(m2.Level);
				if (compare == 0) {
					return m1.Priority.CompareTo(m2.Priority);
				}
				return compare;
			});
		return missions;
	}

	public override List<Mission> GetList (System.Type type) {
		List<Mission> filteredList = new List<Mission>();
		foreach (Mission m in GetList()) {
			// This is an exact type match, so subclasses of the given type are not included.
			if (m.GetType() == type) {
				filteredList.Add(m);
			}
		}
		return filteredList;
	}
}
