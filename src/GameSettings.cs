/*
 * Wires every game command to a single shared list of receivers at scene start. Start grows the
 * inspector list with sibling receiver components, then hands the same list object to all nine
 * commands. Because the list is shared, the null sweep in Update reaches each of them at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSettings : MonoBehaviour {
	[Header("Game commands")]
	public GameCommand startGame;
	public GameCommand pauseGame;
	public GameCommand pauseNewGame;
	public GameCommand resumeGame;
	public GameCommand resumeNewGame;
	public GameCommand stopGame;
	public GameCommand resetGame;
	public GameCommand gameOver;
	public GameCommand winGame;

	[Header("Game command receivers")]
	public List<GameCommandReceiver> gameComponents;

	private static GameSettings instance;
	public static GameSettings Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<GameSettings>();
			}
			return instance;
		}
	}
	
	private void Start () {
		List<GameCommandReceiver> componentsToAdd = new List<GameCommandReceiver>();
		
		foreach (GameCommandReceiver r in gameComponents) {
			// Only objects carrying several receivers are expanded, and each extra component is
			// added once, whether it is already listed or was collected in this pass.
			GameCommandReceiver[] components = r.gameObject.GetComponents<GameCommandReceiver>();
			if (components.Length > 1) {
				foreach (GameCommandReceiver component in components) {
					if (!gameComponents.Contains(component) && !componentsToAdd.Contains(component)) {
						componentsToAdd.Add(component);
					}
				}
			}
		}
		gameComponents.AddRange(componentsToAdd);

		startGame.receivers = gameComponents;
		pauseGame.receivers = gameComponents;
		pauseNewGame.receivers = gameComponents;
		resumeGame.receivers = gameComponents;
		resumeNewGame.receivers = gameComponents;
		stopGame.receivers = gameComponents;
		resetGame.receivers = gameComponents;
		gameOver.receivers = gameComponents;
		winGame.receivers = gameComponents;
	}

	private void Update () {
		// Destroyed Unity objects compare equal to null, so receivers whose objects were destroyed
		// drop out here.
		gameComponents.RemoveAll(delegate(GameCommandReceiver r) {
				return r == null;
			});
	}
}
