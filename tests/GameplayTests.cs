/*
 * Each test loads a game with Play.Load, optionally seeded or with the tutorial, and drives it
 * with player commands through Play.Do, with Player.Wait frames and with Play.Days. It then checks
 * the text Player.Show prints or the game's static state. Most assertions depend on Show's format:
 * "name: text" lines, "image <sprite>" for images under a named object and " (disabled)" for
 * buttons that cannot be pressed. Renaming scene objects or changing that format breaks them. The
 * missions test lowers the maximum values it raised before it ends.
 */
using System;
using System.IO;
using System.Linq;
using BifrostProject;
using UnityEngine;
using Xunit;

/// <summary>One test for each part of the game, played through the scene and the player.</summary>
public class GameplayTests
{
    [Fact]
    public void StartShowsAGaugeForEachMaterialAndFaction()
    {
        Play.Load();
        string hud = Player.Show("HUD");
        // Each MATERIALS and FACTIONS name must appear as the sprite of a Logo image, which Show
        // prints only because a name is passed.
        foreach (object id in Enum.GetValues(typeof(MATERIALS)).Cast<object>().Concat(Enum.GetValues(typeof(FACTIONS)).Cast<object>()))
            Assert.Contains("Logo: image " + id, hud);
        // A gauge's value line is the current amount and the maximum joined by " / ".
        Assert.Contains("Value: " + Play.Value(MATERIALS.FOOD) + " / " + LevelValue.GetMaxValue(MATERIALS.FOOD), hud);
        Assert.Contains("Name: Alfs Sombres", hud);
    }

    [Fact]
    public void IntroTypesItsFiveDialoguesThenStartsTheTutorial()
    {
        Game game = Play.Load(skipTutorial: false);
        // Twenty frames alone do not bring up the first line; a click on QuickText shows it within
        // two frames.
        Player.Wait(20);
        Assert.DoesNotContain("Bienvenue dans le projet Bifrost.", Player.Show("QuickText"));
        Play.Do("click QuickText");
        Player.Wait(2);
        Assert.Contains("Bienvenue dans le projet Bifrost.", Player.Show("QuickText"));
        // Ending five dialogues one by one sets introIsDone and opens the first tutorial panel,
        // whose text starts with V.
        for (int i = 0; i < 5; i++) Play.EndDialogue();
        Player.Wait(2);
        Assert.True(game.introIsDone);
        Assert.Contains("Text: V", Player.Show("Tuto1"));
    }

    [Fact]
    public void TutorialShowsItsStepsWithTheirPanelsThenEnds()
    {
        Game game = Play.Load(skipTutorial: false);
        UnityEngine.UI.Text first = game.tutoManager.TutoList[0].TutoText;
        // whole keeps the full lengthened text that the typed-out step must end up equal to.
        first.text = "..." + first.text;
        string whole = first.text;
        Tutorial.SkipIntro();
        Player.Wait(10);
        Play.Do("click Bubble");
        Player.Wait(10);
        // The line is "Text: " plus what has been typed so far, so more than 30 characters means
        // the step is well under way but, as the next check shows, not yet finished.
        Assert.True(Player.Show("Tuto1").Split('\n').First(l => l.StartsWith("Text:")).Length > 30);
        Player.Wait(100);
        Assert.Equal(whole, first.text);
        Play.Do("click Next");
        Player.Wait(3);
        // After Next the tutorial sits directly above the base manager in sibling order, so its
        // index is one greater.
        Assert.Equal(game.tutoManager.transform.GetSiblingIndex() - 1, game.BaseManager.transform.GetSiblingIndex());
        Assert.Contains("Text: L", Player.Show("Tuto2"));
        Tutorial.PlayRemainingSteps(4);
        // Show finds only active objects, so panels that were hidden or destroyed give "nothing
        // named".
        Assert.Equal("nothing named Tuto1", Player.Show("Tuto1"));
        Assert.Equal("nothing named Tuto6", Player.Show("Tuto6"));
        Assert.True(game.tutoManager.TutoList[4].Character.color.a <= 0);
        Assert.True(Play.Front(game.GameScreen));
    }

