/*
 * Runs the base-building screen. On Start it creates one hidden blueprint card for each building
 * type except None and Excavate, and reveals four of them. It then fills a buildsize by buildsize
 * grid of map tiles and places a finished Bifrost on the centre tile. Each FixedUpdate re-checks
 * the active blueprint against the selected tile, stored energy and money, and records the result
 * in IsBuildable, IsPayable, ErrorMessage and the build button colour. Clicked Building instances
 * write ActiveSlot and ActiveBPO; BuildBPO then reads the flags from the last check, adds its own
 * checks, and either starts work on the tile or posts the error.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using BifrostProject;
public class BaseManagement : MonoBehaviour {

    /// <summary>
    /// Side length of the square map; with 15 there are 225 tiles and the centre index is 15 / 2 =
    /// 7 by integer division.
    /// </summary>
    public static int buildsize = 15; //i'll never need to change but... just in case ;)
    /// <summary>
    /// Static and sized once when the type initialises, so changing buildsize afterwards does not
    /// resize it; Building.GetNeighbours and CountBuildingOfType read it without an instance.
    /// </summary>
    public static Building[,] Building_List = new Building[buildsize, buildsize];
    [SerializeField]
    public Building building_prefab; //instance of a building in the base
    [SerializeField]
    public Building BPO_prefab; //instance of a blue print in inventory

    
    [SerializeField]
    public Sprite TranparentSprite; //transparent Building image

    //item holders
    [SerializeField]
    public GameObject BPOAnchor; //panel displaying BPO list
    [SerializeField]
    public GameObject BPOHolder; //invisible holder of Spawned BPOs
    [SerializeField]
    public Text BPODetail; // BPo text panel
    [SerializeField]
    public RectTransform MAPAnchor; //map panel
    [SerializeField]
    public Slider ZoomLevel; //Map control to zoom in-out

    [SerializeField]
    public Button ValidateButton; //Build (validation) button
    public Building ActiveSlot; //refers to the clicked building (not the BPO)

    /// <summary>
    /// One card per building type, filled only in Start; Add throws on a repeated key, and
    /// UnlockBpo's lookup fails for any type not added here.
    /// </summary>
    public Dictionary<Building.Building_BPO, Building> BPOList = new Dictionary<Building.Building_BPO, Building>();
    /// <summary>
    /// Recomputed from scratch every FixedUpdate from the active blueprint's cost.
    /// </summary>
    public bool IsPayable; //if alloed to spend amountnto building costs
    /// <summary>
    /// Reset to true every FixedUpdate and only cleared after that; BuildBPO can also clear it
    /// before deciding.
    /// </summary>
    public bool IsBuildable; //if has particular conditions to build onsite

    [SerializeField]
    public RectTransform BuildingDetail;
    [SerializeField]
    public RectTransform ExcavationInfo;
    [SerializeField]
    public RectTransform BpoDetails;
    [SerializeField]
    public RectTransform ConstructingPanel;
    [SerializeField]
    public Image ConstructingPanel_hammer;
    [SerializeField]
    public Image ConstructingPanel_gear;
    /// <summary>
    /// Unsigned angle between the hammer's current and resting rotation, measured each FixedUpdate.
    /// </summary>
    private float Angle;
    /// <summary>
    /// Resting rotation of the hammer, captured in Start, used as the reference for the swing
    /// angle.
    /// </summary>
    Quaternion originalQuaternion;

    //info panel
    [SerializeField]
    public Image BuildingDetail_Image;
    [SerializeField]
    public Text BuildingDetail_Title;
    [SerializeField]
    public Text BuildingDetail_Description;

    //actions
    public Building.Building_BPO ActiveBPO;
    /// <summary>
    /// Direction of the hammer swing: 1 swings one way and -1 back, flipped at the ends of the arc.
    /// </summary>
    private int rotationMarker = 1;

    //error displaying
    private string ErrorMessage = string.Empty;


    // Use this for initialization
    void Start () {
        // Must run before the first FixedUpdate measures the swing, or the angle is taken against
        // an identity rotation.
        originalQuaternion = ConstructingPanel_hammer.rectTransform.localRotation;
        // Matches the grid layout's constraint count to buildsize so the 225 tiles, added in order
        // below, wrap into a 15 by 15 square.
        GetComponentInChildren<GridLayoutGroup>().constraintCount = buildsize;
        
        //create all BPO instance
        for (int i = 0; i < Building.BuildingValuesList.Count; i++)
        {
            // The loop index is cast to Building_BPO, so this relies on the enum values running
            // from 0 with one table entry each; with the 11 types shown, 9 cards are made.
            if (i != (int)Building.Building_BPO.None && i != (int)Building.Building_BPO.Excavate)
            {
                Building BuildInstance = Instantiate(BPO_prefab);

                BuildInstance.IsBPO = true;
                BuildInstance.bpo = (Building.Building_BPO)i;
                BuildInstance.BaseManager = this;
                BuildInstance.transform.SetParent(this.BPOHolder.transform);
                BPOList.Add(BuildInstance.bpo, BuildInstance);
                BuildInstance.transform.name = "BPO(" + BuildInstance.bpo + ")";
                // Cards start hidden; only UnlockBpo makes one visible.
                BuildInstance.gameObject.SetActive(false);
            }

        }
        // Only these four cards are visible at start; the other types stay hidden until UnlockBpo
        // is called for them.
        UnlockBpo(Building.Building_BPO.WareHouse);
        UnlockBpo(Building.Building_BPO.Barracks);
        UnlockBpo(Building.Building_BPO.Generator);
        UnlockBpo(Building.Building_BPO.Hospital);
        //create all Map slots instances
        for (int x = 0; x < buildsize; x++)
        {
            for (int y = 0; y < buildsize; y++)
            {
                // Tiles are created x-major, so children are appended as (0,0), (0,1) ... (0,14),
                // (1,0) and so on.
                Building_List[x, y] = Instantiate(building_prefab);
                Building_List[x, y].BaseManager = this;
                Building_List[x, y].IsBPO = false;
                Building_List[x, y].transform.SetParent(MAPAnchor.transform);
                Building_List[x, y].transform.name = "Building(" + x + "/" + y + ")";
                Building_List[x, y].Position = new Vector2(x, y);
                // Only the centre tile (7,7) gets the Bifrost, force-built so it is dug and
                // finished without waiting; it is the first excavated tile new work must touch.
                if (x == buildsize / 2 && y == buildsize / 2)
                {
                    Building_List[x, y].Build(Building.Building_BPO.Bifrost, true);
                }
            }
        }
        ResetSelection();
        // Centres the scroll view so the Bifrost on the middle tile is in view.
        MAPAnchor.GetComponentInParent<ScrollRect>().normalizedPosition = new Vector2(0.5f, 0.5f);




    }

	// Update is called once per frame
	void Update () {
        //map zoom level
        MAPAnchor.localScale = new Vector3(1 - ZoomLevel.value, 1 - ZoomLevel.value, 1 - ZoomLevel.value);

        
    }

    /// <summary>
    /// Also called directly by DestroyBuildingCaller, so the checks below can run outside the
    /// physics step.
    /// </summary>
    private void FixedUpdate()
    {
        if (ConstructingPanel.gameObject.activeSelf)
        {
            // The gear turns one degree per fixed step while the constructing panel is open.
            ConstructingPanel_gear.rectTransform.Rotate(new Vector3(0, 0, -1));



            // The hammer swings back and forth between about 1 and 12 degrees from rest at 0.2
            // degrees per step; at 12 the marker turns negative and at 1 it turns positive again.
            Angle = Quaternion.Angle(ConstructingPanel_hammer.rectTransform.localRotation, originalQuaternion);
            if (Angle <= 1)
            {
                rotationMarker = 1;
            }
            if (Angle >= 12)
            {
                rotationMarker = -1;
            }

            ConstructingPanel_hammer.rectTransform.Rotate(new Vector3(0, 0, rotationMarker / 5f));
        }

        // For None the table entry has zero cost and energy, so no blueprint passes both resource
        // tests.
        Building.BuildingObject current_BPO_Value = Building.BuildingValuesList[ActiveBPO];


        IsBuildable = true;
        //firstly the easy way, some checks for obvious imposibilities
        if (ActiveBPO != Building.Building_BPO.None)
        {
            // Energy is only tested once a real blueprint is chosen.
            if (LevelValue.GetValue(MATERIALS.ENERGY) < current_BPO_Value.energyConsuption)
            {
                IsBuildable = false;
                ValidateButton.image.color = new Color(255, 80, 00, 255);

                ErrorMessage = Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.NE_Energy];
            }
        }

        // IsPayable and IsBuildable start out true on every step (IsBuildable before the energy
        // check) and can only be turned false after. When several checks fail, the message set
        // last is the one that stays.
        IsPayable = true;
        // Runs even for None, whose cost of 0 always passes.
        if (LevelValue.GetValue(MATERIALS.MONEY) < current_BPO_Value.cost)
        {
            IsPayable = false;
        }
        if (ActiveSlot != null)
        {
            // These tile checks only apply to excavated ground; undug ground is left to BuildBPO's
            // neighbour check.
            if (ActiveSlot.IsExcavated)
            {

                //can't build if it's build yet
                if (ActiveSlot.IsActivelyBuilding)
                {
                    IsBuildable = false;
                    ErrorMessage = Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.Aldready_Building];
                }
                else if (ActiveBPO == Building.Building_BPO.Excavate && ActiveSlot.IsConstruted == false)
                {
                    IsBuildable = false;
                    ErrorMessage = Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.Aldready_Excaved];
                }
                else if (ActiveSlot.bpo != Building.Building_BPO.None && ActiveSlot.bpo != Building.Building_BPO.Excavate && ActiveSlot.IsConstruted == false)
                {
                    IsBuildable = false;
                    ErrorMessage = Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.NothingToDestroy];
                }
            }
        }
        // Lack of money alone is enough to block the build, whatever the other checks found.
        if (!IsPayable)
        {
            IsBuildable = false;
            ErrorMessage = Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.NE_Money];

        }


        // The button colour always ends on the final IsBuildable value of this step.
        if (IsBuildable)
        {
            ValidateButton.image.color = new Color(255, 255, 255, 255);
        }
        else
        {
            ValidateButton.image.color = new Color(255, 0, 0, 255);
        }

    }

    /// <summary>
    /// Static, so it finds the scene's BaseManagement each time; it needs Start to have filled
    /// BPOList, and moving the card last puts newly unlocked cards at the end of the list.
    /// </summary>
    public static void UnlockBpo(Building.Building_BPO bpo)
    {
        FindObjectOfType<BaseManagement>().BPOList[bpo].transform.SetAsLastSibling();
        FindObjectOfType<BaseManagement>().BPOList[bpo].gameObject.SetActive(true);


    }
	

    /// <summary>
    /// With bpoReset true it recolours every active card under BPOAnchor: the active blueprint
    /// green if buildable or red if not, and all others white. With the default false it changes
    /// nothing.
    /// </summary>
    public void ResetSelection(bool bpoReset = false)
    {
        if (bpoReset)
        {
            foreach (Building building in BPOAnchor.GetComponentsInChildren<Building>())
            {

                if (building.bpo == ActiveBPO)
                {
                    if (IsBuildable)
                    {
                        building.Selected.color = Color.green;
                    }
                    else
                    {
                        building.Selected.color = Color.red;
                    }
                }
                else
                {
                    building.Selected.color = Color.white;
                }

            }
        }

    }


    /// <summary>
    /// The Bifrost tile can never be demolished; any other selection becomes an Excavate build,
    /// which digs the tile back to bare ground.
    /// </summary>
    public void DestroyBuildingCaller()
    {
        if (ActiveSlot != null && ActiveSlot.bpo == Building.Building_BPO.Bifrost)
        {
            MessageManager.SendGlobalMessage(Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.Destroying_Bifrost], MessageImportance.error);
            return;

        }
        else
        {
            // ActiveBPO stays Excavate after this call, so the next build attempt uses it unless
            // another card is picked.
            ActiveBPO = Building.Building_BPO.Excavate; //set to excavate to destroy building
            FixedUpdate(); // checks the slot again for Excavate before BuildBPO reads IsBuildable
            BuildBPO();
        }

    }

    /// <summary>
    /// Takes IsBuildable from the last FixedUpdate and can only turn it false. Checks run in order:
    /// no tile, no dug or busy neighbour, tile already busy, energy, money; the first failure sets
    /// the message. If IsBuildable is still true, work starts on the tile.
    /// </summary>
    public void BuildBPO()
    {
        Debug.Log("start trying building" + ActiveBPO);
        // Because only the Bifrost tile starts excavated, work can only spread outward from tiles
        // already dug or under way.
        bool IsTouchingOneDone = false;
        if (ActiveSlot != null)
        {
            foreach (Building building in ActiveSlot.GetNeighbours())
            {
                // One neighbour that is dug or still under work is enough.
                if (building.IsExcavated || building.IsActivelyBuilding)
                {
                    IsTouchingOneDone = true;
                }
            }
        }
        if (ActiveSlot == null)
        {
            IsBuildable = false;
            ErrorMessage = Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.NothingSelected];
        }
        else if (!IsTouchingOneDone)
        {
            IsBuildable = false;
            ErrorMessage = Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.NeedExcNb];
        }
        else if (ActiveSlot.IsActivelyBuilding)
        {

            IsBuildable = false;
            ErrorMessage = Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.Aldready_Building];

        }
        else if (LevelValue.GetValue(MATERIALS.ENERGY) < Building.BuildingValuesList[ActiveBPO].energyConsuption)
        {
            IsBuildable = false;
            ErrorMessage = Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.NE_Energy];

        }
        else if (LevelValue.GetValue(MATERIALS.MONEY) < Building.BuildingValuesList[ActiveBPO].cost)
        {
            IsBuildable = false;
            ErrorMessage = Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.NE_Money];

        }
        if (IsBuildable)
        {

            // Set before Build so that Build's call to Select opens the constructing panel for
            // this tile.
            ActiveSlot.IsActivelyBuilding = true;
            ActiveSlot.Build(ActiveBPO);
        }
        else
        {
            // ErrorMessage is not cleared by this class, so the UnknownError text only appears
            // while no check has ever failed.
            if (ErrorMessage != string.Empty)
            {
                MessageManager.SendGlobalMessage(ErrorMessage, MessageImportance.error);
            }
            else
            {
                MessageManager.SendGlobalMessage(Text_Build.ErrorMessages[Game.SelectedLanguage][Building.BuildInfoMessageType.UnknownError], MessageImportance.error);

            }
            return;

        }




    }

    /// <summary>
    /// Counts map tiles of the given type, including tiles still under construction, because the
    /// type is set when work starts; empty tiles count as None.
    /// </summary>
    public static int CountBuildingOfType(Building.Building_BPO bpo)
    {
        int i = 0;
        foreach(Building B in Building_List)
        {
            if(B.bpo == bpo && !B.IsBPO)
            {
                i++;
            }
        }
        return i;
    }
    /// <summary>
    /// The population sheltered in bunkers is safe; of the others a random number are hit, and the
    /// share WoundRecoveryRatio of them recover, as for an expedition's wounded.
    /// </summary>
    public void GenerateAttack()
    {
        // Sheltered population is subtracted first; for example, 50 people with 20 protected
        // leaves 30 exposed.
        int exposed = LevelValue.GetValue(MATERIALS.POPULATION) - GlobalGameVariables.ProtectedPopulation;
        // The integer Random.Range excludes its upper bound, so the +1 makes 0 to 30 hit equally
        // possible; nobody is hit when none are exposed.
        int hit = exposed > 0 ? Random.Range(0, exposed + 1) : 0;
        // With WoundRecoveryRatio 0.3 and 10 hit, RoundToInt(3) = 3 recover, so 7 are lost.
        int lost = hit - Mathf.RoundToInt(hit * GlobalGameVariables.WoundRecoveryRatio);
        LevelValue.ChangeValue(MATERIALS.POPULATION, -lost, false);
        // Announces the loss count through the global message feed.
        MessageManager.SendGlobalMessage("La base a été attaquée, nous avons perdu " + lost + " employés", MessageImportance.announce);
    }

}
