using UnityEngine;

public class Loser : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only an object named exactly Car triggers the loss.
        if (other.name == "Car")
        {
            Camera.main.GetComponent<general>().Loser();
            // Disabling the collider stops repeat triggers until Reset turns it back on.
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<AudioSource>().Play();
        }
    }

    public void Reset()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }
}
