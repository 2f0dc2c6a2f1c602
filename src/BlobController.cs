/*
 * Drives the central blob: a fixed-step pulse whose peak grows with each caught orb, and a timer
 * that spawns orbs near the origin while spawning is on. Its static fields are shared state that
 * CatcherController writes to start, stop and scale the game.
 */
using UnityEngine;

public class BlobController : MonoBehaviour
{
    public GameObject orb;
    public static float timeinterval;
    public static bool spawnon;
    public float firsttime = 2f;
    public static float sizeincrease;
    private bool pulseup = true;
    // Start is called before the first frame update
    void Start()
    {
        timeinterval = 1.3f;
        sizeincrease = 0f;
        // Spawn first runs after firsttime seconds and then repeats at the 1.3 second interval.
        InvokeRepeating("Spawn", firsttime, timeinterval);
    }

    void FixedUpdate()
    {
        if (pulseup)
        {
            transform.localScale += new Vector3(0.15f, 0.15f, 0.15f);
            // The peak rises by 0.3 per catch, so after two catches the blob grows until x passes
            // 3.6.
            if(transform.localScale.x > (3f + sizeincrease))
            {
                pulseup = false;
            }
        }
        else
        {
            transform.localScale -= new Vector3(0.04f, 0.04f, 0.04f);
            if (transform.localScale.x <= 1f)
            {
                pulseup = true;
            }
        }
    }

    void Spawn()
    { 
        if(spawnon){
            Instantiate(orb, new Vector3(Random.Range(-0.01f, 0.01f), Random.Range(-0.01f, 0.01f), 0), new Quaternion(0, 0, 0, 0));
        }
    }

    void Pulse()
    {
        while(transform.localScale.x < 1.5f)
        {
            transform.localScale += new Vector3(0.003f, 0.003f, 0.003f);
        }
        while(transform.localScale.x > 1f)
        {
            transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
        }
    }
}
