/*
 * Holds one faction's portraits, localised description and standing-based trade dialogues. Awake
 * loads the CharName sprites whose prefix belongs to FactionID. MakeTrade, called from
 * ResourceTrade.Confirm, builds a DialogueObject through InitializeDialogue and fills it with
 * offers. Their prices and standing changes depend on LevelValue.GetValue(FactionID), and the
 * finished dialogue goes to GlobalGameVariables.Game.GenerateDialog. The static constructor builds
 * the description table once, and getDescription reads from it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BifrostProject;

public class Faction : MonoBehaviour {

    /// <summary>
    /// Name prefixes decide ownership in Awake: BASE_ goes to HUMANS_SHADOW_COUNCIL, ALF_ to
    /// LIGHT_ALF, DARKALF_ to DARK_ALF and LOCALS_ to HUMANS_LOCALS. Each name is also the sprite's
    /// file name under the character folder.
    /// </summary>
    public enum CharName { 

        BASE_MILITARY,
        BASE_SCIENTIST,
        BASE_ENGINNERING,
        BASE_SHADOWCOUNCIL,
        BASE_COUNCILMEMBER1,
        BASE_COUNCILMEMBER2,
        ALF_EMISSARY,
        DARKALF_EMISSARY,
        LOCALS_EMISSARY

    }

    /// <summary>
    /// Keyed by MATERIALS values and filled through SetPreference.
    /// </summary>
    public Dictionary<object,int> Preferences = new Dictionary<object, int>();

    public FACTIONS FactionID;

    [SerializeField]
    public Sprite Pic;
    /// <summary>
    /// Filled once in Awake with only this faction's characters.
    /// </summary>
    public Dictionary<CharName, Sprite> Characters = new Dictionary<CharName, Sprite>();
    /// <summary>
    /// Maps language, then faction, to text. Only English and French are filled, so any other
    /// selected language makes getDescription throw.
    /// </summary>
    public static Dictionary<Language, Dictionary<FACTIONS, string>> FactionDescription;


    /// <summary>
    /// A static constructor runs once, before the type is first used, so the table exists before
    /// any getDescription call.
    /// </summary>
    static Faction()
    {
        Dictionary<Language, Dictionary<FACTIONS, string>> Temp = new Dictionary<Language, Dictionary<FACTIONS, string>>();
        Temp.Add(Language.English, new Dictionary<FACTIONS, string>()
        { 
            { FACTIONS.DARK_ALF, "At frist our analysists thought that they were the same as the Alves but it appeared that they are more like cousins, millenias of evolution have made them differents, even if at the core they are alike.\n\nPretty much like their cousin they rely massivly on energy technologies, but their nomads ways have shaped their use quite differently. They tend to use invisibility shields rather than protectives ones. In the same way, they prefers to uses nano machines over huges robots." },
			{ FACTIONS.LIGHT_ALF,"This old race of alien is a master of energy manipulation. Early reports that they lives in great cities protected by some sort of energy shield. We have some evidences that they sometimes leave their enclaves to meld with affairs of humans.\n\nIf the two other native alien civilisation are extremly advenced, the humans encountered during our expeditions have shown that they were stuck in a technological state at the level of our own middle age."},
			{ FACTIONS.HUMANS_SHADOW_COUNCIL,"The Shadow Council is an terran underground organisation. From the little informations you have gathered, it seem that this organisation was founded long ago and always aimed to guid the world from the shadows. \n \nAt the top of the human technology, the shadow council have provided you the best armors and equipements in the world. Alas it became apparent soo enough that this was no match for the higly advenced technologies of the Alfs. On the other side, the differences in technology with them made us quickly accepted in the humans locals opinion."},
			{ FACTIONS.HUMANS_LOCALS,"Apparently Humans are the most spread aliens types. Our experiences show that they are like us, a few changes in theirs DNA apart. Our early analysis failed to explain why they are so far behind us in term of technologies. They speak what our linguists have found to be a variant of old Norse.\n\nThe Alfs technology relie on huge amounts of energy. Either in their weapons, robots or shields. The adventage for us is taht they can't keep their weapons running for too long."}
		});
        Temp.Add(Language.French, new Dictionary<FACTIONS, string>()
        { 
            { FACTIONS.DARK_ALF, "Nos premières estimations ont cru qu'ils étaient similaires aux Alfes Clairs mais il s'avère que leur civilisation comporte de gros points de divergences, aussi bien dans les technologies que dans la culture. Par exemple, au lieu de compter sur de la robotique à taille macroscopique, ils ont développé un attirail de nanorobot redoutable, ils ont également développé une technologie de furtivité avancée. Niveau culturel, ils sont " },
			{ FACTIONS.LIGHT_ALF,"D’après nos experts, il s’agirait de la plus ancienne race alien, maîtres de la manipulation de l’énergie, ils semblent vivre dans de grandes villes autonomes lourdement protégées, même si les menaces qui demanderaient une telle défense ne sont pas identifiés, ils semblent utiliser essentiellement des robots ainsi que ce qui s’apparenterais à des armes à plasma. Même si leur nombre semble être faible, leur avance technologique leur donne un énorme avantage. Nos experts ont émis l’hypothèse que leur consommation en énergie les limite en terme de durée d’activité."},
			{ FACTIONS.HUMANS_SHADOW_COUNCIL,"Ce qui caractérise le conseil des ombres, c’est le très faible nombre d’informations fiable que l’on trouve sur eux. Ce qui est sure, c’est qu’il s’agit d’un groupe d’homme et de femmes qui influence le monde depuis longtemps. Les fonds quasi illimités du conseil nous permettent d’avoir les meilleurs équipements que la Terre peut offrir, et même si cela est largement suffisant face à la plupart des créature que nos expéditions rencontrent ou face aux arcs et épées que les humains aliens utilisent, nous en sommes visiblement à l’équivalent de l’épée face aux technologies rencontré chez les autres races aliens. "},
			{ FACTIONS.HUMANS_LOCALS,"Les premiers aliens que nos expéditions ont découverts sont des humains, apparemment très rependus sur les autres mondes explorables et même s’ils semblent biologiquement proche de nous, ils sont apparemment bloqués pour des raisons culturelles à un moyen âge tardif. L’origine de ce blocage n’est pas clair et semble être un véritable tabou chez les quelques individus qui ont accepté de nous en parler. "}
		});
        FactionDescription = Temp;
    }

    void Awake()
    {
        //Loading faction Pic
        foreach (CharName id in Enum.GetValues(typeof(CharName)))
        {
            // Resources.Load gives null for a missing file, and that null is still stored, so a
            // missing picture alone does not trigger the error below.
            Sprite tempPic = Resources.Load(GlobalGameVariables.CharacterSpriteFolder + id.ToString(), typeof(Sprite)) as Sprite;
            Debug.Log(GlobalGameVariables.CharacterSpriteFolder + id.ToString());
            // StartsWith("ALF_") does not match DARKALF_ names, so the four groups never overlap.
            if (id.ToString().StartsWith("BASE_") && FactionID == FACTIONS.HUMANS_SHADOW_COUNCIL)
            {
                Characters.Add(id, tempPic);
            }
            else if (id.ToString().StartsWith("ALF_") && FactionID == FACTIONS.LIGHT_ALF)
            {
                Characters.Add(id, tempPic);
            }
            else if (id.ToString().StartsWith("DARKALF_") && FactionID == FACTIONS.DARK_ALF)
            {
                Characters.Add(id, tempPic);
            }
            else if (id.ToString().StartsWith("LOCALS_") && FactionID == FACTIONS.HUMANS_LOCALS)
            {
                Characters.Add(id, tempPic);
            }
            else
                continue;

        }

        // The count is zero only when FactionID has no matching prefix group.
        if (Characters.Count == 0)
        {
            Debug.LogError("Error while loading characters sprite");
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// Hands the material and likeness to GameMethodes.Adding together with the Preferences table.
    /// </summary>
    public void SetPreference(MATERIALS value, int likeness)
    {
        GameMethodes.Adding(Preferences, value, likeness);
    }

    public string getDescription()
    {

        return FactionDescription[Game.SelectedLanguage][FactionID];
    }

    /// <summary>
    /// Only GiftFrom and GiftTo open a dialogue; the other TradeType values fall through and do
    /// nothing.
    /// </summary>
    public void MakeTrade(ResourceTrade.TradeType tradeType, MATERIALS rscToExchange, int qtyAsked)
    {

        switch (tradeType)
        {

            case ResourceTrade.TradeType.GiftFrom:
                {
                    AskRsc(rscToExchange, qtyAsked);
                }
                break;

            case ResourceTrade.TradeType.GiftTo:
                {
                    GiveRsc(rscToExchange, qtyAsked);
                }
                break;

            default:
                break;





        }



    }

    /// <summary>
    /// Offers the asked material at 70%, 110% and 150% of qtyAsked, truncated. Example: 100 asked
    /// gives 70, 110 and 150; 3 asked gives 2, 3 and 4. Above 80 standing the smallest offer costs
    /// nothing instead of 350. A fourth choice withdraws without any consequence.
    /// </summary>
    private void AskRsc(MATERIALS rscToExchange, int qtyAsked)
    {
        DialogueObject newDialog = InitializeDialogue();


        newDialog.PreChoicetext.Add("Nous sommes pret à accéder à votre requète ( " + rscToExchange.ToString() + ").");
        newDialog.PreChoicetext.Add("Et nous ferons un geste commercial.");

        Choice choice1,choice2,choice3;
        List<string> postChoice;


        if (LevelValue.GetValue(FactionID) > 80)
        {
            string Affirmation = "Nous sommes pret à vous offrir " + (int)(qtyAsked*0.7) +"(" + rscToExchange.ToString() + ").";
			postChoice = new List<string> ();
			postChoice.Add ("Nous sommes heureux d'avoir pu vous rendre service");
			postChoice.Add ("J'espère que cela vous servira bien");
			choice1 =new Choice(Affirmation,postChoice);
            choice1.AddConsequence(MATERIALS.MONEY, 0);
            // Integer Random.Range excludes the upper bound, so this standing change is -1 to 2.
            choice1.AddConsequence(FactionID, UnityEngine.Random.Range(-1, 3));
            choice1.AddConsequence(rscToExchange, (int)(qtyAsked*0.7));
            // The consequence keyed by this Faction lies between -5 and -1 here, and between -4
            // and -1 in the other offers.
            choice1.AddConsequence(this, (UnityEngine.Random.Range(-5, 0)));
        }
        else
        {
            string Affirmation = "Nous vous en proposons " + (int)(qtyAsked*0.7) + " pour 350$ en or?";
			postChoice = new List<string> ();
			postChoice.Add ("Ce fut un plaisir de faire affaire avec vous.");
			choice1 =new Choice(Affirmation,postChoice);
            choice1.AddConsequence(MATERIALS.MONEY, -350);
            choice1.AddConsequence(FactionID, UnityEngine.Random.Range(-3, 2));
            choice1.AddConsequence(rscToExchange, (int)(qtyAsked*0.7));
            choice1.AddConsequence(this, (UnityEngine.Random.Range(-4, 0)));
        }

        string Affirmation2 = "Nous vous en proposons " + (int)(qtyAsked*1.1) + " pour 500$ en or?";
		postChoice = new List<string> ();
		postChoice.Add ("Ce fut un plaisir de faire affaire avec vous.");
		choice2 =new Choice(Affirmation2,postChoice);
        choice2.AddConsequence(MATERIALS.MONEY, -500);
        choice2.AddConsequence(FactionID, UnityEngine.Random.Range(0, 3));
        choice2.AddConsequence(rscToExchange,(int)(qtyAsked*1.1) );
        choice2.AddConsequence(this, UnityEngine.Random.Range(-4, 0));

        string Affirmation3 = "Nous vous en proposons " + (int)(qtyAsked*1.5) + " pour 750$ en or?";
		postChoice = new List<string> ();
		postChoice.Add ("Ce fut un plaisir de faire affaire avec vous.");
		choice3 =new Choice(Affirmation3,postChoice);
        choice3.AddConsequence(MATERIALS.MONEY, -750);
        // The standing gain for the dearest offer is 1 to 4.
        choice3.AddConsequence(FactionID, UnityEngine.Random.Range(1, 5));
        choice3.AddConsequence(rscToExchange, (int)(qtyAsked*1.5));
        choice3.AddConsequence(this, UnityEngine.Random.Range(-4, 0));

		newDialog.ChoiceValues.Add(choice1);
        newDialog.ChoiceValues.Add(choice2);
		newDialog.ChoiceValues.Add(choice3);



        string endmessage = "Finalement, j'ai changé d'avis.";
		postChoice = new List<string> ();
		postChoice.Add ("Pourquoi être venu alors?");
		postChoice.Add ("Réfléchissez avant d'agir la prochaine fois.");
		postChoice.Add ("Vous nous ferez gagner du temps à tous les deux.");
		Choice end = new Choice(endmessage,postChoice);
        newDialog.ChoiceValues.Add(end);

        GlobalGameVariables.Game.GenerateDialog(newDialog);

    }

    /// <summary>
    /// Searches the loaded active Faction objects in turn and returns the first with the given ID,
    /// or null if none matches.
    /// </summary>
    public static Faction getFaction(FACTIONS faction)
    {

        foreach (Faction tempFac in GameObject.FindObjectsOfType<Faction>())
        {

            if (tempFac.FactionID == faction)
            {
                return tempFac;
            }



        }

        return null;

    }

    /// <summary>
    /// Builds a single donation choice that costs qtyAsked of the material. Standing of 40 or less
    /// raises standing by 10 to 19; above 40 it rises by 8 to 17. Backing out costs 3 standing
    /// here, unlike in AskRsc.
    /// </summary>
    private void GiveRsc(MATERIALS rscToExchange, int qtyAsked)
    {

        // Don d'une ressources
        DialogueObject newDialog = InitializeDialogue();
        Choice choice1;
        List<string> postChoice;


        if (LevelValue.GetValue(FactionID) > 40)
        {
			string Affirmation = "Nous vous offrons " + qtyAsked + "en" + Text_Gnl.MATERIAL_Name[Game.SelectedLanguage][rscToExchange] + ".";
			postChoice = new List<string> ();
			postChoice.Add ("Merci pour ce don.");
			choice1 =new Choice(Affirmation,postChoice);
            choice1.AddConsequence(rscToExchange, -qtyAsked);
            choice1.AddConsequence(FactionID, UnityEngine.Random.Range(8, 18));
        }
        else
        {
			string Affirmation = "Nous vous offrons  " + qtyAsked + "en" + Text_Gnl.MATERIAL_Name[Game.SelectedLanguage][rscToExchange]+" .";
			postChoice = new List<string> ();
			postChoice.Add ("C'est un bon début.");
			postChoice.Add ("Vous avez encore beaucoup de travail pour améliorer nos relations.");
			choice1 =new Choice(Affirmation,postChoice);
            choice1.AddConsequence(rscToExchange, -qtyAsked);
            choice1.AddConsequence(FactionID, UnityEngine.Random.Range(10, 20));
        }


        newDialog.ChoiceValues.Add(choice1);

        string endmessage = "Finalement, j'ai changé d'avis.";
		postChoice = new List<string> ();
		postChoice.Add ("Pourquoi être venu alors?");
		postChoice.Add ("Réfléchissez avant d'agir la prochaine fois.");
		postChoice.Add ("Vous nous ferez gagner du temps à tous les deux.");
		Choice end = new Choice(endmessage,postChoice);
        end.AddConsequence(FactionID, -3);
        newDialog.ChoiceValues.Add(end);

        GlobalGameVariables.Game.GenerateDialog(newDialog);
    }

	/// <summary>
	/// The index is drawn before the empty check; with no entries Random.Range(0, 0) gives 0, and
	/// the check returns null before indexing. A stored null sprite can also be returned.
	/// </summary>
	public Sprite GetRandomSprite(){
		int randomIndex = UnityEngine.Random.Range(0, Characters.Count);
		List<Sprite> sprites = new List<Sprite> (Characters.Values);
        if (sprites.Count == 0)
        {
            Debug.LogWarning("No Image found for this faction");
            return null;
        }
		return sprites[randomIndex];
	}
	
    /// <summary>
    /// Returns null when the character isn't one of this faction's.
    /// </summary>
    public Sprite GetSprite(CharName value)
    {

        Sprite tempsprite = null;
        Characters.TryGetValue(value, out tempsprite);
        return tempsprite;
    }

    /// <summary>
    /// Creates a choice dialogue with empty lists and one greeting chosen by standing: above 60,
    /// above 20, and 20 or below each get a different text.
    /// </summary>
    private DialogueObject InitializeDialogue()
    {
        DialogueObject newDialog = new DialogueObject(this);

        newDialog.IsDialogueOnly = false;
        newDialog.ChoiceValues = new List<Choice>();

        newDialog.PreChoicetext = new List<string>();

        if (LevelValue.GetValue(FactionID) > 80)
        {
            newDialog.PreChoicetext.Add("Bonjour, que puis-je pour vous?");
        }
        else if (LevelValue.GetValue(FactionID) > 60)
        {
            newDialog.PreChoicetext.Add("Bonjour, que puis-je pour vous?");
        }
        else if (LevelValue.GetValue(FactionID) > 40)
        {
            newDialog.PreChoicetext.Add("que puis-je pour vous?");
        }
        else if (LevelValue.GetValue(FactionID) > 20)
        {
            newDialog.PreChoicetext.Add("que puis-je pour vous?");
        }
        else
        {
            newDialog.PreChoicetext.Add("que faites vous ici?");
        }

        return newDialog;
    }


}
