using System;
using System.IO;
using GameChannel;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

// The stand-in scene is static: these tests share one class, so they never run in parallel.
public class GameTests : IDisposable
{
    /// <summary>
    /// One GameManger serves every test, because Singleton keeps it in a static field.
    /// </summary>
    GameManger game = Singleton<GameManger>.instance;
    ETCJoystick joystick = new GameObject("joystick") { tag = "Joystick" }.AddComponent<ETCJoystick>();
    PlayerSharkManger player = Scene.Shark<PlayerSharkManger>("player");
    SharkAI ai = Scene.Shark<SharkAI>("AI shark");

    /// <summary>
    /// Every fish has the same name, so the tests check removal with Gone rather than Find.
    /// </summary>
    static ItemBase Fish(int id, params Vector3[] points) => Scene.Fish("fish", id, points);

    static bool Gone(Component component) => !PlayerLoop.scene.Contains(component.gameObject);

    /// <summary>
    /// Captures everything the action prints by swapping Console.Out, then restores it. Trim drops
    /// the newline that WriteLine leaves.
    /// </summary>
    static string Output(Action action)
    {
        StringWriter writer = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(writer);
        action();
        Console.SetOut(console);
        return writer.ToString().Trim();
    }

    /// <summary>
    /// Checks every value the joystick and player take from a shark row. For example, a size of 100
    /// gives a scale of 0.17 and a speed of 300 gives axis speeds of -3 and 3.
    /// </summary>
    void AssertSetUp(SharkVo vo)
    {
        Assert.Same(vo, player.cureVo);
        Assert.Equal(0.17f * vo.size / 100, player.transform.localScale.x);
        Assert.Equal(-vo.speed / 100f, joystick.axisX.speed);
        Assert.Equal(vo.speed / 100f, joystick.axisY.speed);
        Assert.Equal(new Vector3(0, 1, vo.cameraheight / 100f), joystick.followOffset);
    }

    public void Dispose()
    {
        PlayerLoop.scene.Clear();
        ETCInput.axes.Clear();
    }

    [Fact]
    public void TablesAnswerTheirRows()
    {
        foreach (string table in new[] { "fish", "shark" })
        {
            foreach (JObject row in JArray.Parse(File.ReadAllText("Resources/" + table + ".json")))
            {
                int id = (int)row["id"];
                // Serialising each answered object back to JSON must give the row unchanged, so
                // every field and its order must survive the round trip.
                Assert.Equal(row.ToString(), JObject.FromObject(table == "fish" ? game.GetFishDataByID(id) : game.GetSharkDataByID(id)).ToString());
            }
        }
    }

    [Fact]
    public void FishSwimsItsPathOutAndBack()
    {
        // The legs are 5 and 4 long, so the path measures 9. Out and back is 18, so one round
        // takes 18 / (speed / 100) s.
        Vector3[] points = { new Vector3(0, 0, 0), new Vector3(3, 4, 0), new Vector3(3, 0, 0) };
        ItemBase fish = Fish(2, points);
        PlayerLoop.Frame(0.1f);
        FishVo vo = game.GetFishDataByID(2);
        Assert.Equal(new Vector3(vo.size / 100f, vo.size / 100f, vo.size / 100f), fish.transform.localScale);
        Assert.Equal(points[0], fish.transform.position);
        float round = 2 * iTween.PathLength(points) / (vo.speed / 100f);
        PlayerLoop.Frame(round / 2);
        // Compares within a small tolerance, because float steps along the path do not land
        // exactly on the point.
        Assert.True(Vector3.Distance(points[2], fish.transform.position) < 0.001f);
        PlayerLoop.Frame(round / 2);
        Assert.True(Vector3.Distance(points[0], fish.transform.position) < 0.001f);
    }

    [Fact]
    public void PlayerSetsUpFromItsRowAndSteersByTheJoystick()
    {
        // The first frame runs Awake and Start, which apply shark row 1.
        PlayerLoop.Frame(0.1f);
        AssertSetUp(game.GetSharkDataByID(1));
        ETCInput.axes["Horizontal"] = 1;
        PlayerLoop.Frame(1);
        Assert.Equal(new Vector3(-1, 0, 0), player.transform.rotation.forward);
        // Zero input keeps the heading.
        ETCInput.axes["Horizontal"] = 0;
        PlayerLoop.Frame(1);
        Assert.Equal(new Vector3(-1, 0, 0), player.transform.rotation.forward);
    }

