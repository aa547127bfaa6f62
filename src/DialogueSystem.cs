/*
 * Drives a dialogue panel that types one line at a time into a text box, pauses, shows choice
 * buttons and, after a pick, types the chosen branch. SetDialogue loads a DialogueObject, and
 * FixedUpdate steps through it using textValue, waiter, ChoiceMade and isDone as shared state.
 * ApplyChoice applies a choice's consequences and restarts the line index for the text that
 * follows the choice. EndConversation clears everything and sends the panel behind its siblings.
 * The static helpers reach the panel through Self, which Awake sets, so they only work after that
 * has run.
 */
using BifrostProject;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueReader : MonoBehaviour
{
    /// <summary>
    /// Becomes true once the current line is fully typed. SetText clears it, and FixedUpdate waits
    /// on it before moving to the next line.
    /// </summary>
    public bool isDone;

    [SerializeField]
    public Text textHolder;

    [SerializeField]
    public Image imageHolder;

    [SerializeField]
    public HorizontalLayoutGroup ChoicePanel;

    public List<Button> ChoiceList = new List<Button>();

    /// <summary>
    /// AlreadyDoneText holds the part of the current line typed so far and is cleared when the line
    /// ends, while textHolder keeps every earlier line.
    /// </summary>
    private string remainingText = string.Empty;
    private string AlreadyDoneText = string.Empty;

    [SerializeField]
    public Button EndDialogueButton;

    [SerializeField]
    public Game game;

    [SerializeField]
    public Button PrefabChoice;

    private bool ChoiceDisplayed;

    public string text = string.Empty;

    /// <summary>
    /// Index into PreChoicetext before a choice is made, and into the chosen PostChoiceText after
    /// it. ApplyChoice resets it to 0.
    /// </summary>
    private int textValue;

    private Choice ChoiceMade;

    /// <summary>
    /// ResetHolder does not clear this. A QuickText call made while no line is typing therefore
    /// waits for the next line, even one in a later dialogue.
    /// </summary>
    private bool quickText;

    private DialogueObject DialogueValue;

    /// <summary>
    /// Tick counter for FixedUpdate. A new line starts once it reaches 10, and typing runs only
    /// while it is above 0. Starting at -1 adds one tick to the first pause: 11 increments come
    /// before the first line.
    /// </summary>
    private int waiter = -1;

    /// <summary>
    /// Holds the last instance to run Awake, and every static method here goes through it.
    /// </summary>
    public static DialogueReader Self;

    public DialogueObject MyDialogueValue;

    public static void Read(DialogueObject obj)
    {
        Self.SetDialogue(obj);
    }

    public static DialogueObject GetDialogue()
    {
        return Self.GetDialogueObject();
    }

    public void SetDialogue(DialogueObject dialogue)
    {
        // This replaces whatever IsDialogueOnly the constructor set. It stays true only when no
        // choice has a consequence, so choices whose Consequences are all empty get just the end
        // button instead of their own buttons.
        bool tempBool = true;
        transform.SetAsLastSibling();
        foreach (Choice c in dialogue.ChoiceValues)
        {
            if (c.Consequences != null && c.Consequences.Count > 0)
            {
                tempBool = false;
            }
        }
        dialogue.IsDialogueOnly = tempBool;
        transform.SetAsLastSibling();
        // ResetHolder sets DialogueValue to null, so it has to run before the assignment below.
        ResetHolder();
        DialogueValue = dialogue;
        imageHolder.sprite = dialogue.characterSpeaking;
    }

    public static void ResetDialogueHolder()
    {
        Self.ResetHolder();
    }

    public void ResetHolder()
    {
        textHolder.text = string.Empty;
        textValue = 0;
        isDone = false;
        ChoiceMade = null;
        ChoiceDisplayed = false;
        text = string.Empty;
        EndDialogueButton.gameObject.SetActive(false);
        ChoiceList = new List<Button>();
        AlreadyDoneText = string.Empty;
        waiter = -1;
        DialogueValue = null;
        GameMethodes.DestroyAllChildren(ChoicePanel.gameObject);
    }

    public DialogueObject GetDialogueObject()
    {
        return DialogueValue;
    }

    // Use this for initialization
    private void Awake()
    {
        Self = this;
    }

    private void Update()
    {
    }

    public void SetText(string value)
    {
        this.text = value + "\n";
        this.isDone = false;
    }

    public void SetImage(Image value)
    {
        imageHolder = value;
    }

    public void QuickText()
    {
        quickText = true;
    }

    private void FixedUpdate()
    {
        if (DialogueValue != null)
        {
            // Typing step. waiter stays above 0 for the whole line, so each FixedUpdate call adds
            // one character, or the whole rest after QuickText. Example: for "Hi\n" the ticks
            // append H, i and the newline, and the next tick finds nothing left and sets isDone.
            if (!isDone && waiter > 0)
            {
                // The first character of a line finds AlreadyDoneText empty and so takes the whole
                // text as remaining.
                if (!GameMethodes.IsEmpty(AlreadyDoneText) && !GameMethodes.IsEmpty(textHolder.text))
                {
                    // What has already been typed is a prefix of text: the rest follows it.
                    remainingText = text.Substring(AlreadyDoneText.Length);
                }
                else
                {
                    remainingText = text;
                }
                GameMethodes.ScrollToBottom(textHolder.GetComponentInParent<ScrollRect>());
                if (remainingText.Length <= 0)
                {
                    this.isDone = true;
                    AlreadyDoneText = string.Empty;
                }
                else if (quickText)
                {
                    quickText = false;
                    textHolder.text += remainingText;
                    AlreadyDoneText += remainingText;
                }
                else
                {
                    textHolder.text += remainingText[0];
                    AlreadyDoneText += remainingText[0];
                }
            }
            else
            {
                // Pause step. A line finishes with waiter at 1, so 9 counting ticks pass before
                // the next line starts.
                if (waiter >= 10)
                {
                    // All pre-choice lines have been shown. An empty PreChoicetext matches on the
                    // first step, so the buttons appear at once. waiter is not reset in this
                    // branch, so the check repeats every tick, and ChoiceDisplayed stops the
                    // buttons from being added again.
                    if (DialogueValue.PreChoicetext.Count == textValue && ChoiceMade == null)
                    {
                        if (!ChoiceDisplayed)
                        {
                            if (DialogueValue.IsDialogueOnly)
                            {
                                Button endButton = Instantiate(PrefabChoice, ChoicePanel.transform);
                                endButton.GetComponentInChildren<Text>().text = "Transmission Terminée";
                                endButton.onClick.AddListener(() =>
                                {
                                    EndConversation();
                                });
                                ChoiceList.Add(endButton);
                            }
                            else
                            {
                                // C# gives foreach a fresh variable on each pass, so each lambda
                                // captures its own c and each button applies its own choice. A
                                // choice that IsChoiceAvailable rejects still gets a button, but
                                // that button is not interactable.
                                foreach (Choice c in DialogueValue.ChoiceValues)
                                {
                                    Button choiceButton = Instantiate(PrefabChoice, ChoicePanel.transform);
                                    choiceButton.GetComponentInChildren<Text>().text = c.ChoiceText;
                                    if (!IsChoiceAvailable(c))
                                        choiceButton.interactable = false;
                                    choiceButton.onClick.AddListener(() =>
                                    {
                                        ApplyChoice(c);
                                    });
                                    ChoiceList.Add(choiceButton);
                                }
                            }
                            ChoiceDisplayed = true;
                        }
                    }
                    else
                    {
                        // After a choice, the same index walks PostChoiceText. Once it passes the
                        // end, the end button is activated. Because waiter and textValue keep
                        // cycling, it is activated again every 10 ticks.
                        if (DialogueValue.PreChoicetext.Count > textValue && ChoiceMade == null)
                        {
                            SetText(DialogueValue.PreChoicetext[textValue]);
                        }
                        else if (ChoiceMade != null && ChoiceMade.PostChoiceText.Count > textValue)
                        {
                            SetText(ChoiceMade.PostChoiceText[textValue]);
                        }
                        else if (ChoiceMade != null && ChoiceMade.PostChoiceText.Count <= textValue)
                        {
                            EndDialogueButton.gameObject.SetActive(true);
                        }
                        waiter = 0;
                        textValue++;
                    }
                }
                else
                {
                    waiter++;
                }
            }
        }
    }

    public void EndConversation()
    {
        // Reads DialogueValue before ResetHolder sets it to null.
        Debug.Log("Ended conversation " + DialogueValue.ToString());
        GameMethodes.PauseGame(false);
        DialogueValue.HasBeenPlayed = true;
        ResetHolder();
        // In a Unity UI parent the first sibling draws behind the others. This hides the panel
        // without disabling it, which is what Hide also does, but Hide does not reset.
        transform.SetAsFirstSibling();
    }

    public void ApplyChoice(Choice choice)
    {
        DialogueObject dialogue = DialogueValue;
        ChoiceMade = choice;
        // With waiter and textValue back at 0, FixedUpdate counts 10 ticks and then types the
        // first PostChoiceText line.
        waiter = 0;
        textValue = 0;
        foreach (KeyValuePair<System.Object, int> kvp in choice.Consequences)
        {
            // Each consequence key and amount goes to LevelValue.ChangeValue, with false as the
            // third argument.
            LevelValue.ChangeValue(kvp.Key, kvp.Value, false);
        }
        GameMethodes.DestroyAllChildren(ChoicePanel.gameObject);
        // EndConversation nulls DialogueValue through ResetHolder, so the dialogue is read from
        // the copy taken first.
        if (dialogue.EndRightAfterChoice)
        {
            EndConversation();
        }
        // Checked even when EndRightAfterChoice has already ended the conversation above.
        if (dialogue.ReturnToMainMenu)
        {
            GlobalGameVariables.Game.DisplayMainMenu();
        }
    }

    /// <summary>
    /// A choice is unavailable when any consequence would bring a displayed value to zero or below.
    /// For example, a value showing 5 with a consequence of -5 gives 0, so the choice is blocked.
    /// The check reads the number of the value that each display is linked to.
    /// </summary>
    public bool IsChoiceAvailable(Choice choice)
    {
        foreach (KeyValuePair<System.Object, int> kvp in choice.Consequences)
        {
            // A positive amount also blocks when the sum stays at or below zero: a value of -3
            // with +2 gives -1. Keys that no LevelValue under game is linked to block nothing.
            // GetComponentsInChildren runs again for each consequence.
            foreach (LevelValue lv in game.GetComponentsInChildren<LevelValue>())
            {
                if (lv.LinkedValue.GetValueID().Equals(kvp.Key) && lv.LinkedValue.GetActualValue() + kvp.Value <= 0)//can't apply decreasing action when it's too low
                    return false;
            }
        }
        return true;
    }

    internal static void Hide()
    {
        Self.transform.SetAsFirstSibling();
    }

    internal static void Display()
    {
        // Unlike Hide, which only moves the panel, this also activates the object.
        Self.gameObject.SetActive(true);
        Self.transform.SetAsLastSibling();
    }
}

