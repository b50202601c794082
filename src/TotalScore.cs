using UnityEngine;

/*
 * A sum of all the scores achieved for all different runs.
 */
public class TotalScore : Score {}
