/*
 * Shows a shared tooltip while the pointer is over a UI element. On enter, a ToolTip writes its
 * text through TooltipMethods, records itself as ToolTipManager.ActiveTooltip and flags a resize
 * for its next FixedUpdate. After exit, only the active ToolTip counts fixed steps, and it hides
 * the tooltip on the eleventh. Entering again resets that count. ToolTipObject supplies a fixed
 * prefix plus an optional live value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
public class ToolTip : MonoBehaviour , IPointerEnterHandler, IPointerExitHandler {
    [SerializeField]
    public string Value;
    public ToolTipObject tooltipObject;
    int temporalDelay;
    bool IsActive;
    // Use this for initialization
    void Start () {
	
	}

    bool resetsizeticker;
    void FixedUpdate()
    {
        if (ToolTipManager.ActiveTooltip == this)
        {
            if (IsActive == false)
            {
                // Counts fixed steps since the pointer left. The tooltip hides once the count
                // passes 10, which is about 0.22 s at Unity's default 0.02 s fixed step.
                temporalDelay++;
                if (temporalDelay> 10)
                {
                    TooltipMethods.tooltip.gameObject.SetActive(false);
                    temporalDelay = 0;
                }
            }
            else
            {
                temporalDelay = 0;
            }
            if (resetsizeticker)
            {
                TooltipMethods.ResetSize();
                resetsizeticker = false;
            }
        }

    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        if (IsActive == false)
        {
            if (tooltipObject==null)
            {
                TooltipMethods.SetToolTip(Value);
            }
            else
            {
                TooltipMethods.SetToolTip(tooltipObject.getObjectString());
            }

            temporalDelay = 0;
            IsActive = true;
            
            resetsizeticker = true;
            ToolTipManager.ActiveTooltip = this;
        }
    }

    //Detect when Cursor leaves the GameObject
    public void OnPointerExit(PointerEventData eventData)
    {
        IsActive = false;
        Debug.Log("out");

    }


}
public class ToolTipObject
{
    public Func<object> valueMethod;
    public string value = string.Empty;
    public ToolTipObject(string v, Func<object> valueMethod = null)
    {
        this.value = v;
        this.valueMethod = valueMethod;
    }
    /// <summary>
    /// This is to get automated string for the tooltip, with an optional method called.
    /// </summary>
    /// <returns></returns>
    public string getObjectString()
    {
        if (valueMethod != null)
        {

            // valueMethod runs on every call, so the value is current. For example, a prefix of
            // "Max Energie: " and a result of 120 give "Max Energie: 120".
            return value + valueMethod().ToString();
        }
        return value;
    }
}