/// <summary>
/// One option in a dialogue: the button label, the lines typed after it is chosen, and the amounts
/// it applies, keyed by value ID.
/// </summary>
public class Choice
{
    public string ChoiceText = string.Empty;

    public List<string> PostChoiceText = new List<string>();

    public Dictionary<System.Object, int> Consequences = new Dictionary<System.Object, int>();

    public Choice(string choiceText, List<string> postchoicetext)
    {
        ChoiceText = choiceText;
        // Keeps the caller's list itself, so later edits to that list show here.
        PostChoiceText = postchoicetext;
    }

    public bool AddConsequence(System.Object FirstValue, int quentity)
    {
        // Returns whatever GameMethodes.Adding returns for this dictionary, key and amount.
        return GameMethodes.Adding(Consequences, FirstValue, quentity);
    }
}

public class DialogueObject
{
    /// <summary>
    /// Any IsDialogueOnly value set by a constructor is replaced when the dialogue goes through
    /// SetDialogue.
    /// </summary>
    public bool EndRightAfterChoice, ReturnToMainMenu, IsDialogueOnly, HasBeenPlayed;
    public List<string> PreChoicetext = new List<string>();
    public List<Choice> ChoiceValues = new List<Choice>();
    public Sprite characterSpeaking;
    private List<string> PostChoicetexts = new List<string>();

