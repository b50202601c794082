/*
 * Stores scores of several kinds behind an abstract service whose Instance is created lazily as
 * the implementation below. GetOrCreate returns the stored score for an id. If none exists it
 * creates one through ScoreFactory, and if the name has changed it saves the new name. The list,
 * filter and reset methods all work on a fresh copy of the GameData.Scores values.
 */
using System.Collections.Generic;

public abstract class ScoreService {
	protected static ScoreService instance;

	protected ScoreService () {}

	public static ScoreService Instance {
		get {
			if (instance == null) {
				instance = new ScoreServiceImpl();
			}
			return instance;
		}
	}

	public abstract Score GetOrCreate<T> (int id, string name, params object[] args);

	public abstract bool Update (Score score);

	public abstract List<Score> GetList ();

	public abstract List<Score> GetList (System.Type type);

	public abstract void ResetAll ();

	public abstract void ResetRunScores ();

	public abstract void ResetHighscores ();

	public abstract void ResetTotalScores ();
}

public class ScoreServiceImpl : ScoreService {
	private ScoreDAO scoreDAO = ScoreDAOPlayerPrefs.Instance;
	private List<Score> scores;

	private bool Add (Score score) {
		return scoreDAO.Add(score);
	}

	private Score Get<T> (int id, params object[] args) {
		return scoreDAO.Get<T>(id, args);
	}

	public override Score GetOrCreate<T> (int id, string name, params object[] args) {
		// args reach both the storage lookup and, on a miss, the constructor of the new score.
		Score score = Get<T>(id, args);
		if (score == null) {
			score = ScoreFactory.Instance.Create<T>(args);
			score.Id = id;
			score.Name = name;
			Add(score);
		} else if (score.Name != name) {
			score.Name = name;
			Update(score);
		}
		return score;
	}

	public override bool Update (Score score) {
		return scoreDAO.Update(score);
	}

	private bool Delete (int id) {
		return scoreDAO.Delete(id);
	}

	public override List<Score> GetList () {
		scores = new List<Score>();
		scores.AddRange(GameData.Scores.Values);
		return scores;
	}

	public override List<Score> GetList (System.Type type) {
		List<Score> filteredList = new List<Score>();
		foreach (Score s in GetList()) {
			// This is an exact type match, so each of the three reset methods touches one kind
			// only.
			if (s.GetType() == type) {
				filteredList.Add(s);
			}
		}
		return filteredList;
	}

	public override void ResetAll () {
		ResetRunScores();
		ResetHighscores();
		ResetTotalScores();
	}

	/// <summary>
	/// Each reset sets Value to 0 and writes every matching score back one by one, and ResetAll
	/// runs the run, high and total resets in turn.
	/// </summary>
	public override void ResetRunScores () {
		foreach (Score s in GetList(typeof(RunScore))) {
			s.Value = 0;
			Update(s);
		}
	}

	public override void ResetHighscores () {
		foreach (Score s in GetList(typeof(Highscore))) {
			s.Value = 0;
			Update(s);
		}
	}

	public override void ResetTotalScores () {
		foreach (Score s in GetList(typeof(TotalScore))) {
			s.Value = 0;
			Update(s);
		}
	}
}
