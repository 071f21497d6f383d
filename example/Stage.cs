// The part of a scene: builds the objects of a stage in code, as a Unity scene file would hold them.
using UnityEngine;
using UnityEngine.UI;

public static class Stage
{
    // An object centred at (x, y) with a box collider of w by h.
    public static GameObject Box(string name, string tag, float x, float y, float w, float h, bool trigger)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y);
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return g;
    }

    public static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    // A prefab is left inactive: only its copies run.
    public static GameObject Prefab(string name)
    {
        GameObject g = new GameObject(name) { tag = name };
        g.SetActive(false);
        return g;
    }

    // The player, its ground points CheckG1-3 below it and its magnet points Check1-3 left, below and right.
    public static Player Player(float x, float y)
    {
        GameObject g = Box("Player", "Player", x, y, 1f, 1f, false);
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<Animator>();
        g.AddComponent<AudioSource>();
        Player player = g.AddComponent<Player>();
        player.sp = g.AddComponent<SpriteRenderer>();
        player.jumpsound = new AudioClip { name = "jumpsound" };
        player.changesound = new AudioClip { name = "changesound" };
        for (int i = 1; i <= 3; i++)
        {
            Child(g, "CheckG" + i, 0.4f * (i - 2), -0.55f);
            Child(g, "Check" + i, 0.6f * (i - 2), i == 2 ? -0.6f : 0f);
        }
        player.efeect = Child(g, "efeect", 0f, 0f);
        player.efeect2 = Child(g, "efeect2", 0f, 0f);
        player.menu = new GameObject("menu");
        player.clap = new GameObject("clap");
        player.yoha = Prefab("yoha");
        player.yoha.AddComponent<destroy>();
        player.deadefet = Prefab("deadefet");
        player.deadefet.AddComponent<deadef>();
        player.deadefet.AddComponent<destroy>();
        return player;
    }

    public static goalset Goal(float x, float y, float attime)
    {
        goalset goal = Box("goal", "goal", x, y, 2f, 2f, true).AddComponent<goalset>();
        goal.attime = attime;
        goal.timer = new GameObject("timer").AddComponent<Text>();
        goal.ranks = new GameObject("rank").AddComponent<Text>();
        goal.deads = new GameObject("deads");
        goal.deads.SetActive(false);
        goal.goalui = new GameObject("goalui");
        return goal;
    }
}
