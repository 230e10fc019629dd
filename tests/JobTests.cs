/*
 * Checks the game's jobs one per test. The constructor builds the camera, the Textheart label and
 * a 50-heart player. Each test adds its own enemies or projectiles through Enemy and Shot, runs
 * one Engine.Frame so their Awake and Start are sent, then drives them with Engine.Touch,
 * HitsToKill and Frames before asserting on components, Animator parameters and sound counts.
 * Frame counts turn into time at 0.02 s each.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's jobs, each driven through the game's scripts by the stand-in engine. The
// game's flags are static and the engine keeps one scene, so every test starts from an empty one.
public class JobTests
{
    readonly player hero;
    readonly Text heartText;

    public JobTests()
    {
        // xUnit builds a new instance for each test, so this runs before every one; Engine.Clear
        // also puts Time.time back to 0, and the frame-count timings below start from there.
        Engine.Clear();
        cage.isdedorc = gamehandler.issound = gamehandler.isabout = false;
        buulboss.isbossded = buulorc.isorcded = buulorcboss.isorcded = false;
        player.orcattk = 0;
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        heartText = new GameObject("Textheart").AddComponent<Text>();
        GameObject idle = new GameObject("Idle") { tag = "idplay" };
        idle.AddComponent<SpriteRenderer>();
        idle.AddComponent<BoxCollider2D>();
        idle.AddComponent<Rigidbody2D>();
        idle.AddComponent<AudioSource>();
        hero = idle.AddComponent<player>();
        // Many hearts keep the player's collider on through the long kill loops; the contact test
        // expects it off at 0, after which Engine.Touch delivers nothing.
        hero.heart = 50;
    }

    /// <summary>
    /// Naming the object after its tag lets GameObject.Find with that tag find it, as the
    /// boss-removal check does.
    /// </summary>
    static T Enemy<T>(string tag) where T : MonoBehaviour, new()
    {
        GameObject body = new GameObject(tag) { tag = tag };
        body.AddComponent<Animator>();
        body.AddComponent<AudioSource>();
        body.AddComponent<BoxCollider2D>();
        body.AddComponent<SpriteRenderer>();
        return body.AddComponent<T>();
    }

    /// <summary>
    /// The body is named after the script type, e.g. "buul", and stays at the origin.
    /// </summary>
    static T Shot<T>() where T : MonoBehaviour, new()
    {
        GameObject body = new GameObject(typeof(T).Name);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>();
        return body.AddComponent<T>();
    }

    static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            Engine.Frame();
        }
    }

    // Touches the enemy until its collider goes off, and says how many contacts that took.
    static int HitsToKill(Component by, Component enemy)
    {
        int hits = 0;
        // The cap keeps a collider that never turns off from looping forever; the count then reads
        // 50, matching no expected count.
        while (enemy.GetComponent<BoxCollider2D>().enabled && hits < 50)
        {
            Engine.Touch(by.gameObject, enemy.gameObject);
            hits++;
        }
        return hits;
    }

    static Animator Anim(Component c) => c.GetComponent<Animator>();

    /// <summary>
    /// Counts PlayOneShot calls only; Play is counted separately in plays.
    /// </summary>
    static int DeathSounds(Component c) => c.GetComponent<AudioSource>().oneShots;

    [Fact]
    public void Patrol_moves_between_the_ends_and_the_named_enemies_turn_at_each()
    {
        MouseControllerboss boss = Enemy<MouseControllerboss>("Moveableboss");
        MouseControllerorc orc = Enemy<MouseControllerorc>("Movableorc");
        MouseControllerorcboss orcboss = Enemy<MouseControllerorcboss>("Movableorcboss");
        MouseController enemy = Enemy<MouseController>("Moveable");
        // pos1 stays at the origin, so each patrols x 0..4.
        boss.pos2 = orc.pos2 = orcboss.pos2 = enemy.pos2 = new Vector3(4, 0, 0);
        boss.sp = orc.sp = orcboss.sp = enemy.sp = 0.5f;
        MonoBehaviour[] turning = { boss, orc, orcboss };

        // 50 frames: Time.time ≈ 1.0, PingPong(0.5, 1) = 0.5, so x = 2; sums of 0.02 are inexact,
        // hence two-place precision.
        Frames(50);
        Assert.Equal(2, enemy.transform.position.x, 2);
        Assert.Equal(2, boss.transform.position.x, 2);
        // At 100 frames PingPong(1.0, 1) = 1, the far end x 4.
        Frames(50);
        Assert.Equal(4, enemy.transform.position.x, 2);
        foreach (MonoBehaviour e in turning)
        {
            Assert.Equal(-1, e.transform.localScale.x);
            Assert.Equal(1, Anim(e).GetTriggerCount("special"));
        }
        // At 200 frames PingPong(2.0, 1) gives r = 0 and 1 − |0 − 1| = 0, back at pos1.
        Frames(100);
        foreach (MonoBehaviour e in turning)
        {
            Assert.Equal(1, e.transform.localScale.x);
            Assert.Equal(2, Anim(e).GetTriggerCount("special"));
        }
        Assert.True(Anim(orc).GetFloat("speed") > 0);
        Assert.True(Anim(orcboss).GetFloat("speed") > 0);
    }

    [Fact]
    public void Contact_costs_a_heart_pushes_the_player_back_and_at_zero_hides_and_freezes_him()
    {
        MouseControllerboss boss = Enemy<MouseControllerboss>("Moveableboss");
        hero.heart = 2;
        hero.facer = true;
        Engine.Frame();

        // With facer set, one contact is expected to cost a heart and move the player from x 0 to
        // −3.
        Engine.Touch(boss.gameObject, hero.gameObject);
        Assert.Equal(1, hero.heart);
        Assert.Equal("1", heartText.text);
        Assert.Equal(-3, hero.transform.position.x);
        Assert.True(hero.GetComponent<SpriteRenderer>().enabled);

        // Clearing facer reverses the push, +3 back to 0.
        hero.facer = false;
        Engine.Touch(boss.gameObject, hero.gameObject);
        Assert.Equal(0, hero.transform.position.x);
        Assert.Equal("0", heartText.text);
        Assert.False(hero.GetComponent<SpriteRenderer>().enabled);
        Assert.False(hero.GetComponent<Collider2D>().enabled);
        Assert.True(hero.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(3, boss.GetComponent<AudioSource>().plays);
    }

    [Fact]
    public void Melee_kills_the_boss_in_four_hits_and_removes_it_five_seconds_later()
    {
        MouseControllerboss boss = Enemy<MouseControllerboss>("Moveableboss");
        hero.isdd = true;
        Engine.Frame();

        Assert.Equal(4, HitsToKill(hero, boss));
        Assert.True(Anim(boss).GetBool("dedkadoo"));
        Assert.Equal(1, DeathSounds(boss));
        // A 5 s delay set at the kill (time 0.02) falls due at 5.02: 249 more frames reach 5.00,
        // short of it, and 251 reach 5.04, past it.
        Frames(249);
        Assert.NotNull(GameObject.Find("Moveableboss"));
        Frames(2);
        Assert.Null(GameObject.Find("Moveableboss"));
    }

    [Fact]
    public void Melee_kills_the_orc_in_five_hits_and_the_orc_boss_in_fifteen_which_opens_the_cage()
    {
        MouseControllerorc orc = Enemy<MouseControllerorc>("Movableorc");
        MouseControllerorcboss orcboss = Enemy<MouseControllerorcboss>("Movableorcboss");
        hero.isdd = true;
        Engine.Frame();

        Assert.Equal(5, HitsToKill(hero, orc));
        Assert.True(Anim(orc).GetBool("dedkadoo"));
        Assert.False(cage.isdedorc);
        Assert.Equal(15, HitsToKill(hero, orcboss));
        Assert.True(Anim(orcboss).GetBool("dedkadoo"));
        Assert.True(cage.isdedorc);
    }

    [Fact]
    public void Melee_hurts_nothing_while_the_attack_animation_plays_nor_after_the_collider_is_off()
    {
        MouseControllerboss boss = Enemy<MouseControllerboss>("Moveableboss");
        hero.isdd = hero.animplay = true;
        Engine.Frame();
        // With animplay set, a contact is expected to raise bossattack only to 1.
        Engine.Touch(hero.gameObject, boss.gameObject);
        Assert.Equal(1, boss.bossattack);

        hero.animplay = false;
        Engine.Frame();
        HitsToKill(hero, boss);
        int hearts = hero.heart;
        // The boss's collider is off, so Engine.Touch returns before sending anything and neither
        // bossattack nor hearts change.
        Engine.Touch(hero.gameObject, boss.gameObject);
        Assert.Equal(101, boss.bossattack);
        Assert.Equal(hearts, hero.heart);
    }

    [Fact]
    public void Buul_kills_a_plain_enemy_at_once_and_hides_it_a_second_later()
    {
        MouseController enemy = Enemy<MouseController>("Moveable");
        enemy.sp = 0.5f;
        buul shot = Shot<buul>();
        shot.spd = new Vector2(8, 0);
        hero.isCreated = true;
        Engine.Frame();

        Engine.Touch(shot.gameObject, enemy.gameObject);
        Assert.False(hero.isCreated);
        Assert.Equal(1, hero.GetComponent<AudioSource>().plays);
        Assert.Equal(-0.3f, enemy.sp);
        Assert.True(Anim(enemy).GetBool("dedkadoo"));
        Assert.False(enemy.GetComponent<BoxCollider2D>().enabled);
        // Destroy with no delay falls due at the current time, so the next frame removes "buul",
        // while the enemy's one-second wait still runs.
        Engine.Frame();
        Assert.Null(GameObject.Find("buul"));
        Assert.True(enemy.GetComponent<SpriteRenderer>().enabled);
        // A wait started at the contact (time 0.02) falls due at 1.02, and these frames bring
        // Time.time to 1.04.
        Frames(50);
        Assert.False(enemy.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void The_other_projectiles_keep_their_speed_and_kill_boss_orc_and_orc_boss_with_one_death_sound()
    {
        MouseControllerboss boss = Enemy<MouseControllerboss>("Moveableboss");
        MouseControllerorc orc = Enemy<MouseControllerorc>("Movableorc");
        MouseControllerorcboss orcboss = Enemy<MouseControllerorcboss>("Movableorcboss");
        buulboss bossShot = Shot<buulboss>();
        buulorc orcShot = Shot<buulorc>();
        buulorcboss orcbossShot = Shot<buulorcboss>();
        bossShot.spd = orcShot.spd = orcbossShot.spd = new Vector2(8, 0);
        Engine.Frame();
        // Zeroing the velocity and running one frame checks that the shot sets it from spd again.
        bossShot.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        Engine.Frame();
        Assert.Equal(8, bossShot.GetComponent<Rigidbody2D>().velocity.x);

        Assert.Equal(4, HitsToKill(bossShot, boss));
        Assert.Equal(4, hero.GetComponent<AudioSource>().plays);
        Assert.True(buulboss.isbossded);
        // A nonzero player.orcattk is expected back at 0 once the orc dies.
        player.orcattk = 7;
        Assert.Equal(8, HitsToKill(orcShot, orc));
        Assert.Equal(0, player.orcattk);
        Assert.True(buulorc.isorcded);
        Assert.Equal(8, HitsToKill(orcbossShot, orcboss));
        Assert.True(cage.isdedorc);
        foreach (MonoBehaviour e in new MonoBehaviour[] { boss, orc, orcboss })
        {
            Assert.True(Anim(e).GetBool("dedkadoo"));
        }
        // Ten frames pass before counting, and each enemy should have played exactly one death
        // sound.
        Frames(10);
        Assert.Equal(1, DeathSounds(boss));
        Assert.Equal(1, DeathSounds(orc));
        Assert.Equal(1, DeathSounds(orcboss));
    }

    [Fact]
    public void Health_bars_are_drawn_above_each_enemy_as_wide_as_its_health_and_leave_no_texture_behind()
    {
        // All three enemies have pos1 and pos2 at the origin, which the origin camera maps to
        // screen (400, 300); the boxes come in the order the objects were made, since Scripts
        // walks the scene list.
        Enemy<MouseControllerboss>("Moveableboss").bossattack = 26;
        Enemy<MouseControllerorc>("Movableorc").orcattk = 50;
        Enemy<MouseControllerorcboss>("Movableorcboss").orcattk = 8;
        Engine.Frame();

        Assert.Equal(new List<Rect> { new Rect(350, 218, 74, 5), new Rect(350, 208, 70, 5), new Rect(350, 168, 112, 5) }, GUI.boxes);
        // Engine.Frame processes destroys after the OnGUI pass in the same frame, so textures
        // destroyed with no delay while drawing are already counted off.
        Assert.Equal(0, Texture2D.live);
    }

    [Fact]
    public void The_girl_is_freed_only_once_the_orc_boss_is_dead()
    {
        GameObject girl = new GameObject("girl");
        girl.transform.position = new Vector3(5, 1, 0);
        girl.AddComponent<BoxCollider2D>();
        girl.AddComponent<MouseControllergirl>();
        GameObject cageObject = new GameObject("cage");
        cageObject.AddComponent<cage>();
        Engine.Frame();

        // Before the orc boss dies, this touch leaves the cage at the origin.
        Engine.Touch(hero.gameObject, girl);
        Assert.Equal(0, cageObject.transform.position.x);
        cage.isdedorc = true;
        // After one frame the girl's collider should be a trigger, and the touch then moves the
        // cage to (8, 1, 0), three units to the right of her.
        Engine.Frame();
        Assert.True(girl.GetComponent<BoxCollider2D>().isTrigger);
        Engine.Touch(hero.gameObject, girl);
        Assert.Equal(new Vector3(8, 1, 0), cageObject.transform.position);
    }

    [Fact]
    public void Credits_scroll_while_open_and_exitabout_goes_back_to_the_game()
    {
        gamehandler menu = new GameObject("menu").AddComponent<gamehandler>();
        animtext credits = new GameObject("credits").AddComponent<animtext>();
        credits.sp = 1;
        credits.t1 = new GameObject("t1").AddComponent<Text>();
        credits.t2 = new GameObject("t2").AddComponent<Text>();
        credits.t3 = new GameObject("t3").AddComponent<Text>();
        credits.t4 = new GameObject("t4").AddComponent<Text>();
        // Before about() the scroll is held: t1 stays at y 0.
        Frames(5);
        Assert.Equal(0, credits.t1.transform.position.y);

        menu.about();
        Assert.Equal("about", Application.loadedLevelName);
        Frames(10);
        Assert.Equal(10, credits.t1.transform.position.y, 2);
        Assert.Equal(-584, credits.t4.transform.position.y, 2);
        Frames(90);
        Assert.Equal(1000, credits.t1.transform.position.y, 2);

        credits.exitabout();
        Assert.False(gamehandler.isabout);
        Assert.Equal("maingameroot", Application.loadedLevelName);
        // Once the credits are closed, further frames leave t1 where it stopped.
        Frames(5);
        Assert.Equal(1000, credits.t1.transform.position.y, 2);
    }

    [Fact]
    public void Background_eases_toward_its_target_less_its_offset()
    {
        GameObject background = new GameObject("background");
        background.AddComponent<backgr>().target = hero.transform;
        // The target moves before the first frame, so a single frame's easing is measured from the
        // origin.
        hero.transform.position = new Vector3(10, 5, 0);
        Engine.Frame();

        Vector3 position = background.transform.position;
        Assert.Equal(0.2f, position.x, 4);
        Assert.Equal(0.096f, position.y, 4);
        Assert.Equal(-0.002f, position.z, 4);
    }

    [Fact]
    public void Sound_off_silences_the_player_and_the_death_sounds_that_check_it()
    {
        gamehandler menu = new GameObject("menu").AddComponent<gamehandler>();
        MouseControllerboss boss = Enemy<MouseControllerboss>("Moveableboss");
        MouseControllerorcboss orcboss = Enemy<MouseControllerorcboss>("Movableorcboss");
        buulboss bossShot = Shot<buulboss>();
        hero.isdd = true;
        Engine.Frame();

        // The first sound() call sets issound, meaning off, so both kills below stay silent.
        menu.sound();
        HitsToKill(hero, orcboss);
        hero.isdd = false;
        HitsToKill(bossShot, boss);
        Frames(5);
        Assert.Equal(0, hero.GetComponent<AudioSource>().plays);
        Assert.Equal(0, DeathSounds(boss));
        Assert.Equal(0, DeathSounds(orcboss));

        menu.sound();
        // With sound back on, dedenemy's check passes and Play counts once.
        hero.dedenemy();
        Assert.Equal(1, hero.GetComponent<AudioSource>().plays);
    }
}
