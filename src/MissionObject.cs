/*
 * Inspector references for a mission's display: two texts, a background and two colors.
 */
using UnityEngine;

public class MissionObject : MonoBehaviour
{
    public GUIText description;
    public GUIText goal;
    public GUITexture background;
    public Color activeColor;
    public Color inactiveColor;
}
