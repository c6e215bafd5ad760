using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from the example's scene, with nothing saved or bought.</summary>
public abstract class SceneTest
{
    readonly StringWriter _screen = new StringWriter();

    protected SceneTest()
    {
        HostLoop.Clear();
        HostLoop.Screen = null;
        PlayerPrefs.DeleteAll();
        Purchaser.Instance.MysteryCherlockBought = false;
        Purchaser.Instance.KingRuleBought = false;
        Purchaser.Instance.MasterBundleBought = false;
        Scene.Build();
        HostLoop.Screen = _screen;
    }

    /// <summary>The screen lines printed since the last call.</summary>
    protected string[] Screen()
    {
        string[] lines = _screen.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        _screen.GetStringBuilder().Clear();
        return lines;
    }

    /// <summary>Live instances that a player could tap, not the prefabs.</summary>
    protected static List<T> Live<T>() where T : Component
    {
        return HostLoop.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();
    }

    protected static void FillBoard()
    {
        Map.Instance.Cells.ForEach(cell => cell.IsEmpty = false);
    }
}
