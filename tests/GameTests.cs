using UnityEngine;
using Xunit;

// One class: the tests share the engine's state.
public class GameTests
{
    /// <summary>
    /// Load clears objects and coroutines, but Time.time and ignored collider pairs carry over
    /// between tests.
    /// </summary>
    public GameTests() => Game.Load();

    /// <summary>
    /// Only the state after the last line is returned.
    /// </summary>
    static string Play(string lines) => lines.Split('/').Aggregate("", (_, line) => Game.Play(line));

    // The lines played, split at '/', and what the state after the last one holds, split at '|'.
    [Theory]
    [InlineData("Vertical=1 10/+plane/Vertical=1 10/Horizontal=1 50/Vertical=1 10", "player (0.25, 0.00, 2.37)|move True")]
    [InlineData("+plane/Vertical=1 Jump 5/-plane/Jump/+plane/Vertical=1 Jump", "velocity (0.00, 0.24, 0.00) move False")]
    [InlineData("+plane/Jump/+Border/Vertical=1 10/+plane/Vertical=1 10", "player (0.00, 0.00, 1.20) velocity (0.00, 0.00, 0.00)")]
    [InlineData("+plane/Jump/+Border/+EnemyLine/Vertical=1 10/Jump/+Border/+EnemyLine/Vertical=1 10", "player (0.00, 0.00, 1.20)")]
    [InlineData("+plane/Vertical=1 10/+Enemy Vertical=1 54/+Enemy/Vertical=1 5", "player (0.00, 0.00, 0.60)|lives 2")]
    [InlineData("+plane/Vertical=1 10/+felloff Vertical=1 54", "player (0.00, 0.00, 1.20)|lives 2")]
    [InlineData("+Gem1/+Gem1", "score 1 ")]
    [InlineData("+plane/+Gem1 +Gem2/+Gem3/Vertical=1 10", "player (0.00, 0.00, 0.00)|move False score 3 lives 3 win True over False")]
    [InlineData("+plane/+felloff 55/+felloff 55/+felloff 56/Vertical=1 10", "player (0.00, 0.00, 0.00)|move False score 0 lives 0 win False over True")]
    [InlineData("/+Enemy 2", "enemy (5.04, 0.00, 5.00)")]
    [InlineData("+plane/Vertical=1 10/Horizontal=1 50", "camera (-1.25, 3.00, -4.67)")]
    [InlineData("+plane/Vertical=1 10/+Gem1 +Gem2 +Enemy/Restart/+Gem1 +Gem2", "player (0.00, 0.00, 0.00)|score 2 lives 3")]
    public void Plays(string lines, string state)
    {
        var played = Play(lines);
        // Each part split at '|' must appear somewhere in that state.
        Assert.All(state.Split('|'), part => Assert.Contains(part, played));
    }

    [Fact]
    public void EnemyHurtsThePlayer()
    {
        Play("+Enemy");
        Assert.True(GameObject.Find("Player").GetComponent<Animator>().GetBool("hurt"));
    }

    [Fact]
    public void GemsSpin()
    {
        // "/" plays two empty lines, so two frames. rotation.Y is sin(θ/2), so sin(π/90) means the
        // gem turned 4 degrees about y in all.
        Play("/");
        Assert.Equal(MathF.Sin(MathF.PI / 90), GameObject.Find("Gem1").transform.rotation.Y, 4);
    }

    [Fact]
    public void CameraWithoutTargetWarns()
    {
        var console = new StringWriter();
        Console.SetOut(console);
        // This object is made after Load, so it joins the scene that the next frame runs.
        new GameObject("Lost").AddComponent<FollowPlayer>();
        Play("");
        Assert.Contains("Missing target ref !", console.ToString());
    }
}
