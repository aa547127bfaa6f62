/*
 * Shows the active faction's name, description and portrait, and forwards ask or give trade
 * requests for it to the resource trade panel. While no faction is active, each frame loads the
 * first child Faction. After that, its button is selected again every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiplomacyManager : MonoBehaviour
{
    [SerializeField]
    public Text FactionName;

    [SerializeField]
    public Image CharacterImage;

    [SerializeField]
    public Text FactionDescription;

    [SerializeField]
    public ResourceTrade resourceTradePanel;

    public Faction ActiveFaction;

    // Use this for initialization
    private void Start()
    {
        ActiveFaction = null;
    }

    // Update is called once per frame
    private void Update()
    {
        if (ActiveFaction == null)
        {
            // GetComponentInChildren returns null when no Faction is found, and LoadDescription
            // then throws on ActiveFaction.FactionID.
            LoadDescription(GetComponentInChildren<Faction>());
        }
        else
        {
            ActiveFaction.GetComponent<Button>().Select();
        }
    }

    public void AskRsc()
    {
        resourceTradePanel.AskForTrade(ActiveFaction, true);
    }

    public void GiveRsc()
    {
        resourceTradePanel.AskForTrade(ActiveFaction, false);
    }

    public void LoadDescription(Faction faction)
    {
        ActiveFaction = faction;
        FactionName.text = Text_Gnl.FACTION_Name[Game.SelectedLanguage][ActiveFaction.FactionID];
        FactionDescription.text = ActiveFaction.getDescription();
        CharacterImage.sprite = ActiveFaction.Pic;
        faction.GetComponent<Button>().Select();
    }
}
