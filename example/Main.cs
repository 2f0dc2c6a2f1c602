// The example plays the engine's part: the scene, the physics, the player's input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
    // How far an orb moves out from the blob's centre in a step.
    const float speed = 0.1f;
    public GameObject blob, paddle, orb, score, resultui, controlui;

    public Game()
    {
        // The scene list is static, so each Game starts empty; the tests build one Game per test.
        Engine.objects.Clear();
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
        Camera.main.transform.position = new Vector3(0f, 0f, -10f);
        score = new GameObject("Score");
        score.AddComponent<Text>();
        score.AddComponent<Score>();
        resultui = new GameObject("Result");
        resultui.AddComponent<Text>();
        resultui.SetActive(false);
        controlui = new GameObject("Controls");
        controlui.AddComponent<Text>();
        orb = new GameObject("Orb") { tag = "Orb" };
        orb.AddComponent<OrbController>();
        // The template orb leaves the scene, so it runs no script and Orbs() never counts it; only
        // its copies play.
        Engine.objects.Remove(orb);
        blob = new GameObject("Blob");
        blob.AddComponent<BlobController>().orb = orb;
        paddle = new GameObject("Catcher");
        var catcher = paddle.AddComponent<CatcherController>();
        catcher.resultui = resultui;
        catcher.controlui = controlui;
        paddle.transform.position = new Vector3(0f, -9f);
        paddle.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
    }

    public GameObject[] Orbs() => Engine.objects.Where(o => o.tag == "Orb").ToArray();

    void Physics()
    {
        foreach (var o in Orbs())
        {
            Vector3 p = o.transform.position - blob.transform.position;
            // An orb exactly on the blob's centre gives d = 0 and a NaN step, so the tests start
            // orbs 0.01 off the centre.
            float d = (float)Math.Sqrt(p.x * p.x + p.y * p.y);
            o.transform.position += new Vector3(p.x / d * speed, p.y / d * speed);
            if (Touches(o.transform))
            {
                paddle.SendMessage("OnCollisionEnter", new Collision { gameObject = o });
            }
        }
    }

    // Whether the orb's circle meets the paddle's box, its scale turned by its rotation.
    bool Touches(Transform o)
    {
        Transform t = paddle.transform;
        double a = t.rotation.eulerAngles.z * Math.PI / 180;
        Vector3 q = o.position - t.position;
        // Turns q into the paddle's frame and subtracts the half sizes; once clamped at 0, x and y
        // are the gap to the box.
        double x = Math.Abs(q.x * Math.Cos(a) + q.y * Math.Sin(a)) - t.localScale.x / 2;
        double y = Math.Abs(q.y * Math.Cos(a) - q.x * Math.Sin(a)) - t.localScale.y / 2;
        x = Math.Max(x, 0);
        y = Math.Max(y, 0);
        // Take the paddle at (0, -9), turned 90°, with scale (1, 4), and a unit orb at (0, -8.5):
        // x = 0.5 - 0.5 = 0 and y clamps to 0, so the orb touches.
        return x * x + y * y <= o.localScale.x * o.localScale.x / 4;
    }

    public string Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        if (words.Length == 3 && words[0] == "mouse")
        {
            Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
        }
        else if (words.Length == 2 && words[0] == "wait")
        {
            frames = int.Parse(words[1]);
        }
        else if (words.Length == 1 && Enum.TryParse(words[0], true, out KeyCode key) && words[0].All(char.IsLetter))
        {
            // The letter check keeps out digit strings, which Enum.TryParse would take as values.
            // The key holds for one frame only, because Frame clears Input.down.
            Input.down.Add(key);
        }
        else
        {
            return "? space, s, a, w, d, mouse X Y, wait N";
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(Physics);
        }
        string orbs = string.Join(" ", Orbs().Select(o => At(o.transform.position)));
        return FormattableString.Invariant(
            $"t={Engine.time:0.00} score={score.GetComponent<Text>().text} width={CatcherController.width} paddle={At(paddle.transform.position)} blob={blob.transform.localScale.x:0.00} orbs=[{orbs}] controls={controlui.activeSelf} result={resultui.activeSelf} \"{resultui.GetComponent<Text>().text}\"");
    }

    static string At(Vector3 v) => FormattableString.Invariant($"({v.x:0.00}, {v.y:0.00})");

    public static void Main()
    {
        var game = new Game();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(game.Play(line.Trim().ToLowerInvariant()));
        }
    }
}
