using UnityEngine;

public class MainMenuMusic : MonoBehaviour
{
    AudioSource MainMenu;
    public bool MenuEnabled = true;

    // Start is called before the first frame update
    void Start()
    {
        MainMenu = GameObject.Find("AudioPlayer").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void MuteMenu(){
        if (MenuEnabled == true){
            MainMenu.volume = 0;
            MenuEnabled = false;
        }
        else  {
            MainMenu.volume = 1;
            MenuEnabled = true;
        }
    }
}
