/*
 * Builds every scene of the example in code and drives it from typed command lines, in place of
 * scene files and a live player. The static constructor registers a setup method for each scene
 * name with SceneManager. Start loads a scene and steps the first frames. Do turns each command
 * into input state and a run of Engine frames. The scene builders use small helpers to make
 * objects, attach colliders, bodies and sprites, and write private serialized fields through
 * reflection, wiring each behaviour to the objects it needs.
 */
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part, as Unity's player does it: the build order, the scenes' objects, frames and typed input.
public static class Host
{
    /// <summary>
    /// Registration order gives each scene its build index, so MainMenu is index 0 and is what
    /// Start(null) opens.
    /// </summary>
    static Host()
    {
        // Each load prints its scene name, so tests can read reloads from the console, as in
        // "scene: New Scene" after the out-of-bounds message.
        SceneManager.sceneLoaded = scene => Console.WriteLine("scene: " + scene.name);
        SceneManager.AddScene("MainMenu", () => Make("MainMenu").AddComponent<MainMenu>());
        SceneManager.AddScene("SampleScene", SampleScene);
        SceneManager.AddScene("evönü", () => Make("Cutscene").AddComponent<EvOnuScenePass>());
        SceneManager.AddScene("Hapis CutScene", () => Make("Cutscene").AddComponent<NewScenePast>());
        SceneManager.AddScene("RythmMiniGame", RythmMiniGame);
        SceneManager.AddScene("New Scene", FeatherChase);
        SceneManager.AddScene("Variller", Barrels);
        SceneManager.AddScene("hapis 1", BossFight);
        // This scene is registered with no setup method, so this class places nothing in it.
        SceneManager.AddScene("en son cutscene", null);
        SceneManager.AddScene("PassOutScene", () => Make("Cutscene").AddComponent<PassOutScene>());
        SceneManager.AddScene("SceneCutPass", () => Make("Cutscene").AddComponent<SceneCutPass>());
        SceneManager.AddScene("Blocks", Blocks);
    }

