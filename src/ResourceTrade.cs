/*
 * Trade panel where the player picks a material and a quantity and hands them to a Faction.
 * AskForTrade opens it for a faction and a direction. Update caps the quantity slider at the
 * selected material's stock. Confirm checks that stock and calls Faction.MakeTrade.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ResourceTrade : MonoBehaviour {

    /// <summary>
    /// Faction.MakeTrade acts only on GiftTo and GiftFrom.
    /// </summary>
    public enum TradeType
    {

        GiftTo,
        GiftFrom,
        RscTrade,
        TechTrade,
        FavourTrade

    }

    [SerializeField]
    public ToggleGroup itemselection;
    [SerializeField]
    public Slider qtySelection;
    public Faction faction;
    public TradeType tradeType;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        //On connecte le slider de quantité au maximum disponible pour un item.
        List<Toggle> selection = new List<Toggle>(itemselection.ActiveToggles());

        int maxvalue = 0;
        if (selection.Count > 0)
        {
            MATERIALS resource = selection[0].GetComponent<VALUEObject>().value;
            maxvalue = LevelValue.GetValue(resource);
        }
        // The cap is what LevelValue.GetValue returns for the selected material; with no selection
        // the maximum drops to 0.
        qtySelection.maxValue = maxvalue;

	}


    public void AskForTrade(Faction faction, bool taking){

        // Being the last sibling draws the panel above other UI.
        transform.SetAsLastSibling();
        gameObject.SetActive(true);
        this.faction = faction;
        if (taking)
        {
            tradeType = TradeType.GiftFrom;
        }
        else
        {
            tradeType = TradeType.GiftTo;
        }
        
    }

    public void Confirm(){
        List<Toggle> selection = new List<Toggle>(itemselection.ActiveToggles());
        if (selection.Count == 0)
            return;
        MATERIALS resource = selection[0].GetComponent<VALUEObject>().value;
        int quantity = (int)qtySelection.value;

        Debug.Log("vous avez tenté de vendre" + quantity + " de " + resource);

        // A zero quantity skips the stock check; the check applies to both trade directions.
        if (quantity != 0 && LevelValue.GetValue(resource) < quantity)
        {
            MessageManager.SendGlobalMessage("Vous n'avez pas assez de ressources", MessageImportance.error);
            return;
        }
        faction.MakeTrade(tradeType, resource, quantity);
        
    }



}
