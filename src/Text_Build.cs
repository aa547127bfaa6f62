/*
 * Holds the player-facing building texts in English and French as static lookup tables. Each table
 * is indexed first by Language and then by a building enum, so callers read a string as
 * Table[language][key]. Collection initializers build the tables the first time the class is used.
 * Within each table both languages cover the same keys, and indexing with a missing language or
 * key throws KeyNotFoundException rather than returning a default. The fields are public, static
 * and not readonly, so code elsewhere can replace a table or its entries at run time.
 */
using BifrostProject;
using System.Collections.Generic;
using Building_BPO = Building.Building_BPO;
using BuildInfoMessageType = Building.BuildInfoMessageType;
using BuildingInfo = Building.BuildingInfo;

/// <summary>
/// Has only static members, so it is used without creating an instance.
/// </summary>
public class Text_Build
{
    /// <summary>
    /// Holds one description per buildable blueprint, ten per language. Building_BPO.None has no
    /// entry here, unlike in BPONames, so indexing this table with None throws
    /// KeyNotFoundException. A new Building_BPO value needs a line in both language dictionaries. A
    /// key repeated within one initializer makes Add throw, surfacing as a
    /// TypeInitializationException the first time the class is used. Some texts contain "\n", which
    /// a Text component shows as a line break.
    /// </summary>
    static public Dictionary<Language, Dictionary<Building_BPO, string>> BuildingDescription =
        new Dictionary<Language, Dictionary<Building_BPO, string>>()
        {
            {
                Language.English,
                new Dictionary<Building_BPO, string>() {
                    { Building_BPO.Excavate, "Allow you to destroy a building or excavate some soil to build more things." },
                    { Building_BPO.CommandCenter, "The heart of your base, each one allow you to manage and coordone more expeditions, but be careful, if you have no more Command Center in your base at the end of the month, the council may cut off the project entirely."},
                    { Building_BPO.Barracks, "This is where all your employee go when they have nothing to do. \n Having more Barracks allow you to house more people in your base, therefore, let you do bigger expeditions, more often or simply provide more people to defend your base."},
                    { Building_BPO.Bifrost, "It is still unclear how this machine is working but I'm confident that, with time and efforts, we will be able to unravel the mysteries around it."},
                    { Building_BPO.Bunker,"All personnel can take refuge in thoses bunker, it reduces the risk of loosing employees during aliens attacks."},
                    {Building_BPO.DefensePoint,"A heavily defended area to prevent aliens to go deeper in your bases."},
                    { Building_BPO.Generator, "A small generator allowing you to produce more energy."},
                    { Building_BPO.Hospital, "In this area, your scientist can heal the wounded, reducing the number of casualties during attacks or when expeditions return."},
                    { Building_BPO.Laboratory, "Here yours scientists can study the artefacts you bring back for the expeditions, providing you with medical supplies, food and maybe one day, new technologies" },
                    { Building_BPO.WareHouse,"Where your all your food stocks are stored. Always keep an eye on the food levels to avoid famine."}
                }
            },
            {
                Language.French,
                new Dictionary<Building_BPO, string>() {
                    { Building_BPO.Excavate, "Vous permet de détruire un batiment ou d'excaver une zone pour augmenter la place disponible." },
                    { Building_BPO.CommandCenter, "Le centre nerveux de votre base, il vous permet de coordoner plus d'expéditions. Pensez à toujours avoir au moins un Centre en ligne à la fin de chaque mois, autrement votre note auprès du conseil en patiras."},
                    { Building_BPO.Barracks, "Centre de repos et d'entrainement, c'est dans ce batiment que vos employés irons quand ils sont au repos. Plus vous en avez, plus vous pourrez acceuillir de gens dans votre base, vous permettans d'envoyez plus des expéditions plus grosses, plus souvent ou simplement pour avoir plus de gens en cas d'attaque."},
                    { Building_BPO.Bifrost, "Nos experts ne savent toujours pas exactement comment fonctionne cette machine, mais avec assez de temps et de moyens, nous sommes sur que arriverons à en percer les mystères."},
                    { Building_BPO.Bunker,"Tout membre du personnel peut aller s'abriter dans ces bunker en cas d'attaque, réduisant les risque de bléssés et de morts lors d'éventuelles attaques."},
                    {Building_BPO.DefensePoint,"Un point lourdement défendu qu isert à la fois à repousser les attaques mais aussi permet de scéller des zones en cas de problèmes."},
                    { Building_BPO.Generator, "Un simple générateur d'energie qui fournis de l'energie."},
                    { Building_BPO.Hospital, "ici vos hommes pourrons se faire soigner en cas de blessures lors d'expéditions par exemple, réduisant le nombre de mort que vous risquez d'avoir."},
                    { Building_BPO.Laboratory, "Ici vos scientifiques peuvent étudier les artefacts que vous ramenez des expéditions, vous fournissant argent, ressources et peut être un jour de nouvelles technologies." },
                    { Building_BPO.WareHouse,"C'est ici que la plupart de vos ressources sont entreposées."}
                }
            }
        };
    /// <summary>
    /// Holds a display name for each blueprint, eleven per language, including Building_BPO.None so
    /// that it also has a label in both languages. Names that are the same in both languages, such
    /// as Bifrost and Bunker, are still listed under each language so the lookup finds them.
    /// </summary>
    static public Dictionary<Language, Dictionary<Building_BPO, string>> BPONames =
        new Dictionary<Language, Dictionary<Building_BPO, string>>()
        {
            {
                Language.English,
                new Dictionary<Building_BPO, string>() {
                    { Building_BPO.Excavate , "Excavation"},
                    { Building_BPO.CommandCenter , "Command Center"},
                    { Building_BPO.Barracks, "Barracks"},
                    { Building_BPO.Bifrost, "Bifrost"},
                    { Building_BPO.Bunker,"Bunker"},
                    { Building_BPO.DefensePoint,"Defense Point"},
                    { Building_BPO.Generator, "Energy Generator"},
                    { Building_BPO.Hospital, "Hospital"},
                    { Building_BPO.Laboratory, "Laboratory" },
                    { Building_BPO.WareHouse,"Warehouse"},
                    {Building_BPO.None, "None" }
                }
            },
            {
                Language.French,
                new Dictionary<Building_BPO, string>() {
                    {Building_BPO.Excavate , "Excavation"},
                    {Building_BPO.CommandCenter , "Centre de Commandement"},
                    {Building_BPO.Barracks, "Barraquements"},
                    {Building_BPO.Bifrost, "Bifrost"},
                    {Building_BPO.Bunker,"Bunker"},
                    {Building_BPO.DefensePoint,"Point de défense"},
                    {Building_BPO.Generator, "Générateur d'energie"},
                    {Building_BPO.Hospital, "Hôpital"},
                    {Building_BPO.Laboratory, "Laboratoire" },
                    {Building_BPO.WareHouse,"Entrepôt"},
                    {Building_BPO.None, "Aucun" }
                }
            }
        };
    /// <summary>
    /// Holds the message for each BuildInfoMessageType, twelve per language. Not every entry
    /// reports a failure: StartBuilding announces a construction, and its text ends with a colon
    /// and a space. The same duplicate-key rule applies here, so each key may appear only once per
    /// language.
    /// </summary>
    static public Dictionary<Language, Dictionary<BuildInfoMessageType, string>> ErrorMessages =
        new Dictionary<Language, Dictionary<BuildInfoMessageType, string>>()
        {
            {
                Language.English,
                new Dictionary<BuildInfoMessageType, string>()
                {
                    {BuildInfoMessageType.Aldready_Build, "There is already a construction in progress" },
                    {BuildInfoMessageType.Aldready_Building, "There is already a buiding here" },
                    {BuildInfoMessageType.Aldready_Excaved, "this Zone is already excavated" },
                    {BuildInfoMessageType.BPO_Locked, "This blueprint is locked" },
                    {BuildInfoMessageType.Destroying_Bifrost, "You can't detroy the Bifrost" },
                    {BuildInfoMessageType.NE_Energy, "You don't have enough power, build more generator" },
                    {BuildInfoMessageType.NE_Money, "You don't have enough money" },
                    {BuildInfoMessageType.NothingToDestroy, "There is nothing to destroy" },
                    {BuildInfoMessageType.UnknownError, "Unknown Error" },
                    {BuildInfoMessageType.StartBuilding, "Starting construction of : " },
                    {BuildInfoMessageType.NothingSelected, "Select a zone first " },
                    {BuildInfoMessageType.NeedExcNb, "To build, you need an excavated adjacent tile" }
                }
            },
            {
                Language.French,
                new Dictionary<BuildInfoMessageType, string>()
                {
                    {BuildInfoMessageType.Aldready_Build, "Il y a déjà une construction en cours" },
                    {BuildInfoMessageType.Aldready_Building, "Il y a déjà un bâtiment ici" },
                    {BuildInfoMessageType.Aldready_Excaved, "Cette zone est déjà excavée" },
                    {BuildInfoMessageType.BPO_Locked, "Ce plan est vérouillé pour le moment" },
                    {BuildInfoMessageType.Destroying_Bifrost, "Vous ne pouvez détruire le Bifrost" },
                    {BuildInfoMessageType.NE_Energy, "Vous n'avez pas assez d'energie, construisez plus de générateurs" },
                    {BuildInfoMessageType.NE_Money, "Vous n'avez pas assez d'argent" },
                    {BuildInfoMessageType.NothingToDestroy, "Il n'y a rien a détruire ici" },
                    {BuildInfoMessageType.UnknownError, "Erreur Inconnue" },
                    {BuildInfoMessageType.StartBuilding, "Lancement de la construcion : " },
                    {BuildInfoMessageType.NothingSelected, "Aucune zone selectionnée " },
                    {BuildInfoMessageType.NeedExcNb, "Pour construire, vous devez avoir une zone excavé adjacente " }
                }
            }
        };