    // Opens the scene NAME, or build index 0 without one, and runs its first frame.
    public static void Start(string scene)
    {
        if (scene == null)
        {
            SceneManager.LoadScene(0);
        }
        else
        {
            SceneManager.LoadScene(scene);
        }
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// Runs one typed command; the default branch prints the command list, which is also what an
    /// empty line gets, because FirstOrDefault then yields null.
    /// </summary>
    public static void Do(string line)
    {
        // Repeated spaces are dropped, so "wait   2" still reads as two words.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "key":
                // The key name is matched without case, so "key escape" and "key Escape" both
                // press KeyCode.Escape.
                var key = Enum.Parse<KeyCode>(words[1], true);
                Input.Press(key);
                // The key stays held for the whole run: "key D 0.5" at the 0.02 step holds D for
                // 25 frames, and "key E" without a time holds it for one frame.
                Run(words.Length > 2 ? float.Parse(words[2]) : 0f);
                Input.Release(key);
                break;
            case "click":
                // X and Y are screen coordinates; Mouse0 is held for exactly one frame.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
                Input.Press(KeyCode.Mouse0);
                Run(0f);
                Input.Release(KeyCode.Mouse0);
                break;
            case "wait":
                Run(float.Parse(words[1]));
                break;
            case "button":
                var name = words[1].Split('.');
                // "PauseMenu.QuitGame" splits into a type and a method; a bare "QuitGame" takes
                // the first behaviour that has any public method of that name, so scenes with two
                // menus need the type prefix.
                var target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => (name.Length == 1 || b.GetType().Name == name[0]) && b.GetType().GetMethod(name[^1]) != null);
                if (target == null)
                {
                    Console.WriteLine("no button " + words[1]);
                    break;
                }
                // Invoke passes no arguments, so only parameterless methods can be reached this
                // way.
                target.GetType().GetMethod(name[^1]).Invoke(target, null);
                Run(0f);
                break;
            case "show":
                // Prints every listed object with its tag and position, whether it is hidden, and
                // any sprite name with its colour and any text.
                foreach (var o in SceneManager.objects)
                {
                    var sprite = o.GetComponent<SpriteRenderer>();
                    var text = o.GetComponent<TextMeshProUGUI>();
                    Console.WriteLine($"{o.name} [{o.tag}] {o.transform.position}" + (o.activeInHierarchy ? "" : " hidden")
                        + (sprite == null ? "" : $" sprite {sprite.sprite?.name} colour {sprite.material.color}") + (text == null ? "" : " text " + text.text));
                }
                break;
            default:
                Console.WriteLine("key K [S], click X Y, wait S, button [Type.]METHOD, show");
                break;
        }
    }

    // Runs S seconds of frames, at least one.
    static void Run(float seconds)
    {
        // The frame count is seconds / fixedDeltaTime, rounded, with a minimum of 1: 0.5 s gives
        // 25 frames, 0.01 s rounds to 0 and still runs 1. A quit ends the run early.
        for (int i = 0; i < Math.Max(1, (int)MathF.Round(seconds / Time.fixedDeltaTime)) && !Application.quitCalled; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Objects sit at z 0, so every scene is laid out on one plane.
    /// </summary>
    static GameObject Make(string name, float x = 0f, float y = 0f, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// Taking the object out of SceneManager.objects keeps it out of lookups through that list,
    /// such as the tests' Find, while scripts still hold it as a template to copy.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        SceneManager.objects.Remove(go);
        return go;
    }

    static Collider2D Box(GameObject go, float width, float height, bool isTrigger)
    {
        var box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        return box;
    }

    static Rigidbody2D Body(GameObject go, float gravityScale)
    {
        var body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = gravityScale;
        return body;
    }

    /// <summary>
    /// A sprite carries only its name, which is what tests compare against.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    static void Sprite(GameObject go, string sprite)
    {
        go.AddComponent<SpriteRenderer>().sprite = Art(sprite);
    }

    // Sets a [SerializeField] field, as the scene file does.
    static void Set(object target, string field, object value)
    {
        // The field is found by exact name, public or private; a wrong name makes GetField return
        // null and the SetValue call throw.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static void SampleScene()
    {
        // Zero gravity keeps the top-down player from falling, and its box is solid, not a
        // trigger.
        var player = Make("Player", 0f, 0f, "Player");
        Body(player, 0f);
        Box(player, 1f, 1f, false);
        Set(player.AddComponent<CharacterMovement>(), "speed", 3f);
        var npc = Make("NPC", 3f, 0f, "NPC");
        // The NPC's 2 by 2 trigger at x 3 reaches to x 2, so the player's 1-unit box touches it
        // once its centre passes x 1.5.
        Box(npc, 2f, 2f, true);
        var dialogue = Make("Dialogue", 0f, 1.5f);
        dialogue.transform.parent = npc.transform;
        // The dialogue starts hidden under the NPC, so showing it also depends on the NPC staying
        // active.
        dialogue.SetActive(false);
        Set(npc.AddComponent<NPC_Controller>(), "dialogue", dialogue);
        var door = Make("Door", -3f, 0f);
        Box(door, 1f, 2f, true);
        door.AddComponent<Interaction>();
        Make("PauseMenu").AddComponent<PauseMenu>().pauseMenu = Make("PausePanel");
        var sound = Make("SoundManager");
        // The AudioSource is added first, so it already exists on the object when SoundManager is
        // attached.
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();
        Make("Timer").AddComponent<timer_sc>();
    }

    static void RythmMiniGame()
    {
        // The letter starts at x 11 and is moved through its own zero-gravity body.
        var letter = Make("Letter", 11f, 0f);
        var body = Body(letter, 0f);
        var script = Make("RythmGame").AddComponent<Script>();
        script.go = letter;
        script.textComponent = letter.AddComponent<TextMeshProUGUI>();
        Set(script, "transformGO", letter.transform);
        Set(script, "letterbody", body);
        Set(script, "moveSpeed", 300f);
        // The health bar begins on the threeHealth sprite; the two lower sprites are handed over
        // for the script to swap in.
        script.healthBar = Make("HealthBar", -7f, 4f);
        Sprite(script.healthBar, "threeHealth");
        script.twoHealth = Art("twoHealth");
        script.oneHealth = Art("oneHealth");
        Make("PauseMenu").AddComponent<PauseMenu>().pauseMenu = Make("PausePanel");
        var gameOver = Make("GameOverMenu").AddComponent<GameOverMenu>();
        gameOver.gameOverMenu = Make("GameOverPanel");
        // The game-over panel starts hidden, unlike the pause panel, which is left active here.
        gameOver.gameOverMenu.SetActive(false);
    }

    static void FeatherChase()
    {
        // The MainCamera tag is what makes this camera Camera.main.
        var camera = Make("Main Camera", 0f, 0f, "MainCamera");
        camera.AddComponent<Camera>();
        var feather = Make("Feather");
        Sprite(feather, "tuy");
        Box(feather, 1f, 1f, false);
        var cursor = feather.AddComponent<CursorTUY>();
        cursor.moveSpeed = 12f;
        cursor.feather = feather;
        cursor.sagTuy = Art("sagTuy");
        cursor.solTuy = Art("solTuy");
        cursor.ustTuy = Art("ustTuy");
        cursor.altTuy = Art("altTuy");
        camera.AddComponent<MoveCamera>().feather = feather;
        // Both "sapik" boxes are solid and sit 3 units either side of the feather's start.
        Box(Make("Sapik1", 3f, 0f, "sapik"), 1f, 1f, false);
        Box(Make("Sapik2", -3f, 0f, "sapik"), 1f, 1f, false);
    }

    static void Barrels()
    {
        var player = Make("Player", 0f, -3f, "Player");
        var movement = player.AddComponent<Movement>();
        movement.rb = Body(player, 0f);
        Box(player, 1f, 1f, true);
        var health = player.AddComponent<barrel_sc>();
        health.healthBar = Make("HealthBar", -7f, 4f);
        Sprite(health.healthBar, "threeHealth");
        health.twoHealth = Art("twoHealth");
        health.oneHealth = Art("oneHealth");
        // The barrel template has gravity scale 1, so copies made from it fall.
        var barrel = Prefab(Make("Barrel", 0f, 0f, "barrel"));
        Body(barrel, 1f);
        Box(barrel, 1f, 1f, false);
        // The spawner sits above the player, who starts at y -3.
        var spawner = Make("Spawner", 0f, 6.35f).AddComponent<spawner>();
        Set(spawner, "spawnertransform", spawner.transform);
        Set(spawner, "spawnrate", 1f);
        Set(spawner, "barrel", barrel);
    }

    static void BossFight()
    {
        var boss = Make("Boss", 5f, 0f, "boss");
        // The boss is put on layer 8 so the player's attack mask can select it.
        boss.layer = 8;
        Box(boss, 1f, 1f, false);
        var enemy = boss.AddComponent<Enemy>();
        enemy.animator = boss.AddComponent<Animator>();
        var player = Make("Player", -4f, 0f, "Player");
        Box(player, 1f, 1f, true);
        var animator = player.AddComponent<Animator>();
        var movement = player.AddComponent<PlayerMovement>();
        movement.rb = Body(player, 0f);
        movement.animator = animator;
        var combat = player.AddComponent<PlayerCombat>();
        combat.animator = animator;
        combat.attackPoint = Make("AttackPoint").transform;
        combat.attackPoint.parent = player.transform;
        // The attack point is a child of the player, so it stays 0.8 units in front of the player
        // as the player moves.
        combat.attackPoint.localPosition = new Vector3(0.8f, 0f, 0f);
        // 1 << 8 gives the mask 256, which holds only layer 8.
        combat.enemyLayers = 1 << boss.layer;
        // The feather template is a 0.5 by 0.5 trigger aimed at the boss; its copies appear under
        // the name "Feather(Clone)".
        var feather = Prefab(Make("Feather"));
        Sprite(feather, "feather");
        Box(feather, 0.5f, 0.5f, true);
        feather.AddComponent<Target>().boss = boss.transform;
        var letters = player.AddComponent<ReverseArray>();
        letters.textComponent = Make("Letter", 0f, 4f).AddComponent<TextMeshProUGUI>();
        Set(letters, "Feather", feather);
        Set(letters, "boss", boss.transform);
    }

    static void Blocks()
    {
        var camera = Make("Main Camera", 0f, 0f, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<block_sc>();
        for (int i = 0; i < 9; i++)
        {
            // Columns come from i % 3 - 1 and rows from 1 - i / 3, scaled by 3: i = 5 gives x 3, y
            // 0, named Block6 and tagged block6. Nine blocks fill a 3 by 3 grid from the top left.
            var block = Make("Block" + (i + 1), (i % 3 - 1) * 3f, (1 - i / 3) * 3f, "block" + (i + 1));
            Sprite(block, "block");
            block.AddComponent<Collider>().size = new Vector3(2f, 2f, 1f);
        }
    }
}
