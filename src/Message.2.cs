/*
 * A notification slot that shows a text with an importance icon, stays fully visible for a number
 * of fixed steps, then fades its Image out and deactivates itself. Configure reactivates it, so
 * one slot can be reused.
 */
using UnityEngine;
using UnityEngine.UI;

public class Message : MonoBehaviour
{
    //externes
    [SerializeField] public Text MessageValue;
    [SerializeField] public Image MessageImportance;

    public int Duration;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (gameObject.activeSelf)
        {
            if (Duration > 0)
            {
                Duration--;
            }
            else
            {
                GetComponent<Image>().CrossFadeAlpha(0, 2, true);

                if (GetComponent<Image>().canvasRenderer.GetAlpha() <= 0.01f)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }

    public void Configure(string message, MessageImportance importance)
    {
        transform.SetAsFirstSibling();
        gameObject.SetActive(true);
        MessageValue.text = message;
        MessageImportance.sprite = Resources.Load<Sprite>("MessageManager/Icons/" + importance);
        // Duration is the enum's integer value times 60 fixed steps.
        Duration = (int)importance * 60;
        // Resets alpha instantly, so a slot reused mid-fade appears at full opacity.
        GetComponent<Image>().CrossFadeAlpha(1, 0, true);
    }
}