    /// <summary>
    /// Holds the field labels for building information, six per language, keyed by BuildingInfo:
    /// Cost, Description, Energy, Energy_UP, Integrity and Duration. Energy and Energy_UP get
    /// separate labels, one for energy cost and one for energy production.
    /// </summary>
    static public Dictionary<Language, Dictionary<BuildingInfo, string>> DescriptionMessages =
        new Dictionary<Language, Dictionary<BuildingInfo, string>>()
        {
            {
                Language.English,
                new Dictionary<BuildingInfo, string>()
                {
                    {BuildingInfo.Cost , "Cost"},
                    {BuildingInfo.Description , "Description"},
                    {BuildingInfo.Energy, "Energy Cost"},
                    {BuildingInfo.Energy_UP, "Energy Production"},
                    {BuildingInfo.Integrity, "Integrity"},
                    {BuildingInfo.Duration, "Construction time"}
                }
            },
            {
                Language.French,
                new Dictionary<BuildingInfo, string>()
                {
                    {BuildingInfo.Cost , "Coût"},
                    {BuildingInfo.Description , "Description"},
                    {BuildingInfo.Energy, "Demande en Energie"},
                    {BuildingInfo.Energy_UP, "Production d'Energie"},
                    {BuildingInfo.Integrity, "Integrité"},
                    {BuildingInfo.Duration, "Durée de construction"}
                }
            }
        };
}
