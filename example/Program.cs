// The start: one small stage built in code and played with scripted input. The player walks right over
// an N magnet face, flips its pole to N, is pushed up off the face and flies into the goal.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Scene index 1 is "stage1".
SceneManager.SetScenes("select", "stage1");
SceneManager.LoadScene(1);
Player player = Stage.Player(0f, 0f);
// The stand-in has no collision response: the floor does not hold the player, so it feels no gravity.
player.GetComponent<Rigidbody2D>().gravityScale = 0f;
Stage.Box("floor", "block", 4f, -1f, 12f, 1f, false);
Stage.Box("magnet", "Ndown", 4f, -1f, 1f, 1f, true);
goalset goal = Stage.Goal(6f, 3f, 60f);
new GameObject("camera").AddComponent<cameraangr>();
Input.SetAxis("Horizontal", 1f);
// Stops once the goal has set a rank, or after 101 frames of 0.02 s, about 2 s.
for (int frame = 0; frame <= 100 && goal.ranks.text == null; frame++)
{
    // Held only on frame 40: one press there, released the next frame, so the pole flips once.
    Input.SetButton("Jump", frame == 40);
    Engine.Frame(0.02f);
    if (frame % 5 == 0 || goal.ranks.text != null)
    {
        Vector3 p = player.transform.position;
        Console.WriteLine($"frame {frame,3}  player ({p.x:0.00}, {p.y:0.00})  pole {(player.n ? "N" : "S")}");
    }
}
Console.WriteLine($"timer {goal.timer.text}  rank {goal.ranks.text}  level saved {PlayerPrefs.GetInt("levels")}");
