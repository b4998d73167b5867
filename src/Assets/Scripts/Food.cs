using UnityEngine;

public class Food : MonoBehaviour
{

    // Referar till vari mat kan placeras ut
    public BoxCollider2D PlayArea;

    void Start()
    {
        RandomizeFoodPos();
    }

    //Funktion för random placering av maten
    void RandomizeFoodPos()
    {
        Bounds bounds = this.PlayArea.bounds;

        float x = Random.Range(bounds.min.x, bounds.max.x);
        float y = Random.Range(bounds.min.y, bounds.max.y);

        // Whole-unit coordinates let the grid-aligned head land exactly on the food.
        this.transform.position = new Vector3(Mathf.Round(x), Mathf.Round(y), 0.0f);
    }

    //Funktion för detektion av spelarkolission
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Eating moves the food instead of removing it, so one food item always stays in play.
            RandomizeFoodPos();
        }
    }
    
}
