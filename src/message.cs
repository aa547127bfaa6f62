using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Single pop-up panel, reached through the static Object.
/// </summary>
public class message : MonoBehaviour {
    //externes
    [SerializeField] public Text Title;
    [SerializeField] public Text Description;

    public static message Object;
    // Use this for initialization
    void Start () {
        // Object is only set once Start has run. Calls to message.Object before that find null.
        Object = this;

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Configure(string title,string description)
    {
        Title.text = title;
        Description.text = description;
        // Moving it to the last sibling draws it above the other UI under the same parent.
        transform.SetAsLastSibling();
    }
}
