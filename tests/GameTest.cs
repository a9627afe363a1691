/*
 * Resets all static game state before every test. The static constructor snapshots the writable
 * static fields of GlobalVar and PvP once. Each test's constructor then restores those fields,
 * points the prefs file at a deleted temp file, empties loaded assets and the match outbox, and
 * builds a GameManager. Parallel runs are turned off because every test shares this state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new game in an empty scene, with its own save file, and the first
// scene's GameManager.
public abstract class GameTest
{
    static Dictionary<FieldInfo, object> fresh = new Dictionary<FieldInfo, object>();

    static GameTest()
    {
        foreach (Type t in new[] { typeof(GlobalVar), typeof(PvP) })
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) fresh[f] = f.GetValue(null);
    }

    protected GameTest()
    {
        Host.Clear();
        Time.timeScale = 1f;
        foreach (KeyValuePair<FieldInfo, object> f in fresh)
            f.Key.SetValue(null, f.Value is ICollection ? Activator.CreateInstance(f.Key.FieldType) : f.Value);
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "playerprefs-test.txt");
        File.Delete(PlayerPrefs.path);
        Resources.assets.Clear();
        MatchService.sent.Clear();
        MatchService.searching = false;
        Host.Build<GameManager>("GameManager");
    }

    protected static string Played()
    {
        GameObject sound = GameObject.Find("NGUI Sound");
        return sound == null ? null : sound.audio.clip.name;
    }
}
