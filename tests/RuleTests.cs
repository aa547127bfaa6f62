/*
 * Each test loads a fresh scene through Play.Load, then checks one game rule by setting values,
 * sending player commands and reading values, messages or dialogue state back. Covered are the
 * caps and floors on materials and faction standings, the refusals of base building and
 * expeditions, one-time mission rewards, trade consequences and dialogue flow.
 */
using System.Collections.Generic;
using BifrostProject;
using UnityEngine;
using Xunit;

/// <summary>The rules and refusals that the game's parts rest on.</summary>
public class RuleTests
{
    [Fact]
    public void ValuesOverTheCapTurnIntoMoneyAndBelowZeroCostMoneyAndTheCouncil()
    {
        Play.Load();
        Play.SetValue(MATERIALS.FOOD, 190);
        int money = Play.Value(MATERIALS.MONEY);
        // Food 190 + 25 = 215 is cut at the cap of 200, and the 15 units over are paid out at 35
        // money each, so money rises by 525.
        LevelValue.ChangeValue(MATERIALS.FOOD, 25);
        Assert.Equal(200, Play.Value(MATERIALS.FOOD));
        Assert.Equal(money + 15 * 35, Play.Value(MATERIALS.MONEY));

        Play.SetValue(MATERIALS.MEDICAL_SUPPLY, 4);
        int council = Play.Value(FACTIONS.HUMANS_SHADOW_COUNCIL);
        money = Play.Value(MATERIALS.MONEY);
        // Supplies 4 - 10 would be -6; the value floors at 0, and the shortfall costs 300 money in
        // total and one point of council standing.
        LevelValue.ChangeValue(MATERIALS.MEDICAL_SUPPLY, -10);
        Assert.Equal(0, Play.Value(MATERIALS.MEDICAL_SUPPLY));
        Assert.Equal(money - 300, Play.Value(MATERIALS.MONEY));
        Assert.Equal(council - 1, Play.Value(FACTIONS.HUMANS_SHADOW_COUNCIL));
    }

