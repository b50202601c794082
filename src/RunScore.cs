using UnityEngine;

/*
 * A score achieved within a run of the game.
 */
public class RunScore : Score {}
