using UnityEngine;

/*
 * Indicates that this instance can respond to GameCommands.
 */
public abstract class GameCommandReceiver : MonoBehaviour {

	/*
	 * Starts the game.
	 */
	public virtual void StartGame() {

	}
	
	/*
	 * Pauses this instance.
	 */
	public virtual void PauseGame() {
		
	}
	
	/*
	 * Pauses this instance and resets it.
	 */
	public virtual void PauseNewGame() {
		
	}
	
	/*
	 * Resumes this instance.
	 */
	public virtual void ResumeGame() {
		
	}
	
	/*
	 * Resumes this instance and resets it.
	 */
	public virtual void ResumeNewGame() {
		
	}
	
	/*
	 * Sets this instance in game over state.
	 */
	public virtual void GameOver() {
		
	}
	
	/*
	 * Sets this instance in win state.
	 */
	public virtual void WinGame() {
		
	}
	
	/*
	 * Stops this instance.
	 */
	public virtual void StopGame() {
		
	}
	
	/*
	 * Resets this instance.
	 */
	public virtual void ResetGame() {
		
	}
}
