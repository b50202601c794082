/// <summary>
/// Exposes persistent game properties through an abstract service whose Instance is created lazily
/// as the implementation below. GetOrCreate returns the stored property for an id. If storage has
/// none, it builds one through GamePropertyFactory, assigns the id and stores it. The sound and
/// infinite-mode flags read from GameData and write every change back through Update.
/// </summary>
public abstract class GamePropertyService {
	protected static GamePropertyService instance;

	protected GamePropertyService () {}

	public static GamePropertyService Instance {
		get {
			if (instance == null) {
				instance = new GamePropertyServiceImpl();
			}
			return instance;
		}
	}

	public abstract GameProperty GetOrCreate<T> (int id, params object[] args);

	public abstract void Update (GameProperty gameProperty);

	public abstract bool SoundState { get; set; }

	public abstract bool InfiniteMode { get; set; }
}

public class GamePropertyServiceImpl : GamePropertyService {
	private GamePropertyDAO gamePropertyDAO = GamePropertyDAOPlayerPrefs.Instance;
	
	private bool Add (GameProperty gameProperty) {
		return gamePropertyDAO.Add(gameProperty);
	}
	
	private GameProperty Get<T> (int id, params object[] args) {
		return gamePropertyDAO.Get<T>(id, args);
	}
	
	/// <summary>
	/// The same args go both to the storage lookup and to the constructor of a new property, and
	/// the factory throws if T is not a registered type.
	/// </summary>
	public override GameProperty GetOrCreate<T> (int id, params object[] args) {
		GameProperty gameProperty = Get<T>(id, args);
		if (gameProperty == null) {
			gameProperty = GamePropertyFactory.Instance.Create<T>(args);
			gameProperty.Id = id;
			Add(gameProperty);
		}
		return gameProperty;
	}
	
	public override void Update (GameProperty gameProperty) {
		gamePropertyDAO.Update(gameProperty);
	}

	public override bool SoundState {
		get {
			return GameData.SoundStateProperty.GetValue();
		}
		set {
			GameData.SoundStateProperty.SetValue(value);
			Update(GameData.SoundStateProperty);
		}
	}

	public override bool InfiniteMode {
		get {
			return GameData.InfiniteModeProperty.GetValue();
		}
		set {
			GameData.InfiniteModeProperty.SetValue(value);
			Update(GameData.InfiniteModeProperty);
		}
	}
}
