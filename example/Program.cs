// The engine's part for the game's scripts: builds the scene the editor would hold, with plain values
// where the inspector would set them, plays each job through Engine.Frame and Engine.Touch, and prints
// what the game's code did.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Builds one scene by hand (camera, heart label, player, five patrolling enemies, the girl and her
// cage, the background, four projectiles, the menu and the credits), then plays the jobs in order,
// each a run of Engine.Frame calls or repeated Engine.Touch contacts followed by a printout. Every
// job shares the one Engine scene and the scripts' static flags, so each starts from what the
// earlier ones left: lost hearts, the sound toggle, dead enemies. Awake and Start reach the
// scripts only with the first frame, inside the first Frames call.
new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
Text heartText = new GameObject("Textheart").AddComponent<Text>();
GameObject idle = new GameObject("Idle") { tag = "idplay" };
// Shot copies this position into each projectile, as it stands when Shot runs.
idle.transform.position = new Vector3(2, 0, 0);
player hero = idle.AddComponent<player>();
hero.heart = 10;
hero.facer = true;
idle.AddComponent<SpriteRenderer>();
idle.AddComponent<BoxCollider2D>();
idle.AddComponent<Rigidbody2D>();
AudioSource heroSound = idle.AddComponent<AudioSource>();

MouseController enemy = Enemy<MouseController>("enemy", "Moveable");
enemy.pos1 = new Vector3(0, 0, 0);
enemy.pos2 = new Vector3(4, 0, 0);
enemy.sp = 0.5f;
MouseControllerboss boss = Enemy<MouseControllerboss>("boss", "Moveableboss");
boss.pos1 = new Vector3(10, 0, 0);
boss.pos2 = new Vector3(14, 0, 0);
boss.sp = 0.5f;
MouseControllerorc orc = Enemy<MouseControllerorc>("orc", "Movableorc");
// The chained assignment places the orc at the start of its patrol before any frame runs; enemy
// and boss get no starting position here.
orc.pos1 = orc.transform.position = new Vector3(20, 0, 0);
orc.pos2 = new Vector3(24, 0, 0);
orc.sp = 0.5f;
MouseControllerorc orc2 = Enemy<MouseControllerorc>("orc2", "Movableorc");
orc2.pos1 = orc2.transform.position = new Vector3(30, 0, 0);
orc2.pos2 = new Vector3(34, 0, 0);
orc2.sp = 0.5f;
MouseControllerorcboss orcboss = Enemy<MouseControllerorcboss>("orcboss", "Movableorcboss");
orcboss.pos1 = orcboss.transform.position = new Vector3(40, 0, 0);
orcboss.pos2 = new Vector3(44, 0, 0);
orcboss.sp = 0.5f;

GameObject girl = new GameObject("girl");
girl.transform.position = new Vector3(50, 0, 0);
girl.AddComponent<BoxCollider2D>();
girl.AddComponent<MouseControllergirl>();
GameObject cageObject = new GameObject("cage");
cageObject.AddComponent<cage>();
cageObject.transform.position = girl.transform.position;

GameObject background = new GameObject("background");
background.transform.position = new Vector3(0, 5, 10);
background.AddComponent<backgr>().target = idle.transform;

buul shot = Shot<buul>("buul");
buulboss bossShot = Shot<buulboss>("buulboss");
buulorc orcShot = Shot<buulorc>("buulorc");
buulorcboss orcbossShot = Shot<buulorcboss>("buulorcboss");
// Vector2 is a struct, so each projectile keeps its own copy of (8, 0).
shot.spd = bossShot.spd = orcShot.spd = orcbossShot.spd = new Vector2(8, 0);

gamehandler menu = new GameObject("menu").AddComponent<gamehandler>();
animtext credits = new GameObject("credits").AddComponent<animtext>();
credits.sp = 0.5f;
credits.t1 = new GameObject("t1").AddComponent<Text>();
credits.t2 = new GameObject("t2").AddComponent<Text>();
credits.t3 = new GameObject("t3").AddComponent<Text>();
credits.t4 = new GameObject("t4").AddComponent<Text>();

// 1.9 / 0.02 gives 95 frames, with Time.time ending near 1.9; for the plain enemy PingPong(1.9 ×
// 0.5, 1) = 0.95, which puts it at x 3.8 on its 0..4 stretch.
Frames(1.9f);
Console.WriteLine($"patrol after {Time.time:0.00} s: enemy at {enemy.transform.position}, boss at {boss.transform.position}"
    + $" lookRight {boss.lookRight} scale.x {boss.transform.localScale.x} special {Anim(boss).GetTriggerCount("special")},"
    + $" orc at {orc.transform.position} speed {Anim(orc).GetFloat("speed"):0.00}, orc boss at {orcboss.transform.position}");
Console.WriteLine($"background eased to {background.transform.position} behind the player at {idle.transform.position}");

// The orc's scripts hear of the player's collider first, then the player's; player has no
// OnTriggerEnter2D, so only the orc side can react.
Engine.Touch(orc.gameObject, idle);
Console.WriteLine($"orc touched the player: hearts {hero.heart}, Textheart \"{heartText.text}\", player pushed to {idle.transform.position}");

hero.isdd = true;
while (orc2.GetComponent<BoxCollider2D>().enabled)
{
    Engine.Touch(idle, orc2.gameObject);
}
hero.isdd = false;
Console.WriteLine($"melee on orc2: orcattk {orc2.orcattk}, collider {orc2.GetComponent<BoxCollider2D>().enabled},"
    + $" dedkadoo {Anim(orc2).GetBool("dedkadoo")}, death sounds {orc2.GetComponent<AudioSource>().oneShots}, player hearts {hero.heart}");
