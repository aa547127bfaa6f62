using System;
using System.Linq;
using BifrostProject;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the game's scene anew, as a player starting the program, and drives it through
/// the player's commands. The game's statics live on across loads, as in Unity: each one that the
/// game changes and a test reaches is set as a fresh program has it, so that no result depends on
/// the tests' order.</summary>
static class Play
{
    static readonly object[] Ids = Enum.GetValues(typeof(FACTIONS)).Cast<object>().Concat(Enum.GetValues(typeof(MATERIALS)).Cast<object>()).ToArray();
    static readonly int[] StartValues = Ids.Select(LevelValue.GetValue).ToArray();
    static readonly int[] StartMaxima = Ids.Select(LevelValue.GetMaxValue).ToArray();
    static readonly DateTime StartDate = GlobalGameVariables.date;

    public static Game Load(bool skipTutorial = true, int seed = 1)
    {
        Player.Clear();
        for (int i = 0; i < Ids.Length; i++)
        {
            LevelValue.ChangeMaxValue(Ids[i], StartMaxima[i] - LevelValue.GetMaxValue(Ids[i]));
            SetValue(Ids[i], StartValues[i]);
        }
        UnityEngine.Random.InitState(seed);
        Game.skipTuto = skipTutorial;
        TutoManager.tutoIsDone = false;
        SimpleMission.missionState.Clear();
        GlobalGameVariables.SceneIsLoaded = true;
        GlobalGameVariables.PauseActive = false;
        GlobalGameVariables.GameSpeed = 8;
        GlobalGameVariables.date = StartDate;
        GlobalGameVariables.MaxAllowedExpedition = 1;
        GlobalGameVariables.FoodProductionPerHour = 0;
        GlobalGameVariables.WoundRecoveryRatio = 0.25f;
        GlobalGameVariables.ProtectedPopulation = 25;
        ExpeditionManager.ExpeditionNumberAuto = 0;
        Game game = MainScene.Load();
        Player.Wait(3);
        GlobalGameVariables.PauseActive = false;
        return game;
    }

    /// <summary>Runs the commands; returns the answers of the last one.</summary>
    public static string Do(params string[] commands)
    {
        string answer = null;
        foreach (string command in commands) answer = Player.Execute(command);
        return answer;
    }

    /// <summary>Moves the game clock on and runs a frame, so that what falls due happens.</summary>
    public static void Days(double days)
    {
        GlobalGameVariables.date = GlobalGameVariables.date.AddDays(days);
        Player.Wait(1);
    }

    public static int Value(object id) => LevelValue.GetValue(id);

    public static void SetValue(object id, int value) => LevelValue.ChangeValue(id, value - LevelValue.GetValue(id));

    /// <summary>Types out the open dialogue and presses its end choice.</summary>
    public static void EndDialogue()
    {
        Player.Wait(2000);
        Assert.Equal(string.Empty, Do("click Transmission Terminée"));
        Player.Wait(1);
    }

    public static bool Front(Component c) => c.transform.GetSiblingIndex() == c.transform.parent.childCount - 1;
}

static class Tutorial
{
    /// <summary>Ends each intro dialogue as soon as it opens.</summary>
    public static void SkipIntro()
    {
        for (int i = 0; i < 5; i++)
        {
            Player.Wait(2);
            DialogueReader.Self.EndConversation();
        }
        Player.Wait(3);
    }

    public static void PlayRemainingSteps(int steps)
    {
        for (int i = 0; i < steps; i++)
        {
            Player.Wait(150);
            Assert.Equal(string.Empty, Play.Do("click Next"));
        }
        Player.Wait(200);
    }
}

static class Base
{
    /// <summary>Unlocks the blueprint, digs next to the Bifrost and builds there, moving the
    /// clock on until it is done.</summary>
    public static Building Build(Building.Building_BPO bpo)
    {
        BaseManagement.UnlockBpo(bpo);
        Play.Do("click Building(7/6)", "click Excavate");
        Play.Days(2);
        Play.Do("click BPO(" + bpo + ")", "click Build");
        Play.Days(5);
        Assert.True(BaseManagement.Building_List[7, 6].ConstructionFinished);
        return BaseManagement.Building_List[7, 6];
    }
}
