using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds small scenes from the game's scripts on the engine stand-in and steps them frame by frame.
/// </summary>
public class GameTests
{
    private const float frame = 1 / 60f;

    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every test. Seed 1
    /// makes the generator tests draw the same numbers every time.
    /// </summary>
    public GameTests()
    {
        Engine.objects.Clear();
        Engine.sceneName = null;
        ScoreScript.scoreValue = 0;
        Random.InitState(1);
    }

    /// <summary>
    /// A box with a collider at (x, y); out of play, as a prefab, when live is false.
    /// </summary>
    private static GameObject Make(string name, float x, float y, float width = 1, float height = 1, bool live = true)
    {
        GameObject box = new GameObject(name);
        box.transform.position = new Vector3(x, y, 0);
        box.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        if (!live)
        {
            // Removed right after the constructor added it, so the box neither collides nor
            // updates, yet it can still be copied.
            Engine.objects.Remove(box);
        }
        return box;
    }

    private static PlayerScript Player()
    {
        // The player sits at the origin as a 1×1 box, spanning -0.5 to 0.5 on each axis.
        GameObject player = Make("Player", 0, 0);
        player.tag = "player";
        player.AddComponent<Rigidbody2D>();
        return player.AddComponent<PlayerScript>();
    }

    private static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(frame);
        }
    }

    /// <summary>
    /// The "(" leaves out the template itself and names such as "GenerationPoint", so only
    /// "(Clone)" copies are counted.
    /// </summary>
    private static GameObject[] Alive(string name)
    {
        return Engine.objects.Where(o => o.name.StartsWith(name + "(")).ToArray();
    }

    /// <summary>
    /// Two one-second frames raise speed from 5 to 5 + 3/150 = 5.02, and the body's x velocity
    /// matches it. At 23.5, one more frame leaves the speed unchanged.
    /// </summary>
    [Fact]
    public void PlayerRunsFasterWithTimeUntilPast23()
    {
        PlayerScript player = Player();
        player.speed = 5;
        Engine.Step(1);
        Engine.Step(1);
        Assert.Equal(5 + 3 / 150f, player.speed, 4);
        Assert.Equal(player.speed, player.GetComponent<Rigidbody2D>().velocity.x);
        player.speed = 23.5f;
        Engine.Step(1);
        Assert.Equal(23.5f, player.speed);
    }

    [Theory]
    [InlineData(KeyCode.Space, 8)]
    [InlineData(KeyCode.Mouse0, 8)]
    [InlineData(KeyCode.Space, 0)]
    public void JumpsOnlyFromTheGroundLayer(KeyCode key, int floorLayer)
    {
        PlayerScript player = Player();
        player.jumpHeight = 8;
        player.whatIsGround = 1 << 8;
        // The floor spans -1.5 to -0.5, so it meets the player's bottom with zero overlap, which
        // IsTouchingLayers counts as touching. On layer 0 the floor falls outside the 1 << 8 mask.
        Make("Floor", 0, -1, 10).layer = floorLayer;
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Grounded is still unknown in the first frame, so a press there does nothing.
        Engine.Step(frame, key);
        Assert.Equal(0, body.velocity.y);
        Engine.Step(frame, key);
        // Only with the floor on layer 8 does the second press set the upward velocity to
        // jumpHeight, which is 8.
        Assert.Equal(floorLayer == 8 ? 8 : 0, body.velocity.y);
        // One frame of rising lifts the player about 8/60 ≈ 0.13, which is beyond the 0.01 touch
        // tolerance, so the next press does not bring the velocity back to 8.
        Run(1);
        Engine.Step(frame, key);
        Assert.True(body.velocity.y < 8);
    }

    [Fact]
    public void DownArrowDropsAtGravityInMidair()
    {
        PlayerScript player = Player();
        player.gravity = 20;
        // With no floor, one frame with DownArrow leaves the vertical velocity at -gravity, which
        // is -20.
        Engine.Step(frame, KeyCode.DownArrow);
        Assert.Equal(-20, player.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void CameraAndGenerationPointFollowThePlayerOnXOnly()
    {
        PlayerScript player = Player();
        player.speed = 6;
        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(1, 2, -10);
        camera.AddComponent<CameraController>();
        GameObject point = new GameObject("GenerationPoint");
        point.transform.position = new Vector3(12, 3, 0);
        point.AddComponent<CoinBeGone>();
        // This is half a second with no floor. The player moves right and falls, while the camera
        // stays 1 unit and the point 12 units ahead on x, and their y and z keep their starting
        // values.
        Run(30);
        Vector3 at = player.transform.position;
        Assert.True(at.x > 2 && at.y < -1);
        Assert.Equal(1, camera.transform.position.x - at.x, 4);
        Assert.Equal(12, point.transform.position.x - at.x, 4);
        Assert.Equal((2f, -10f, 3f), (camera.transform.position.y, camera.transform.position.z, point.transform.position.y));
    }

    [Fact]
    public void PlatformGeneratorSpawnsWidensAndPrunes()
    {
        PlatformGenerator generator = new GameObject("PlatformGenerator").AddComponent<PlatformGenerator>();
        generator.thePlatform = Make("Platform", 0, 0, 3, 0.5f, false);
        generator.theSpike = Make("Spike", 0, 0, 1, 0.5f, false);
        generator.platWidth = generator.thePlatform.transform;
        generator.spikeWidth = generator.theSpike.transform;
        generator.generationPoint = Make("GenerationPoint", -1, 0).transform;
        generator.distanceBetween = 3;
        // With the point at x = -1, one frame spawns no platform. With the point at 10000, 60
        // frames leave ten platforms and three spikes alive.
        Run(1);
        Assert.Empty(Alive("Platform"));
        generator.generationPoint.position.x = 10000;
        Run(60);
        Assert.Equal((10, 3), (Alive("Platform").Length, Alive("Spike").Length));
        Assert.All(Alive("Platform"), o => Assert.InRange(o.transform.position.y, -3f, 1f));
        // 4% a spawn from 1 stops at 1.04^7; the gap stops once past 11.
        Assert.Equal(1.3159f, generator.platWidth.localScale.x, 3);
        Assert.Equal(generator.platWidth.localScale.x, generator.spikeWidth.localScale.x);
        Assert.InRange(generator.distanceBetween, 11f, 11.32f);
    }

    [Fact]
    public void FloorGeneratorKeepsTenAndLeavesAHole()
    {
        FloorGenerator generator = new GameObject("FloorGenerator").AddComponent<FloorGenerator>();
        generator.theFloor = Make("Floor", 0, 0, 4, 1, false);
        generator.generationPoint = Make("GenerationPoint", 10000, 0).transform;
        // The point at 10000 keeps the floors spawning. hole records any frame with fewer floors
        // alive than min(spawns, 10), for example two floors after the third spawn.
        bool hole = false;
        for (int spawns = 1; spawns <= 25; spawns++)
        {
            Run(1);
            Assert.InRange(Alive("Floor").Length, 1, 10);
            hole |= Alive("Floor").Length < System.Math.Min(spawns, 10);
        }
        Assert.True(hole);
    }

    [Fact]
    public void CeilingCoinAndHazardGeneratorsKeepTheirWindows()
    {
        // One point far ahead drives all three generators, which after 20 frames hold 10, 10 and 5
        // live copies.
        Transform point = Make("GenerationPoint", 10000, 0).transform;
        CeilingGenerator ceilings = new GameObject("CeilingGenerator").AddComponent<CeilingGenerator>();
        ceilings.theCeiling = Make("Ceiling", 0, 0, 4, 1, false);
        ceilings.generationPoint = point;
        CoinGenerator coins = new GameObject("CoinGenerator").AddComponent<CoinGenerator>();
        coins.theCoin = Make("Coin", 0, 0, 0.5f, 0.5f, false);
        coins.generationPoint = point;
        HazardGenerator hazards = new GameObject("HazardGenerator").AddComponent<HazardGenerator>();
        hazards.theHazard = Make("Hazard", 0, 0, 4, 1, false);
        hazards.generationPoint = point;
        Run(20);
        Assert.Equal((10, 10, 5), (Alive("Ceiling").Length, Alive("Coin").Length, Alive("Hazard").Length));
        Assert.All(Alive("Coin"), o => Assert.InRange(o.transform.position.y, -3f, 1f));
    }

    [Fact]
    public void CoinsAddTenEachForThePlayerOnly()
    {
        // At speed 60, a 1/60-second frame moves a body one unit, so eight frames carry the player
        // past the coins at x 3 and 6. "Other", an untagged body at y 20, crosses the coin at
        // (3.5, 19.5). A score of 20 with that coin still in the scene shows that only the player
        // collects.
        Player().speed = 60;
        Make("Other", 0, 20).AddComponent<Rigidbody2D>().velocity = new Vector2(60, 0);
        foreach (float x in new[] { 3f, 6f, 3.5f })
        {
            GameObject coin = Make("Coin", x, x == 3.5f ? 19.5f : 0, 0.5f, 0.5f);
            coin.GetComponent<Collider2D>().isTrigger = true;
            coin.AddComponent<CoinController>();
        }
        Run(8);
        Assert.Equal(20, ScoreScript.scoreValue);
        Assert.Single(Engine.objects, o => o.name == "Coin");
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HazardsAndSpikesEndTheRunAndClearTheScore(bool spike)
    {
        Player();
        // The player's bottom at -0.5 is 0.5 above the obstacle's top at -1. The first frame drops
        // the player only about 9.81/3600 ≈ 0.003, but the next 30 frames bring it into the
        // obstacle.
        GameObject obstacle = Make("Obstacle", 0, -1.5f, 4, 1);
        obstacle.GetComponent<Collider2D>().isTrigger = spike;
        if (spike)
        {
            obstacle.AddComponent<SpikeController>();
        }
        else
        {
            obstacle.AddComponent<HazardController>();
        }
        ScoreScript.scoreValue = 30;
        Run(1);
        Assert.Null(Engine.sceneName);
        Run(30);
        Assert.Equal(("GameOver", 0), (Engine.sceneName, ScoreScript.scoreValue));
    }

    [Fact]
    public void ScoreTextShowsTheScore()
    {
        // ScoreScript shares its object with the Text and rewrites that Text from the static score
        // in each frame.
        GameObject score = new GameObject("Score");
        Text text = score.AddComponent<Text>();
        score.AddComponent<ScoreScript>();
        Run(1);
        Assert.Equal("Score: 0", text.text);
        ScoreScript.scoreValue += 10;
        Run(1);
        Assert.Equal("Score: 10", text.text);
    }

    [Fact]
    public void LevelManagerLoadsGameOverAndRestartsWithNoScore()
    {
        // GameOver and Restart only request loads, so each takes effect at the end of the next
        // step. Restart also sets the score of 40 back to 0.
        LevelManager levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
        levelManager.GameOver();
        Run(1);
        Assert.Equal("GameOver", Engine.sceneName);
        ScoreScript.scoreValue = 40;
        levelManager.Restart();
        Run(1);
        Assert.Equal(("Endless", 0), (Engine.sceneName, ScoreScript.scoreValue));
    }
}
