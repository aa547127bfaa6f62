/*
 * Runs one expedition from launch to archive. Initialize hands it the carried resources, its name
 * and its return date. FixedUpdate then rolls random events against the game clock and writes a
 * countdown into ExpeditionOverview. Once the return date passes, EndExpedition pays the resources
 * back and moves the object into the manager's archive. Recall shortens the return date, and
 * IsReturning locks the return button for the final part of the trip. The carried-resource table,
 * the event log and the wounded count are the state these steps share.
 */
using UnityEngine;
using BifrostProject;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Expedition : MonoBehaviour {
    
    [SerializeField]
    public Button ReturnButton;
    [SerializeField]
    public Text ExpeditionOverview;

    /// <summary>
    /// Divisor shared by Recall and IsReturning: the way home is taken to last this fraction of the
    /// hours spent away, or planned away.
    /// </summary>
    public static int ReturnTimeModifier = 5;

    /// <summary>
    /// Material favoured by found-resource events; ExpeditionManager sets it from the selected goal
    /// toggle.
    /// </summary>
    public MATERIALS valueNeeded;

    /// <summary>
    /// Event lines appended by FixedUpdate, each starting with a newline, and shown by SetDetail.
    /// </summary>
    private string EventHappenedList = String.Empty;
    private int StartingPop;
    /// <summary>
    /// Grows with each population loss; on return it sets how many soldiers heal and how much
    /// medical supply is spent.
    /// </summary>
    private int WoundedSoldier;
    /// <summary>
    /// Keyed by MATERIALS values; Initialize replaces it with the caller's dictionary, so both
    /// refer to the same table.
    /// </summary>
    private Dictionary<object, int> RscEngaged = new Dictionary<object, int>();
    private DateTime StartDate;
    private DateTime ReturnDate;
    private DateTime LastEventDate;
    private bool EventIsGenerated;
    private bool ExpeditionIsHome;
    private int counter;


	// Use this for initialization
	void Start () {

        // Start runs after Initialize in the launching frame, so the POPULATION entry exists;
        // without it the indexer would throw KeyNotFoundException.
        StartDate = GlobalGameVariables.date;
        StartingPop = RscEngaged[MATERIALS.POPULATION];
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void FixedUpdate()
    {

        //Modulo de date pour calcul d'évènement
        if (ReturnDate.Subtract(GlobalGameVariables.date).TotalMinutes <= 0)
        {

            // FixedUpdate keeps running after the return date, so this flag keeps EndExpedition to
            // a single call.
            if (!ExpeditionIsHome)
            {
                EndExpedition();

            }

        }
        else
        {
            SetTime();
            // Uses the Hours component (0 to 23), not TotalHours, plus one. Example: with the last
            // event at 10:00, at 17:20 Hours is 7 and datediff is 8, so an event is armed and
            // LastEventDate moves to 17:20.
            int datediff = GlobalGameVariables.date.Subtract(LastEventDate).Hours + 1;

            if (datediff%8 == 0)
            {
                EventIsGenerated = true;
                LastEventDate = GlobalGameVariables.date;
                Debug.Log("event Initiated ( " + datediff + " )");
            }

            // The armed event resolves on a later tick where datediff is no longer a multiple of
            // 8; right after arming it is 1, so this is normally the next tick.
            if (EventIsGenerated && datediff % 8 != 0)
            {
                int r = GameMethodes.getRandomNumberInRangeNotEquiprobable(0, 100);
                EventIsGenerated = false;
                Debug.Log("event Generated (" + counter + ")");
                counter++;


                bool eventHappened = false;
                MATERIALS rscModified = MATERIALS.MONEY;
                int rscValue = 0;

                // Bands of r: below 20 is an ambush, 20 to 59 finds resources, 60 to 79 applies 0
                // MONEY, and 80 or above does nothing.
                if (r < 20)
                {
                    eventHappened = true;
                    rscModified = MATERIALS.POPULATION;
                    // Integer Random.Range excludes the upper bound, so the loss runs from 0 to
                    // half the population minus one; a population of 0 or 1 loses 0.
                    rscValue = -1 * UnityEngine.Random.Range(0, RscEngaged[MATERIALS.POPULATION] / 2);
                    EventHappenedList += "\n" + Text_Exp.ExpEvents[Game.SelectedLanguage][Text_Exp.Text_Exp_Event.Ambush];

                }
                else if (r < 60)
                {
                    eventHappened = true;
                    // Every value of r divisible by 5 in this band picks a random material,
                    // redrawn until it isn't ENERGY; the other values give valueNeeded.
                    if (r % 5 == 0)
                    {
                        do
                        {
                            rscModified = GameMethodes.GetRandomValue();
                        }
                        while (rscModified == MATERIALS.ENERGY);
                    }
                    else
                    {
                        rscModified = valueNeeded;
                    }
                    // Draws between -1.25 and 2 times the population, then takes the absolute
                    // value. Example with 10 carried: a draw of -7.3 rounds up to -7 and becomes
                    // 7, so amounts run from 0 to 20.
                    rscValue = Mathf.CeilToInt(UnityEngine.Random.Range(
                            (-1.25f * RscEngaged[MATERIALS.POPULATION]),
                            (2 * RscEngaged[MATERIALS.POPULATION])
                            ));
                    if (rscValue <= 0)
                    {
                        rscValue *= -1;
                    }
                    EventHappenedList += "\n" + Text_Exp.ExpEvents[Game.SelectedLanguage][Text_Exp.Text_Exp_Event.FoundRsc] + " " + rscValue + " (" + Text_Gnl.MATERIAL_Name[Game.SelectedLanguage][rscModified] + ")";

                }
                else if (r < 80)
                { // Need to encounter a faction
                    eventHappened = true;
                }
                else if (r >= 80)
                { // Nothing Happened
                }


                if (eventHappened)
                {
                    GameMethodes.Adding(RscEngaged, rscModified, rscValue);
                    if (rscModified == MATERIALS.POPULATION && rscValue < 0)
                    {
                        // rscValue is negative here. For a loss of 4, Range(-4, 0) returns -4 to
                        // -1, so subtracting it adds 1 to 4 wounded.
                        WoundedSoldier -= UnityEngine.Random.Range(rscValue, 0);
                    }

                }
            }

            // Checked on every tick before arrival, so after a Recall the button is relabelled and
            // locked on the next tick.
            if (IsReturning())
            {
                ReturnButton.GetComponentInChildren<Text>().text = Text_Exp.ExpMessages[Game.SelectedLanguage][Text_Exp.Text_Exp_Id.returning];
                ReturnButton.interactable = false;
            }
        }



     
    }
	
	/// <summary>
	/// Rewrites the overview as the name, the expiry label and the remaining Days, Hours and
	/// Minutes components. Zero parts are skipped, and the AND text appears only between parts that
	/// are shown. Example: 1 day, 3 hours and 0 minutes gives the day part, AND, then 3 hours with
	/// a plural s.
	/// </summary>
	public void SetTime(){
        TimeSpan dif = ReturnDate.Subtract(GlobalGameVariables.date);
        ExpeditionOverview.text = string.Empty;
        ExpeditionOverview.text += this.name+" : ";
        ExpeditionOverview.text += Text_Exp.ExpMessages[Game.SelectedLanguage][Text_Exp.Text_Exp_Id.expire] + " ";


        bool isfirst = true;

        if (dif.Days > 0)
        {
            if (isfirst)
                isfirst = false;
            ExpeditionOverview.text += dif.Days + " " + Text_Gnl.Text_General[Game.SelectedLanguage][Text_Gnl.Text_Gnl_ID.DAY];
            if (dif.Days > 1)
                ExpeditionOverview.text += "s";
        }

        if (dif.Hours > 0)
        {
            if (isfirst)
                isfirst = false;
            else
                ExpeditionOverview.text += " " + Text_Gnl.Text_General[Game.SelectedLanguage][Text_Gnl.Text_Gnl_ID.AND] + " ";
            ExpeditionOverview.text += dif.Hours + " " +Text_Gnl.Text_General[Game.SelectedLanguage][Text_Gnl.Text_Gnl_ID.HOUR];
            // Adds a plural s only when the count is above 1 and the localised word doesn't
            // already end in s.
            if (dif.Hours > 1 && ExpeditionOverview.text[ExpeditionOverview.text.Length - 1] != 's')
                ExpeditionOverview.text += "s";
        }

		if (dif.Minutes > 0){
			if (!isfirst)
                ExpeditionOverview.text += " " + Text_Gnl.Text_General[Game.SelectedLanguage][Text_Gnl.Text_Gnl_ID.AND] + " ";
            else
                isfirst = false;
            ExpeditionOverview.text += dif.Minutes + " " +Text_Gnl.Text_General[Game.SelectedLanguage][Text_Gnl.Text_Gnl_ID.MINUTE];
			if (dif.Minutes > 1 && ExpeditionOverview.text[ExpeditionOverview.text.Length-1] != 's')
                ExpeditionOverview.text+="s";
		}
    

	}

    // Only used for creating an expedition Objects
    public void Initialize(Dictionary<object, int> RscTaken, string nameExpedition, DateTime returnDate)
    {

        RscEngaged = RscTaken;
        this.name = nameExpedition;
        ReturnDate = returnDate;
        // The static counter moves on here, so the manager's default names and placeholder show
        // the next number.
        ExpeditionManager.ExpeditionNumberAuto += 1;
    }

    public void TerminateExpedition()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// On arrival with population left, it heals a WoundRecoveryRatio share of the wounded back
    /// into population and spends one medical supply per wounded. It then lists every carried
    /// resource and applies it, clamped to 0..9999. With no population left, it announces the
    /// missing team instead; only MATERIALS keys are applied, through Game.GameValues, and nothing
    /// is listed.
    /// </summary>
    public void EndExpedition()
    {
        ReturnButton.GetComponentInChildren<Text>().text = Text_Gnl.Text_General[Game.SelectedLanguage][Text_Gnl.Text_Gnl_ID.Close];
        ReturnButton.interactable = true;
        // Returning Rsc in global
        if (RscEngaged[MATERIALS.POPULATION]>0)
        {
            ExpeditionOverview.text = this.name + Text_Exp.ExpMessages[Game.SelectedLanguage][Text_Exp.Text_Exp_Id.returned];

            LevelValue.ChangeValue(MATERIALS.POPULATION, Mathf.RoundToInt(WoundedSoldier * GlobalGameVariables.WoundRecoveryRatio),false);
            LevelValue.ChangeValue(MATERIALS.MEDICAL_SUPPLY, WoundedSoldier * (-1),false);
            Debug.Log("We have healed " + WoundedSoldier);
        }
        else
        {
            MessageManager.SendGlobalMessage(Text_Exp.ExpMessages[Game.SelectedLanguage][Text_Exp.Text_Exp_Id.TeamMissing], MessageImportance.announce);
            ExpeditionOverview.text = Text_Exp.ExpMessages[Game.SelectedLanguage][Text_Exp.Text_Exp_Id.TeamMissing];
        }
        foreach (var item in RscEngaged)
        {
            // The clamp applies only to the amount paid back; the listed line shows the raw
            // carried value.
            int value = Mathf.Clamp(item.Value, 0, 9999);
            if (RscEngaged[MATERIALS.POPULATION] > 0)
            {
                ExpeditionOverview.text += "\n- " + item.Value + " " + item.Key.ToString();
                LevelValue.ChangeValue(item.Key,value,false);
            }
            else if (item.Key.GetType() == typeof(MATERIALS))
            {

                Game.GameValues[(MATERIALS)item.Key].ChangeValue(value);
            }
        }




        // Freeing a slot in the manager's count lets LaunchNewExpedition accept another launch.
        ExpeditionIsHome = true;
        // One Expedition is over we can now send another one
        FindObjectOfType<ExpeditionManager>().CurrentActiveExpedition -= 1;
        // Finding ROOT
        this.gameObject.transform.SetParent(FindObjectOfType<ExpeditionManager>().ExpeditionArchiveHolder);

        ReturnButton.GetComponentInChildren<Text>().text = "Effacer";
        // From here on, a click on the button destroys the archived entry.
        ReturnButton.onClick.AddListener(() =>
        {  
                TerminateExpedition();
               } );
    }
    
    /// <summary>
    /// Sets the return to now plus the elapsed whole hours divided by ReturnTimeModifier. Example:
    /// 50 hours out gives a return 10 hours away. IsReturning then sees a 60 hour trip, a 12 hour
    /// threshold and 10 hours left, so it reports returning. Calls made while already returning are
    /// ignored.
    /// </summary>
    public void Recall()
    {
        if (!IsReturning())
        {
            Debug.Log(ReturnDate.ToString());
            Debug.Log(GlobalGameVariables.date.Subtract(StartDate));
            ReturnDate = (GlobalGameVariables.date.Add(new TimeSpan((int)GlobalGameVariables.date.Subtract(StartDate).TotalHours / ReturnTimeModifier, 0, 0)));
            Debug.Log(ReturnDate.ToString());
        }
    }

    /// <summary>
    /// True once the hours left are at or below the trip length in whole hours divided by
    /// ReturnTimeModifier. Example: a 120 hour trip gives 24, so the last 24 hours count as
    /// returning; past the return date it stays true.
    /// </summary>
    public bool IsReturning()
    {
        TimeSpan afterDate = ReturnDate.Subtract(GlobalGameVariables.date);
        TimeSpan beforeDate = ReturnDate.Subtract(StartDate);

        int dif = (int)beforeDate.TotalHours / ReturnTimeModifier;
        if (afterDate.TotalHours <= dif)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Sends the name, the report header and the event log to the ExpeditionManager found among
    /// this object's parents, which must exist.
    /// </summary>
    public void SetDetail(){
        string DetailMemo = this.name;
        DetailMemo += "\n" + Text_Exp.ExpMessages[Game.SelectedLanguage][Text_Exp.Text_Exp_Id.report];
        DetailMemo += "\n" + EventHappenedList;
        GetComponentInParent<ExpeditionManager>().DisplayExpeditionDetail(DetailMemo);
        Debug.Log("Display Detail of expedition: " + this.name);

    }

}
