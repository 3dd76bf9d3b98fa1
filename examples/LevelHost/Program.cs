using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: runs one level scene on the engine stand-in at 50 frames a second.
/// Arguments: key=value pairs for PlayerPrefs (ModeDB=0 LevelSelDB=1 CarSelDB=0 "Sound Status=True"),
/// --seconds N (default 20) and --clear-at N, which clears the level at that second: in a chase
/// the enemy health bar empties, as the chased car's damage would; in other modes LevelClear is set,
/// as the level's own objectives would.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = 20f, clearAt = -1f;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--seconds") seconds = float.Parse(args[++i], CultureInfo.InvariantCulture);
            else if (args[i] == "--clear-at") clearAt = float.Parse(args[++i], CultureInfo.InvariantCulture);
            else
            {
                string[] pair = args[i].Split('=', 2);
                if (int.TryParse(pair[1], out int number)) PlayerPrefs.SetInt(pair[0], number);
                else PlayerPrefs.SetString(pair[0], pair[1]);
            }
        }

        GameManagerzz level = LevelScene.Build();
        // The scene's first frame, of no length: Start runs and the clock shows the level's time.
        PlayerLoop.Step(0f);
        Console.WriteLine("0 s  clock " + level.TimeShow.text);
        int frames = (int)Math.Round(seconds * 50f);
        for (int frame = 1; frame <= frames; frame++)
        {
            if (clearAt >= 0f && frame == (int)Math.Round(clearAt * 50f))
            {
                Console.WriteLine("-- clear at " + clearAt + " s");
                if (PlayerPrefs.GetInt("ModeDB") == 0) level.Healthbar.fillAmount = 0f;
                else level.LevelClear = true;
            }
            PlayerLoop.Step(0.02f);
            if (frame % 50 == 0) Console.WriteLine((frame / 50) + " s  clock " + level.TimeShow.text + "  CashDB " + PlayerPrefs.GetInt("CashDB"));
        }

        string[] dialogues = { "PauseDialogue", "LevelCompleteDialogue", "DriftLevelCompleteDialogue", "LevelFailDialogue",
            "TutorialPanel", "DriftingTutorialPanel", "DestructionTutorialPanel" };
        string open = dialogues.FirstOrDefault(d => ((GameObject)typeof(GameManagerzz).GetField(d).GetValue(level)).activeSelf);
        Console.WriteLine("LevelClear: " + level.LevelClear);
        Console.WriteLine("dialogue open: " + (open ?? "none"));
        Console.WriteLine("bonus: " + level.BonusScoreText.text + (level.DriftBonusScoreText.text != "" ? " (drift " + level.DriftBonusScoreText.text + ")" : ""));
        Console.WriteLine("TotalCoinsDB: " + PlayerPrefs.GetInt("TotalCoinsDB") + "  CashDB: " + PlayerPrefs.GetInt("CashDB"));
        Console.WriteLine("keys: " + string.Join(", ", PlayerPrefs.Keys.OrderBy(k => k).Select(k => k + "=" + (PlayerPrefs.GetString(k) != "" ? PlayerPrefs.GetString(k) : PlayerPrefs.GetInt(k).ToString()))));
    }
}
