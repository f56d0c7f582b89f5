// The start: does the engine's part for the menu scripts. It builds the scene as the game's scenes
// wire it, runs Awake and Start, then takes typed commands from standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MalbersAnimations.Selector;

public static class Program
{
    /// <summary>
    /// BuildScene sets these to the components it wires, so Show can print their widgets and the
    /// tests can reach them; each rebuild replaces them.
    /// </summary>
    public static HeaderMenuListener header;
    public static UserProfileData profile;
    public static PointNextLevel pointer;
    public static UnlockRewardAfterMatch reward;
    /// <summary>
    /// Objects alive at the last snapshot; Show compares the live list with it to report what
    /// opened or was destroyed since.
    /// </summary>
    static GameObject[] seen;
    /// <summary>
    /// Active scene name at the last check, so a load is printed only when the name changes.
    /// </summary>
    static string scene;

    public static void Main()
    {
        BuildScene();
        Console.WriteLine(Show());
        // Reads until standard input ends and ReadLine returns null, printing the screens after
        // each command.
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Run(line));
    }

    public static void BuildScene()
    {
        SceneManager.LoadScene("Menus");
        // Names run from Fighter0 to Fighter24, so index 14, the default current player, reads
        // Fighter14.
        UFE.config.characters = Enumerable.Range(0, 25).Select(i => new UFE.CharacterInfo { characterName = "Fighter" + i }).ToArray();
        // Tagged UI so FindGameObjectWithTag can find this object and its AdManager.
        new GameObject("UI") { tag = "UI" }.AddComponent<AdManager>();
        new GameObject("Main Camera") { tag = "MainCamera" };

        var bar = new GameObject("Header") { tag = "Header" };
        // AddComponent runs Awake at once, before the widget fields below are set; Start, which
        // can use them, waits for Time.Advance at the end.
        header = bar.AddComponent<HeaderMenuListener>();
        header.coinsLabel = Child(bar, "Coins").AddComponent<Text>();
        header.playerName = Child(bar, "Name").AddComponent<Text>();
        header.PlayerAvatar = Child(bar, "Avatar").AddComponent<Image>();

        var screen = new GameObject("CharacterScreen");
        screen.AddComponent<SelectorManager>();
        screen.AddComponent<SelectorUI>();
        // Profile sits under CharacterScreen, so GetComponentInParent from it climbs to the
        // screen's SelectorManager and SelectorUI.
        profile = Child(screen, "Profile").AddComponent<UserProfileData>();
        profile.nameLabel = Child(screen, "Name").AddComponent<Text>();
        profile.status = Child(screen, "Status").AddComponent<Text>();
        profile.itemCost = Child(screen, "Cost").AddComponent<Text>();
        profile.okButton = Child(screen, "OK");
        profile.buyButton = Child(screen, "Buy");
        profile.Set1GameObject = Child(screen, "Set1");
        profile.Set2GameObject = Child(screen, "Set2");
        profile.Set3GameObject = Child(screen, "Set3");
        profile.amatuarButton = TierButton(screen, "Amatuar");
        profile.professionalButton = TierButton(screen, "Professional");
        profile.legendButton = TierButton(screen, "Legend");
        // Children named 1 to 11 act as the character buttons; a command's third word picks one by
        // name for Click to pass.
        for (int i = 1; i <= 11; i++) Child(screen, i.ToString());

        var levels = new GameObject("Levels");
        // Level i stands at x = 3i, with y = 2 for odd i and 0 for even i, so Level7 is at (21, 2,
        // 0) and Level8 is at (24, 0, 0).
        for (int i = 1; i <= 50; i++) Child(levels, "Level" + i).transform.position = new Vector3(3 * i, i % 2 * 2, 0);
        pointer = new GameObject("Pointer").AddComponent<PointNextLevel>();
        pointer.Levels = levels;

        var panel = new GameObject("RewardPanel");
        reward = panel.AddComponent<UnlockRewardAfterMatch>();
        reward.TotalAdds = Child(panel, "Slider").AddComponent<Slider>();
        reward.NumberOfAdds = Child(panel, "Count").AddComponent<Text>();
        reward.CharacterImage = Child(panel, "Portrait").AddComponent<Image>();

        // Runs every pending Start now that all fields are wired; the snapshot taken after it
        // means the first Show reports nothing opened.
        Time.Advance(0);
        seen = GameObject.inScene.ToArray();
        scene = SceneManager.GetActiveScene().name;
    }

    /// <summary>
    /// Parenting through the transform setter also lists the child under its parent, so Destroy on
    /// the parent takes the child with it.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// The Animator goes on first because Button.animator looks it up with GetComponent on the same
    /// object.
    /// </summary>
    static Button TierButton(GameObject parent, string name)
    {
        var button = Child(parent, name);
        button.AddComponent<Animator>();
        return button.AddComponent<Button>();
    }

    /// <summary>Carries out one typed command and returns what the screens show after it.</summary>
    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float n = 0;
        // A number counts only with exactly two words and an invariant-culture parse, so "wait
        // 0.5" gives 0.5 while "wait" alone falls through to Click.
        var number = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out n);
        string said = "";
        if (number && words[0] == "wait") Time.Advance(n);
        else if (number && words[0] == "level") GameConstants.MapLevelNo = (int)n;
        else if (number && words[0] == "unlocked") PlayerPrefs.SetInt("UnlockedLevel", (int)n);
        else said = Click(words);
        // A zero-second frame runs the Starts of anything the command created and any Invoke
        // already due.
        Time.Advance(0);
        return said + Show();
    }

    // Calls the public method of the scene's component of that type, as a Button's onClick does.
    static string Click(string[] words)
    {
        // At least two words are needed; the first is a type name looked up in the scripts'
        // assembly.
        var type = words.Length < 2 ? null : typeof(HeaderMenuListener).Assembly.GetType(words[0]);
        var component = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        var method = type?.GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance);
        // Fails when no live component of that type exists or the second word names no public
        // instance method.
        if (!component || method == null) return "unknown command, component or method: " + string.Join(" ", words) + "\n";
        // The third word names the object to pass; with no third word or no match, null is passed.
        var button = GameObject.inScene.FirstOrDefault(g => words.Length > 2 && g.name == words[2]);
        try
        {
            // The object is passed only to a method that takes parameters; unwrapped exceptions
            // keep the script's own message.
            method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length > 0 ? new object[] { button } : null, null);
        }
        catch (Exception e)
        {
            return e.Message + "\n";
        }
        return "";
    }

    static string Show()
    {
        var now = GameObject.inScene.ToArray();
        var gone = seen.Except(now).ToArray();
        var lines = new List<string>
        {
            $"header: coins {header.coinsLabel.text}, name {header.playerName.text}, avatar {header.PlayerAvatar.sprite?.name}",
            profile
                ? $"character screen: name {profile.nameLabel.text}, status \"{profile.status.text}\", price {profile.itemCost.text}, shown:{(profile.okButton.activeSelf ? " OK" : "")}{(profile.buyButton.activeSelf ? " Buy" : "")}"
                : "character screen: closed",
            pointer.gameObject.activeSelf ? "pointer: at " + pointer.transform.localPosition : "pointer: hidden",
            reward
                ? $"reward: slider {reward.TotalAdds.value}, left {reward.NumberOfAdds.text}, portrait {reward.CharacterImage.sprite?.name}"
                : "reward: closed",
        };
        foreach (var g in now.Except(seen)) lines.Add("opened: " + g.name);
        // Only the top of a destroyed tree is reported: destroying CharacterScreen prints one
        // line, not one per child.
        foreach (var g in gone.Where(g => !gone.Contains(g.transform.parent?.gameObject))) lines.Add("destroyed: " + g.name);
        // The assignment inside updates the remembered name, so the same load is not reported
        // twice.
        if (SceneManager.GetActiveScene().name != scene) lines.Add("scene loaded: " + (scene = SceneManager.GetActiveScene().name));
        seen = now;
        return string.Join("\n", lines);
    }
}
