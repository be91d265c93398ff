// Plays the engine's part: lays out the scene, runs frames, sends OnTriggerEnter and OnGUI where
// physics and the GUI would, and prints what the scripts do.
using System;
using System.Linq;
using GameChannel;
using UnityEngine;

public static class Program
{
    static ETCJoystick joystick;
    static PlayerSharkManger player;
    static SharkAI ai;
    static ItemBase[] fish;

    /// <summary>
    /// Runs the given number of 0.1 s frames, so Time.time adds up across calls, then prints the
    /// player, each fish and the AI shark. A fish whose name Find no longer reaches has been
    /// removed from the scene and prints as gone.
    /// </summary>
    static void Step(string step, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame(0.1f);
        }
        Console.WriteLine($"== {step}, at {Time.time:F1} s");
        Console.WriteLine($"player: level {player.cureVo.level}, scale {player.transform.localScale}, facing {player.transform.rotation.forward}, joystick speeds {joystick.axisX.speed}/{joystick.axisY.speed}, offset {joystick.followOffset}");
        foreach (ItemBase f in fish)
        {
            Console.WriteLine(f.gameObject.name + (GameObject.Find(f.gameObject.name) == null ? ": gone" : $": at {f.transform.position}, scale {f.transform.localScale}"));
        }
        Console.WriteLine($"AI shark: level {ai.cureVo.level}, at {ai.transform.position}, scale {ai.transform.localScale}");
    }

    public static void Main()
    {
        joystick = new GameObject("joystick") { tag = "Joystick" }.AddComponent<ETCJoystick>();
        player = Scene.Shark<PlayerSharkManger>("player");
        ai = Scene.Shark<SharkAI>("AI shark");
        // Fish 0 has id 3 and the rest id 1. Fish i gets the path (0, i, 0), (4, i + 3, 0), (8, i,
        // 0), and its index makes its name unique, which Step's lookup by name needs.
        fish = new[] { 3, 1, 1, 1, 1, 1 }.Select((id, i) => Scene.Fish($"fish {i} (id {id})", id, new Vector3(0, i, 0), new Vector3(4, i + 3, 0), new Vector3(8, i, 0))).ToArray();
        GameObject reporter = new GameObject("reporter");
        reporter.AddComponent<Reporter>();
        reporter.AddComponent<ReporterGUI>();
        // The first frame gives Awake and then Start to every script added so far.
        Step("start", 1);
        ETCInput.axes["Horizontal"] = 1;
        // Horizontal stays at 1 for all 50 frames, which is 5 s.
        Step("steered with Horizontal 1", 50);
        // Both touches happen inside one frame; the prints that follow show which fish the level-1
        // player could eat.
        Scene.Touch(player, fish[0]);
        Scene.Touch(player, fish[1]);
        Step("the player touched fish 0 and 1", 1);
        // A second frame, 0.2 s after the touches, shows whether an eaten fish has been removed
        // yet.
        Step("0.2 s later", 1);
        Scene.Touch(player, fish[2]);
        Step("the player ate fish 2", 2);
        Scene.Touch(ai, fish[3]);
        Scene.Touch(ai, fish[4]);
        Step("the AI shark ate fish 3 and 4", 2);
        // Sent by hand, as the GUI pass would; SendMessage reaches every script on the reporter
        // object.
        reporter.SendMessage("OnGUI");
        // 44 frames, 4.4 s.
        Step("swam on", 44);
        // Singleton hands back the one ChannelManager that GameManger's constructor already
        // started.
        BaseChannel channel = Singleton<ChannelManager>.instance.channel;
        Console.WriteLine($"channel: {channel.GetProductName()}, {channel.GetBundleID()}, {channel.GetCompanyName()}, internal {channel.IsInternalChannel()}, Google Play {channel.IsGooglePlay()}");
        channel.DownloadGame("localhost", "2");
    }
}
