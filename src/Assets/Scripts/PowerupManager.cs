using UnityEngine;

public class PowerupManager : MonoBehaviour
{

    //vardeklarationer
    public bool DoublePoints;
    private ChangeScore theScoreManager;
public int scoreamount;
    public bool PowerupActive;
    public float powerupLengthCounter;


    //hittar scoremanager
    void Start()
    {
        theScoreManager = FindObjectOfType<ChangeScore>();
    }

    //funktion för aktivering och nedräkning av powerups
    void Update()
    {
        // The counter only runs down while a powerup is active.
        if (PowerupActive == true)
        {
            powerupLengthCounter -= Time.deltaTime;
        }
        //Kolla om antigen powerup är aktiv och ändra poängen när maten äts under effekten
        if (DoublePoints == true)
        {
            // Doubles ChangeScore.amount, but the score adds scoreamount, which this line pins to
            // 2.
            theScoreManager.amount = scoreamount*2;
            scoreamount = 2;
        }
        //Kolla om powerup timer är 0, ändra poängen tillbaka till 1 och blocka powerup
        if(powerupLengthCounter <= 0)
        {
            // Also runs before any activation while the counter is 0, so scoreamount starts at 1.
            scoreamount = 1;
            PowerupActive = false;
        }
        
    }

    //funktion för aktivering av powerup
    public void ActivatePowerup(bool points, float time)
    {
        DoublePoints = points;
        powerupLengthCounter = time;
        // Seeds scoreamount from ChangeScore.amount; Update overwrites it on the next frame.
        scoreamount = theScoreManager.amount;
        PowerupActive = true;
        
    }

}
