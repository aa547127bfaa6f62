/*
 * Load assembles the interface in a fixed order and returns the Game component that sits on the
 * root. The helpers build on each other: Make creates a named object and parents it, Add puts one
 * component on it, and Label, MakeButton, MakeSlider, MakeChoices and the panel builders combine
 * those calls and return the component that Load stores in a field of Game or of another script.
 * Make parents an object before Add gives it a component, so each component is created already
 * under the inactive root. Later steps read fields that earlier steps set, so the panels must
 * exist before their tab buttons and before the tutorial that points at them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's scene: builds with Unity's API the objects that the scene file holds in Unity and
/// wires every serialized field, under a root canvas holding the Game component. Everything is
/// built under the inactive root, which is then activated, so that each Awake finds its fields set.
/// Prefabs are templates under an inactive holder.
/// </summary>
public static class MainScene
{
    static readonly string[] TutoSteps = {
        "Voici le centre de commandement : ressources en haut, date et vitesse du temps à côté.",
        "La base : excavez autour du Bifrost, puis construisez sur les zones excavées.",
        "Les missions du conseil : suivez ici leurs objectifs et leurs récompenses.",
        "La diplomatie : demandez ou offrez des ressources aux quatre factions.",
        "Les expéditions : envoyez des équipes par le Bifrost chercher des ressources.",
    };

    public static Game Load()
    {
        GameObject root = new GameObject("Bifrost");
        // The root is deactivated before any component is added, so the Game added next and every
        // script below stay asleep until the root is activated at the end of Load.
        root.SetActive(false);
        root.AddComponent<Canvas>();
        Game game = root.AddComponent<Game>();
        Transform prefabs = Make("Prefabs", root.transform);
        // Only the holder is inactive and its children stay active themselves, so the templates
        // never wake in place, but a copy placed under an active parent can.
        prefabs.gameObject.SetActive(false);

        game.MainMenu = (RectTransform)Make("MainMenu", root.transform);
        Label("Title", game.MainMenu, "Projet Bifrost");
        // Both menu buttons run game.NewGame first, since MakeButton adds it first, and then
        // LoadScene. They differ only in the flag: false here and true for SkipTutorial.
        MakeButton("NewGame", game.MainMenu, "Nouvelle partie", game.NewGame).onClick.AddListener(() => game.LoadScene(false));
        MakeButton("SkipTutorial", game.MainMenu, "Passer le tutoriel", game.NewGame).onClick.AddListener(() => game.LoadScene(true));

        // Game screen: gauges, date, speed and the four panels
        game.GameScreen = Make("GameScreen", root.transform);
        Transform hud = Make("HUD", game.GameScreen);
        game.MaterialsValueAnchor = Make("Materials", hud);
        game.FactionsValueAnchor = Make("Factions", hud);
        game.CycleDayNight = Label("Date", hud, string.Empty);
        MakeButton("DecreaseSpeed", hud, "-", game.DecreaseSpeed);
        MakeButton("PauseSpeed", hud, "Pause", game.PauseSpeed);
        MakeButton("IncreaseSpeed", hud, "+", game.IncreaseSpeed);
        MakeButton("DisplayMainMenu", hud, "Menu", game.DisplayMainMenu);
        MakeButton("GenerateDialog", hud, "Dialogue test", game.GenerateDialog);
        MakeButton("EndDemo", hud, "Fin de la démo", game.EndDemo);
        game.LevelValuePrefab = MakeGauge("LevelValuePrefab", prefabs, false);
        game.LevelValuePrefab2 = MakeGauge("LevelValuePrefab2", prefabs, true);

        // The panels are built before the tab buttons and the tutorial, because both read these
        // fields. If the panels were built later, MakeTutorial would throw on
        // game.BaseManager.transform.
        game.MissionPanel = MakeMissionPanel(game.GameScreen, prefabs).transform;
        game.DiplomacyPanel = MakeDiplomacyPanel(game.GameScreen).transform;
        game.ExpeditionPanel = MakeExpeditionPanel(game.GameScreen, prefabs).transform;
        game.BaseManager = MakeBasePanel(game.GameScreen, prefabs);
        // Each tab moves its panel to the end of GameScreen's children. In Unity UI the last
        // sibling is drawn on top, so the chosen panel covers the others while all of them stay
        // active.
        MakeButton("BaseTab", hud, "Base", game.BaseManager.transform.SetAsLastSibling);
        MakeButton("MissionTab", hud, "Missions", game.MissionPanel.SetAsLastSibling);
        MakeButton("DiplomacyTab", hud, "Diplomatie", game.DiplomacyPanel.SetAsLastSibling);
        MakeButton("ExpeditionTab", hud, "Expéditions", game.ExpeditionPanel.SetAsLastSibling);
        game.tutoManager = MakeTutorial(game);
        game.BifrostImage = Art("BaseManagement/Building/Bifrost");

        MakeDialogueReader(root.transform, game, prefabs);

        MessageManager messages = Add<MessageManager>("MessageManager", root.transform);
        // Creates four slots, Slot1 to Slot4, and appends them to ListMessage in that order. Each
        // slot has a background Image on itself, an Importance image and a Message text.
        for (int i = 1; i <= 4; i++)
        {
            Message slot = Add<Message>("Slot" + i, messages.transform);
            slot.gameObject.AddComponent<Image>();
            slot.MessageImportance = Add<Image>("Importance", slot.transform);
            slot.MessageValue = Label("Message", slot.transform, string.Empty);
            messages.ListMessage.Add(slot);
        }

        message popup = Add<message>("Popup", root.transform);
        // Moves the popup to the front of root's child list, ahead of Prefabs and MainMenu, so
        // Unity UI draws it beneath everything. Its Fermer button does the same, sending the popup
        // back rather than deactivating it.
        popup.transform.SetAsFirstSibling();
        popup.Title = Label("Title", popup.transform, string.Empty);
        popup.Description = Label("Description", popup.transform, string.Empty);
        MakeButton("ClosePopup", popup.transform, "Fermer", popup.transform.SetAsFirstSibling);

        game.ToBeContinuedPanel = Add<Image>("ToBeContinued", root.transform);
        Add<Image>("Banner", game.ToBeContinuedPanel.transform);
        Label("Title", game.ToBeContinuedPanel.transform, "À suivre...");
        Label("Thanks", game.ToBeContinuedPanel.transform, "Merci d'avoir joué à la démo du projet Bifrost.");
        MakeButton("GoToTipee", game.ToBeContinuedPanel.transform, "Nous soutenir", game.GoToTipee);
        MakeButton("GoToFaceBook", game.ToBeContinuedPanel.transform, "Nous suivre", game.GoToFaceBook);
        // The true argument is needed because the whole tree is still under the inactive root.
        // Every Image and Text here, including the panel's own Image, starts at alpha 0 with its
        // colour otherwise kept.
        foreach (Graphic g in game.ToBeContinuedPanel.GetComponentsInChildren<Graphic>(true))
            g.color = new Color(g.color.r, g.color.g, g.color.b, 0);
        game.ToBeContinuedPanel.gameObject.SetActive(false);

        game.ToolTipManager = Add<Canvas>("ToolTipCanvas", root.transform);
        ToolTipManager tooltip = Add<ToolTipManager>("ToolTip", game.ToolTipManager.transform);
        tooltip.ToolTiptext = Label("Text", tooltip.transform, string.Empty);
        game.ToolTipManager.gameObject.SetActive(false);

        // Wakes every script whose object is now active in the hierarchy. Scripts under objects
        // switched off above, such as Prefabs, the info panels, the tutorial steps, the trade
        // window, the end panel and the tooltip canvas, wake only when their objects are first
        // activated.
        root.SetActive(true);
        return game;
    }

    /// <summary>
    /// Every gauge gets a ToolTip, a Logo image and a Value text. Only the LevelValuePrefab2 call
    /// passes faction as true, which also adds a Button and a Name text stored in RscName.
    /// </summary>
    static LevelValue MakeGauge(string name, Transform parent, bool faction)
    {
        LevelValue gauge = Add<LevelValue>(name, parent);
        gauge.gameObject.AddComponent<ToolTip>();
        gauge.logo = Add<Image>("Logo", gauge.transform);
        gauge.text = Label("Value", gauge.transform, string.Empty);
        if (faction)
        {
            gauge.gameObject.AddComponent<Button>();
            gauge.RscName = Label("Name", gauge.transform, string.Empty);
        }
        return gauge;
    }

    /// <summary>
    /// The dialogue text sits inside the QuickText button, which has no label of its own and
    /// carries a ScrollRect, so the text area itself is the button that calls reader.QuickText.
    /// </summary>
    static void MakeDialogueReader(Transform parent, Game game, Transform prefabs)
    {
        DialogueReader reader = Add<DialogueReader>("DialogueReader", parent);
        reader.game = game;
        reader.imageHolder = Add<Image>("Character", reader.transform);
        Button quick = MakeButton("QuickText", reader.transform, null, reader.QuickText);
        quick.gameObject.AddComponent<ScrollRect>();
        reader.textHolder = Label("Text", quick.transform, string.Empty);
        reader.ChoicePanel = Add<HorizontalLayoutGroup>("Choices", reader.transform);
        reader.EndDialogueButton = MakeButton("EndConversation", reader.transform, "Terminer", reader.EndConversation);
        // The Choice template has an empty label and no listener.
        reader.PrefabChoice = MakeButton("Choice", prefabs, string.Empty, null);
    }

    static BaseManagement MakeBasePanel(Transform parent, Transform prefabs)
    {
        BaseManagement manager = Add<BaseManagement>("BasePanel", parent);
        manager.building_prefab = MakeTile("Building", prefabs);
        manager.BPO_prefab = MakeTile("BPO", prefabs);
        manager.BPOAnchor = Make("Blueprints", manager.transform).gameObject;
        manager.BPOHolder = Make("BPOHolder", manager.BPOAnchor.transform).gameObject;
        manager.BPODetail = Label("BPODetail", manager.transform, string.Empty);
        // MAPAnchor is the GridLayoutGroup object inside the Map ScrollRect, not the ScrollRect
        // itself.
        Transform map = Add<ScrollRect>("Map", manager.transform).transform;
        manager.MAPAnchor = (RectTransform)Add<GridLayoutGroup>("Grid", map).transform;
        // Zoom runs from 0 to 0.5 and starts at 0.
        manager.ZoomLevel = MakeSlider("Zoom", manager.transform, 0, 0.5f, 0);

        manager.BuildingDetail = (RectTransform)Make("BuildingDetail", manager.transform);
        manager.BuildingDetail_Image = Add<Image>("Image", manager.BuildingDetail);
        manager.BuildingDetail_Title = Label("Title", manager.BuildingDetail, string.Empty);
        manager.BuildingDetail_Description = Label("Description", manager.BuildingDetail, string.Empty);
        MakeButton("Destroy", manager.BuildingDetail, "Détruire", manager.DestroyBuildingCaller);

        manager.ExcavationInfo = (RectTransform)Make("ExcavationInfo", manager.transform);
        Label("Text", manager.ExcavationInfo, "Zone non excavée.");
        // The Excaver button calls the same DestroyBuildingCaller as the Détruire button.
        MakeButton("Excavate", manager.ExcavationInfo, "Excaver", manager.DestroyBuildingCaller);

        manager.BpoDetails = (RectTransform)Make("BpoDetails", manager.transform);
        Label("Text", manager.BpoDetails, "Choisissez un plan, puis construisez.");
        manager.ValidateButton = MakeButton("Build", manager.BpoDetails, "Construire", manager.BuildBPO);

        manager.ConstructingPanel = (RectTransform)Make("ConstructingPanel", manager.transform);
        Label("Text", manager.ConstructingPanel, "Construction en cours...");
        manager.ConstructingPanel_hammer = Add<Image>("Hammer", manager.ConstructingPanel);
        manager.ConstructingPanel_gear = Add<Image>("Gear", manager.ConstructingPanel);
        // All four info panels start inactive, so none of them is shown or awake when the root is
        // activated.
        foreach (RectTransform panel in new[] { manager.BuildingDetail, manager.ExcavationInfo, manager.BpoDetails, manager.ConstructingPanel })
            panel.gameObject.SetActive(false);
        return manager;
    }

    /// <summary>
    /// Builds both the Building and the BPO templates, so they share the same children and the same
    /// three tile sprites. Each also gets a Button whose click calls Select on the tile it was
    /// built with.
    /// </summary>
    static Building MakeTile(string name, Transform prefabs)
    {
        Building tile = Add<Building>(name, prefabs);
        tile.LogoImage = Add<Image>("Logo", tile.transform);
        tile.Selected = Add<Image>("Selected", tile.transform);
        tile.DefaultImage = Art("BaseManagement/Tile/Default");
        tile.SelectedImage = Art("BaseManagement/Tile/Selected");
        tile.TransparentImage = Art("BaseManagement/Tile/Transparent");
        tile.gameObject.AddComponent<Button>().onClick.AddListener(tile.Select);
        return tile;
    }

    static SimpleMission MakeMissionPanel(Transform parent, Transform prefabs)
    {
        SimpleMission missions = Add<SimpleMission>("MissionPanel", parent);
        missions.Mission_Button_Holder = (RectTransform)Make("Missions", missions.transform);
        // The mission button template has an empty label and no listener.
        missions.PrefabMissionButton = MakeButton("Mission", prefabs, string.Empty, null);
        missions.Display_MissionGiver = Label("Giver", missions.transform, string.Empty);
        missions.Display_MissionDescription = Label("Description", missions.transform, string.Empty);
        missions.Display_MissionObjectives = Label("Objectives", missions.transform, string.Empty);
        missions.Accomplished = Add<Toggle>("Accomplished", missions.transform);
        return missions;
    }

    static DiplomacyManager MakeDiplomacyPanel(Transform parent)
    {
        DiplomacyManager diplomacy = Add<DiplomacyManager>("DiplomacyPanel", parent);
        // Pairs each faction with the picture shown on its button. The enum names give both the
        // object name and the sprite path, so FACTIONS.DARK_ALF becomes object DARK_ALF with
        // sprite GUI RSC/Char/DARKALF_EMISSARY.
        Dictionary<FACTIONS, Faction.CharName> pictures = new Dictionary<FACTIONS, Faction.CharName>() {
            {FACTIONS.DARK_ALF, Faction.CharName.DARKALF_EMISSARY},
            {FACTIONS.LIGHT_ALF, Faction.CharName.ALF_EMISSARY},
            {FACTIONS.HUMANS_LOCALS, Faction.CharName.LOCALS_EMISSARY},
            {FACTIONS.HUMANS_SHADOW_COUNCIL, Faction.CharName.BASE_SHADOWCOUNCIL},
        };
        foreach (KeyValuePair<FACTIONS, Faction.CharName> picture in pictures)
        {
            Faction faction = Add<Faction>(picture.Key.ToString(), diplomacy.transform);
            faction.FactionID = picture.Key;
            faction.Pic = Art("GUI RSC/Char/" + picture.Value);
            Button button = faction.gameObject.AddComponent<Button>();
            button.image = faction.gameObject.AddComponent<Image>();
            button.image.sprite = faction.Pic;
            // faction is declared inside the loop, so each lambda captures its own Faction rather
            // than the last one.
            button.onClick.AddListener(() => diplomacy.LoadDescription(faction));
        }
        diplomacy.FactionName = Label("Name", diplomacy.transform, string.Empty);
        diplomacy.CharacterImage = Add<Image>("Picture", diplomacy.transform);
        diplomacy.FactionDescription = Label("Description", diplomacy.transform, string.Empty);
        MakeButton("AskRsc", diplomacy.transform, "Demander des ressources", diplomacy.AskRsc);
        MakeButton("GiveRsc", diplomacy.transform, "Offrir des ressources", diplomacy.GiveRsc);

        ResourceTrade trade = Add<ResourceTrade>("ResourceTrade", diplomacy.transform);
        diplomacy.resourceTradePanel = trade;
        trade.itemselection = MakeChoices("Trade", trade.transform, (MATERIALS[])Enum.GetValues(typeof(MATERIALS)));
        // Minimum, maximum and value are all 0, so as built the quantity slider's only value is 0.
        trade.qtySelection = MakeSlider("Quantity", trade.transform, 0, 0, 0);
        MakeButton("Confirm", trade.transform, "Confirmer", trade.Confirm);
        MakeButton("CloseTrade", trade.transform, "Fermer", () => trade.gameObject.SetActive(false));
        // The trade window starts inactive, and its Fermer button only deactivates it again.
        trade.gameObject.SetActive(false);
        return diplomacy;
    }

    static ExpeditionManager MakeExpeditionPanel(Transform parent, Transform prefabs)
    {
        ExpeditionManager expeditions = Add<ExpeditionManager>("ExpeditionPanel", parent);
        expeditions.ExpeditionCounter = Label("Counter", expeditions.transform, string.Empty);
        expeditions.PopulationSlider = MakeSlider("Population", expeditions.transform, 0, 0, 0);
        // The duration slider runs from 1 to 10 and starts at 1, while the population slider above
        // starts with range 0 to 0.
        expeditions.TimeSent = MakeSlider("Duration", expeditions.transform, 1, 10, 1);
        expeditions.NameField = Add<InputField>("Name", expeditions.transform);
        expeditions.NameField.placeholder = Label("Placeholder", expeditions.NameField.transform, string.Empty);
        // There are five expedition goals with FOOD first, so MakeChoices selects FOOD at the
        // start.
        expeditions.ExpeditionGoal = MakeChoices("Goal", expeditions.transform,
            new[] { MATERIALS.FOOD, MATERIALS.MEDICAL_SUPPLY, MATERIALS.ARTIFACTS, MATERIALS.MONEY, MATERIALS.POPULATION });
        MakeButton("Launch", expeditions.transform, "Lancer l'expédition", expeditions.LaunchNewExpedition);
        expeditions.ExpeditionHolder = (RectTransform)Make("Active", expeditions.transform);
        expeditions.ExpeditionArchiveHolder = (RectTransform)Make("Archive", expeditions.transform);
        expeditions.ExpeditionDetail = (RectTransform)Make("Detail", expeditions.transform);
        Label("Report", expeditions.ExpeditionDetail, string.Empty);
        MakeButton("CloseDetail", expeditions.ExpeditionDetail, "Fermer", () => expeditions.ExpeditionDetail.gameObject.SetActive(false));
        expeditions.ExpeditionDetail.gameObject.SetActive(false);

        // The expedition entry template stores its Return button in ReturnButton, which calls
        // Recall; the Report button calls SetDetail on the same Expedition.
        Expedition expedition = Add<Expedition>("Expedition", prefabs);
        expedition.ExpeditionOverview = Label("Overview", expedition.transform, string.Empty);
        expedition.ReturnButton = MakeButton("Return", expedition.transform, "Rappeler", expedition.Recall);
        MakeButton("Report", expedition.transform, "Rapport", expedition.SetDetail);
        expeditions.ExpeditionPrefab = expedition;
        return expeditions;
    }

    /// <summary>The chain never shows its list's last entry, so an empty step with no character closes the list.</summary>
    static TutoManager MakeTutorial(Game game)
    {
        TutoManager manager = Add<TutoManager>("TutoManager", game.GameScreen);
        // Indexes 0 and 5 link no panel. Indexes 1 to 4 link base, missions, diplomacy and
        // expeditions in that order, matching TutoSteps 1 to 4.
        Transform[] panels = { null, game.BaseManager.transform, game.MissionPanel, game.DiplomacyPanel, game.ExpeditionPanel, null };
        Faction.CharName[] speakers = { Faction.CharName.BASE_ENGINNERING, Faction.CharName.BASE_ENGINNERING, Faction.CharName.BASE_SHADOWCOUNCIL,
            Faction.CharName.BASE_SCIENTIST, Faction.CharName.BASE_MILITARY };
        for (int i = 0; i < panels.Length; i++)
        {
            Tuto step = Add<Tuto>("Tuto" + (i + 1), manager.transform);
            step.gameObject.AddComponent<CanvasRenderer>();
            step.linkedPanel = panels[i];
            step.Mask = Add<Image>("Mask", step.transform);
            step.Mask.color = new Color(0, 0, 0, 1);
            step.Character = Add<Image>("Character", step.transform);
            // The checks against speakers.Length and TutoSteps.Length, both 5, stop i = 5 from
            // indexing past the end of either array.
            step.Character.sprite = i < speakers.Length ? Art("GUI RSC/Char/" + speakers[i]) : null;
            // Odd indexes, that is steps 2, 4 and 6, get OutByLeftSide true.
            step.OutByLeftSide = i % 2 == 1;
            // Clicking the speech bubble calls speedDisplay, and Next is a separate button.
            Button bubble = MakeButton("Bubble", step.transform, null, step.speedDisplay);
            step.TutoText = Label("Text", bubble.transform, i < TutoSteps.Length ? TutoSteps[i] : string.Empty);
            step.NextButton = MakeButton("Next", step.transform, "Suivant", step.Next);
            manager.TutoList.Add(step);
            // Every step starts inactive, so none of them wakes with the root.
            step.gameObject.SetActive(false);
        }
        return manager;
    }

    /// <summary>
    /// The group is named prefix plus s and each toggle prefix plus the value name, so Goal with
    /// MATERIALS.FOOD gives Goals and GoalFOOD. Each toggle carries its value in a VALUEObject.
    /// </summary>
    static ToggleGroup MakeChoices(string prefix, Transform parent, MATERIALS[] values)
    {
        ToggleGroup group = Add<ToggleGroup>(prefix + "s", parent);
        foreach (MATERIALS value in values)
        {
            Toggle toggle = Add<Toggle>(prefix + value, group.transform);
            toggle.group = group;
            toggle.gameObject.AddComponent<VALUEObject>().value = value;
            // Labels are read once, in the language selected in Game.SelectedLanguage at the
            // moment Load runs.
            Label("Label", toggle.transform, Text_Gnl.MATERIAL_Name[Game.SelectedLanguage][value]);
        }
        // Turns on the first toggle created, which is values[0]. The true argument is needed under
        // the inactive root, and an empty values array would throw here.
        group.GetComponentsInChildren<Toggle>(true)[0].isOn = true;
        return group;
    }

    /// <summary>
    /// The SliderSynch label is a sibling named name plus Label, not a child of the slider, and
    /// gets its own Text. The bounds are set before value because Unity's Slider clamps value into
    /// them.
    /// </summary>
    static Slider MakeSlider(string name, Transform parent, float min, float max, float value)
    {
        Slider slider = Add<Slider>(name, parent);
        slider.minValue = min;
        slider.maxValue = max;
        slider.value = value;
        SliderSynch label = Add<SliderSynch>(name + "Label", parent);
        label.slider = slider;
        label.text = label.gameObject.AddComponent<Text>();
        return slider;
    }

    /// <summary>
    /// A null label adds no Text child, while an empty string adds one with no text. A null action
    /// adds no listener.
    /// </summary>
    static Button MakeButton(string name, Transform parent, string label, UnityAction action)
    {
        Button button = Add<Button>(name, parent);
        button.image = button.gameObject.AddComponent<Image>();
        if (label != null) Label("Label", button.transform, label);
        if (action != null) button.onClick.AddListener(action);
        return button;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Make parents the object before AddComponent runs, so each component is added to an object
    /// already under the inactive root and cannot wake before Load fills its fields.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent).gameObject.AddComponent<T>();
    }

    static Transform Make(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.transform;
    }

    static Sprite Art(string path)
    {
        // Returns null when Resources has no sprite at that path, and callers store that null as
        // it is.
        return Resources.Load<Sprite>(path);
    }
}
