using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a slider's current value in a Text label, refreshing it on every physics step.
/// </summary>
public class SliderSynch : MonoBehaviour {

    [SerializeField]
    public Text text;
    [SerializeField]
    public Slider slider;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// FixedUpdate runs at the physics rate rather than once per frame, so the label can trail a
    /// slider drag by up to one fixed step.
    /// </summary>
    void FixedUpdate()
    {
        // Concatenating with an empty string turns the float into text using its default ToString
        // format, for example 0.5 shows as "0.5".
        text.text = "" + slider.value;
    }
}
