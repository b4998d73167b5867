/*
 * Moves itself to a random whole-number point inside PlayArea's bounds on start, and when a
 * Player-tagged collider enters it, the manager starts a double-points powerup lasting
 * PowerupLength.
 */
using UnityEngine;

public class AppleGalore : MonoBehaviour
{
    public bool DoublePoints;
    public BoxCollider2D PlayArea;
    public float PowerupLength;
    private PowerupManager thePowerManager;

    void Start()
    {
        RandomizePowerUp();
        thePowerManager = FindObjectOfType<PowerupManager>();
    }
    void RandomizePowerUp()
    {
        Bounds bounds = this.PlayArea.bounds;

        float x = Random.Range(bounds.min.x, bounds.max.x);
        float y = Random.Range(bounds.min.y, bounds.max.y);

        this.transform.position = new Vector3(Mathf.Round(x), Mathf.Round(y), 0.0f);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            DoublePoints = true;
            thePowerManager.ActivatePowerup(DoublePoints, PowerupLength);

        }
        // This runs after any trigger contact, not only the player's, so the pickup disappears
        // either way.
        this.gameObject.SetActive(false);
    }
}
