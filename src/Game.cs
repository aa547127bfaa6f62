/*
 * Runs the game scene: Awake registers this object in GlobalGameVariables.Game and builds one
 * on-screen LevelValue display for each entry in the static GameValues and GameFactions tables.
 * Each Update builds the intro and game-over dialogues once the shadow council sprite can be
 * found, then either steps the intro through DialogueReader or, once the intro is finished, runs a
 * daily update whenever the shared game date is at least a day past the previous run. FixedUpdate
 * moves that date forward by GameSpeed seconds per step unless paused, so the speed buttons set
 * the pace of the daily updates. The daily update eats and produces food, may start an attack, and
 * counts low-council-trust days toward a warning and then a game over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BifrostProject;

public class Game : MonoBehaviour {
    /// <summary>
    /// LoadScene(skip) sets this flag. Start reads it to show or hide the dialogue reader, and
    /// Update reads it to go straight to the game screen without playing the intro dialogues.
    /// </summary>
    public static bool skipTuto = false; // Shoud be false on the master because it's used for testing purposes (making it easier to test things in the game)
    /// <summary>
    /// GetTimeBeforeStarvation uses this to pick the translated word for "day".
    /// </summary>
    public static Language SelectedLanguage = Language.French; //Langue du jeu

    [SerializeField] public Transform GameScreen;
    [SerializeField] public Canvas ToolTipManager;//Gestionnaire des Tool Tip

    [SerializeField] public Transform MaterialsValueAnchor;//ui pour les valeurs des materiaux
    [SerializeField] public Transform FactionsValueAnchor;//ui pour les valeurs des factions

    [SerializeField] public BaseManagement BaseManager;
    [SerializeField] public Transform MissionPanel;
    [SerializeField] public Transform DiplomacyPanel;
    [SerializeField] public Transform ExpeditionPanel;

    [SerializeField] public AudioSource SoundSource;
    [SerializeField] public AudioSource MusicSource;

    [SerializeField] public Text CycleDayNight;

    [SerializeField] public RectTransform MainMenu;

    /// <summary>
    /// Awake creates one copy of this prefab per material and sets its ToolTip's tooltipObject.
    /// </summary>
    [SerializeField] public LevelValue LevelValuePrefab; // Material display object to be Instantiated
    /// <summary>
    /// Awake creates one copy of this prefab per faction and sets its ToolTip's Value rather than
    /// tooltipObject.
    /// </summary>
    [SerializeField] public LevelValue LevelValuePrefab2; // Faction display object to be Instantiated

    [SerializeField] public RectTransform MissionHolder;

    [SerializeField] public Sprite BifrostImage;

    [SerializeField] public TutoManager tutoManager;

    /// <summary>
    /// Update sets this one frame after introIsDone, and only then do daily updates start. NewGame
    /// clears both flags.
    /// </summary>
    public bool introIsTotalyDone = false;
    public bool introIsDone = false;

    [SerializeField] public Image ToBeContinuedPanel;
    /// <summary>
    /// EndDemo sets this flag, and from then on FixedUpdate fades in ToBeContinuedPanel.
    /// </summary>
    public bool DemoIsEnded = false;//Determines if the demo is Ended, Aka reached 35 days

    // BIFROST GAME VARIABLES
    int CouncilTrustLevel;
    /// <summary>
    /// ConfigurePreGameOverDialogue gives extra days only when this is above 0: the value itself
    /// plus the faction bonuses.
    /// </summary>
    int SucceededMissions;
    /// <summary>
    /// Counts the daily updates on which the council's value is 10 or less. The warning and
    /// game-over logic only runs once this count reaches 10.
    /// </summary>
    int CouncilTrustLevelDisplease;
    /// <summary>
    /// Set to the granted days plus 10 when the warning is shown, then lowered by one on each later
    /// displeased day.
    /// </summary>
    int DaysToCorrect;
    /// <summary>
    /// True until the warning dialogue has been built. Only one warning is ever given.
    /// </summary>
    bool SecondChance = true;
    /// <summary>
    /// Each of the five intro dialogues is built once in Update and played in order. Each plays
    /// only after the one before it reports HasBeenPlayed.
    /// </summary>
    DialogueObject IntroDialogue;
    DialogueObject IntroDialogue2;
    DialogueObject IntroDialogue3;
    DialogueObject IntroDialogue4;
    DialogueObject IntroDialogue5;

    DialogueObject GameOverDialogue;
    /// <summary>
    /// Built on demand by ConfigurePreGameOverDialogue, because its text depends on the days
    /// granted at that moment.
    /// </summary>
    DialogueObject PreGameOverDialogue;




    Boolean FoodConsumed;
    Boolean FoodProduced;


    Boolean MissionPanelHasBeenVisited;
    Boolean DiplomacyPanelHasBeenVisited;
    Boolean ExplorationPanelHasBeenVisited;





    /// <summary>
    /// Starts two years before the start date in GlobalGameVariables, so the first daily check
    /// passes as soon as the intro is over.
    /// </summary>
    private DateTime lastupdate = new DateTime(2008, 09, 08);
    private DateTime savedate = new DateTime(2008, 09, 08);
    // Create a Dictionary and add values to it.
    public static Dictionary<MATERIALS, MaterialValueObject> GameValues = new Dictionary<MATERIALS, MaterialValueObject>() {
        {MATERIALS.MONEY, new MaterialValueObject(MATERIALS.MONEY, 9999, -1, false)},
        {MATERIALS.ENERGY, new MaterialValueObject(MATERIALS.ENERGY, 10, 10, false)},
        {MATERIALS.POPULATION, new MaterialValueObject(MATERIALS.POPULATION, 20, 50, true)},
        {MATERIALS.FOOD, new MaterialValueObject(MATERIALS.FOOD, 150, 200, true)},
        {MATERIALS.MEDICAL_SUPPLY, new MaterialValueObject(MATERIALS.MEDICAL_SUPPLY, 10, 10, true)},
        {MATERIALS.ARTIFACTS, new MaterialValueObject(MATERIALS.ARTIFACTS, 0, 5, true)},
    };

    public static Dictionary<MATERIALS, int> MATERIAL_TO_MONEY_Multiplier = new Dictionary<MATERIALS, int>() {
        {MATERIALS.MONEY, 1},
        {MATERIALS.ENERGY, 0},
        {MATERIALS.POPULATION, 50},
        {MATERIALS.FOOD, 35},
        {MATERIALS.MEDICAL_SUPPLY, 100},
        {MATERIALS.ARTIFACTS, 750},
    };

    /// <summary>
    /// Starting values: the council begins at 40, and the daily update only counts it as displeased
    /// at 10 or below. The other factions begin at 20.
    /// </summary>
    public static Dictionary<FACTIONS, FactionValueObject> GameFactions = new Dictionary<FACTIONS, FactionValueObject>() {
        {FACTIONS.HUMANS_SHADOW_COUNCIL, new FactionValueObject(FACTIONS.HUMANS_SHADOW_COUNCIL, 40)},
        {FACTIONS.HUMANS_LOCALS, new FactionValueObject(FACTIONS.HUMANS_LOCALS, 20)},
        {FACTIONS.LIGHT_ALF, new FactionValueObject(FACTIONS.LIGHT_ALF, 20)},
        {FACTIONS.DARK_ALF, new FactionValueObject(FACTIONS.DARK_ALF, 20)},
    };
    /// <summary>
    /// Must run before anything that reads GlobalGameVariables.Game. It also links each value
    /// object and its display in both directions (Display and LinkedValue).
    /// </summary>
    void Awake () {
        Debug.Log ("Start");
        GlobalGameVariables.Game = this;

        ToolTipManager.gameObject.SetActive (true);

        // Partie UI creation des affichages des materiaux et factions
        foreach (KeyValuePair<MATERIALS, MaterialValueObject> value in GameValues) {
            LevelValue valueDisplay = Instantiate (LevelValuePrefab);
            // The anchor is the parent that groups the value displays. Material and faction
            // displays are kept under separate anchors.
            valueDisplay.transform.SetParent (MaterialsValueAnchor);

            value.Value.Display = valueDisplay;
            value.Value.Display.LinkedValue = value.Value;
            // The tooltip text is looked up by enum key in Text_Gnl. A material missing from that
            // table makes the dictionary indexer throw.
            valueDisplay.GetComponent<ToolTip> ().tooltipObject = Text_Gnl.MATERIAL_Tooltip [value.Key];
        }

        foreach (KeyValuePair<FACTIONS, FactionValueObject> value in GameFactions) {
            LevelValue valueDisplay = Instantiate (LevelValuePrefab2);
            valueDisplay.transform.SetParent (FactionsValueAnchor);
            value.Value.Display = valueDisplay;
            value.Value.Display.LinkedValue = value.Value;
            value.Value.Display.GetComponent<ToolTip> ().Value = Text_Gnl.FACTION_Tooltip [value.Key];
        }

    }

    void Start () {
        // Unity draws later siblings on top, so moving the message manager to the end keeps
        // messages above the other UI.
        FindObjectOfType<MessageManager> ().transform.SetAsLastSibling ();
        if (!skipTuto) {
            DialogueReader.Display ();
        }
        else {
            DialogueReader.Hide ();
        }
    }

    /// <summary>
    /// The skip argument defaults to false, so a call with no argument plays the tutorial intro.
    /// </summary>
    public void LoadScene (bool skip = false) {
        GlobalGameVariables.SceneIsLoaded = true;
        skipTuto = skip;

    }

    void Update () {
        // INTRO DIALOGUE
        if (IntroDialogue == null) {
            // Each block builds its dialogue only once the council sprite exists. Until then it
            // clears SceneIsLoaded, which stops the game logic below from running on this frame.
            if (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_SHADOWCOUNCIL) != null) {
                IntroDialogue = new DialogueObject (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_SHADOWCOUNCIL));
                IntroDialogue.PreChoicetext.Add ("Bienvenue dans le projet Bifrost.");
                IntroDialogue.PreChoicetext.Add ("Après une étude attentive de votre dossier, nous avons décidé de vous nommer responsable pour la direction de ce projet. Laissez-nous vous expliquer ce que cela implique. Pour commencer, voici comment est né le projet.");
                IntroDialogue.PreChoicetext.Add ("Il y a quelques années, des scientifiques ont découverts les vestiges d'une ruine engloutie. Lors de l'exploration de cette dernière ils ont découverts d'étranges machines.");
                IntroDialogue.PreChoicetext.Add ("Il semblerait que les vikings aient été dirigés par une civilisation très avancée technologiquement.");
                IntroDialogue.PreChoicetext.Add ("Pour des raisons qui nous sont encore inconnues, la ville a été engloutie et oubliée. Mais le plus intéressant est le fait que nous avons réussit à remettre en état certaines de leurs machines.");
                // Each dialogue ends with a single choice whose list is empty.
                IntroDialogue.ChoiceValues.Add (new Choice ("Suivant", new List<string> ()));
            }
            else {
                GlobalGameVariables.SceneIsLoaded = false;
            }
        }
        // INTRO DIALOGUE

        // INTRODIALOGUE 2
        if (IntroDialogue2 == null) {
            if (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_SHADOWCOUNCIL) != null) {
                // Waits for the same council sprite as the other blocks, but its portrait is the
                // BifrostImage sprite.
                IntroDialogue2 = new DialogueObject (BifrostImage);
                IntroDialogue2.PreChoicetext.Add ("Voici le Bifrost. Dans la mythologie scandinave, cette machine était décrite comme un arc en ciel magique permettant aux hommes, dieux et monstres de voyager d'un monde à l'autre.");
                IntroDialogue2.PreChoicetext.Add ("Les premiers tests ont montré qu'il s'agit d'une plateforme de téléportation capable d'envoyer ce qui se trouve sur la plateforme sur d'autres planètes");
                IntroDialogue2.PreChoicetext.Add ("J’imagine que vous avez déjà compris le but du projet : explorer ces autres mondes et en tirer profit.");
                IntroDialogue2.PreChoicetext.Add ("Pour vous accompagner, nous vous avons assigné trois conseillers.");
                IntroDialogue2.ChoiceValues.Add (new Choice ("Suivant", new List<string> ()));
            }
            else {
                GlobalGameVariables.SceneIsLoaded = false;
            }
        }
        // INTRODIALOGUE 2

        // INTRODIALOGUE 3
        if (IntroDialogue3 == null) {
            if (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_SHADOWCOUNCIL) != null) {
                // The portrait is the engineering adviser's sprite, taken from the council
                // faction.
                IntroDialogue3 = new DialogueObject (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_ENGINNERING));
                IntroDialogue3.PreChoicetext.Add ("Bonjour camarade! Je suis Snorri Gustafson, mais appelez-moi Snorri. Je serais votre Conseiller principal mais mon domaine principal est l'ingénierie.");
                IntroDialogue3.PreChoicetext.Add ("Pour le moment je vais gérer l'essentiel du quotidien de la base afin que vous puissiez vous familiariser petit à petit avec le projet.");
                IntroDialogue3.PreChoicetext.Add ("D'ici quelques temps je vous transférerais les commandes des aspects plus 'évolué' de la gestion de la base.");
                IntroDialogue3.PreChoicetext.Add ("Juste pour que vous le sachiez, il s'agit d'une partie assez classique et je suis sûr que dans votre carrière vous avez déjà fait ce genre de choses.");
                IntroDialogue3.PreChoicetext.Add ("Enfin... A part pour certains... 'détails'... mais nous verrons cela plus tard!");
                IntroDialogue3.ChoiceValues.Add (new Choice ("Suivant", new List<string> ()));
            }
            else {
                GlobalGameVariables.SceneIsLoaded = false;
            }
        }
        // INTRODIALOGUE 3

        // INTRODIALOGUE 4
        if (IntroDialogue4 == null) {
            if (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_SHADOWCOUNCIL) != null) {
                IntroDialogue4 = new DialogueObject (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_SCIENTIST));
                IntroDialogue4.PreChoicetext.Add ("Mmm... peut être que l'incision n'était pas assez profonde pour atteindre l...");
                IntroDialogue4.PreChoicetext.Add ("Oh, pardonnez-moi, je me présente: le Docteur Charles Chevalier.");
                IntroDialogue4.PreChoicetext.Add ("Sans doute le plus à ma place dans ce projet, je suis le chef du département scientifique. Je ne suis pas du genre à me vanter, mais étant donné que je suis le brillant cerveau derrière la réactivatin du Bifrost, l'on peut dire que sans moi le projet n'existerait simplement pas.");
                IntroDialogue4.PreChoicetext.Add ("Mes subalternes travailleront sur ce que vous ramènerez de ces exoplanètes. Il relève donc de votre responsabilité de nous fournir en sujets d'études.");
                IntroDialogue4.PreChoicetext.Add ("J'ose espérer que vous serez compétant dans ce domaine. Bonne journée monsieur.");
                IntroDialogue4.ChoiceValues.Add (new Choice ("Suivant", new List<string> ()));
            }
            else {
                GlobalGameVariables.SceneIsLoaded = false;
            }
        }
        // INTRODIALOGUE 4

        // INTRODIALOGUE 5
        if (IntroDialogue5 == null) {
            if (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_SHADOWCOUNCIL) != null) {
                IntroDialogue5 = new DialogueObject (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_MILITARY));
                IntroDialogue5.PreChoicetext.Add ("Bonjour Monsieur. Je me présente: Amaya Tatsuya, votre conseillère militaire.");
                IntroDialogue5.PreChoicetext.Add ("Je suis là pour vous aider à gérer les expeditions et la gestion des employés de la base. Qu'ils soient soldats ou civils.");
                IntroDialogue5.PreChoicetext.Add ("Je gérerais également les défences de la base dans un premier temps.");
                IntroDialogue5.PreChoicetext.Add ("Il est très important que vous gardiez en tête que si ce ''Bifrost'' vous permet d'envoyer nos hommes et femmes sur d'autres planètes, l'inverse est également vrai...");
                IntroDialogue5.PreChoicetext.Add ("Le conseil à décidé de les explorer et JE suis là pour les empêcher de nous envahir. Prenez des risques inconsidérés avec la vie de nos soldats, et le conseil en entendra parler.");
                IntroDialogue5.PreChoicetext.Add ("Bonne chance, commandant.");
                IntroDialogue5.ChoiceValues.Add (new Choice ("Next", new List<string> ()));
            }
            else {
                GlobalGameVariables.SceneIsLoaded = false;
            }
        }
        // INTRODIALOGUE5

        // GAMEOVER DIALOGUES
        if (GameOverDialogue == null) {
            if (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_SHADOWCOUNCIL) != null) {
                // Built in advance so that it is ready on the day the correction delay runs out.
                GameOverDialogue = new DialogueObject (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_SHADOWCOUNCIL));
                GameOverDialogue.PreChoicetext.Add ("Malgré le temps que nous vous avons laissé pour adresser la situation, vous n'avez pas atteint nos exigences...");
                GameOverDialogue.PreChoicetext.Add ("C'est pourquoi nous avons décidé de vous retirer le commandement du projet.");
                GameOverDialogue.PreChoicetext.Add ("Comme stipulé dans le contrat, Section 36, alinéa 12, partie 3, nous allons vous soumettre à notre programme de 'reconstruction' mémorielle.");
                GameOverDialogue.PreChoicetext.Add ("D'ici quelques heures, vous ne vous souviendrez même pas de ce que 'Bifrost' signifie.");
                GameOverDialogue.ChoiceValues.Add (new Choice ("GAME OVER", new List<string> ()));
            }
            else {
                GlobalGameVariables.SceneIsLoaded = false;
            }
        }
        // GAMEOVER DIALOGUES

        //ACTUAL UPDATE OF THE GAME


        if (GlobalGameVariables.SceneIsLoaded) {

            // Intro state machine. While it is unfinished, the daily update below does not run.
            if (!introIsTotalyDone) //if the Skip Tutorial is not activated
            {
                if (!skipTuto) {
                    if (!GlobalGameVariables.SceneIsLoaded) {
                        LoadScene ();
                    }

                    // The first dialogue is read, and the game paused, when it has not yet played
                    // and is not the one on screen. After that, each dialogue starts once the one
                    // before it has played.
                    if (!introIsDone) {
                        if (IntroDialogue.HasBeenPlayed) {
                            if (!IntroDialogue2.HasBeenPlayed) {
                                // Comparing with the current dialogue stops Read from being called
                                // again on every frame while that dialogue is on screen.
                                if (DialogueReader.GetDialogue () != IntroDialogue2)
                                    DialogueReader.Read (IntroDialogue2);
                            }
                            else if (!IntroDialogue3.HasBeenPlayed) {

                                if (DialogueReader.GetDialogue () != IntroDialogue3) {
                                    DialogueReader.Read (IntroDialogue3);
                                }
                            }
                            else if (!IntroDialogue4.HasBeenPlayed) {
                                if (DialogueReader.GetDialogue () != IntroDialogue4)
                                    DialogueReader.Read (IntroDialogue4);
                            }
                            else if (!IntroDialogue5.HasBeenPlayed) {
                                if (DialogueReader.GetDialogue () != IntroDialogue5)
                                    DialogueReader.Read (IntroDialogue5);
                            }
                            else {

                                // Reached after the fifth dialogue: the main menu goes behind, the
                                // tutorial chain starts, and the next frame enters the else branch
                                // below.
                                MainMenu.SetAsFirstSibling ();
                                introIsDone = true;
                                tutoManager.LaunchTutoChain ();
                            }


                        }
                        else if (DialogueReader.GetDialogue () != IntroDialogue) {
                            DialogueReader.Read (IntroDialogue);
                            PauseSpeed ();
                        }

                    }
                    else //if the intro is over we can stop the game
                    {
                        // Pauses the game, brings the game screen to the front and marks the
                        // tutorial done, after which daily updates can run.
                        introIsTotalyDone = true;
                        PauseSpeed ();
                        GameScreen.SetAsLastSibling ();
                        TutoManager.tutoIsDone = true;
                    }
                }
                else {
                    // The skip path reaches the same final state, but without pausing the game.
                    introIsTotalyDone = true;
                    GameScreen.SetAsLastSibling ();
                    TutoManager.tutoIsDone = true;
                }
            }
            else if (GlobalGameVariables.date.Subtract (lastupdate).TotalDays >= 1) //DAILY UPDATE
            {
                lastupdate = GlobalGameVariables.date;

                // A value below 5 does nothing, a value from 5 to 9 starts an attack, and higher
                // values have no effect.
                int rand = GameMethodes.getRandomNumberInRangeNotEquiprobable (0, 20); //pour savoir quel genre d'event va apparaitre
                // Daily food use is half the population. With population 20, food drops by 10, so
                // 150 becomes 140. If food is at or below that amount, a message is sent and
                // nothing is eaten.
                if (LevelValue.GetValue (MATERIALS.FOOD) <= LevelValue.GetValue (MATERIALS.POPULATION) / 2) {
                    MessageManager.SendGlobalMessage ("Nous n'avons plus de nourriture en stock.", MessageImportance.announce);

                }
                else {
                    LevelValue.ChangeValue (MATERIALS.FOOD, LevelValue.GetValue (MATERIALS.POPULATION) / -2, changeMaxValue: false); //On consomme la nourriture de la population
                }
                // Production is the hourly rate times 24. It runs even on days when nothing was
                // eaten, and FoodProductionPerHour starts at 0 in GlobalGameVariables.
                LevelValue.ChangeValue (MATERIALS.FOOD, GlobalGameVariables.FoodProductionPerHour * 24, false); // production des laboratoires sur la journée

                bool pauseGame = false;
                if (rand < 5) {
                    //POSSIBILITY OF NEW CIVILIAN
                }
                else if (rand < 10) //POSSIBILITY OF ATTACK
                {
                    BaseManager.GenerateAttack ();
                    pauseGame = true;
                }
                // Only the attack branch sets pauseGame, so the game pauses on attack days only.
                if (pauseGame) {
                    GameMethodes.PauseGame ();


                }
                // Checked on every daily update, whatever the food and event results were.
                if (LevelValue.GetValue (FACTIONS.HUMANS_SHADOW_COUNCIL) <= 10)// Si on a pas assez de confiance du conseil, on perd un point dans cette valeur
                {
                    CouncilTrustLevelDisplease++;
                    Debug.Log ("Lost a day");
                    // On the tenth displeased day the warning pauses the game once and grants the
                    // days it announces; each later displeased day spends one, and once none is
                    // left the game over pauses the game.
                    if (CouncilTrustLevelDisplease >= 10 && (SecondChance || --DaysToCorrect < 0))
                    {
                        GameMethodes.PauseGame (true);
                        // SecondChance starts true, so the warning is built before it is read
                        // below.
                        if (SecondChance == true) { // On set le DialogueObject pour obtenir un court délai de dernière chance pour corriger la situation
                            Debug.Log ("on configure le dialogue de seconde chance");
                            // ConfigurePreGameOverDialogue returns the granted days without the
                            // flat 10, so adding 10 here makes this count match the number shown
                            // in the warning text.
                            DaysToCorrect = ConfigurePreGameOverDialogue () + 10;
                            SecondChance = false; }

                        // Worked example: the warning comes on the 10th displeased day with
                        // DaysToCorrect at 10. Displeased days 11 to 20 lower it from 9 to 0
                        // without entering this block. Day 21 brings it to -1 and shows the game
                        // over.
                        if (DaysToCorrect >= 0) { Debug.Log ("on affiche le dialogue de seconde chance");
                            DialogueReader.Read (PreGameOverDialogue); // On montre le Dialogue avertissant le joueur de son délai
                        }
                        else { Debug.Log ("on affiche le dialogue de game over");
                            DialogueReader.Read (GameOverDialogue); }// On importe le dialogue de défaite
                    }
                }
            }
        }
    }
    /***
     * Article pour la démo
     */
    public void EndDemo () {
        // FixedUpdate then fades in the to-be-continued panel on each step.
        DemoIsEnded = true;
    }
    /***
     * ARticle pour la démo
     */
    public void GoToTipee () {
        // Opens an external page in the system browser through Application.OpenURL.
        Application.OpenURL ("https://donate.example/studio-page");
    }
    /***
     * ARticle pour la démo
     */
    public void GoToFaceBook () {
        // Opens an external page in the system browser through Application.OpenURL.
        Application.OpenURL ("https://social.example/game-page");
    }
    /***
     * ARticle pour la démo
     */
    void FixedUpdate () {
        if (DemoIsEnded) {
            // Turning on raycastTarget lets the panel catch pointer input, so the UI beneath it
            // cannot be used.
            ToBeContinuedPanel.raycastTarget = true;
            ToBeContinuedPanel.gameObject.SetActive (true);
            // Colour channels run from 0 to 1: the panel's alpha grows by 0.1 each fixed step
            // while below 235/255, that of its first child image and of its texts while below 1.
            if (ToBeContinuedPanel.color.a < 235f / 255f) {
                ToBeContinuedPanel.color += new Color (0, 0, 0, 0.1f);
                if (ToBeContinuedPanel.GetComponentsInChildren<Image> () [1].color.a < 1f) {
                    ToBeContinuedPanel.GetComponentsInChildren<Image> () [1].color += new Color (0, 0, 0, 0.1f);
                }
            }
            foreach (Text texts in ToBeContinuedPanel.GetComponentsInChildren<Text>()) {
                if (texts.color.a < 1f)
                    texts.color = texts.color + new Color (0, 0, 0, 0.1f);
            }
        }

        // Game time only moves when not paused. Each fixed step adds GameSpeed seconds and
        // rewrites the clock text.
        if (!GlobalGameVariables.PauseActive) {
            GlobalGameVariables.date = GlobalGameVariables.date.AddSeconds (GlobalGameVariables.GameSpeed);
            CycleDayNight.text = GlobalGameVariables.date.ToString ("HH:mm    dd / MM / yyyy");
        }
    }

    public void IncreaseSpeed () {
        // The speed triples while it is under 400: 8, 24, 72, 216, 648, and then stops.
        if (GlobalGameVariables.GameSpeed < 400) {
            GlobalGameVariables.GameSpeed = GlobalGameVariables.GameSpeed * 3;
        }
    }

    public void PauseSpeed () {
        // Calls PauseGame with no argument, while other pauses in this class pass true.
        GameMethodes.PauseGame ();
    }

    public void DecreaseSpeed () {
        // The speed is divided by 3 while it is above 1: 8 becomes 2.67 and then 0.89. Pressing
        // increase from there gives 2.67 and then 8 again.
        if (GlobalGameVariables.GameSpeed > 1) {
            GlobalGameVariables.GameSpeed = GlobalGameVariables.GameSpeed / 3;
        }
    }

    public void reset () {
        // Clears the dialogue holder. DisplayMainMenu calls this when leaving the game for the
        // menu.
        DialogueReader.ResetDialogueHolder ();
        Debug.Log ("RESET OF THE GAME SCENE");
    }

    public void GenerateDialog () {
        Debug.Log ("jklhjkljkljlk");
        // Picks a random material and uses its display's logo as the portrait. A material missing
        // from GameValues makes the indexer throw.
        LevelValue valueDisplay = GameValues[GameMethodes.GetRandomValue()].Display;
        // The game is paused before the null check, so it stays paused even when no dialogue is
        // shown.
        GameMethodes.PauseGame (true);
        if (valueDisplay != null) {
            DialogueObject obj = new DialogueObject (valueDisplay.logo.sprite);
            DialogueReader.Read (obj);
            Debug.Log ("qgtshgystghrdfhg");
        }
    }

    public void GenerateDialog (DialogueObject dialogue) {
        // Always pauses. A null dialogue leaves the game paused with nothing to read.
        GameMethodes.PauseGame (true);
        if (dialogue != null)
            DialogueReader.Read (dialogue);
    }

    /// <summary>
    /// Rebuilds the warning each time it is called and returns the extra days. Example: trust 3,
    /// Dark Alf at 95 (5), Light Alf at 75 (2), locals at 50 (1) gives 11; the alien line is added,
    /// the text says 21 days, and Update sets DaysToCorrect to 21.
    /// </summary>
    public int ConfigurePreGameOverDialogue () {
        PreGameOverDialogue = new DialogueObject (Faction.getFaction (FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite (Faction.CharName.BASE_SHADOWCOUNCIL));
        PreGameOverDialogue.EndRightAfterChoice = true;
        PreGameOverDialogue.PreChoicetext.Add ("Nous vous informons que vous n'avez pas atteint vos objectifs minimaux...");
        int corrigingDays = 0;
        // With trust at 0 or below, no faction bonus is added either, so the result is 0 and the
        // text says 10 days.
        if (CouncilTrustLevel > 0) {
            PreGameOverDialogue.PreChoicetext.Add ("Le conseil a décidé que, au vu de vos état de services, nous avons décidé de vous laissez quelques jours de plus pour corriger la situation.");
            corrigingDays = (CouncilTrustLevel + GetFactionApreciationDelay (FACTIONS.DARK_ALF) + GetFactionApreciationDelay (FACTIONS.LIGHT_ALF) + GetFactionApreciationDelay (FACTIONS.HUMANS_LOCALS));
            if (corrigingDays != CouncilTrustLevel) {
                PreGameOverDialogue.PreChoicetext.Add ("Les diplomates aliens ont également intercédé en votre faveur.");
            }
        }
        PreGameOverDialogue.PreChoicetext.Add ("Que nous soyens EXTREMENT CLAIRS: vous avez " + (corrigingDays + 10) + " jours pour corriger vos erreurs. Echouez et vous serez relevé de vos fonctions.");
        PreGameOverDialogue.PreChoicetext.Add ("Considérez vous comme prévenu...");
        PreGameOverDialogue.ChoiceValues.Add (new Choice ("Continuer", new List<string> ()));
        return corrigingDays;
    }

    /// <summary>
    /// All the bounds are strict: a value of exactly 90 gives 2, exactly 70 gives 1, and exactly 30
    /// gives 0.
    /// </summary>
    int GetFactionApreciationDelay (FACTIONS value) {
        if (LevelValue.GetValue (value) > 90) {
            return 5;
        }
        else if (LevelValue.GetValue (value) > 70) {
            return 2;
        }
        else if (LevelValue.GetValue (value) > 30) {
            return 1;
        }
        return 0;
    }

    public void DisplayMainMenu () {
        MainMenu.SetAsLastSibling ();

        // Clearing SceneIsLoaded stops Update from running the intro and daily logic while the
        // menu is open.
        GlobalGameVariables.SceneIsLoaded = false;
        reset ();
    }

    /// <summary>
    /// Clearing both intro flags makes Update restart the intro state machine on the next frame.
    /// </summary>
    public void NewGame () {
        MainMenu.SetAsFirstSibling ();
        this.transform.SetAsLastSibling ();
        introIsTotalyDone = false;
        introIsDone = false;

    }
    /// <summary>
    /// Loads the faction's description into the diplomacy panel and brings that panel to the front.
    /// </summary>
    public static void LoadDiplomacyPanel (FACTIONS value) {
        FindObjectOfType<DiplomacyManager> ().LoadDescription (Faction.getFaction (value));
        FindObjectOfType<DiplomacyManager> ().transform.SetAsLastSibling ();
    }
    //UTILE
    public static string GetTimeBeforeStarvation () {
        // Days left = food / (population / 2), since daily consumption is half the population.
        // Food 150 and population 20 gives 15, in whole days. A population of 0, like 1, eats
        // nothing; it is counted as 1.
        return (LevelValue.GetValue (MATERIALS.FOOD) * 2 / Mathf.Max (1, LevelValue.GetValue (MATERIALS.POPULATION)) + Text_Gnl.Text_General [SelectedLanguage] [Text_Gnl.Text_Gnl_ID.DAY]);
    }

    /// <summary>
    /// Each SetAsFirstSibling moves that panel to the first position. If they share a parent, the
    /// order ends as Expedition, Diplomacy, Mission, then Base.
    /// </summary>
    internal void ResetPanelPlacement () {
        BaseManager.transform.SetAsFirstSibling ();
        MissionPanel.transform.SetAsFirstSibling ();
        DiplomacyPanel.transform.SetAsFirstSibling ();
        ExpeditionPanel.transform.SetAsFirstSibling ();
    }
}
