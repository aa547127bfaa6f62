/*
 * Plays one tutorial step made of a dimming mask, a character image and a speech bubble whose text
 * is typed out. Awake stores the full text and shows only its first character. FixedUpdate then
 * fades the mask in and reveals the rest tick by tick until the Next button appears. Next sets
 * hasBeenPlayed, after which FixedUpdate fades and slides the pieces out. It sets IsEnded once all
 * have faded, and the tutorial manager polls that flag to hide the step.
 */
using UnityEngine;
using BifrostProject;
using UnityEngine.UI;

public class Tuto : MonoBehaviour
{
    [SerializeField]
    public Text TutoText;
    [SerializeField]
    public Button NextButton;
    [SerializeField]
    public Image Character;
    [SerializeField]
    public Image Mask;
    [SerializeField]
    public Transform linkedPanel;

    /// <summary>
    /// When set, Awake flips outModifier to -1, so the character slides left on exit instead of
    /// right.
    /// </summary>
    public bool OutByLeftSide;

    public bool hasBeenPlayed = false;
    public bool IsEnded = false;
    public bool CharacterDisapear = true;
    string textValue= string.Empty;//to memorise the whole text to display
    int outModifier = 1;
    /// <summary>
    /// With 1, one character is revealed per tick; speedDisplay sets 3.
    /// </summary>
    int stepSize = 1;
    // Use this for initialization
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {


    }

    public void AlterColor(Color color, bool substract = false)
    {
        foreach (Image img in Mask.GetComponentsInChildren<Image>(true))
        {
            if(!substract)
                img.color += color;
            else
                img.color -= color;
        }
    }

    /// <summary>
    /// Only active images are set here, while AlterColor also reaches inactive ones.
    /// </summary>
    public void ChangeColor(Color color)
    {
        foreach (Image img in Mask.GetComponentsInChildren<Image>())
        {
            img.color = color;
        }
    }
    public float GetColorAlpha()
    {
        // Mask is itself an Image, and GetComponentInChildren checks the object itself first, so
        // this is Mask's own alpha.
        return Mask.transform.GetComponentInChildren<Image>(true).color.a;
    }

    void FixedUpdate()
    {
        // Starting from 0, steps of 0.01 bring the mask to about 0.65 in some 65 ticks.
        if (!hasBeenPlayed && GetColorAlpha() < .65f)
        {
            AlterColor(new Color(0, 0, 0, 0.01f));
        }
        if (textValue != TutoText.text)
        {
            // The shown text is a prefix of the stored text: the remaining text follows it.
            string remainingText = textValue.Substring(TutoText.text.Length);
            // With stepSize 3, a shown "H" of "Hello" leaves "ello", so "Hell" is shown and "o"
            // follows on the next tick.
            TutoText.text += remainingText[0];
            if (stepSize != 1)//so jump letters
            {
                if (remainingText.Length > 1)
                    TutoText.text += remainingText[1];
                if (remainingText.Length > 2)
                    TutoText.text += remainingText[2];
            }
        }
        else if (TutoText.text != string.Empty && textValue != string.Empty && !hasBeenPlayed)
        {
            // The button appears only once the whole text is out, and only until Next is pressed.
            NextButton.gameObject.SetActive(true);
        }
        if (hasBeenPlayed)
        {
            Image txtBubble = TutoText.GetComponentInParent<Image>();
            if (txtBubble.color.a > 0)
            {

                txtBubble.rectTransform.localPosition += new Vector3(0, 4, 0);
                txtBubble.color += new Color(0, 0, 0, -0.02f);
            }

            if (Character.color.a > 0 && CharacterDisapear)
            {
                Character.rectTransform.localPosition += new Vector3(outModifier * 4, 0, 0);
                Character.color += new Color(0, 0, 0, -0.01f);
            }
            if (GetColorAlpha() >= 0)
            {
                AlterColor(new Color(0, 0, 0, -0.1f));
            }


            bool maskFaded, characterGone, bubbleFaded;
            maskFaded = characterGone = bubbleFaded = false;
            if (GetColorAlpha() <= 0)
            {
                maskFaded = true;
                Debug.Log("BG a drop:");
            }
            if (Character.color.a <= 0 || !CharacterDisapear)
            {
                Debug.Log("CH a drop:");
                characterGone = true;
            }
            if (txtBubble.color.a <= 0)
            {
                Debug.Log("TXT a drop:");
                bubbleFaded = true;
            }


            // The step ends only when the mask, the character and the bubble have all faded out,
            // once.
            if (maskFaded && characterGone && bubbleFaded && !IsEnded)
            {
                IsEnded = true;
                GetComponent<CanvasRenderer>().DisableRectClipping();
                Material newMat = new Material(Shader.Find("Diffuse"));
                newMat.hideFlags = HideFlags.HideAndDontSave;
            }
        }
    }
    public void speedDisplay()
    {
        stepSize = 3;
    }

    public void Next()
    {
        hasBeenPlayed = true;
        NextButton.transform.gameObject.SetActive(false);
    }

    void Awake()
    {
        
        textValue = TutoText.text;
        // The text must hold at least one character.
        TutoText.text = textValue[0] + string.Empty;

        // The mask starts fully transparent so that FixedUpdate can fade it in.
        ChangeColor(new Color(Mask.color.r, Mask.color.g, Mask.color.b, 0));
        
        if (OutByLeftSide)
        {
            outModifier = -1;
        }
    }
}
