using UnityEngine;

/// <summary>
/// Empty behaviour. The score text is kept by CatcherController.
/// </summary>
public class Score : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
