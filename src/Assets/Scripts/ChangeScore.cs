using UnityEngine;
using UnityEngine.UI;

public class ChangeScore : MonoBehaviour
{
    //vardeklarationer
    public static ChangeScore instance;
    public Text ScoreText;
    public Text HighscoreText;
    private int score;
    private int highscore;
    public PowerupManager scoremanager;

public int amount = 1;
    
    //skapar en instans
    void Awake()
    {
        // Static handle used by Snake; whichever ChangeScore wakes last holds it.
        instance= this;
    }
   
    //sätter score och highscore vid start
    void Start()
    {
        highscore = PlayerPrefs.GetInt("Highscore");
        ScoreText.text = score.ToString();
        HighscoreText.text = highscore.ToString();
    } 

    //funktion för ökning av poäng
    public void AddPoint()
    {
        // Adds the manager's current amount per food, for example 2 while double points is active.
        score += scoremanager.scoreamount;
        ScoreText.text = score.ToString();

        //Om score är större än highscore, sätt highscore till score
        if (highscore < score)
        {
            // Only the stored value changes here; the highscore label is refreshed in Start and
            // Reset.
            PlayerPrefs.SetInt("Highscore", score);
        }
    }
    

    //funktion för reset av currentscore
    public void Reset()
    {
        score = 0;
        highscore = PlayerPrefs.GetInt("Highscore");
        ScoreText.text = score.ToString();
        HighscoreText.text = highscore.ToString();
    }
}
