using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Routes every ToolTip through one shared ToolTipManager. The tooltip field must be set before any
/// pointer enters a ToolTip.
/// </summary>
public static class TooltipMethods  {

    public static ToolTipManager tooltip;
	/// <summary>
    /// This is to set the string of the tool tip via any ToolTip
    /// </summary>
    /// <param name="tooltipMessage"></param>
	public static void SetToolTip(string tooltipMessage)
    {
        if (tooltip != null)
        {
            tooltip.gameObject.SetActive(true);
            // The text is only assigned when it differs, which avoids marking the UI Text dirty on
            // every hover.
            if (tooltip.ToolTiptext.text != tooltipMessage)
            {
                tooltip.ToolTiptext.text = tooltipMessage;
            }
        }
        else
        {
            Debug.LogError("No toolTip Manager found!");
        }
    }



    internal static void ResetSize()
    {
        // Sizes the panel to the text's rect plus 10 units in each dimension, for example 200x40
        // text gives a 210x50 panel. Unlike SetToolTip, this throws if tooltip is null.
        tooltip.GetComponent<RectTransform>().sizeDelta = tooltip.ToolTiptext.rectTransform.sizeDelta + new Vector2(10f, 10f);

    }
}
