/*
 * Keeps, for each product base type, a list of concrete types that may be built, and constructs
 * them by reflection on request. Each singleton subclass registers its allowed types once, in its
 * private constructor, which runs the first time Instance is read. Create then accepts only those
 * exact types and passes its arguments to the matching constructor. The services in this program
 * call Create when they need a new object.
 */
using System;
using System.Collections.Generic;

public abstract class Factory<T> {
	protected Factory () {}
	
	/// <summary>
	/// This field is static inside a generic class, so Factory&lt;GameProperty&gt;,
	/// Factory&lt;Mission&gt; and Factory&lt;Score&gt; each hold a separate list.
	/// </summary>
	protected static readonly List<Type> types = new List<Type>();
	
	public T Create<Tderived> (params object[] args) {
		Type t = typeof(Tderived);
		if (types.Contains(t)) {
			return (T)Activator.CreateInstance(t, args);
		} else {
			throw new System.ArgumentException("No such type registered");
		}
	}
	
	protected void Register<Tderived> () where Tderived : T {
		Type t = typeof(Tderived);
		if (t.IsInterface || t.IsAbstract) {
			throw new System.ArgumentException("Cannot register interface or abstract class");
		} else {	
			types.Add(t);
		}
	}
}

public class GamePropertyFactory : Factory<GameProperty> {
	private static GamePropertyFactory instance;
	
	private GamePropertyFactory () {
		Register<BooleanProperty>();
	}
	
	public static GamePropertyFactory Instance {
		get {
			if (instance == null) {
				instance = new GamePropertyFactory();
			}
			return instance;
		}
	}
}

public class MissionFactory : Factory<Mission> {
	private static MissionFactory instance;
	
	private MissionFactory () {
		Register<MissionScore>();
	}
	
	public static MissionFactory Instance {
		get {
			if (instance == null) {
				instance = new MissionFactory();
			}
			return instance;
		}
	}
}

public class ScoreFactory : Factory<Score> {
	private static ScoreFactory instance;
	
	private ScoreFactory () {
		Register<RunScore>();
		Register<TotalScore>();
		Register<Highscore>();
	}
	
	public static ScoreFactory Instance {
		get {
			if (instance == null) {
				instance = new ScoreFactory();
			}
			return instance;
		}
	}
}
