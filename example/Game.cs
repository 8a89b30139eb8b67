// Starts the game: builds the level as its scene would, and plays the lines typed on standard input (see README.md).
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static void Main()
    {
        Load();
        while (Console.ReadLine() is { } line) Console.WriteLine(Play(line));
    }

    public static void Load()
    {
        // Registration must come first, because LoadScene looks up the builder under this name
        // after clearing every object and pending coroutine.
        SceneManager.Register("Level", Build);
        SceneManager.LoadScene("Level");
    }

    /// <summary>
    /// Physics.Contact reads the Collider of both objects it is given, so every object a line can
    /// touch gets one here.
    /// </summary>
    static GameObject Body(string name, string tag = "Untagged")
    {
        var body = new GameObject(name) { tag = tag };
        body.AddComponent<Collider>();
        return body;
    }

    // As Unity's serializer sets a private [SerializeField].
    static void Serialize(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

    /// <summary>
    /// Play finds objects by name, so these names are the ones a line may put after + or -. The
    /// panels start inactive, which also hides them from GameObject.Find.
    /// </summary>
    static void Build()
    {
        var player = Body("Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<PlayerController>();
        var scoring = player.AddComponent<Scoring>();
        foreach (var name in new[] { "plane", "Border", "felloff" }) Body(name);
        Body("EnemyLine", "enemyLine");
        var enemy = Body("Enemy", "enemy");
        enemy.transform.position = new Vector3(5, 0, 5);
        enemy.AddComponent<EnemyController>().HorizontalSpeed = 2;
        for (int i = 1; i <= 3; i++) Body("Gem" + i, "gem").AddComponent<RotateAnimation>();
        foreach (var name in new[] { "ScoreNumber", "LivesNumber" }) new GameObject(name).AddComponent<Text>();
        (scoring.winPanel = new GameObject("WinPanel")).SetActive(false);
        (scoring.GameOverPanel = new GameObject("GameOverPanel")).SetActive(false);
        var camera = new GameObject("Camera").AddComponent<FollowPlayer>();
        Serialize(camera, "target", player.transform);
        Serialize(camera, "offsetPosition", new Vector3(0, 3, -6));
        new GameObject("Restart").AddComponent<Restart>();
    }

    /// <summary>
    /// A number sets the frame count, and the last one wins. axis=value holds an axis. Jump holds
    /// its axis at 1 and presses it. Restart restarts at once. +Name or -Name makes Player touch or
    /// leave Name. For example, "10 Horizontal=1 +Gem1" touches Gem1 first, then runs 10 frames of
    /// 0.02 s.
    /// </summary>
    public static string Play(string line)
    {
        int frames = 1;
        // Axes are held only for the line that names them.
        Input.axes.Clear();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (int.TryParse(word, out var count)) frames = count;
            else if (word.Split('=') is [var axis, var value]) Input.axes[axis] = float.Parse(value);
            else if (word == "Jump") { Input.axes[word] = 1; Input.pressed.Add(word); }
            else if (word == "Restart") GameObject.Find(word).GetComponent<Restart>().RestartGame();
            else if (GameObject.Find(word[1..]) is { } other) Physics.Contact(GameObject.Find("Player"), other, word[0] == '+');
        }
        for (int i = 0; i < frames; i++) MonoBehaviour.Frame(0.02f);
        var player = GameObject.Find("Player");
        var scoring = player.GetComponent<Scoring>();
        return $"player {Show(player.transform.position)} velocity {Show(player.GetComponent<Rigidbody>().velocity)}"
            + $" move {player.GetComponent<Animator>().GetBool("move")} score {scoring.score.text} lives {scoring.lives.text}"
            + $" win {scoring.winPanel.activeSelf} over {scoring.GameOverPanel.activeSelf}"
            + $" camera {Show(GameObject.Find("Camera").transform.position)} enemy {Show(GameObject.Find("Enemy").transform.position)}";
    }

    /// <summary>
    /// A small negative such as -0.001 formats as -0.00 and is shown as 0.00.
    /// </summary>
    static string Show(Vector3 v) => $"({v.x:F2}, {v.y:F2}, {v.z:F2})".Replace("-0.00", "0.00");
}