    [Fact]
    public void AFactionsStandingStopsAtItsBoundsWithoutCostingMoney()
    {
        Play.Load();
        int money = Play.Value(MATERIALS.MONEY);
        int council = Play.Value(FACTIONS.HUMANS_SHADOW_COUNCIL);
        Play.SetValue(FACTIONS.DARK_ALF, 95);
        // 95 + 20 stops at 100 and 100 - 120 stops at 0; unlike materials, neither overflow
        // touches money or the council.
        LevelValue.ChangeValue(FACTIONS.DARK_ALF, 20);
        Assert.Equal(100, Play.Value(FACTIONS.DARK_ALF));
        LevelValue.ChangeValue(FACTIONS.DARK_ALF, -120);
        Assert.Equal(0, Play.Value(FACTIONS.DARK_ALF));
        Assert.Equal(money, Play.Value(MATERIALS.MONEY));
        Assert.Equal(council, Play.Value(FACTIONS.HUMANS_SHADOW_COUNCIL));
        Play.SetValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 0);
        // The council's own standing also floors at 0 rather than going negative.
        LevelValue.ChangeValue(FACTIONS.HUMANS_SHADOW_COUNCIL, -1);
        Assert.Equal(0, Play.Value(FACTIONS.HUMANS_SHADOW_COUNCIL));
    }

    [Fact]
    public void BaseRefusesToDigAwayFromDugGroundWithoutMoneyAndToDestroyTheBifrost()
    {
        Play.Load();
        // Cell 0/0 has no dug neighbour, so the dig is refused and no work starts there.
        Play.Do("click Building(0/0)", "click Excavate");
        Assert.Contains("Pour construire, vous devez avoir une zone excavé adjacente", Player.Show("MessageManager"));
        Assert.False(BaseManagement.Building_List[0, 0].IsActivelyBuilding);

        Play.SetValue(MATERIALS.MONEY, 100);
        // The waits let a frame pass between clicks; 100 money is too little to dig at 7/8, and
        // the refusal leaves the 100 untouched.
        Play.Do("wait 1", "click Building(7/8)", "wait 1", "click Excavate");
        Assert.Contains("Vous n'avez pas assez d'argent", Player.Show("MessageManager"));
        Assert.Equal(100, Play.Value(MATERIALS.MONEY));

        Play.Do("click Building(7/7)", "click Détruire");
        Assert.Contains("Vous ne pouvez détruire le Bifrost", Player.Show("MessageManager"));
        Assert.Equal(Building.Building_BPO.Bifrost, BaseManagement.Building_List[7, 7].bpo);

        // With 300 money and a blueprint chosen, the same dig goes through and takes 150.
        Play.SetValue(MATERIALS.MONEY, 300);
        Play.Do("click BPO(Generator)", "click Building(7/8)", "wait 1", "click Excavate");
        Assert.Equal(150, Play.Value(MATERIALS.MONEY));
    }

    [Fact]
    public void AMissionsRewardIsGivenOnce()
    {
        Play.Load();
        Play.Do("click Loyauté au Conseil");
        // Raising the council to 80 completes the accepted mission, whose reward lifts it to 95;
        // the second rise to 80 earns nothing.
        Play.SetValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 80);
        Player.Wait(3);
        Assert.Equal(95, Play.Value(FACTIONS.HUMANS_SHADOW_COUNCIL));
        Play.SetValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 80);
        Player.Wait(3);
        Assert.Equal(80, Play.Value(FACTIONS.HUMANS_SHADOW_COUNCIL));
    }

    [Fact]
    public void ExpeditionsNeedATeamAndStayWithinTheLimit()
    {
        Play.Load();
        int population = Play.Value(MATERIALS.POPULATION);
        // With no team assigned, the launch is refused and no expedition appears as active.
        Play.Do("click Launch");
        Assert.Contains("Vous Ne pouvez pas envoyer d'expéditions sans personne.", Player.Show("MessageManager"));
        Assert.Equal(string.Empty, Player.Show("Active"));
        // Load sets the expedition limit to 1, so the second launch is refused and population
        // drops only once, by the team of 5.
        Play.Do("set Population 5", "click Launch", "click Launch");
        Assert.Contains("Limite d'expédition atteinte", Player.Show("MessageManager"));
        Assert.Equal(population - 5, Play.Value(MATERIALS.POPULATION));
    }

    [Fact]
    public void AnAskedTradeAppliesAllItsConsequencesAndTheDialogueEnds()
    {
        Play.Load();
        Play.SetValue(MATERIALS.FOOD, 100);
        Play.SetValue(FACTIONS.DARK_ALF, 20);
        int money = Play.Value(MATERIALS.MONEY);
        // Asks for 100 food; the reply offers 70 for 350, so food goes 100 → 170 and money falls
        // by 350, while standing must end between 13 and 20.
        Play.Do("click AskRsc", "set TradeFOOD true", "wait 1", "set Quantity 100", "click Confirm", "wait 300");
        Assert.Equal(string.Empty, Play.Do("click Nous vous en proposons 70 pour 350$ en or?"));
        Assert.Equal(money - 350, Play.Value(MATERIALS.MONEY));
        Assert.Equal(170, Play.Value(MATERIALS.FOOD));
        Assert.InRange(Play.Value(FACTIONS.DARK_ALF), 20 - 3 - 4, 20 + 1 - 1);
        Assert.Equal(string.Empty, Player.Show("Choices"));
        Play.Do("wait 200", "click Terminer");
        Assert.Null(DialogueReader.GetDialogue());
    }

    [Fact]
    public void ADialogueTypesItsLinesWholeAndAChoiceCanEndItAndOpenTheMenu()
    {
        Game game = Play.Load();
        Choice choice = new Choice("Compris", new List<string>());
        choice.AddConsequence(MATERIALS.MONEY, -10);
        DialogueObject dialogue = new DialogueObject(null, new List<string> { "... Allô ?" }, new List<Choice> { choice }, true);
        dialogue.ReturnToMainMenu = true;
        game.GenerateDialog(dialogue);
        // The wait gives the reader time to type the whole line before the text is checked.
        Player.Wait(100);
        Assert.Contains("Text: ... Allô ?", Player.Show("DialogueReader"));
        Play.Do("click Compris");
        Assert.Null(DialogueReader.GetDialogue());
        // The chosen answer ends the dialogue, and ReturnToMainMenu brings the main menu to the
        // front, the last of its parent's children.
        Assert.True(Play.Front(game.MainMenu));
    }
}
