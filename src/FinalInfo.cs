/*
 * Fills the end-of-level panel each time it is enabled, using the score and win flag from
 * GameMenu.Instance; the next-level button shows only after a win when LevelsInfo has levels and
 * this is not the last level.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalInfo : MonoBehaviour
{
    public GameObject nextLevelButton;
    public Text finalLabel;
    public Text scoresLabel;
    public string winMessage = "You won!";
    public string lostMessage = "You lose!";

    private void OnEnable()
    {
        var scores = GameMenu.Instance.Scores;
        var won = GameMenu.Instance.Won;

        nextLevelButton.SetActive(!GameMenu.Instance.isLastLevel && LevelsInfo.HasLevels && won);

        finalLabel.text = won ? winMessage : lostMessage;
        scoresLabel.text = scores.ToString();

        // A negative score, such as -1, hides the score label's parent object; zero or above shows
        // it again.
        if (scores < 0)
        {
            scoresLabel.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            scoresLabel.transform.parent.gameObject.SetActive(true);
        }
    }
}
