using UnityEngine;

public class MainMenuMusic : MonoBehaviour
{
    AudioSource MenuMusic;
    public bool MenuEnabled = true;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named AudioPlayer with an AudioSource in the scene.
        MenuMusic = GameObject.Find("AudioPlayer").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Switches between silent and full volume; MenuEnabled records which one is current.
    /// </summary>
    public void MuteMenu(){
        if (MenuEnabled == true){
            MenuMusic.volume = 0;
            MenuEnabled = false;
        }
        else  {
            MenuMusic.volume = 1;
            MenuEnabled = true;
        }
    }
}
