/*
 * Tests of the player script that run whole frames. Each builds a stage with Stage, sets buttons
 * or axes through Input, and steps Engine.Frame or the inherited Run. It then checks the player's
 * fields, its Rigidbody2D or Animator values, the played sounds or the saved PlayerPrefs. The
 * player's 1 by 1 box at the origin overlaps or touches each stage box from the first frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : World
{
    [Fact]
    public void JumpFlipsThePoleAndItsColourAndRing()
    {
        Player player = Stage.Player(0f, 0f);
        Engine.Frame(0.02f);
        Input.SetButton("Jump", true);
        string sounds = Sounds(() => Engine.Frame(0.02f));
        Assert.True(player.n);
        Assert.Contains("changesound", sounds);
        Assert.Equal(new Color(183f / 255f, 40f / 255f, 46f / 255f), player.sp.color);
        Assert.True(player.efeect.transform.localScale.x > 1f);
        // The release frame matters: SetButton with true while Jump is still held adds no new
        // press, so GetButtonDown would not fire a second time.
        Input.SetButton("Jump", false);
        Engine.Frame(0.02f);
        Input.SetButton("Jump", true);
        Engine.Frame(0.02f);
        Assert.False(player.n);
        Assert.Equal(new Color(0f, 91f / 255f, 170f / 255f), player.sp.color);
    }

    [Fact]
    public void StickWalksAlongTheBlock()
    {
        Player player = Stage.Player(0f, 0f);
        // The floor's top at y = -0.5 meets the player's bottom edge, so hitFlag holds from the
        // first frame; an axis of -1 expects an x speed of -5.
        Stage.Box("floor", "block", 0f, -1f, 10f, 1f, false);
        Input.SetAxis("Horizontal", -1f);
        Engine.Frame(0.02f);
        Assert.True(player.hitFlag);
        Assert.Equal(-5f, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(1, player.GetComponent<Animator>().GetInteger("walk"));
        Assert.True(player.sp.flipX);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void FaceOfItsOwnPolePushesTheOtherHolds(bool n, bool pushed)
    {
        Player player = Stage.Player(0f, 0f);
        player.n = n;
        Stage.Box("magnet", "Sdown", 0f, -1f, 2f, 1f, true);
        Engine.Frame(0.02f);
        // Only the case with n false is pushed off the Sdown face; the held case keeps its Jump
        // press, which then sounds changesound.
        Assert.Equal(pushed, player.hanpatu);
        Assert.Equal(pushed, player.GetComponent<Rigidbody2D>().velocity.y > 0f);
        Input.SetButton("Jump", true);
        Assert.Equal(!pushed, Sounds(() => Engine.Frame(0.02f)).Contains("changesound"));
    }

    [Fact]
    public void FaceTurnsThePlayerToItAndOffMagnetsItStandsUp()
    {
        Player player = Stage.Player(0f, 0f);
        GameObject face = Stage.Box("magnet", "NLeft", -1f, 0f, 1f, 3f, true);
        Engine.Frame(0.02f);
        // The NLeft face to the left gives muki 3 and gravity toward -x; once the face is
        // inactive, muki returns to 0 and the player stands upright.
        Assert.Equal(3, player.muki);
        Assert.Equal(-1f, Physics2D.gravity.x, 3);
        face.SetActive(false);
        Engine.Frame(0.02f);
        Assert.Equal(0, player.muki);
        Assert.Equal(1f, player.transform.up.y, 3);
    }

    [Fact]
    public void Fire3HopsOffTheGroundAndTheStickPushesInTheAir()
    {
        Player player = Stage.Player(0f, 0f);
        Stage.Box("floor", "block", 0f, -1f, 10f, 1f, false);
        Rigidbody2D rd = player.GetComponent<Rigidbody2D>();
        Input.SetButton("Fire3", true);
        Engine.Frame(0.02f);
        // Fire3 gives an upward speed of 6 in one frame; 0.2 s later the player is off the floor
        // while the stick still moves it.
        Assert.Equal(6f, rd.velocity.y, 3);
        Input.SetAxis("Horizontal", 1f);
        Run(0.2f);
        Assert.False(player.hitFlag);
        Assert.InRange(rd.velocity.x, 1f, 6f);
        Assert.Equal(1, player.GetComponent<Animator>().GetInteger("jump"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DeadareaKillsThePlayerUnlessItReachedTheGoal(bool goal)
    {
        Player player = Stage.Player(0f, 0f);
        if (goal)
        {
            Stage.Box("goal", "goal", 0f, 0f, 1f, 1f, true);
        }
        Engine.Frame(0.02f);
        // The spikes come only after a first frame, so in the goal case the goal is reached before
        // the deadarea. The dying player is shot up at 20, and 0.12 s later it is gone and a
        // deadefet-tagged object remains.
        Stage.Box("spikes", "deadarea", 0f, 0f, 1f, 1f, true);
        Engine.Frame(0.02f);
        Assert.Equal(!goal, player.menu.activeSelf);
        Assert.Equal(goal ? 0f : 20f, player.GetComponent<Rigidbody2D>().velocity.y, 0);
        Run(0.12f);
        Assert.Equal(goal, GameObject.FindGameObjectWithTag("Player") != null);
        Assert.Equal(!goal, GameObject.FindGameObjectWithTag("deadefet") != null);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(2, false)]
    public void GoalSavesAStageNotReachedBefore(int reached, bool saved)
    {
        // The player's levelsatge comes from the saved levels count; with 0 saved, clearing build
        // index 1 raises it to 1 and shows clap, while with 2 saved nothing changes.
        PlayerPrefs.SetInt("levels", reached);
        SceneManager.LoadScene(1);
        Player player = Stage.Player(0f, 0f);
        Stage.Box("goal", "goal", 0f, 0f, 1f, 1f, true);
        Engine.Frame(0.02f);
        Assert.Equal(reached, player.levelsatge);
        Assert.Equal(saved, player.clap.activeSelf);
        Assert.Equal(saved ? 1 : reached, PlayerPrefs.GetInt("levels"));
    }

    [Fact]
    public void MarkerShowsOnceReachedAndItsPanelWhileThePlayerStandsIn()
    {
        PlayerPrefs.SetInt("levels", 1);
        Player player = Stage.Player(0f, 0f);
        hyoji reached = Marker(1, 0f);
        hyoji locked = Marker(2, 5f);
        Engine.Frame(0.02f);
        Assert.True(reached.gameObject.activeSelf);
        Assert.False(locked.gameObject.activeSelf);
        Assert.True(reached.stage.activeSelf);
        player.transform.position = new Vector3(-3f, 0f);
        Engine.Frame(0.02f);
        Assert.False(reached.stage.activeSelf);
    }

    static hyoji Marker(int number, float x)
    {
        hyoji marker = Stage.Box("marker", "Untagged", x, 0f, 1f, 1f, true).AddComponent<hyoji>();
        marker.mynumber = number;
        marker.stage = new GameObject("panel");
        marker.stage.SetActive(false);
        return marker;
    }

    [Fact]
    public void MoveblockCarriesThePlayerUntilItLeaves()
    {
        Player player = Stage.Player(0f, 0f);
        GameObject lift = Stage.Box("lift", "moveblock", 0f, 0f, 1f, 1f, true);
        Rigidbody2D rd = player.GetComponent<Rigidbody2D>();
        Engine.Frame(0.02f);
        // Standing in the moveblock trigger parents the player to the lift and sets gravityScale
        // 80; by 0.3 s the player has left it, losing the parent and going back to 20.
        Assert.Same(lift.transform, player.transform.parent);
        Assert.Equal(80f, rd.gravityScale);
        Run(0.3f);
        Assert.Null(player.transform.parent);
        Assert.Equal(20f, rd.gravityScale);
    }

    [Fact]
    public void FaceOfItsOwnPoleSoundsOnEntryAndExitAndLeavesYoha()
    {
        Stage.Player(0f, 0f);
        Stage.Box("magnet", "Sdown", 0f, -1f, 2f, 1f, true);
        string sounds = Sounds(() => Run(0.2f));
        // Two jumpsound plays split the collected text into three pieces, one for entering the
        // face and one for leaving it.
        Assert.Equal(3, sounds.Split("jumpsound").Length);
        Assert.NotNull(GameObject.FindGameObjectWithTag("yoha"));
    }
}