    [Fact]
    public void PlayerEatsTheFishItsLevelAllowsAndLevelsUp()
    {
        ItemBase big = Fish(3);
        ItemBase[] small = { Fish(1), Fish(1) };
        PlayerLoop.Frame(0.1f);
        Scene.Touch(player, big);
        // The touch that eats prints only the player's eat animation. The earlier touch on the
        // id-3 fish printed nothing that is checked.
        Assert.Equal("player plays tunshi", Output(() => Scene.Touch(player, small[0])));
        Assert.False(small[0].GetComponent<BoxCollider>().enabled);
        // Tests that the fish is still there 0.1 s after the touch and gone after 0.25 s.
        PlayerLoop.Frame(0.1f);
        Assert.False(Gone(small[0]));
        PlayerLoop.Frame(0.15f);
        Assert.True(Gone(small[0]));
        Assert.False(Gone(big));
        Assert.True(big.GetComponent<BoxCollider>().enabled);
        // After the second id-1 fish, the player has moved on to row 2.
        Scene.Touch(player, small[1]);
        AssertSetUp(game.GetSharkDataByID(2));
        // One level per fish, however high the score.
        player.EatFish(new FishVo { score = int.MaxValue / 2 });
        AssertSetUp(game.GetSharkDataByID(3));
    }

    [Fact]
    public void AISharkWandersAndEatsTheFishItsLevelAllows()
    {
        ItemBase[] fish = { Fish(1), Fish(1) };
        // With turnspeed 6, a frame of 1/6 s turns it all the way.
        PlayerLoop.Frame(1 / 6f);
        Vector3 position = ai.transform.position;
        // Its first target is where it stands, so it has picked a new one in the plane and set off.
        Assert.Equal(0, position.z);
        // In one frame of 1/6 s it moves speed / 100 × 1/6 units from the origin, checked to three
        // decimal places.
        Assert.Equal(game.GetSharkDataByID(1).speed / 100f / 6, position.magnitude, 3);
        // Its facing equals the unit vector of its position, so it swims straight where it points.
        Assert.True(Vector3.Distance(position * (1 / position.magnitude), ai.transform.rotation.forward) < 0.001f);
        Assert.Equal("AI", ai.gameObject.tag);
        Scene.Touch(ai, fish[0]);
        Assert.False(fish[0].GetComponent<BoxCollider>().enabled);
        Scene.Touch(ai, fish[1]);
        PlayerLoop.Frame(0.25f);
        Assert.True(Gone(fish[0]) && Gone(fish[1]));
        SharkVo vo = game.GetSharkDataByID(2);
        Assert.Same(vo, ai.cureVo);
        Assert.Equal(0.17f * vo.size / 100, ai.transform.localScale.x);
    }

    [Fact]
    public void GUIPassDrawsTheLogViewer()
    {
        GameObject reporter = new GameObject("reporter");
        reporter.AddComponent<Reporter>();
        reporter.AddComponent<ReporterGUI>();
        // One frame first, so the scripts are awake before the GUI pass.
        PlayerLoop.Frame(0.1f);
        Assert.Equal("reporter draws the log viewer window", Output(() => reporter.SendMessage("OnGUI")));
    }

    [Fact]
    public void ChannelInitsTellsItsFactsAndDownloadsThroughTheActivity()
    {
        // The test channel reports completion during Init, with "ok", so Init prints the
        // completion log at once.
        Assert.Equal("OnInitSDKCompleted ok", Output(Singleton<ChannelManager>.instance.Init));
        BaseChannel channel = Singleton<ChannelManager>.instance.channel;
        Assert.Equal("shark.io.evolution.games", channel.GetBundleID());
        Assert.Equal("sharkio", channel.GetProductName());
        Assert.Equal("elrelio", channel.GetCompanyName());
        Assert.True(channel.IsInternalChannel());
        Assert.False(channel.IsGooglePlay());
        Assert.Equal("activity.DownloadGame(localhost, 2)", Output(() => channel.DownloadGame("localhost", "2")));
        // A non-string entry goes on as null.
        Assert.Equal("activity.DownloadGame(localhost, null)", Output(() => channel.DownloadGame("localhost", 2)));
    }
}
