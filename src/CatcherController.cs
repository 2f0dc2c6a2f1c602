/*
 * Runs the paddle and the round: the paddle sits on one of four screen edges, follows the mouse
 * along that edge and stretches to the shared width. The score lives only in the Score text and
 * counts down from 30 per caught orb, while OrbController trims width by 0.5 per escaped orb. Each
 * frame checks whether the round has ended; Space starts a new round, hides the result and control
 * UI and turns orb spawning on.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CatcherController : MonoBehaviour
{
    public Text scoreGT;
    public GameObject resultui;
    public GameObject controlui;
    /// <summary>
    /// Paddle length as its y scale; it starts at 4, and 8 escaped orbs at 0.5 each bring it to 0
    /// and lose the round.
    /// </summary>
    public static float width;
    private float loc;
    // Start is called before the first frame update
    void Start()
    {
        loc = 1;
        scoreGT = GameObject.Find("Score").GetComponent<Text>();
        scoreGT.text = "30";
        width = 4;
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Space))
        {
            width = 4f;
            BlobController.spawnon = true;
            controlui.SetActive(false);
            resultui.SetActive(false);
        }
        
        if (width <= 0 || int.Parse(scoreGT.text) <= 0)
        {
            // Read before the score is reset on the next line, otherwise won would always be
            // false.
            bool won = int.Parse(scoreGT.text) <= 0;
            scoreGT.text = "30";
            width = 4f;
            BlobController.spawnon = false;
            BlobController.sizeincrease = 0f;

            controlui.SetActive(true);
            resultui.SetActive(true);
            if(won)
            {
                resultui.GetComponent<Text>().text = "You defeated the Nemesis! Congratulations!";
            }
            else
            {
                resultui.GetComponent<Text>().text = "The Nemesis defeated you!";
            }
        }

        transform.localScale = new Vector3(0.5f, width, 0.5f);
        
        if (Input.GetKeyDown(KeyCode.S))
        {
            loc = 1;
            transform.position = new Vector3(0f, -9f);
            // The 90 degree z rotation lays the paddle's local y axis, and so its width, along the
            // bottom edge.
            transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            loc = 2;
            transform.position = new Vector3(-9f, 0f);
            transform.rotation = new Quaternion(0, 0, 0, 0);
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            loc = 3;
            transform.position = new Vector3(0f, 9f);
            transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            loc = 4;
            transform.position = new Vector3(9f, 0f);
            transform.rotation = new Quaternion(0, 0, 0, 0);
        }
        
        // Locations 1 and 3 are the bottom and top edges, so the paddle follows the mouse's world
        // x; 2 and 4 follow world y.
        if(loc == 1 || loc == 3)
        {
            Vector3 mousePos = Input.mousePosition;
            // Depth is set to the camera's distance from z = 0, so the converted point lies in the
            // game plane.
            mousePos.z = -Camera.main.transform.position.z;
            Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePos);
            Vector3 position = transform.position;
            position.x = worldPos.x;
            transform.position = position;
        }
        if (loc == 2 || loc == 4)
        {
            Vector3 mousePos = Input.mousePosition;
            mousePos.z = -Camera.main.transform.position.z;
            Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePos);
            Vector3 position = transform.position;
            position.y = worldPos.y;
            transform.position = position;
        }
    }

    void OnCollisionEnter(Collision coll)
    {
        GameObject collider = coll.gameObject;
        Console.WriteLine(collider.tag);
        if (collider.tag == "Orb")
        {
            Destroy(collider);
            int tempval = int.Parse(scoreGT.text);
            tempval--;
            scoreGT.text = tempval.ToString();
            BlobController.timeinterval -= -1f;
            // Each catch raises the blob's pulse peak by 0.3 until the round ends.
            BlobController.sizeincrease += 0.3f;
        }
    }
}
