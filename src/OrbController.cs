/*
 * Makes each orb pulse in scale between 1 and 1.5, removes it after 10 seconds and, the first time
 * it is outside the square from -10 to 10, shortens the catcher by 0.5.
 */
using UnityEngine;

public class OrbController : MonoBehaviour
{
    private bool pulseup;
    /// <summary>
    /// Cleared on the first escape so an orb lingering outside costs width only once.
    /// </summary>
    private bool passed = true;
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, 10f);
    }

    void FixedUpdate()
    {
        
        
        if (pulseup){
            transform.localScale += new Vector3(0.04f, 0.04f, 0.04f);
            if (transform.localScale.x > 1.5f){
                pulseup = false;
            }
        }
        else
        {
            transform.localScale -= new Vector3(0.04f, 0.04f, 0.04f);
            if(transform.localScale.x <= 1f){
                pulseup = true;
            }
        }
        
        if ((transform.position.x > 10f) || (transform.position.x < (-10f)) || (transform.position.y > 10f) || (transform.position.y < (-10f)))
        {
            if (passed)
            {
                passed = false;
                CatcherController.width -= 0.5f;
            }
        }
    }
}
