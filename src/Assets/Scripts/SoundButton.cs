using UnityEngine;

public class SoundButton : MonoBehaviour
{
    //Deklarering av variabler
    AudioSource SnakeAudio;
    AudioSource BackgroundMusic;
    public bool isEnabled = true;
    // Start is called before the first frame update
    void Start()
    {
        //Hittar Audio sources i spelmiljön
        SnakeAudio = GameObject.Find("Snake").GetComponent<AudioSource>();
        // Needs objects named Snake and BackgroundMusic, each with an AudioSource.
        BackgroundMusic = GameObject.Find("BackgroundMusic").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Funktion för att hantera ljud med bool och if satser
    public void Toggle(){
        // Mutes by volume rather than stopping playback, so the music keeps its place; isEnabled
        // records the state.
        if(isEnabled == true){
            SnakeAudio.volume = 0;
            BackgroundMusic.volume = 0;
            isEnabled = false;
        }
        else  {
            SnakeAudio.volume = 1;
             BackgroundMusic.volume = 1;
            isEnabled = true;
        }
    }
}
