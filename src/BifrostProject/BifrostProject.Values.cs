/*
 * Holds the game's numeric values, material stocks and faction standings, and the rules for
 * changing them. GeneriqueValueObject keeps a current value and a cap, where a cap below zero
 * means no cap. Its ChangeValue clamps the value and turns overflow or debt into money changes,
 * which go back through LevelValue's static helpers. MaterialValueObject and FactionValueObject
 * only supply the key and starting values. LevelValue redraws one linked value every frame. Its
 * static methods send a key to Game.GameValues when the key's exact type is MATERIALS, and to
 * Game.GameFactions otherwise.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using BifrostProject;
using UnityEngine;

/// <summary>
/// Keys of Game.GameValues. LevelValue's static helpers recognise them by exact runtime type, so a
/// material must be passed as a MATERIALS value, not as an int.
/// </summary>
public enum MATERIALS
{

    MONEY,
    ENERGY,
    POPULATION,
    FOOD,
    MEDICAL_SUPPLY,
    ARTIFACTS,

}
/// <summary>
/// Keys of Game.GameFactions; GetRandomFaction maps bands of a random number onto these values.
/// </summary>
public enum FACTIONS{
	DARK_ALF,
	LIGHT_ALF,
	HUMANS_LOCALS,
	HUMANS_SHADOW_COUNCIL,

}
namespace BifrostProject
{
    public enum Language
    {
        French,
        English
    }
}

public enum MessageImportance
{
    showinfo,//suivant le choix HUMAIN / ALF 
    message,//anodin
    error,//anodin
    announce//important
}
  
public	abstract class GeneriqueValueObject
{	
	public List<Faction.CharName> charToUse;
	public bool ShowMax=false;
	public LevelValue Display;
	  protected  int actualValue = -1;
      /// <summary>
      /// Both fields start at -1, and ChangeValue reads any negative cap as no cap at all.
      /// </summary>
      protected int maxValue = -1;
	 public abstract object GetValueID();

    /// <summary>
    /// Amounts of a material over the cap are turned into money. A material below zero costs money
    /// and one point of shadow council standing; any value is then set to zero.
    /// </summary>
    public void ChangeValue(int qty)
    {
        Debug.Log("change "+GetValueID().ToString()+ " by "+qty);

        int reste = 0;
            
        // With a cap, reste is the overflow. At 90 of 100, qty 15 gives 5, so the value stops at
        // 100 and 5 times the material's multiplier goes to money.
        if(maxValue >= 0)
        {
            reste = actualValue + qty - maxValue ;
        }
        else
        {
            reste = -1;//cannot be compared to max so never > 0
        }
      
        if(reste <= 0)
        {
            actualValue += qty;
        }
        else
        {
            actualValue = maxValue;
            // Only materials have a money rate: a faction's standing simply stops at its cap.
            if (GetValueID() is MATERIALS)
                LevelValue.ChangeValue(MATERIALS.MONEY, reste * Game.MATERIAL_TO_MONEY_Multiplier[(MATERIALS)GetValueID()], false );
        }

        if (actualValue < 0) //change to 0
        {
            // A negative value gives a negative money change at half rate, for example -6 with a
            // multiplier of 2 costs 6. A faction's standing simply stops at zero.
            if (GetValueID() is MATERIALS)
            {
                // Integer division rounds toward zero, so -3 with a multiplier of 1 costs 1 money,
                // not 1.5.
                LevelValue.ChangeValue(MATERIALS.MONEY, (actualValue * Game.MATERIAL_TO_MONEY_Multiplier[(MATERIALS)GetValueID()]) / 2, false);
                LevelValue.ChangeValue(FACTIONS.HUMANS_SHADOW_COUNCIL, -1, false);
            }
            actualValue = 0;
        }
    }
    /// <summary>
    /// Adds v to the cap without touching the current value. A cap of 3 lowered by 5 becomes -2,
    /// which ChangeValue then treats as uncapped.
    /// </summary>
    public void ChangeMaxValue(int v)
    {
        maxValue+= v;
    }
	public abstract int GetActualValue();
	public abstract int GetMaxValue();
}


public class MaterialValueObject : GeneriqueValueObject
{
    public int ProductionPerHour;

	public MATERIALS VALUE_ID;
	/// <summary>
	/// v1 is the starting value and v2 the cap; a negative v2 leaves the material uncapped.
	/// </summary>
	public MaterialValueObject(MATERIALS material, int v1, int v2, bool showMax = true)
	{
		this.VALUE_ID = material;
		this.actualValue = v1;
		this.maxValue = v2;
        this.ShowMax = showMax;
	}
   
	public override object GetValueID(){
		return VALUE_ID;
	}
	public override int GetActualValue(){
		return actualValue;
	}
	public override int GetMaxValue()	{
		return maxValue;
	}
}	
public class FactionValueObject : GeneriqueValueObject
{

	public FACTIONS VALUE_ID;
	public Faction factionObject;
	/// <summary>
	/// Standing always starts with a cap of 100, and ShowMax stays false, so the display shows the
	/// bare value.
	/// </summary>
	public FactionValueObject(FACTIONS faction,int v1)
	{
		this.VALUE_ID = faction;
		this.actualValue = v1;
		this.maxValue = 100;
	}
    public static FACTIONS GetRandomFaction(){
        // Results below 5 give DARK_ALF, 5 to 9 give HUMANS_LOCALS and 10 to 14 give
        // HUMANS_SHADOW_COUNCIL. Anything from 15 up gives LIGHT_ALF. How often each band comes up
        // depends on that helper's distribution.
        int numFactionToApply = GameMethodes.getRandomNumberInRangeNotEquiprobable(0, 20);
        FACTIONS factToApply;
        if(numFactionToApply < 5)
            factToApply = FACTIONS.DARK_ALF;
        else if(numFactionToApply< 10)
            factToApply = FACTIONS.HUMANS_LOCALS;
        else if(numFactionToApply< 15)
            factToApply = FACTIONS.HUMANS_SHADOW_COUNCIL;
        else if(numFactionToApply< 20)
            factToApply = FACTIONS.LIGHT_ALF;
        else
            factToApply = FACTIONS.LIGHT_ALF;
        return factToApply;
    }

	public override object GetValueID(){
		return VALUE_ID;
	}
	public override int GetActualValue(){
		return actualValue;
	}
	public override int GetMaxValue()	{
		return maxValue;
	}
}

/// <summary>
/// Displays one GeneriqueValueObject, which must be set in LinkedValue before the first frame
/// because Start and Update read it.
/// </summary>
public class LevelValue : MonoBehaviour
{
	[SerializeField]
	public Image logo;
	[SerializeField]
	public Text text;
    [SerializeField]
    public Text RscName;

	public GeneriqueValueObject LinkedValue;
	// Use this for initialization
	void Start()
	{
        // RscName is filled only on faction entries. The linked ID is read as a FACTIONS value to
        // look up the name in the selected language, and a click on the object's Button opens that
        // faction's diplomacy panel.
        if(RscName != null)
        {
            RscName.text = Text_Gnl.FACTION_Name[Game.SelectedLanguage][(FACTIONS)LinkedValue.GetValueID()];
            gameObject.GetComponent<Button>().onClick.AddListener(LoadDiplomacyPanel);
        }
	}

	// Update is called once per frame
	void Update()
	{
		
		text.text = LinkedValue.GetActualValue()+string.Empty;

		if(LinkedValue.ShowMax)
		{
			text.text = text.text+" / "+LinkedValue.GetMaxValue();
		}
        if(logo.sprite == null)
        {
            // The icon is loaded by the ID's enum name, for example GUI RSC/icons/MONEY. While no
            // sprite is found, the load is tried again each frame.
            logo.sprite = Resources.Load<Sprite>("GUI RSC/icons/"+LinkedValue.GetValueID().ToString());
        }
	}

    public void LoadDiplomacyPanel()
    {
        Game.LoadDiplomacyPanel((FACTIONS)LinkedValue.GetValueID());
    }


    /// <summary>
    /// Every entry gets the same changeMaxValue flag, and keys may mix materials and factions.
    /// </summary>
    public static void ChangeValues(Dictionary<object, int> valueToAlter, bool changeMaxValue = false)
    {
        foreach (var item in valueToAlter)
        {

            ChangeValue(item.Key, item.Value, changeMaxValue);
        }

    }

    /// <summary>
    /// Any key that is not a MATERIALS value is treated as a faction: a FACTIONS value or a Faction.
    /// </summary>
    public static void ChangeValue(object valueToAlter, int modifier, bool changeMaxValue = false)
    {
        if (modifier != 0)//avoid applying unuseful things
        {   
            if (valueToAlter.GetType() == typeof(MATERIALS))//material/rsc
            {

                Game.GameValues[(MATERIALS)valueToAlter].ChangeValue(modifier);

                // The value is changed before the cap is raised, so it is clamped against the old
                // cap. At 100 of 100, +20 gives 100 of 120, and the 20 goes to money.
                if (changeMaxValue)
                {
                    Game.GameValues[(MATERIALS)valueToAlter].ChangeMaxValue(modifier);
                }
            }
            else//faction rate
            {
                // A Faction object is reduced to its FactionID; any other key is cast to FACTIONS.
                FACTIONS faction = valueToAlter is Faction ? ((Faction)valueToAlter).FactionID : (FACTIONS)valueToAlter;
                Game.GameFactions[faction].ChangeValue(modifier);
            if (changeMaxValue)
                {
                    Game.GameFactions[faction].ChangeMaxValue(modifier);
                }
            }
        }
    }
    public static void ChangeMaxValue(object valueToAlter, int modifier)
    {
        if (modifier != 0)//avoid applying unuseful things
        {   
            if (valueToAlter.GetType() == typeof(MATERIALS))//material/rsc
            {

                    Game.GameValues[(MATERIALS)valueToAlter].ChangeMaxValue(modifier);


            }
            else//faction rate
            {
                // Here the key is cast straight to FACTIONS, so a faction must be passed as its
                // FACTIONS value.
                Game.GameFactions[(FACTIONS)valueToAlter].ChangeMaxValue(modifier);

            }
        }
    }


    /// <summary>
    /// Reads the current value; keys whose exact type is not MATERIALS are read as FACTIONS.
    /// </summary>
    public static int GetValue(object obj)
    {
        if (obj.GetType() == typeof(MATERIALS))
        {
            return Game.GameValues[((MATERIALS)obj)].GetActualValue();
        }
        else
        {
            return Game.GameFactions[(FACTIONS)obj].GetActualValue();
        }
    }

    /// <summary>
    /// Same routing as GetValue, returning the cap instead; a negative result means the value has
    /// no cap.
    /// </summary>
    public static int GetMaxValue(object obj)
    {
        if (obj.GetType() == typeof(MATERIALS))
        {
            return Game.GameValues[((MATERIALS)obj)].GetMaxValue();
        }
        else
        {
            return Game.GameFactions[(FACTIONS)obj].GetMaxValue();
        }
    }


}
