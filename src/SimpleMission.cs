/*
 * Tracks a fixed list of missions, shows the selected one's giver, description and progress, and
 * grants each mission's rewards once its goals are met. Start fills the static missionState table
 * with every mission set to false and builds one selector button per mission. Each button calls
 * ChangeActiveMission, which sets the texts and activeMission. FixedUpdate then checks only the
 * active mission's goals against LevelValue, BaseManagement and ExpeditionManager counts and
 * writes the progress lines. On the first success it flips that mission's missionState entry and
 * applies the rewards, while the Accomplished toggle and the selector buttons mirror the result.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

using static Building;
using BifrostProject;


public class SimpleMission : MonoBehaviour {

    //externe
    [SerializeField] public RectTransform Mission_Button_Holder;
    [SerializeField] public Button PrefabMissionButton;
    [SerializeField] public Text Display_MissionObjectives;
    [SerializeField] public Text Display_MissionDescription;
    [SerializeField] public Text Display_MissionGiver;
    [SerializeField] public Toggle Accomplished;

    //suivis des quetes
    public static Dictionary<Text_Mission.MissionName, bool> missionState = new Dictionary<Text_Mission.MissionName, bool>();
    /// <summary>
    /// FixedUpdate evaluates only this mission's case, so progress on other missions is neither
    /// shown nor rewarded until they are selected.
    /// </summary>
    private Text_Mission.MissionName activeMission;
    public List<Text_Mission.MissionName> AccomplishedMission = new List<Text_Mission.MissionName>();

    void Start () {

        // The toggle is display only: with interactable off, Unity tints it with disabledColor,
        // which is why FixedUpdate recolours disabledColor.
        Accomplished.interactable = false;

        // missionState is static and outlives this component, so the table and buttons are built
        // only while it is empty; a later instance finds it filled and creates no buttons.
        if (missionState.Count <= 0) 
        {
            foreach (Text_Mission.MissionName name in Enum.GetValues(typeof(Text_Mission.MissionName)))
            {
                missionState.Add(name, false);

                Button _button = Instantiate(PrefabMissionButton);

                _button.transform.SetParent(Mission_Button_Holder);

                // FixedUpdate later finds the button to hide by comparing against this same
                // localized string.
                _button.GetComponentInChildren<Text>().text = Text_Mission.Mission_Name[Game.SelectedLanguage][name]; 
               
                // Each foreach iteration has its own name variable, so every button passes its own
                // mission's integer value.
                _button.onClick.AddListener(delegate { this.ChangeActiveMission((int)name); });
                
               
            }
        }
        // Selects the mission whose enum value is 0, so the texts and activeMission are set before
        // the first FixedUpdate.
        ChangeActiveMission(0);
	}

	/// <summary>
	/// Takes the mission as its enum integer value. The giver label is chosen by language, and any
	/// language other than French falls through to the English text. The giver name is then
	/// appended without a language lookup, while the description is looked up per language.
	/// </summary>
	public void ChangeActiveMission(int Mission)
	{
		switch(Game.SelectedLanguage)
		{
		case BifrostProject.Language.French:
			Display_MissionGiver.text = "Responsable de la mission:";
			break;
		default:
		case BifrostProject.Language.English:
			Display_MissionGiver.text = "Mission's Responsable:";
			break;

		}

        Display_MissionGiver.text += Text_Mission.Mission_Giver[(Text_Mission.MissionName)Mission];
        Display_MissionDescription.text = Text_Mission.Mission_Description[Game.SelectedLanguage][(Text_Mission.MissionName)Mission];

        activeMission = (Text_Mission.MissionName)Mission;
    }
	
	
	// Update is called once per frame
	 void FixedUpdate () {
        
        // Allow starts true and each unmet goal clears it, so a mission passes only when all of
        // its goals hold. An activeMission with no case below keeps Allow true and leaves the
        // objective text empty.
        bool Allow = true;
        string displayString = string.Empty;

        switch (activeMission)
        {
            case Text_Mission.MissionName.FirstStep:

                displayString += "Niveaux d'energie: " + LevelValue.GetValue(MATERIALS.ENERGY) + " / 100 \n";

                if ((LevelValue.GetValue(MATERIALS.ENERGY)) < 100)
                {
                    Allow = false;
                }
                displayString += "hangars construits: " + BaseManagement.CountBuildingOfType(Building_BPO.WareHouse) + " / 2 \n";
                if ( (BaseManagement.CountBuildingOfType(Building_BPO.WareHouse) ) < 2)
                { 
                    Allow = false;
                }
                displayString += "Hopital Construit: " + BaseManagement.CountBuildingOfType(Building_BPO.Hospital) + " / 1 \n";
                if ( (BaseManagement.CountBuildingOfType(Building_BPO.Hospital)) < 1)
                {
                    Allow = false;
                }
                // The goals are rechecked every fixed step, but the missionState flag lets the
                // bonuses and dialogue apply only on the first step they hold.
                if(Allow && !missionState[Text_Mission.MissionName.FirstStep])
                {
                    missionState[Text_Mission.MissionName.FirstStep] = true;

                    GlobalGameVariables.MaxAllowedExpedition = 5;

                    LevelValue.ChangeValue(MATERIALS.MONEY, 5000);
                    LevelValue.ChangeValue(MATERIALS.POPULATION, 10);
                    LevelValue.ChangeValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 5);
                    DialogueReader.Read(Text_Mission.Mission_Validation_Dialogue[Game.SelectedLanguage][Text_Mission.MissionName.FirstStep]);
                }
                break;
            
            case Text_Mission.MissionName.FirstExpedition:

                displayString += "Expeditions effectées: " + ExpeditionManager.ExpeditionNumberAuto + " / 1 \n";
                if (ExpeditionManager.ExpeditionNumberAuto < 1)
                {
                    Allow = false;
                }
                displayString += "Artefacts en stocks: " + LevelValue.GetValue(MATERIALS.ARTIFACTS) + " / 5 \n";
                if ( LevelValue.GetValue(MATERIALS.ARTIFACTS) < 5)
                {
                    Allow = false;
                }
                if (Allow && !missionState[Text_Mission.MissionName.FirstExpedition])
                {
                    missionState[Text_Mission.MissionName.FirstExpedition] = true;

                    LevelValue.ChangeValue(MATERIALS.MONEY, 2500);
                    // The five artifacts counted as a goal are spent. Status is recomputed from
                    // the current stock each step, so the toggle can show red again while
                    // missionState stays true.
                    LevelValue.ChangeValue(MATERIALS.ARTIFACTS, -5);

                    // These are the same three building types that the BaseExpansion case counts.
                    BaseManagement.UnlockBpo(Building_BPO.CommandCenter);
                    BaseManagement.UnlockBpo(Building_BPO.Laboratory);
                    BaseManagement.UnlockBpo(Building_BPO.Bunker);
                    LevelValue.ChangeValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 10);
                    DialogueReader.Read(Text_Mission.Mission_Validation_Dialogue[Game.SelectedLanguage][Text_Mission.MissionName.FirstExpedition]);

                }

                break;
            
            case Text_Mission.MissionName.BaseExpansion:

                displayString += "Bunker Construit: " + BaseManagement.CountBuildingOfType(Building_BPO.Bunker) + " / 2 \n";
                if ( BaseManagement.CountBuildingOfType(Building_BPO.Bunker) < 2)
                {
                    Allow = false;
                }
                displayString += "Laboratoires Construit: " + BaseManagement.CountBuildingOfType(Building_BPO.Laboratory) + " / 3 \n";
                if ( BaseManagement.CountBuildingOfType(Building_BPO.Laboratory ) < 3)
                {
                    Allow = false;
                }
                displayString += "Command center construit: " + BaseManagement.CountBuildingOfType(Building_BPO.CommandCenter) + " / 1 \n";
                if ( BaseManagement.CountBuildingOfType(Building_BPO.CommandCenter) < 1)
                {
                    Allow = false;
                }
                if (Allow && !missionState[Text_Mission.MissionName.BaseExpansion])
                {
                    missionState[Text_Mission.MissionName.BaseExpansion] = true;

                    LevelValue.ChangeValue(MATERIALS.MONEY, 2500);
                    LevelValue.ChangeValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 15);
                    DialogueReader.Read(Text_Mission.Mission_Validation_Dialogue[Game.SelectedLanguage][Text_Mission.MissionName.BaseExpansion]);

                }
                break;

            case Text_Mission.MissionName.MoreArtefacts:
                
                displayString += "Artefacts: " + LevelValue.GetValue(MATERIALS.ARTIFACTS) + " / 20 \n";
                if (LevelValue.GetValue(MATERIALS.ARTIFACTS) < 20 )
                {
                    Allow = false;
                }
                if (Allow && !missionState[Text_Mission.MissionName.MoreArtefacts])
                {
                    missionState[Text_Mission.MissionName.MoreArtefacts] = true;

                    LevelValue.ChangeValue(MATERIALS.MONEY, 2500);
                    LevelValue.ChangeValue(MATERIALS.ARTIFACTS, -20);

                    // This reward also raises WoundRecoveryRatio by 0.25 and fills the message
                    // panel through its static Object with a fixed title and text.
                    GlobalGameVariables.WoundRecoveryRatio += 0.25f;
                    
                    message.Object.Configure("Nouvelle Technologie","Grace aux artefacts que vous nous avez fournis, nos scientifiques ont été en mesure de mettre au point de nouvelles armures qui comportent toute une batterie de modules d'assistances médicales qui devraient permettres aux membres d'expéditions de profiter de chances de survies accrues.");

                    LevelValue.ChangeValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 20);
                    DialogueReader.Read(Text_Mission.Mission_Validation_Dialogue[Game.SelectedLanguage][Text_Mission.MissionName.MoreArtefacts]);
                }
                break;

            case Text_Mission.MissionName.ContentCouncil:
                
                displayString += "Niveau de Contentement du conseil: " + LevelValue.GetValue(FACTIONS.HUMANS_SHADOW_COUNCIL) + " / 80 \n";
                if (LevelValue.GetValue(FACTIONS.HUMANS_SHADOW_COUNCIL) < 80 )
                {
                    Allow = false;
                }
                if (Allow && !missionState[Text_Mission.MissionName.ContentCouncil])
                {
                    missionState[Text_Mission.MissionName.ContentCouncil] = true;

                    LevelValue.ChangeValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 15);
                    DialogueReader.Read(Text_Mission.Mission_Validation_Dialogue[Game.SelectedLanguage][Text_Mission.MissionName.ContentCouncil]);
                }
                break;

            case Text_Mission.MissionName.MakeSomeAllies:
                
                displayString += "Atteindre plus de 40% de bonnes relations avec une faction alien\n";
                // The goal fails only when all three factions are below 40, so any one at 40 or
                // more is enough: LIGHT_ALF at 45 with DARK_ALF and HUMANS_LOCALS at 10 completes
                // it.
                if (LevelValue.GetValue(FACTIONS.LIGHT_ALF) < 40 && LevelValue.GetValue(FACTIONS.DARK_ALF) < 40 && LevelValue.GetValue(FACTIONS.HUMANS_LOCALS) < 40)
                {
                    Allow = false;
                }
                if (Allow && !missionState[Text_Mission.MissionName.MakeSomeAllies])
                {
                    missionState[Text_Mission.MissionName.MakeSomeAllies] = true;

                    LevelValue.ChangeValue(FACTIONS.HUMANS_SHADOW_COUNCIL, 20);
                    DialogueReader.Read(Text_Mission.Mission_Validation_Dialogue[Game.SelectedLanguage][Text_Mission.MissionName.MakeSomeAllies]);
                }
                break;

            case Text_Mission.MissionName.Recrutement:
                
                displayString += "Atteindre plus de 100 employés dans la base\n";
                if (LevelValue.GetValue(MATERIALS.POPULATION) < 100)
                {
                    Allow = false;
                }
                if (Allow && !missionState[Text_Mission.MissionName.Recrutement])
                {
                    missionState[Text_Mission.MissionName.Recrutement] = true;

                    // Completing recruitment sets the demo-end flag instead of granting resources.
                    GlobalGameVariables.Game.DemoIsEnded = true;

                    DialogueReader.Read(Text_Mission.Mission_Validation_Dialogue[Game.SelectedLanguage][Text_Mission.MissionName.Recrutement]);
                }
                break;
        }
        // The text is rebuilt every fixed step, so it always shows current values.
        Display_MissionObjectives.text = displayString;
        if (Allow)
        {
            // ColorBlock is a struct, so it is copied, edited and assigned back for the new colour
            // to take effect.
            ColorBlock cb = Accomplished.colors;
            cb.disabledColor = Color.green;
            Accomplished.isOn = true;
            Accomplished.colors = cb;
            
            // The selector button is found by its label matching the active mission's localized
            // name, and it is deactivated, which removes completed missions from the list.
            if (Mission_Button_Holder != null)
            {
                foreach (Button G in Mission_Button_Holder.GetComponentsInChildren<Button>())
                {
                    if (G.GetComponentInChildren<Text>().text == Text_Mission.Mission_Name[Game.SelectedLanguage][activeMission])
                    {
                        G.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Unmet goals switch the toggle off and tint it red.
            Accomplished.isOn = false;
            ColorBlock cb = Accomplished.colors;
            cb.disabledColor=Color.red;
            Accomplished.colors = cb;
        }
    }
}
