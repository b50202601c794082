/*
 * Each frame writes one score as prefix, tab, value, tab, suffix into every GUIText on this
 * object, after Start scales the font by Scale.x.
 */
using UnityEngine;

public class ScoreText : MonoBehaviour
{
    public string prefix;
	public string suffix;
	public GameData.ScoreId scoreId;


	void Start()
	{
        guiText.fontSize = (int)(guiText.fontSize * ScreenSettings.Instance.Scale.x);
	}
	
	void Update()
	{
		ChangeText();
	}

    private void ChangeText()
    {
        int score = GameData.Scores[scoreId].Value;
        foreach(GUIText text in GetComponents<GUIText>())
        {
            text.text = prefix + "\t" + score + "\t" + suffix;
        }
    }
}
