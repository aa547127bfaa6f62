/*
 * Launches expeditions from the UI and keeps the count of active ones. LaunchNewExpedition reads
 * the population slider, goal toggle, name field and duration slider, takes the population out of
 * the colony, and hands everything to a new Expedition through Initialize. Expedition decrements
 * CurrentActiveExpedition when it comes home. FixedUpdate refreshes the slider range and the
 * counter text on each physics tick.
 */
using UnityEngine;
using BifrostProject;
using UnityEngine.UI;
using System.Collections.Generic;

public class ExpeditionManager : MonoBehaviour {
    [SerializeField]
    public Expedition ExpeditionPrefab;
    [SerializeField]
    public RectTransform ExpeditionHolder;
    [SerializeField]
    public RectTransform ExpeditionArchiveHolder;
    [SerializeField]
    public Slider PopulationSlider;
    [SerializeField]
    public InputField NameField;
    [SerializeField]
    public Slider TimeSent;
    [SerializeField]
    public RectTransform ExpeditionDetail;
    [SerializeField]
    public Text ExpeditionCounter;
    [SerializeField]
    public ToggleGroup ExpeditionGoal;

    /// <summary>
    /// Incremented by Expedition.Initialize and used for default expedition names.
    /// </summary>
    public static int ExpeditionNumberAuto = 0;
    public int CurrentActiveExpedition;


	// Use this for initialization
	void Start () {
        NameField.placeholder.GetComponent<Text>().text = ("Expedition n°" + ExpeditionNumberAuto);

	}
	
	// Update is called once per frame
	void Update () {
        
	}
    void FixedUpdate()
    {
        // Keeps the slider bounded by what LevelValue.GetMaxValue returns for population.
        PopulationSlider.maxValue = LevelValue.GetMaxValue(MATERIALS.POPULATION);
        ExpeditionCounter.text = Text_Exp.ExpMessages[Game.SelectedLanguage][Text_Exp.Text_Exp_Id.Exp_Progress] + CurrentActiveExpedition + "/" + GlobalGameVariables.MaxAllowedExpedition;
    }

    public void LaunchNewExpedition()
    {

        // If there is too many active expedition already running, we just send a message infor, else we send the new expe
        // Actually Nothing garantine that a new expe will be returned when it's launched but we're not so strict for gameplay reason
        if (CurrentActiveExpedition < GlobalGameVariables.MaxAllowedExpedition)
        {
            // Counted before the checks below; the zero-population path subtracts it back.
            CurrentActiveExpedition += 1;
            MATERIALS randomneededvalue = GameMethodes.GetRandomValue();

            Expedition newExpedition = Instantiate(ExpeditionPrefab);

            // Takes the first active goal toggle; with none active, indexing the empty list
            // throws.
            newExpedition.valueNeeded = new List<Toggle>(ExpeditionGoal.ActiveToggles())[0].GetComponent<VALUEObject>().value;
            Dictionary<object, int> rsc = new Dictionary<object, int>();

            // A zero population aborts the launch: the created instance is destroyed, and the
            // early return skips the name field reset at the end.
            if ((int)PopulationSlider.value == 0)
            {

                MessageManager.SendGlobalMessage(Text_Exp.ExpMessages[Game.SelectedLanguage][Text_Exp.Text_Exp_Id.NoPop], MessageImportance.error);
                CurrentActiveExpedition -= 1;
                Destroy(newExpedition.gameObject);
                return;

            }
            else
            {
                rsc.Add(MATERIALS.POPULATION, (int)PopulationSlider.value);
                LevelValue.ChangeValue(MATERIALS.POPULATION, (int)PopulationSlider.value * -1,false);
            }

            string expeditionName;

            if (GameMethodes.IsEmpty(NameField.text))
            {
                expeditionName = ("Expedition n° " + ExpeditionNumberAuto);
            }
            else
            {
                expeditionName = NameField.text;
            }

            // The duration comes from TimeSent in days, fractions allowed. Initialize runs before
            // the instance's Start, so the population entry exists when Start reads it.
            newExpedition.Initialize(rsc,expeditionName,GlobalGameVariables.date.AddDays(TimeSent.value));

            // ExpeditionNumberAuto has already moved on inside Initialize, so the placeholder
            // shows the next number.
            NameField.placeholder.GetComponent<Text>().text = ("Expedition n°" + ExpeditionNumberAuto + " ");

            newExpedition.transform.SetParent(ExpeditionHolder);
            // Being the first sibling puts the new entry at the top of the holder's layout.
            newExpedition.transform.SetAsFirstSibling(); //Set Top of gameObject in UI

            Debug.Log("Sending New Expedition (need:" + newExpedition.valueNeeded + ")");
        }
        else
        {
            MessageManager.SendGlobalMessage(Text_Exp.ExpMessages[Game.SelectedLanguage][Text_Exp.Text_Exp_Id.Exp_LimitReached], MessageImportance.error);
        }

        NameField.text = ("Expedition n°" + ExpeditionNumberAuto);

    }

    public void DisplayExpeditionDetail(string detail){

        ExpeditionDetail.gameObject.SetActive(true);
        
        ExpeditionDetail.GetComponentInChildren<Text>().text = detail;
		// Being the last sibling draws the panel above its siblings.
		ExpeditionDetail.SetAsLastSibling();




    }




}