    public DialogueObject(Sprite speakingCharacter, List<string> PreChoiceText, bool endafterchoice = false)
    {
        characterSpeaking = speakingCharacter;
        PreChoicetext = PreChoiceText;
        IsDialogueOnly = true;
        EndRightAfterChoice = endafterchoice;
    }

    public DialogueObject(Sprite speakingCharacter, List<string> PreChoiceText, List<Choice> Choices, bool endafterchoice = false)
    {
        characterSpeaking = speakingCharacter;
        PreChoicetext = PreChoiceText;
        ChoiceValues = Choices;
        this.IsDialogueOnly = false;
        EndRightAfterChoice = endafterchoice;
    }

    /// <summary>
    /// This constructor and the Faction one below leave PreChoicetext and ChoiceValues empty, so
    /// when read they show the end button straight away.
    /// </summary>
    public DialogueObject(Sprite speakingCharacter)
    {
        characterSpeaking = speakingCharacter;
    }

    public DialogueObject(Faction value)
    {
        characterSpeaking = value.GetRandomSprite();
    }

    /// <summary>
    /// The integer part of the value is the start index and the first decimal the count. For
    /// example, 2.3 gives GetRange(2, 3).
    /// </summary>
    public List<string> getPostChoicetext(KeyValuePair<string, float> ChoiceMade)
    {
        // Rounding the fraction times ten absorbs float error: 2.3f minus 2 is not exactly 0.3,
        // but times ten it rounds to 3. GetRange throws ArgumentOutOfRangeException when start
        // plus count runs past the end of PostChoicetexts.
        return PostChoicetexts.GetRange((int)System.Math.Truncate(ChoiceMade.Value), Mathf.RoundToInt((ChoiceMade.Value - (int)System.Math.Truncate(ChoiceMade.Value)) * 10));
    }
}
