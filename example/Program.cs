using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the engine host's part: builds the scenes "Endless" and "GameOver" from the game's scripts,
/// steps one frame for each line of input and prints the state after it.
/// </summary>
public class Program
{
    private const int groundLayer = 8;
    private static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
    {
        ["space"] = KeyCode.Space,
        ["click"] = KeyCode.Mouse0,
        ["down"] = KeyCode.DownArrow
    };
    private static readonly string[] clones = { "Platform", "Spike", "Floor", "Ceiling", "Coin", "Hazard" };

    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // A fixed seed makes the generated level repeat from run to run.
            UnityEngine.Random.InitState(int.Parse(args[0]));
        }
        Engine.sceneBuilders["Endless"] = BuildEndless;
        Engine.sceneBuilders["GameOver"] = BuildGameOver;
        SceneManager.LoadScene("Endless");
        // LoadScene only records the name, and a scene is cleared and built at the end of a step,
        // so this zero-length step builds "Endless" before the first line is read.
        Engine.Step(0);
        string line;
        for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // The two screen buttons call the scene's LevelManager.
            if (words.Contains("restart"))
            {
                // Both builders add a LevelManager, so one is found in either scene. These calls
                // come before the step, so a scene they request is loaded at the end of that step.
                Object.FindObjectOfType<LevelManager>().Restart();
            }
            if (words.Contains("gameover"))
            {
                Object.FindObjectOfType<LevelManager>().GameOver();
            }
            // Words that are not in the key table are ignored, so "restart space" presses only
            // Space.
            Engine.Step(1 / 60f, words.Where(keys.ContainsKey).Select(word => keys[word]).ToArray());
            Console.WriteLine(frame + " " + Engine.sceneName + " " + Describe());
        }
    }

    /// <summary>
    /// With no player, as in "GameOver", only the first Text and the static score are printed.
    /// Clone counts match the prefab name followed by "(", which only Instantiate's "(Clone)" names
    /// have, so neither the prefabs nor objects such as "FloorGenerator" are counted.
    /// </summary>
    private static string Describe()
    {
        PlayerScript player = Object.FindObjectOfType<PlayerScript>();
        string text = Object.FindObjectOfType<Text>().text;
        if (player == null)
        {
            return text + " score=" + ScoreScript.scoreValue;
        }
        Vector3 position = player.transform.position;
        Vector2 velocity = player.GetComponent<Rigidbody2D>().velocity;
        return $"x={position.x:F2} y={position.y:F2} velocity=({velocity.x:F2}, {velocity.y:F2}) speed={player.speed:F2}"
            + $" grounded={player.grounded} \"{text}\" camera={Object.FindObjectOfType<CameraController>().transform.position.x:F2} "
            + string.Join(" ", clones.Select(name => name + "=" + Engine.objects.Count(o => o.name.StartsWith(name + "("))));
    }

    private static void BuildEndless()
    {
        // The ground's top is at -5, which is the player's bottom, so the player starts touching
        // it. The ground is on the layer whose bit the mask 1 << 8 = 256 selects.
        Box("Ground", 0, -5.5f, 20, 1).layer = groundLayer;
        GameObject player = Box("Player", 0, -4.5f, 1, 1);
        player.tag = "player";
        player.AddComponent<Rigidbody2D>();
        PlayerScript playerScript = player.AddComponent<PlayerScript>();
        playerScript.speed = 6;
        playerScript.jumpHeight = 10;
        playerScript.gravity = 20;
        playerScript.whatIsGround = 1 << groundLayer;
        Make<CameraController>("Camera", 0, 0).transform.position.z = -10;
        // This one point, 12 units ahead of the player, is shared by every generator below.
        Transform generationPoint = Make<CoinBeGone>("GenerationPoint", 12, 0).transform;

        PlatformGenerator platforms = Make<PlatformGenerator>("PlatformGenerator", 0, 0);
        platforms.thePlatform = Prefab("Platform", 3, 0.5f);
        // Layer and isTrigger are set on the prefab because Instantiate copies the layer and
        // clones each component field by field, so every copy inherits them.
        platforms.thePlatform.layer = groundLayer;
        platforms.theSpike = Prefab("Spike", 1, 0.5f);
        platforms.theSpike.GetComponent<Collider2D>().isTrigger = true;
        platforms.theSpike.AddComponent<SpikeController>();
        // These are the prefabs' own transforms, so any change to their localScale carries into
        // later copies, because Instantiate copies localScale.
        platforms.platWidth = platforms.thePlatform.transform;
        platforms.spikeWidth = platforms.theSpike.transform;
        platforms.generationPoint = generationPoint;
        platforms.distanceBetween = 3;

        FloorGenerator floors = Make<FloorGenerator>("FloorGenerator", 6, -5.5f);
        floors.theFloor = Prefab("Floor", 4, 1);
        floors.theFloor.layer = groundLayer;
        floors.generationPoint = generationPoint;

        CeilingGenerator ceilings = Make<CeilingGenerator>("CeilingGenerator", 6, 4.5f);
        ceilings.theCeiling = Prefab("Ceiling", 4, 1);
        ceilings.generationPoint = generationPoint;

        CoinGenerator coins = Make<CoinGenerator>("CoinGenerator", 0, 0);
        coins.theCoin = Prefab("Coin", 0.5f, 0.5f);
        coins.theCoin.GetComponent<Collider2D>().isTrigger = true;
        coins.theCoin.AddComponent<CoinController>();
        coins.generationPoint = generationPoint;
        coins.distanceBetween2 = 5.5f;

        HazardGenerator hazards = Make<HazardGenerator>("HazardGenerator", -8, -7.5f);
        hazards.theHazard = Prefab("Hazard", 4, 1);
        hazards.theHazard.AddComponent<HazardController>();
        hazards.generationPoint = generationPoint;

        // ScoreScript shares its object with this Text, which Describe reads as the scene's first
        // Text.
        Make<Text>("Score", 0, 0).gameObject.AddComponent<ScoreScript>();
        new GameObject("LevelManager").AddComponent<LevelManager>();
    }

    private static void BuildGameOver()
    {
        new GameObject("LevelManager").AddComponent<LevelManager>();
        Make<Text>("GameOverText", 0, 0).text = "Game Over";
    }

    /// <summary>
    /// The GameObject constructor adds the object to the live scene. The component is returned, and
    /// callers reach the object through its gameObject.
    /// </summary>
    private static T Make<T>(string name, float x, float y) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// A plain box with a solid collider, standing in for the art.
    /// </summary>
    private static GameObject Box(string name, float x, float y, float width, float height)
    {
        BoxCollider2D collider = Make<BoxCollider2D>(name, x, y);
        collider.size = new Vector2(width, height);
        return collider.gameObject;
    }

    /// <summary>
    /// A box kept out of play, as a prefab is, for the generators to copy.
    /// </summary>
    private static GameObject Prefab(string name, float width, float height)
    {
        // Once it is out of Engine.objects, the box has no collisions, gets no Start or Update and
        // is not found by FindObjectOfType, yet Instantiate can still copy it.
        GameObject prefab = Box(name, 0, 0, width, height);
        Engine.objects.Remove(prefab);
        return prefab;
    }
}
