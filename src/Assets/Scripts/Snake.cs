using System.Collections.Generic;
using UnityEngine;

public class Snake : MonoBehaviour
{

    /// <summary>
    /// Starts moving right; Update only allows perpendicular turns, so the snake can never reverse
    /// into its own body.
    /// </summary>
    private Vector2 _SnakeDir = Vector2.right;
    /// <summary>
    /// Entry 0 is the head's own transform; later entries are body segments in follow order, each
    /// copying the one before it.
    /// </summary>
    private List<Transform> _Growing = new List<Transform>();

    public AudioSource Audio;
    /// <summary>
    /// Cloned for every body segment, both on reset and when food is eaten.
    /// </summary>
    public Transform GrowingPrefab;
    /// <summary>
    /// Total length including the head; 3 gives the head plus two segments, and 1 or less gives a
    /// head alone.
    /// </summary>
    public int SnakeSize = 3;

    
    void Start()
    {
        // Replaces any AudioSource assigned in the inspector with this object's own one.
        Audio = GetComponent<AudioSource>();
        // Builds the initial body; ResetState runs again on every wall hit.
        ResetState();
    }

    
    //funktion för att styra ormen med pilarna och blocka 180 graders vändningar
    void Update()
    {
        // Styr höger & vänster
        if (_SnakeDir.x != 0f)
        {
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                _SnakeDir = Vector2.up;
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                _SnakeDir = Vector2.down;
            }
        }

        //Styr upp och ned
        else if (_SnakeDir.y != 0f)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                _SnakeDir = Vector2.left;
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                _SnakeDir = Vector2.right;
            }
        }
    }

    //funktion för att hantera ormens rörelse fixedupdate användes isåfall ej timeunscaled
    void FixedUpdate()
    {
        //Kollar hos list _growing om vi har mer än ett segment 
        for (int i = _Growing.Count - 1; i > 0; i--)
        {
            //Om i = 1 så kommer segmentet flyttas till dess föregående dvs snake
                _Growing[i].position = _Growing[i - 1].position;
        }
        //Flyttar snake i _Snakedir
        transform.position = new Vector3(
            Mathf.Round(this.transform.position.x) + _SnakeDir.x,
            Mathf.Round(this.transform.position.y) + _SnakeDir.y,
            0.0f
        );
    }

    //Reset games
    private void ResetState()
    {
        //Raderar alla segments utom huvudet
        for (int i = 1; i < _Growing.Count; i++)
        {
            // Starts at 1 because entry 0 is the head, which must survive the reset.
            Destroy(_Growing[i].gameObject);
        }
        // Cleared only after destroying, so no destroyed transforms stay in the list.
        _Growing.Clear();

        //makar sig själv till huvudet
        _Growing.Add(this.transform);

        //Lägg till fler automatiskt utifrån SnakeSize
        for (int i = 1; i < this.SnakeSize; i++)
        {
            // New segments keep the prefab's position until the move loop pulls them behind the
            // head.
            _Growing.Add(Instantiate(this.GrowingPrefab));
        }
        //Positions reset
        this.transform.position = Vector3.zero;
    }


    // Kollar om ormen kolliderar med maten eller väggarna
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Food grows the tail and adds points; Wall rebuilds the snake at the origin.
        if (other.tag == "Food"){
            //Spelar ljud
            Audio.Play();
            //anropar grow funktionen
            this.SnakeGrow();
            //lägger till poäng
            ChangeScore.instance.AddPoint();

        }
        else if (other.tag == "Wall") 
        {
            //Om ormen kolliderar med väggen anropas reset och poäng
            ResetState();
            // Zeroes the score and reloads the stored highscore into its label.
            ChangeScore.instance.Reset();
        }
    }

    //Funktion för ormen att växa
    private void SnakeGrow()
    {
        //skapa en ny instans av growingprefap av nya delen
        Transform segment = Instantiate(this.GrowingPrefab);
        //Sätter positionen för nya delen bredvid tidigare
        segment.position = _Growing[_Growing.Count - 1].position;
        //lägg till i listan
        _Growing.Add(segment);
    }
}
