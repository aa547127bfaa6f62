/*
 * Runs one mouse-following tooltip: the first instance registers itself in a static slot and
 * hides, and each physics step repositions it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolTipManager : MonoBehaviour
{
	[SerializeField]
	public Text ToolTiptext;

	public static ToolTip ActiveTooltip;

	private void Start()
	{
	}

	private void Awake()
	{
		Canvas canvas = GetComponentInParent<Canvas>();
		if (canvas != null)
		{
			canvas.sortingOrder = 100;
			canvas.planeDistance = 100f;
		}
		// Later instances skip registration, stay active and only log a warning.
		if (TooltipMethods.tooltip == null)
		{
			TooltipMethods.tooltip = this;
			gameObject.SetActive(false);
		}
		else
		{
			Debug.LogWarning("Cautious, there is more than one tooltip manager! Plugin may not work properly");
		}
	}

	private void FixedUpdate()
	{
		RectTransform TipRect = (RectTransform)transform;
		// A tooltip 30 units high lands 60 units below the cursor.
		TipRect.anchoredPosition = Input.mousePosition - new Vector3(0f, TipRect.sizeDelta.y * 2f, 0f);
	}
}