Frames(5.1f);
Console.WriteLine($"   5 s later orc2 is in the scene: {GameObject.Find("orc2") != null}");

// Engine.Frame empties GUI.boxes before the OnGUI pass, so only this frame's bars are listed.
Engine.Frame();
Console.WriteLine("bars drawn: " + string.Join(", ", GUI.boxes.Select(b => $"width {b.width} at y {b.y}"))
    + $"; bar textures not destroyed: {Texture2D.live}");

// A set issound means off, so player.dedenemy skips Play for this kill; the second sound() call
// below turns it back on.
menu.sound();
Engine.Touch(shot.gameObject, enemy.gameObject);
Console.WriteLine($"sound off ({gamehandler.issound}): buul's kill played {heroSound.plays} player sounds");
menu.sound();
Console.WriteLine($"buul hit the enemy: isCreated {hero.isCreated}, sp {enemy.sp}, dedkadoo {Anim(enemy).GetBool("dedkadoo")},"
    + $" collider {enemy.GetComponent<BoxCollider2D>().enabled}");
// 55 frames cover MouseController.Startinv's one-second wait before it hides the sprite and
// collider.
Frames(1.1f);
Console.WriteLine($"   1 s later: buul in the scene {GameObject.Find("buul") != null}, enemy sprite shown {enemy.GetComponent<SpriteRenderer>().enabled}");

// The projectile test expects four such contacts before the boss's collider goes off.
while (boss.GetComponent<BoxCollider2D>().enabled)
{
    Engine.Touch(bossShot.gameObject, boss.gameObject);
}
Frames(0.1f);
Console.WriteLine($"buulboss: bossattack {boss.bossattack}, player sounds {heroSound.plays}, isbossded {buulboss.isbossded},"
    + $" boss death sounds {boss.GetComponent<AudioSource>().oneShots}, buulboss velocity ({bossShot.GetComponent<Rigidbody2D>().velocity.x}, 0)");

while (orcboss.GetComponent<BoxCollider2D>().enabled)
{
    Engine.Touch(orcbossShot.gameObject, orcboss.gameObject);
}
Console.WriteLine($"buulorcboss: orcattk {orcboss.orcattk}, dedkadoo {Anim(orcboss).GetBool("dedkadoo")}, cage.isdedorc {cage.isdedorc}");

// The girl's script takes up cage.isdedorc only during a frame, so this frame comes before the
// touch that moves the cage.
Engine.Frame();
Engine.Touch(idle, girl);
Console.WriteLine($"girl is a trigger {girl.GetComponent<BoxCollider2D>().isTrigger}; the player touched her and the cage moved to {cageObject.transform.position}");

// about() sets isabout and loads the "about" level by name; Frames(1) then runs 50 frames.
menu.about();
Frames(1);
Console.WriteLine($"credits: level \"{Application.loadedLevelName}\", t1 scrolled to {credits.t1.transform.position}, t4 to {credits.t4.transform.position}");
credits.exitabout();
Console.WriteLine($"   exitabout: isabout {gamehandler.isabout}, level \"{Application.loadedLevelName}\"");

// Once the player's collider is off Engine.Touch delivers nothing, so this loop depends on hearts
// reaching 0 while the collider is still on.
while (hero.heart > 0)
{
    Engine.Touch(orc.gameObject, idle);
}
Console.WriteLine($"at 0 hearts: sprite {idle.GetComponent<SpriteRenderer>().enabled}, collider {idle.GetComponent<Collider2D>().enabled},"
    + $" kinematic {idle.GetComponent<Rigidbody2D>().isKinematic}, orc sounds {orc.GetComponent<AudioSource>().plays}");

while (orc.GetComponent<BoxCollider2D>().enabled)
{
    Engine.Touch(orcShot.gameObject, orc.gameObject);
}
Engine.Frame();
Console.WriteLine($"buulorc: orcattk {orc.orcattk}, isorcded {buulorc.isorcded}, player.orcattk {player.orcattk}, orc death sounds {orc.GetComponent<AudioSource>().oneShots}");

// The four components go on first and the script last; AddComponent queues the script in
// Engine.added, so its Awake and Start wait for the next Engine.Frame.
T Enemy<T>(string name, string tag) where T : MonoBehaviour, new()
{
    GameObject body = new GameObject(name) { tag = tag };
    body.AddComponent<Animator>();
    body.AddComponent<AudioSource>();
    body.AddComponent<BoxCollider2D>();
    body.AddComponent<SpriteRenderer>();
    return body.AddComponent<T>();
}

// A Rigidbody2D for velocity and a collider so Engine.Touch will deliver contacts; it gets no
// Animator, SpriteRenderer or AudioSource.
T Shot<T>(string name) where T : MonoBehaviour, new()
{
    GameObject body = new GameObject(name);
    body.transform.position = idle.transform.position;
    body.AddComponent<Rigidbody2D>();
    body.AddComponent<BoxCollider2D>();
    return body.AddComponent<T>();
}

Animator Anim(Component c) => c.GetComponent<Animator>();

// Math.Round(seconds / 0.02) sets the count: 1.9 s gives 95 frames, 5.1 s gives 255, 1.1 s gives
// 55, 0.1 s gives 5.
void Frames(float seconds)
{
    for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++)
    {
        Engine.Frame();
    }
}