    [Fact]
    public void ClockAdvancesUnlessPausedAndSpeedChanges()
    {
        Game game = Play.Load();
        DateTime before = GlobalGameVariables.date;
        Player.Wait(10);
        // Ten frames add 80 game seconds, eight a frame.
        Assert.Equal(before.AddSeconds(80), GlobalGameVariables.date);
        Assert.Equal(GlobalGameVariables.date.ToString("HH:mm    dd / MM / yyyy"), game.CycleDayNight.text);
        Play.Do("click IncreaseSpeed");
        Assert.Equal(24, GlobalGameVariables.GameSpeed);
        // Pausing leaves GameSpeed at the 8 that decreasing gave, yet the next ten frames move the
        // date by nothing.
        Play.Do("click DecreaseSpeed", "click PauseSpeed");
        Assert.Equal(8, GlobalGameVariables.GameSpeed);
        before = GlobalGameVariables.date;
        Player.Wait(10);
        Assert.Equal(before, GlobalGameVariables.date);
    }

    [Fact]
    public void DailyUpdateEatsProducesFoodSuffersAttacksAndWarnsOfTheCouncil()
    {
        Play.Load();
        Play.SetValue(MATERIALS.POPULATION, 20);
        Play.SetValue(MATERIALS.FOOD, 150);
        Play.Days(1);
        // With 20 people, one day takes food from 150 to 140.
        Assert.Equal(140, Play.Value(MATERIALS.FOOD));
        Play.SetValue(MATERIALS.FOOD, 5);
        Play.Days(1);
        Assert.Contains("Nous n'avons plus de nourriture en stock.", Player.Show("MessageManager"));

        Base.Build(Building.Building_BPO.Laboratory);
        Play.SetValue(MATERIALS.FOOD, 100);
        Play.Days(1);
        // Written as 90 + 24: the same ten are eaten, and 24 are added once the laboratory is
        // built.
        Assert.Equal(90 + 24, Play.Value(MATERIALS.FOOD));

        Play.SetValue(MATERIALS.POPULATION, 45);
        // Days run, up to 60, until the population leaves 45; the attack that ends the loop must
        // cost exactly 10.
        for (int day = 0; day < 60 && Play.Value(MATERIALS.POPULATION) == 45; day++) Play.Days(1);
        Assert.Equal(35, Play.Value(MATERIALS.POPULATION));
        Assert.Contains("nous avons perdu 10 employés", Player.Show("MessageManager"));

        Play.SetValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 5);
        // A council standing of 5 held for ten days brings the warning, which gives a ten-day
        // deadline.
        for (int day = 0; day < 10; day++) Play.Days(1);
        Assert.Contains("Nous vous informons que vous n'avez pas atteint vos objectifs minimaux...", DialogueReader.GetDialogue().PreChoicetext);
        Assert.Contains(DialogueReader.GetDialogue().PreChoicetext, line => line.Contains("vous avez 10 jours"));
        Play.EndDialogue();
        DateTime before = GlobalGameVariables.date;
        Player.Wait(2);
        // Time runs again once the warning dialogue is closed.
        Assert.True(GlobalGameVariables.date > before);
        for (int day = 0; day < 10; day++) Play.Days(1);
        // Ten further days bring no dialogue; the eleventh brings the dismissal.
        Assert.Null(DialogueReader.GetDialogue());
        Play.Days(1);
        Assert.Contains("C'est pourquoi nous avons décidé de vous retirer le commandement du projet.", DialogueReader.GetDialogue().PreChoicetext);
    }

    [Fact]
    public void BaseDigsNextToDugGroundBuildsAndZooms()
    {
        Game game = Play.Load();
        Play.Do("click BaseTab");
        Assert.True(Play.Front(game.BaseManager));
        int money = Play.Value(MATERIALS.MONEY);
        // Tiles are named Building(row/column), matching Building_List[7, 8]; digging costs 150.
        Play.Do("click Building(7/8)", "click Excavate");
        Assert.Equal(money - 150, Play.Value(MATERIALS.MONEY));
        Assert.Contains("Construction en cours", Player.Show("ConstructingPanel"));
        Play.Days(2);
        Building tile = BaseManagement.Building_List[7, 8];
        Assert.True(tile.IsExcavated);
        money = Play.Value(MATERIALS.MONEY);
        Play.Do("click BPO(Generator)", "click Build");
        Assert.Equal(money - 450, Play.Value(MATERIALS.MONEY));
        Play.Days(1);
        // Three days of building leave the fill at about a third after the first, and finished
        // after two more.
        Assert.InRange(tile.LogoImage.fillAmount, 0.3f, 0.5f);
        Play.Days(2);
        Assert.True(tile.ConstructionFinished);
        // The generator raises energy to 110, which the first mission's objective then shows
        // against its target of 100.
        Assert.Equal(110, Play.Value(MATERIALS.ENERGY));
        Assert.Contains("Generator", Player.Show("BuildingDetail"));
        Play.Do("click MissionTab", "click Premiers pas", "wait 1");
        Assert.Contains("Niveaux d'energie: 110 / 100", Player.Show("Objectives"));
        Play.Do("set Zoom 0.25");
        Player.Wait(1);
        // A zoom slider at 0.25 gives the map a scale of 0.75.
        Assert.Equal(0.75f, game.BaseManager.MAPAnchor.localScale.x);

        Play.Do("click Building(7/8)", "click Détruire");
        Play.Days(2);
        Play.Do("wait 1", "click BPO(Barracks)", "wait 1", "click Build");
        Play.Days(2);
        Assert.True(tile.ConstructionFinished);
        // A barracks built on the same tile, after it is destroyed, raises the population maximum
        // to 60.
        Assert.Equal(60, LevelValue.GetMaxValue(MATERIALS.POPULATION));
    }

    [Fact]
    public void MissionsListObjectivesRewardOnceUnlockAndEndTheDemo()
    {
        Game game = Play.Load();
        // The mission list shows seven lines at start.
        Assert.Equal(7, Player.Show("Missions").Split('\n').Length);
        Assert.Contains("Niveaux d'energie: 10 / 100", Player.Show("Objectives"));

        Play.Do("click Trouver des alliés");
        Play.SetValue(FACTIONS.LIGHT_ALF, 40);
        Play.SetValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 40);
        Player.Wait(3);
        // Completing the allies mission raises the council from 40 to 60.
        Assert.Equal(60, Play.Value(FACTIONS.HUMANS_SHADOW_COUNCIL));
        Assert.Same(Text_Mission.Mission_Validation_Dialogue[Language.French][Text_Mission.MissionName.MakeSomeAllies], DialogueReader.GetDialogue());
        Assert.DoesNotContain("Trouver des alliés", Player.Show("Missions"));

        ExpeditionManager.ExpeditionNumberAuto = 1;
        Play.SetValue(MATERIALS.ARTIFACTS, 5);
        Play.Do("click Première expédition");
        Player.Wait(2);
        // The expedition mission makes the CommandCenter blueprint visible.
        Assert.True(game.BaseManager.BPOList[Building.Building_BPO.CommandCenter].gameObject.activeSelf);

        // The artifacts maximum is raised so that 20 can be set; both raises are taken back at the
        // end.
        LevelValue.ChangeMaxValue(MATERIALS.ARTIFACTS, 20);
        Play.SetValue(MATERIALS.ARTIFACTS, 20);
        Play.Do("click Plus d'artefacts");
        Player.Wait(2);
        Assert.Contains("Title: Nouvelle Technologie", Player.Show("Popup"));

        LevelValue.ChangeMaxValue(MATERIALS.POPULATION, 100);
        Play.SetValue(MATERIALS.POPULATION, 100);
        Play.Do("click Recrutement");
        Player.Wait(2);
        Assert.True(game.DemoIsEnded);
        LevelValue.ChangeMaxValue(MATERIALS.POPULATION, -100);
        LevelValue.ChangeMaxValue(MATERIALS.ARTIFACTS, -20);
    }

    [Fact]
    public void ExpeditionLeavesCountsDownIsRecalledAndComesBack()
    {
        Play.Load(seed: 34);
        Play.SetValue(MATERIALS.POPULATION, 50);
        Play.Do("click ExpeditionTab", "set Population 40", "set Name Alpha", "set Duration 2", "click Launch");
        // Forty of the 50 leave, so 10 stay.
        Assert.Equal(10, Play.Value(MATERIALS.POPULATION));
        Player.Wait(2);
        // Two frames after launch, just under the two days of the expedition remain.
        Assert.Contains("Overview: Alpha : Fini dans 1 jour et 23 heures et 59 minutes", Player.Show("Active"));
        Assert.Contains("Expéditions en cours:1/1", Player.Show("Counter"));
        // Four speed increases and 100 frames come before the recall.
        Play.Do("click IncreaseSpeed", "click IncreaseSpeed", "click IncreaseSpeed", "click IncreaseSpeed", "wait 100", "click Rappeler");
        Player.Wait(1);
        Assert.Contains("Retour en cours", Player.Show("Active"));
        Play.Days(0.2);
        // With seed 34 the return leaves the population at 43.
        Assert.Equal(43, Play.Value(MATERIALS.POPULATION));
        Assert.Contains("Alpha", Player.Show("Archive"));
        Play.Do("click Rapport");
        Assert.Contains("Report: Alpha / Leur dernier rapport :", Player.Show("Detail"));
        Play.Do("click Effacer");
        // Show trims its output, so an archive with nothing visible gives an empty string.
        Assert.Equal(string.Empty, Player.Show("Archive"));
    }

    [Fact]
    public void DiplomacyChoosesAFactionAsksAndGives()
    {
        Game game = Play.Load();
        Play.Do("click Alfs Sombres");
        Assert.True(Play.Front(game.DiplomacyPanel.GetComponent<DiplomacyManager>()));
        Assert.Contains("Name: Alfs Sombres", Player.Show("DiplomacyPanel"));
        Play.Do("click LIGHT_ALF");
        Assert.Contains("Name: Alfs Clairs", Player.Show("DiplomacyPanel"));

        Play.SetValue(MATERIALS.MONEY, 400);
        Play.SetValue(MATERIALS.FOOD, 150);
        StringWriter log = new StringWriter();
        TextWriter console = Console.Error;
        // Console.Error is captured so that confirming a request with money unticked can be
        // checked for error output.
        Console.SetError(log);
        Play.Do("click AskRsc", "set TradeMONEY false", "click Confirm");
        Console.SetError(console);
        Assert.DoesNotContain("Error:", log.ToString());
        Play.Do("set TradeFOOD true", "wait 1", "set Quantity 100", "click Confirm");
        Player.Wait(300);
        string offers = Player.Show("Choices");
        // With 400 money, the 350 offer can be taken, while 500 and 750 are marked disabled or
        // refused.
        Assert.Contains("Label: Nous vous en proposons 70 pour 350$ en or?", offers);
        Assert.DoesNotContain("350$ en or? (disabled)", offers);
        Assert.Contains("Label: Nous vous en proposons 110 pour 500$ en or? (disabled)", offers);
        // Play.Do returns Click's answer, which names a button that cannot be pressed.
        Assert.Equal("Nous vous en proposons 150 pour 750$ en or? cannot be pressed", Play.Do("click Nous vous en proposons 150 pour 750$ en or?"));

        int standing = Play.Value(FACTIONS.LIGHT_ALF);
        Play.Do("click Finalement, j'ai changé d'avis.", "click GiveRsc", "set TradeFOOD true", "wait 1", "set Quantity 50", "click Confirm");
        Player.Wait(300);
        // Labels are matched exactly, so the double space and "50enNourriture" must be typed as
        // the label reads.
        Play.Do("click Nous vous offrons  50enNourriture .");
        // Giving 50 of 150 food leaves 100.
        Assert.Equal(100, Play.Value(MATERIALS.FOOD));
        Assert.InRange(Play.Value(FACTIONS.LIGHT_ALF) - standing, 10, 19);
    }

    [Fact]
    public void MessagesTakeSlotsByImportanceFadeOutAndRepeatsAreSuppressed()
    {
        Play.Load();
        MessageManager.SendGlobalMessage("Alerte", MessageImportance.error);
        string shown = Player.Show("MessageManager");
        Assert.Contains("Importance: image error", shown);
        Assert.Contains("Message: Alerte", shown);
        // 125 frames are enough for an error message to fade out.
        Player.Wait(125);
        Assert.DoesNotContain("Alerte", Player.Show("MessageManager"));

        for (int i = 0; i < 4; i++) MessageManager.SendGlobalMessage("Info", MessageImportance.message);
        Player.Wait(50);
        MessageManager.SendGlobalMessage("Info", MessageImportance.message);
        Player.Wait(15);
        // A fifth identical message, sent 50 frames after four others, is not visible 15 frames
        // later.
        Assert.DoesNotContain("Info", Player.Show("MessageManager"));
    }

    [Fact]
    public void TooltipShowsComputedTextWhileHoveringAGauge()
    {
        Play.Load();
        Play.SetValue(MATERIALS.FOOD, 150);
        Play.SetValue(MATERIALS.POPULATION, 20);
        Play.Do("hover MONEY");
        Assert.Equal("Text: Argent", Player.Show("ToolTip"));
        Play.Do("hover FOOD");
        Player.Wait(1);
        // Show joins the tooltip's lines with " / "; 150 food eaten at ten a day by 20 people
        // gives 15 days.
        Assert.Equal("Text: Nourriture /  Temps avant famine: 15jour", Player.Show("ToolTip"));
        Play.Do("leave FOOD");
        Player.Wait(12);
        // Twelve frames after the pointer leaves, the tooltip is no longer active.
        Assert.Equal("nothing named ToolTip", Player.Show("ToolTip"));
    }

    [Fact]
    public void MainMenuStopsTheGameAndStartsANewOneWithoutTutorial()
    {
        Game game = Play.Load(seed: 3);
        Play.Do("click DisplayMainMenu");
        Assert.True(Play.Front(game.MainMenu));
        int food = Play.Value(MATERIALS.FOOD);
        Play.Days(1);
        // While the main menu is shown, a day passes with no change to food.
        Assert.Equal(food, Play.Value(MATERIALS.FOOD));
        Play.Do("click Passer le tutoriel");
        Player.Wait(2);
        // The new game sends the menu to sibling index 0, behind everything else.
        Assert.Equal(0, game.MainMenu.GetSiblingIndex());
        Assert.True(Game.skipTuto);
        Assert.True(Play.Front(game.GameScreen));
        Play.Days(1);
        Assert.Equal(120, Play.Value(MATERIALS.FOOD));
    }

    [Fact]
    public void NewGameAfterTheTutorialRunsTheDailyUpdate()
    {
        Game game = Play.Load(skipTutorial: false);
        Tutorial.SkipIntro();
        Tutorial.PlayRemainingSteps(5);
        Play.Do("click DisplayMainMenu", "click Nouvelle partie");
        Player.Wait(5);
        Assert.True(Play.Front(game.GameScreen));
        Play.Days(1);
        // After a finished tutorial a new game ends its first day at 130 food, against 120 after
        // skipping it.
        Assert.Equal(130, Play.Value(MATERIALS.FOOD));
    }

    [Fact]
    public void DemoEndFadesInThePanelAndItsLinksOpen()
    {
        Game game = Play.Load();
        Play.Do("click EndDemo");
        Player.Wait(3);
        Assert.True(game.ToBeContinuedPanel.gameObject.activeSelf);
        // Alpha is around 0.3 three frames after the end of the demo and near 1 twenty frames
        // later.
        Assert.InRange(game.ToBeContinuedPanel.color.a, 0.25f, 0.35f);
        Player.Wait(20);
        Assert.InRange(game.ToBeContinuedPanel.color.a, 0.9f, 1.01f);
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        Play.Do("click Nous soutenir", "click Nous suivre");
        Console.SetOut(console);
        // Carriage returns are removed so that the check holds whatever line ending the console
        // writes.
        Assert.Equal("open https://donate.example/studio-page\nopen https://social.example/game-page\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void SliderLabelsFollowTheirSliders()
    {
        Play.Load();
        Play.Do("set Population 7", "wait 1");
        // The label takes the slider's new value within one frame.
        Assert.Equal("PopulationLabel: 7", Player.Show("PopulationLabel"));
    }

    [Fact]
    public void TestDialogueShowsARandomGaugeIcon()
    {
        Play.Load();
        Play.Do("click GenerateDialog", "wait 15");
        Assert.True(GlobalGameVariables.PauseActive);
        string shown = Player.Show("DialogueReader");
        // The character image of the test dialogue is named after one of the MATERIALS.
        Assert.Contains(Enum.GetNames(typeof(MATERIALS)), m => shown.Contains("Character: image " + m));
        Assert.Contains("Label: Transmission Terminée", shown);
    }
}
