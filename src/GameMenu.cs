/*
 * Holds a level's score and outcome; each Awake makes its component the static Instance.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour
{
    // set by the game
    public int Scores;
    public bool Won;
    public bool isLastLevel;

    public static GameMenu Instance { get; set; }

    private void Awake()
    {
        Instance = this;
    }
}
