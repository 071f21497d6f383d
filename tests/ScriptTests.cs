/*
 * Tests of the stage scripts one by one. Each puts a script on a bare GameObject or a Stage box,
 * sets its public fields, runs frames and checks velocities, positions, active flags, UI text or
 * the active scene. Body sets gravityScale to 0, so gravity adds nothing to that body's velocity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScriptTests : World
{
    static Rigidbody2D Body(GameObject g)
    {
        Rigidbody2D rd = g.AddComponent<Rigidbody2D>();
        rd.gravityScale = 0f;
        return rd;
    }

    [Fact]
    public void MoveblockTurnsBackWhenItStops()
    {
        GameObject g = new GameObject("lift");
        Rigidbody2D rd = Body(g);
        Moveblock lift = g.AddComponent<Moveblock>();
        lift.speeds = 3f;
        lift.tch = new GameObject("mark");
        Run(0.1f);
        Assert.Equal(-3f, rd.velocity.y);
        Assert.Equal(-1f, lift.tch.transform.localScale.y);
        // Zeroing the velocity stands for the lift coming to a stop; one frame later it must head
        // the other way at 3, with its mark back at scale 1.
        rd.velocity = new Vector2(0f, 0f);
        Engine.Frame(0.02f);
        Assert.Equal(3f, rd.velocity.y);
        Assert.Equal(1f, lift.tch.transform.localScale.y);
    }

    [Fact]
    public void BlockSizesItsColliderAndDeadareaToItsSprite()
    {
        GameObject g = Stage.Box("block", "block", 0f, 0f, 1f, 1f, false);
        g.AddComponent<SpriteRenderer>().size = new Vector2(3f, 2f);
        block b = g.AddComponent<block>();
        b.deadarea = Stage.Box("deadarea", "deadarea", 0f, 0f, 1f, 1f, true).GetComponent<BoxCollider2D>();
        Engine.Frame(0.02f);
        Assert.Equal(3f, g.GetComponent<BoxCollider2D>().size.x);
        // The sprite is 3 by 2, so the collider takes width 3 and the deadarea 0.1 less each way,
        // 2.9 by 1.9.
        Assert.Equal(2.9f, b.deadarea.size.x, 4);
        Assert.Equal(1.9f, b.deadarea.size.y, 4);
    }

    [Fact]
    public void BomAndDestroyRemoveTheirObjectAfterEightAndFiveSeconds()
    {
        new GameObject("bom") { tag = "bom" }.AddComponent<bom>();
        new GameObject("destroy") { tag = "destroy" }.AddComponent<destroy>();
        // Both sides of each delay are checked: destroy is still there at 4.9 s and gone at 5.1 s,
        // while bom outlives it and is gone by 8.1 s.
        Run(4.9f);
        Assert.NotNull(GameObject.FindGameObjectWithTag("destroy"));
        Run(0.2f);
        Assert.Null(GameObject.FindGameObjectWithTag("destroy"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("bom"));
        Run(3f);
        Assert.Null(GameObject.FindGameObjectWithTag("bom"));
    }

    [Fact]
    public void BottonReadsThePressOnlyOrWhileHeld()
    {
        botton press = new GameObject("press").AddComponent<botton>();
        press.namebt = "Submit";
        press.dw = true;
        botton hold = new GameObject("hold").AddComponent<botton>();
        hold.namebt = "Submit";
        Input.SetButton("Submit", true);
        Engine.Frame(0.02f);
        Assert.True(press.inp);
        Assert.True(hold.inp);
        // With Submit still held, the dw button reads false from the second frame because a press
        // lasts one frame, while the other keeps reading true.
        Engine.Frame(0.02f);
        Assert.False(press.inp);
        Assert.True(hold.inp);
        Input.SetButton("Submit", false);
        Engine.Frame(0.02f);
        Assert.False(hold.inp);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        new GameObject("player") { tag = "Player" }.transform.position = new Vector3(4f, 2f);
        cameraangr camera = new GameObject("camera").AddComponent<cameraangr>();
        Run(1f);
        Assert.Equal(4f, camera.transform.position.x, 2);
        Assert.Equal(2f, camera.transform.position.y, 2);
    }

    [Fact]
    public void DeathEffectRisesAlongItsUp()
    {
        GameObject effect = new GameObject("effect");
        effect.AddComponent<deadef>();
        effect.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        // A 90 degree turn about z points the effect's up at (-1, 0), so its rise shows as x
        // reaching -5 after 0.5 s with y staying 0.
        Run(0.5f);
        Assert.Equal(-5f, effect.transform.position.x, 2);
        Assert.Equal(0f, effect.transform.position.y, 2);
    }

    [Fact]
    public void OpenTogglesItsObjectOnEachEntry()
    {
        GameObject door = Stage.Box("switch", "Untagged", 0f, 0f, 1f, 1f, true);
        enterfree sensor = door.AddComponent<enterfree>();
        sensor.tagg = "Player";
        open opener = door.AddComponent<open>();
        opener.opengameob = new GameObject("gate");
        GameObject player = Stage.Box("player", "Player", 0f, 0f, 1f, 1f, false);
        Body(player);
        Engine.Frame(0.02f);
        Assert.True(sensor.touch);
        Assert.True(opener.opengameob.activeSelf);
        // A second frame still inside separates touch, true only in the frame of entry, from
        // touchs, which stays true while the player remains; moving to x = 5 ends the overlap, so
        // coming back is a new entry.
        Engine.Frame(0.02f);
        Assert.False(sensor.touch);
        Assert.True(sensor.touchs);
        Assert.True(opener.opengameob.activeSelf);
        player.transform.position = new Vector3(5f, 0f);
        Engine.Frame(0.02f);
        Assert.False(sensor.touchs);
        player.transform.position = new Vector3(0f, 0f);
        Engine.Frame(0.02f);
        Assert.False(opener.opengameob.activeSelf);
    }

    [Fact]
    public void FalblockFallsOnceStoodOnLongerThanItsTime()
    {
        GameObject g = Stage.Box("falblock", "block", 0f, 0f, 2f, 1f, true);
        Rigidbody2D rd = g.AddComponent<Rigidbody2D>();
        rd.constraints = RigidbodyConstraints2D.FreezeAll;
        g.AddComponent<falblock>().ontimes = 0.5f;
        Stage.Box("player", "Player", 0f, 1f, 1f, 1f, false);
        // The player's bottom edge at 0.5 rests on the block's top, so it counts as standing
        // there; with ontimes 0.5 the block is still in place at 0.4 s and lower by 0.8 s.
        Run(0.4f);
        Assert.Equal(0f, g.transform.position.y);
        Run(0.4f);
        Assert.True(g.transform.position.y < 0f);
    }

    [Fact]
    public void FreemagnetIsPulledDownAndKickedAwayByAnSFace()
    {
        GameObject g = Stage.Box("magnet", "Untagged", 0f, 0f, 1f, 1f, false);
        Rigidbody2D rd = Body(g);
        g.AddComponent<freemagnet>().magp = 7f;
        Stage.Box("face", "SLeft", 0f, 0f, 1f, 1f, true);
        // The SLeft face overlaps the magnet from the start, so after 0.1 s its x speed must equal
        // magp, 7, with y already negative.
        Run(0.1f);
        Assert.Equal(7f, rd.velocity.x);
        Assert.True(rd.velocity.y < 0f);
    }

    // A tagged Player that enters the 2 by 2 goal at x = 0 after 0.98 s.
    static Rigidbody2D Runner()
    {
        Rigidbody2D rd = Body(Stage.Box("player", "Player", -4.47f, 0f, 1f, 1f, false));
        rd.velocity = new Vector2(3f, 0f);
        return rd;
    }

    [Theory]
    [InlineData(10f, 0)]
    [InlineData(1.7f, 1)]
    [InlineData(1.4f, 2)]
    [InlineData(1.27f, 3)]
    [InlineData(1.1f, 4)]
    public void GoalStopsTheTimerAndRanksByTheTimeLeft(float attime, int band)
    {
        Color[] colors = { Color.yellow, Color.red, Color.blue, Color.green, Color.gray };
        // Time left is attime - 0.98: 8.02 s gives S in yellow, 0.72 gives A in red, 0.42 gives B
        // in blue, 0.29 gives C in green and 0.12 gives D in gray.
        Rigidbody2D rd = Runner();
        goalset goal = Stage.Goal(0f, 0f, attime);
        Run(1.5f);
        Assert.True(goal.goalui.activeSelf);
        Assert.Equal("SABCD"[band].ToString(), goal.ranks.text);
        Assert.Equal(colors[band], goal.ranks.color);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, rd.constraints);
        Assert.Equal(attime - 0.98f, goal.timenow, 2);
    }

    [Fact]
    public void TimeRunningOutShowsDeadsAndFreezesThePlayer()
    {
        Rigidbody2D rd = Body(Stage.Box("player", "Player", -9f, 0f, 1f, 1f, false));
        goalset goal = Stage.Goal(0f, 0f, 1f);
        Run(0.6f);
        Assert.Equal("000:001", goal.timer.text);
        Assert.False(goal.deads.activeSelf);
        // This player has no speed and never reaches the goal, so by 1.1 s the 1 s limit has
        // passed: deads shows, timenow holds at 0 and the player is frozen.
        Run(0.5f);
        Assert.True(goal.deads.activeSelf);
        Assert.Equal(0f, goal.timenow);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, rd.constraints);
    }

    static houdan Shell(string tag, float y, bool nomals)
    {
        GameObject g = Stage.Box("shell", tag, 0f, y, 0.5f, 0.5f, true);
        Body(g);
        houdan shell = g.AddComponent<houdan>();
        shell.nomals = nomals;
        return shell;
    }

    // Forces act once a physics step: at 100 or 25 frames a second falls and pushes gain as at 50.
    [Theory]
    [InlineData(0.01f)]
    [InlineData(0.04f)]
    public void ForcesDoNotHangOnTheFrameRate(float dt)
    {
        Rigidbody2D magnet = Body(Stage.Box("magnet", "Untagged", 0f, 0f, 1f, 1f, false));
        magnet.gameObject.AddComponent<freemagnet>();
        Rigidbody2D block = Body(Stage.Box("falblock", "block", 5f, 0f, 1f, 1f, false));
        block.gameObject.AddComponent<falblock>();
        Rigidbody2D shell = Shell("shell", 10f, true).GetComponent<Rigidbody2D>();
        Rigidbody2D player = Stage.Player(0f, 20f).GetComponent<Rigidbody2D>();
        Input.SetAxis("Horizontal", 1f);
        // Each 0.04 s is two physics steps at fixedDeltaTime 0.02. Engine.Frame runs both in one
        // frame when dt is 0.04, and one in every other frame when dt is 0.01. So over both runs
        // the freemagnet reaches -40 and the falblock and shell reach -1.6 either way. The
        // player's x gain is taken over the second run only.
        Run(0.04f, dt);
        float x = player.velocity.x;
        Run(0.04f, dt);
        Assert.Equal(-40f, magnet.velocity.y, 3);
        Assert.Equal(-1.6f, block.velocity.y, 3);
        Assert.Equal(-1.6f, shell.velocity.y, 3);
        Assert.Equal(1.8f, player.velocity.x - x, 3);
    }

    [Fact]
    public void ShellFliesStraightIntoABlockOrArcsAndSpins()
    {
        houdan straight = Shell("straight", 0f, false);
        houdan arcing = Shell("arcing", 10f, true);
        Stage.Box("wall", "block", 3f, 0f, 1f, 1f, false);
        Run(0.2f);
        Assert.Equal(6f, straight.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.True(arcing.GetComponent<Rigidbody2D>().velocity.y < 0f);
        Assert.True(arcing.transform.up.y > 0.3f);
        // The straight shell's edge, 0.25 from its centre, meets the wall's face at x = 2.5 after
        // about 0.375 s at speed 6, so it is gone by 0.5 s; the arcing one starts at y = 10, above
        // the wall, and remains.
        Run(0.3f);
        Assert.Null(GameObject.FindGameObjectWithTag("straight"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("arcing"));
    }

    [Fact]
    public void KaitenbarTurnsAtItsSpeed()
    {
        GameObject bar = new GameObject("bar");
        bar.AddComponent<kaitenbar>().roatespeed = 90f;
        Run(1f);
        // At 90 degrees a second, one second is a quarter turn, which takes the bar's up from (0,
        // 1) to (-1, 0).
        Assert.Equal(-1f, bar.transform.up.x, 2);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void KierublockComesBackUnlessThePlayerStandsInIt(bool player)
    {
        kierublock block = Stage.Box("kieru", "Untagged", 0f, 0f, 1f, 1f, true).AddComponent<kierublock>();
        block.st = 0.5f;
        block.nm = 1f;
        block.hann = new GameObject("solid");
        block.hann.SetActive(false);
        Body(Stage.Box("player", player ? "Player" : "Untagged", 0f, 0f, 1f, 1f, false));
        // With only an untagged body inside, the solid part shows by 0.6 s, hides by 1.6 s and
        // shows again by 2.6 s; a Player standing inside keeps it off at every check.
        Run(0.6f);
        Assert.Equal(!player, block.hann.activeSelf);
        Run(1f);
        Assert.False(block.hann.activeSelf);
        Run(1f);
        Assert.Equal(!player, block.hann.activeSelf);
    }

    [Theory]
    [InlineData("nextgo", 2)]
    [InlineData("retrysystem", 1)]
    [InlineData("sene", 0)]
    public void ButtonLoadsItsStageASecondAfterTheTransition(string script, int scene)
    {
        SceneManager.LoadScene(1);
        GameObject ui = new GameObject("ui") { tag = "ui" };
        botton button = ui.AddComponent<botton>();
        button.namebt = "Submit";
        button.dw = true;
        GameObject fade = new GameObject("fade");
        fade.SetActive(false);
        fade.AddComponent<Animator>();
        if (script == "nextgo")
        {
            ui.AddComponent<nextgo>().anm = fade;
        }
        if (script == "retrysystem")
        {
            ui.AddComponent<retrysystem>().anm = fade;
        }
        if (script == "sene")
        {
            sene go = ui.AddComponent<sene>();
            go.anm = fade;
            go.stagename = "select";
        }
        Input.SetButton("Submit", true);
        Run(0.5f);
        Assert.True(fade.activeSelf);
        Assert.True(fade.GetComponent<Animator>().GetBool("gobuy"));
        // At 0.5 s the fade is shown with gobuy set and the scene unchanged; by 1.1 s the scene
        // has changed and the ui object is gone, so even retrysystem really reloaded index 1.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Run(0.6f);
        Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(GameObject.FindGameObjectWithTag("ui"));
    }
}
