/*
 * Serves as either one tile of the base map or one blueprint card, depending on IsBPO. A static
 * constructor fills BuildingValuesList with each type's cost, energy, health, hours and
 * description, and both this class and BaseManagement read that table. Build sets the type,
 * charges the cost and sets an end date on the game clock. FixedUpdate compares that date with
 * GlobalGameVariables.date to fill the logo as a progress bar, and when time runs out it either
 * marks the ground dug or calls FinalizeConstruction, which applies the type's effect. Select
 * writes the clicked tile or card into the BaseManager and shows the matching detail panel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using BifrostProject;

public class Building : MonoBehaviour
{
    /// <summary>
    /// True for blueprint cards and false for map tiles; it decides the image folder, the branch
    /// Select takes, and whether FixedUpdate does any work.
    /// </summary>
    public bool IsBPO;
    public bool IsConstruted; //has been built
    public bool IsActivelyBuilding; //yet builing
    /// <summary>
    /// Set only by FinalizeConstruction and cleared by every Build, so each new build must run to
    /// its end again.
    /// </summary>
    public bool ConstructionFinished; //construction is finished
    public bool IsExcavated; //bare ground
    public Building_BPO bpo; //type of building
    public Vector2 Position;
    /// <summary>
    /// Values of the type last passed to Build; null until then, and Select's constructed-tile
    /// branch reads it.
    /// </summary>
    BuildingObject Object;
    public BaseManagement BaseManager;
    [SerializeField]
    public Image LogoImage;
    [SerializeField]
    public Image Selected;

    [SerializeField]
    public Sprite DefaultImage;
    [SerializeField]
    public Sprite SelectedImage;
    [SerializeField]
    public Sprite TransparentImage;
    /// <summary>
    /// Last sprite loaded for this object's type and role.
    /// </summary>
    Sprite SpriteImage;


    //build properties
    public static Dictionary<Building_BPO, BuildingObject> BuildingValuesList;
    /// <summary>
    /// Game-clock moment when the current work ends: the clock at Build plus the type's duration in
    /// hours.
    /// </summary>
    DateTime EndBuildDate;

    void Start()
    {
        // A filled image turns fillAmount into a progress bar, which FixedUpdate drives from 0 to
        // 1.
        LogoImage.type = Image.Type.Filled;
        LogoImage.fillAmount = 1;
        LogoImage.sprite = DefaultImage;
        
    }

    /// <summary>
    /// Runs once before Building is first used. Descriptions are read in the language selected at
    /// that moment and are not refreshed later. Arguments run type, size, price, energy use,
    /// health, hours, description; CommandCenter, for example, costs 1000, uses 20 energy, has 900
    /// health and takes 4*24 = 96 hours.
    /// </summary>
    static Building()
    {
        Dictionary<Building_BPO, BuildingObject> buildings = new Dictionary<Building_BPO, BuildingObject>() { };
        buildings.Add(Building_BPO.None, new BuildingObject(Building_BPO.None, Vector2.zero, 0, 0, 0, 0, string.Empty));
        // Excavation costs 150, uses no energy and takes 36 hours; the same entry is used to dig
        // new ground and to demolish a building.
        buildings.Add(Building_BPO.Excavate, new BuildingObject(
                                                 Building_BPO.Excavate,
                                                 new Vector2(1f, 1f),
                                                 150,
                                                 0,
                                                 -1,
                                                 36,
                                                 Text_Build.BuildingDescription[Game.SelectedLanguage][Building_BPO.Excavate]));

        buildings.Add(Building_BPO.CommandCenter, new BuildingObject(
                                                 Building_BPO.CommandCenter,
                                                 new Vector2(1f, 1f),
                                                 1000,
                                                 20,
                                                 900,
                                                 4*24,
                                                 Text_Build.BuildingDescription[Game.SelectedLanguage][Building_BPO.CommandCenter]));

        // The Bifrost has a cost of -1 and 0 hours; it is only placed by the forced build in
        // BaseManagement.Start.
        buildings.Add(Building_BPO.Bifrost, new BuildingObject(
                                                 Building_BPO.Bifrost,
                                                 new Vector2(1f, 1f),
                                                 -1,
                                                 40,
                                                 -1,
                                                 0,
                                                 Text_Build.BuildingDescription[Game.SelectedLanguage][Building_BPO.Bifrost]));

        buildings.Add(Building_BPO.DefensePoint, new BuildingObject(
                                                 Building_BPO.DefensePoint,
                                                 new Vector2(1f, 1f),
                                                 750,
                                                 10,
                                                 700,
                                                 30,
                                                 Text_Build.BuildingDescription[Game.SelectedLanguage][Building_BPO.DefensePoint]));
        buildings.Add(Building_BPO.Barracks, new BuildingObject(
                                                 Building_BPO.Barracks,
                                                 new Vector2(1f, 1f),
                                                 500,
                                                 7,
                                                 600,
                                                 30,
                                                 Text_Build.BuildingDescription[Game.SelectedLanguage][Building_BPO.Barracks]));
        // Negative energy use means production: ApplyEffect raises the energy cap by 100 and then
        // adds 100 energy.
        buildings.Add(Building_BPO.Generator, new BuildingObject(
                                                 Building_BPO.Generator,
                                                 new Vector2(1f, 1f),
                                                 450,
                                                 -100,
                                                 450,
                                                 60,
                                                 Text_Build.BuildingDescription[Game.SelectedLanguage][Building_BPO.Generator]));

        buildings.Add(Building_BPO.Bunker, new BuildingObject(
                                                 Building_BPO.Bunker,
                                                 new Vector2(1f, 1f),
                                                 900,
                                                 1,
                                                 1000,
                                                 100,
                                                 Text_Build.BuildingDescription[Game.SelectedLanguage][Building_BPO.Bunker]));
        buildings.Add(Building_BPO.Hospital, new BuildingObject(
                                                 Building_BPO.Hospital,
                                                 new Vector2(1f, 1f),
                                                 600,
                                                 5,
                                                 500,
                                                 72,
                                                 Text_Build.BuildingDescription[Game.SelectedLanguage][Building_BPO.Hospital]));
        buildings.Add(Building_BPO.Laboratory, new BuildingObject(
                                                 Building_BPO.Laboratory,
                                                 new Vector2(1f, 1f),
                                                 625,
                                                 5,
                                                 400,
                                                 40,
                                                 Text_Build.BuildingDescription[Game.SelectedLanguage][Building_BPO.Laboratory]));
        buildings.Add(Building_BPO.WareHouse, new BuildingObject(
                                                 Building_BPO.WareHouse,
                                                 new Vector2(1f, 1f),
                                                 325,
                                                 3,
                                                 800,
                                                 24,
                                                 Text_Build.BuildingDescription[Game.SelectedLanguage][Building_BPO.WareHouse]));



        // Published only after every entry is added, so readers see the complete table.
        BuildingValuesList = buildings;

    }
    /// <summary>
    /// Keys into the localised build-message table in Text_Build.ErrorMessages.
    /// </summary>
    public enum BuildInfoMessageType
    {
        NE_Energy,
        NE_Money,
        BPO_Locked,
        Aldready_Building,
        Aldready_Excaved,
        Aldready_Build,
        NothingToDestroy,
        Destroying_Bifrost,
        UnknownError,
        StartBuilding,
        NothingSelected,
        NeedExcNb

    }
    /// <summary>
    /// Keys into the localised labels used by GetDescription.
    /// </summary>
    public enum BuildingInfo
    {
        Energy,
        Energy_UP,
        Cost,
        Integrity,
        Description,
        Duration

    };
    /// <summary>
    /// Loads from Resources by folder and enum name, for example "BaseManagement/Building/Hospital"
    /// for a tile or the BPO folder for a card; None returns null without logging.
    /// </summary>
    public static Sprite GetBuildingImage(Building_BPO bpo, bool IsBPO)
    {
        Sprite SpriteImage = null;
        if (bpo != Building_BPO.None)
        {
            if (IsBPO)
            {
                SpriteImage = Resources.Load<Sprite>("BaseManagement/BPO/" + bpo);
            }
            else
            {
                SpriteImage = Resources.Load<Sprite>("BaseManagement/Building/" + bpo);
            }
            if (SpriteImage == null)
            {
                Debug.LogError("Impossible to load image of " + bpo);
            }
        }
        return SpriteImage;
    }
    /// <summary>
    /// Swaps in the type's image only while the logo still shows DefaultImage, so once replaced the
    /// sprite is not reloaded every frame; a card with no type shows no sprite.
    /// </summary>
    void Update()
    {
        if (bpo == Building_BPO.None && IsBPO)
        {
            this.LogoImage.sprite = null;
        }
        else if (bpo != Building_BPO.None && this.LogoImage.sprite == DefaultImage)
        {
            SpriteImage = GetBuildingImage(this.bpo, IsBPO);
            if (this.LogoImage.sprite != SpriteImage)
            {
                this.LogoImage.sprite = SpriteImage;
            }
        }


    }
    /// <summary>
    /// Cards skip all of this; tiles update their selection highlight and construction progress.
    /// </summary>
    void FixedUpdate()
    {

        //gestion image selection
        if (!IsBPO)
        {

            if (BaseManager.ActiveSlot != this)
            {
                if (this.Selected.sprite != TransparentImage)
                {
                    this.Selected.sprite = TransparentImage;
                }

            }
            else if (this.Selected.sprite != SelectedImage)
            {
                this.Selected.sprite = SelectedImage;
            }

            if (bpo != Building_BPO.None)
            {
                //gestion variable construction
                int Temps = (int)(EndBuildDate - BifrostProject.GlobalGameVariables.date).TotalMinutes;
                // Fraction done; for a 60-hour build (3600 minutes) with 900 minutes left, 1 -
                // 900/3600 = 0.75.
                float progression = 1 - ((float)Temps / (BuildingValuesList[bpo].duration*60));
                // IsConstruted is set only by non-excavate builds, so this branch tracks buildings
                // and the branch below tracks digging, of new ground or of a demolished building.
                if (IsExcavated && IsConstruted && !ConstructionFinished)
                {
                    // Once time is up the tile is finished, and its panels are refreshed if it is
                    // selected.
                    if (Temps <= 0)
                    {

                        FinalizeConstruction();
                        if (BaseManager.ActiveSlot == this)
                        {
                            Select();
                        }
                    }
                    else
                    {
                        ConstructionFinished = false;
                        LogoImage.fillAmount = progression;
                    }
                }
                else if (bpo == Building_BPO.Excavate && IsActivelyBuilding)
                {


                    if (Temps <= 0)
                    {
                        // Digging is done: the tile becomes bare excavated ground that can take a
                        // building, and its type stays Excavate.
                        IsActivelyBuilding = false;
                        IsExcavated = true;
                        if (BaseManager.ActiveSlot == this)
                        {
                            BaseManager.ActiveBPO = Building_BPO.Generator; //move to next pane instantly
                            Select();
                        }
                    }
                    else
                    {

                        LogoImage.fillAmount = progression;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Marks the work done, frees the tile, and applies the type's effect through ApplyEffect,
    /// including its energy change.
    /// </summary>
    public void FinalizeConstruction()
    {
        ConstructionFinished = true;
        IsActivelyBuilding = false;

        ApplyEffect();
        Debug.Log("bkdfjhspj");
    }


    

    /// <summary>
    /// Get list of neighbour tiles
    /// </summary>
    /// <returns></returns>
    public List<Building> GetNeighbours()
    {
        // Collects the up to four orthogonal tiles that lie inside the grid: 2 for a corner, 3 for
        // an edge and 4 inside; Position is cast to int for indexing.
        List<Building> TilesList = new List<Building>();
        Debug.Log("getting neighbour of " + Position);
        if (Position.x - 1 >= 0 && Position.y >= 0 && Position.x - 1 < BaseManagement.buildsize && Position.y < BaseManagement.buildsize)
        {
            TilesList.Add(BaseManagement.Building_List[(int)Position.x - 1, (int)Position.y]);
        }
        if (Position.x + 1 >= 0 && Position.y >= 0 && Position.x + 1 < BaseManagement.buildsize && Position.y < BaseManagement.buildsize)
        {
            TilesList.Add(BaseManagement.Building_List[(int)Position.x + 1, (int)Position.y]);
        }

        if (Position.x >= 0 && Position.y - 1 >= 0 && Position.x < BaseManagement.buildsize && Position.y - 1 < BaseManagement.buildsize)
        {
            TilesList.Add(BaseManagement.Building_List[(int)Position.x, (int)Position.y - 1]);
        }
        if (Position.x >= 0 && Position.y + 1 >= 0 && Position.x < BaseManagement.buildsize && Position.y + 1 < BaseManagement.buildsize)
        {
            TilesList.Add(BaseManagement.Building_List[(int)Position.x, (int)Position.y + 1]);
        }


        return TilesList;
    }


    /// <summary>
    /// Handles buildings states to make it built and consth ruction
    /// </summary>
    /// <param name="bpo"></param>
    /// <param name="IsForced"></param>
    public void Build(Building_BPO bpo, bool IsForced = false)
    {
        

        // Object keeps the values of the type being built. Select and the detail panel read it
        // later. A new build is not finished, whatever stood on the tile before.
        Object = BuildingValuesList[bpo];
        ConstructionFinished = false;
        // A forced build marks the tile dug and finished at once, with no message and no Select.
        if (IsForced)
        {
            IsExcavated = true;
            FinalizeConstruction();

        }
        else
        {
            // In a normal build, Select runs with IsActivelyBuilding already set by BuildBPO, so
            // the constructing panel opens for this tile.
            Select();
            MessageManager.SendGlobalMessage(Text_Build.ErrorMessages[Game.SelectedLanguage][BuildInfoMessageType.StartBuilding] + GetBPOName(bpo), MessageImportance.message);
            

        }


        // Excavate clears IsConstruted, so it serves both for a first dig and for demolishing a
        // building; its cost is charged either way.
        if (bpo == Building_BPO.Excavate)
        {
            this.bpo = Building_BPO.Excavate;
            IsConstruted = false;
            LevelValue.ChangeValue(MATERIALS.MONEY, -1 * Object.cost, false);
          
        }
        else if (IsExcavated)
        {

            this.bpo = bpo;
            IsConstruted = true;
            LevelValue.ChangeValue(MATERIALS.MONEY, -1 * Object.cost, false);
            
        }

        
        // The new image starts empty and FixedUpdate fills it as time passes.
        SpriteImage = GetBuildingImage(bpo, IsBPO);
        this.LogoImage.sprite = SpriteImage;
        LogoImage.fillAmount = 0;

        // For example, a Hospital's 72 hours end three game days after the current date.
        EndBuildDate = GlobalGameVariables.date.AddHours(BuildingValuesList[bpo].duration);
        Debug.Log(this.bpo + " end date: " + EndBuildDate + ": duration: " + BuildingValuesList[bpo].duration);


    }
    /// <summary>
    /// Localised name of this object's own type.
    /// </summary>
    string GetBPOName()
    {
        return (Text_Build.BPONames[Game.SelectedLanguage][bpo]);
    }
    /// <summary>
    /// Localised name of any type, used in the build-start message.
    /// </summary>
    public static string GetBPOName(Building_BPO bpo)
    {
        return (Text_Build.BPONames[Game.SelectedLanguage][bpo]);
    }

    /// <summary>
    /// Reset detail panel and display selected item data
    /// </summary>
    public void Select()
    {
        Debug.Log("CLICKED: " + bpo);
        


        // Clicking a card only chooses the blueprint; its details are shown only for real building
        // types.
        if (IsBPO)
        {
            BaseManager.ActiveBPO = bpo; //use case : unknow/fresly unlocked bpo
            if (bpo != Building_BPO.None && bpo != Building_BPO.Excavate)
            {
                BaseManager.BPODetail.text = BuildingValuesList[bpo].GetDescription(IsBPO);
            }
        }
        else
        {
            // All four panels are hidden first so that exactly one is shown below.
            BaseManager.BpoDetails.gameObject.SetActive(false);
            BaseManager.BuildingDetail.gameObject.SetActive(false);
            BaseManager.ExcavationInfo.gameObject.SetActive(false);
            BaseManager.ConstructingPanel.gameObject.SetActive(false);


            BaseManager.ActiveSlot = this;
            // Order matters: work in progress takes priority, then a finished building, then undug
            // ground, and otherwise dug, empty ground shows the blueprint panel.
            if (IsActivelyBuilding)
            {
                BaseManager.ConstructingPanel.gameObject.SetActive(true);
            }
            else if (IsConstruted)
            {
                BaseManager.BuildingDetail.gameObject.SetActive(true);
                // Uses Object, which Build set for this tile.
                BaseManager.BuildingDetail_Title.text = bpo.ToString() + "\n" + Object.GetDescription();
                BaseManager.BuildingDetail_Image.sprite = Building.GetBuildingImage(this.bpo, false);
                BaseManager.BuildingDetail_Description.text = Text_Build.BuildingDescription[Game.SelectedLanguage][bpo];


            }
            else if (!IsExcavated)
            {
                BaseManager.ExcavationInfo.gameObject.SetActive(true);
            }
            else
            {
                BaseManager.BpoDetails.gameObject.SetActive(true);
                Debug.Log("BPODSOIHQILFUG: " + bpo);
            }
        }




        // Cards are recoloured only when a card was clicked.
        BaseManager.ResetSelection(IsBPO);
    }
    /// <summary>
    /// Only clears the constructed flag; it does not reverse the building's effect.
    /// </summary>
    public void Destroy()
    {
        IsConstruted = false;
    }
    /// <summary>
    /// Applies the type's bonus with a sign of +1, or -1 when destroying: Barracks adds 10 to the
    /// population cap, Hospital adds 0.1 to the recovery ratio used by GenerateAttack, and Bunker
    /// shelters 20 more people from attacks.
    /// </summary>
    public void ApplyEffect(bool destroying = false)
    {
        int change = 1;
        if (destroying) change = -1;
        switch (bpo)
        {
            case Building_BPO.Excavate:
                break;
            case Building_BPO.CommandCenter:
                MessageManager.SendGlobalMessage("limite d'expéditions augmentée de 5", MessageImportance.announce);

                GlobalGameVariables.MaxAllowedExpedition += change * 5;
                break;
            case Building_BPO.Bifrost:
                break;
            case Building_BPO.Generator:
                // Raises the energy cap by the Generator's production, 100, before the energy
                // change at the end of this method; this line ignores the sign.
                LevelValue.ChangeMaxValue(MATERIALS.ENERGY, -1*BuildingValuesList[bpo].energyConsuption);
                break;
            case Building_BPO.Laboratory:
                GlobalGameVariables.FoodProductionPerHour += change;
                MessageManager.SendGlobalMessage("Production de nourriture par heure augmentée", MessageImportance.announce);

                break;
            case Building_BPO.Barracks:
                Game.GameValues[MATERIALS.POPULATION].ChangeMaxValue(change * 10);
                MessageManager.SendGlobalMessage("limite de population augmentée de 10", MessageImportance.announce);

                break;
            case Building_BPO.Hospital:
                MessageManager.SendGlobalMessage("Nos capacitées de soins ont augmentées", MessageImportance.announce);

                GlobalGameVariables.WoundRecoveryRatio += change * 0.1f;
                break;
            case Building_BPO.WareHouse:
                MessageManager.SendGlobalMessage("limite de nourriture augmentée de 50", MessageImportance.announce);
                MessageManager.SendGlobalMessage("limite de Stocks médicaux augmentée de 7", MessageImportance.announce);
                MessageManager.SendGlobalMessage("limite d'artefacts augmentée de 8", MessageImportance.announce);
                Game.GameValues[MATERIALS.FOOD].ChangeMaxValue(change * 50);
                Game.GameValues[MATERIALS.MEDICAL_SUPPLY].ChangeMaxValue(change * 7);
                Game.GameValues[MATERIALS.ARTIFACTS].ChangeMaxValue(change * 8);
                break;
            case Building_BPO.DefensePoint:
                break;
            case Building_BPO.Bunker:
                GlobalGameVariables.ProtectedPopulation += change * 20;
                break;
        }
        // Consumption is subtracted from the current energy. A negative value, as for the
        // Generator, adds energy instead, once its cap has risen.
        LevelValue.ChangeValue(MATERIALS.ENERGY, -1 * BuildingValuesList[bpo].energyConsuption, false);

    }



    

    /// <summary>
    /// Fixed values for one building type; the static table holds one instance per type, shared by
    /// every tile of that type.
    /// </summary>
    public class BuildingObject
    {
        public Building_BPO name;
        public Vector2 size;
        public int cost;
        public int energyConsuption;
        public int DamagePerSecond;
        public int healthMax;
        public int Range;
        public int HealthCurrent;
        public int duration;
        public string Description;



        /// <summary>
        /// ==CONSTRUCTOR==
        /// Buildings values
        /// </summary>
        /// <param name="name"></param>
        /// <param name="size"></param>
        /// <param name="price"></param>
        /// <param name="energyconsuption"></param>
        /// <param name="health"></param>
        /// <param name="BuildDuration"></param>
        /// <param name="description"></param>
        public BuildingObject(Building_BPO name, Vector2 size, int price, int energyconsuption, int health, int BuildDuration, string description)
        {
            // This seven-argument form leaves DamagePerSecond and Range at 0; current health
            // starts equal to maximum health.
            this.name = name;
            this.size = size;
            this.cost = price;
            this.duration = BuildDuration;
            this.energyConsuption = energyconsuption;
            this.healthMax = health;
            this.HealthCurrent = health;
            this.Description = description;
        }

        /// <summary>
        /// idem for defensive building
        /// </summary>
        /// <param name="name"></param>
        /// <param name="size"></param>
        /// <param name="price"></param>
        /// <param name="energyconsuption"></param>
        /// <param name="DPS"></param>
        /// <param name="Range"></param>
        /// <param name="health"></param>
        /// <param name="BuildDuration"></param>
        /// <param name="description"></param>
        public BuildingObject(Building_BPO name, Vector2 size, int price, int energyconsuption, int DPS, int Range, int health, int BuildDuration, string description)
        {
            // Same as above, plus damage per second and range for defensive buildings.
            this.name = name;
            this.size = size;
            this.cost = price;
            this.energyConsuption = energyconsuption;
            this.DamagePerSecond = DPS;
            this.healthMax = health;
            this.duration = BuildDuration;
            this.Range = Range;
            this.HealthCurrent = health;
            this.Description = description;
        }
        /// <summary>
        /// Builds multi-line panel text with blank lines between entries. The card version also
        /// lists cost and duration in hours. Energy shows its absolute value, labelled Energy when
        /// use is 0 or below and Energy_UP when positive, so a Generator at -100 reads Energy: 100.
        /// </summary>
        public string GetDescription(bool IsBpo = false)
        {
            
            string ToReturn = string.Empty;
            if (IsBpo)
            {
                
                ToReturn += name.ToString() + "\n" + " \n";
                ToReturn += Text_Build.DescriptionMessages[Game.SelectedLanguage][BuildingInfo.Cost] + ": " + cost + "\n" + " \n";
                  
                ToReturn += Text_Build.DescriptionMessages[Game.SelectedLanguage][BuildingInfo.Duration] + ": " + duration + " (" + Text_Gnl.Text_General[Game.SelectedLanguage][Text_Gnl.Text_Gnl_ID.HOUR] + ")\n" + " \n"; 
                if (energyConsuption <= 0)
                {
                    ToReturn += Text_Build.DescriptionMessages[Game.SelectedLanguage][BuildingInfo.Energy] + ": " + Mathf.Abs(energyConsuption) + "\n" + " \n";
                }
                else
                {
                    ToReturn += Text_Build.DescriptionMessages[Game.SelectedLanguage][BuildingInfo.Energy_UP] + ": " + Mathf.Abs(energyConsuption) + "\n" + " \n";
                }
                ToReturn += Text_Build.DescriptionMessages[Game.SelectedLanguage][BuildingInfo.Integrity] + ": " + healthMax + "\n" + " \n";
                ToReturn += Text_Build.DescriptionMessages[Game.SelectedLanguage][BuildingInfo.Description] + ": \n" + Description;
            }
            else
            {
                ToReturn += name.ToString() + "\n" + " \n";
                
                if (energyConsuption <= 0)
                {
                    ToReturn += Text_Build.DescriptionMessages[Game.SelectedLanguage][BuildingInfo.Energy] + ": " + Mathf.Abs(energyConsuption) + "\n" + " \n";
                }
                else
                {
                    ToReturn += Text_Build.DescriptionMessages[Game.SelectedLanguage][BuildingInfo.Energy_UP] + ": " + Mathf.Abs(energyConsuption) + "\n" + " \n";
                }
                ToReturn += Text_Build.DescriptionMessages[Game.SelectedLanguage][BuildingInfo.Integrity] + ": " + healthMax + "\n" + " \n";
                ToReturn += Text_Build.DescriptionMessages[Game.SelectedLanguage][BuildingInfo.Description] + ": \n" + Description;
            }




            return ToReturn;
        }


    };
    /// <summary>
    /// BaseManagement.Start casts a loop index to this enum, so the values must stay consecutive
    /// from 0, with one BuildingValuesList entry each.
    /// </summary>
    public enum Building_BPO
    {
        None,
        Excavate,
        CommandCenter,
        Bifrost,
        Generator,
        Laboratory,
        Barracks,
        Hospital,
        WareHouse,
        DefensePoint,
        Bunker,

    };
}
