using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new game in an empty scene, with its own save file, and the first
// scene's GameManager.
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Clear();
        Time.timeScale = 1f;
        typeof(GlobalVar).TypeInitializer.Invoke(null, null);
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "playerprefs-test.txt");
        File.Delete(PlayerPrefs.path);
        Resources.assets.Clear();
        MatchService.sent.Clear();
        typeof(PvP).TypeInitializer.Invoke(null, null);
        Host.Build<GameManager>("GameManager");
    }

    protected static string Played()
    {
        GameObject sound = GameObject.Find("NGUI Sound");
        return sound == null ? null : sound.audio.clip.name;
    }
}
