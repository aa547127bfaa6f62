/*
 * Stores the text for the game's missions, keyed by the MissionName enum. It holds a display name
 * per language, one table of givers, a description per language, and a DialogueObject per language
 * that is shown when a mission is validated. Lookups go by Language first and then by MissionName,
 * so each of the seven missions needs an entry in every inner table. The English descriptions
 * repeat the English names, while the French ones carry the full briefing. The dialogue table
 * calls Faction.getFaction and GetSprite while static fields initialize, so Faction must already
 * answer those calls when this class is first read.
 */
using UnityEngine;
using System.Collections.Generic;
using BifrostProject;
/// <summary>
/// This class is used to store all the general informations that are used by the missions manager.
/// This class is static for it's where we store texts to be used, either the name of the mission or description.
/// </summary>
public static class Text_Mission
{


    /// <summary>
    /// ID for locating the mission.
    /// </summary>
    public enum MissionName
    {
        /// <summary>
        /// This is the first member, value 0. Members get implicit values in declaration order, so
        /// inserting or reordering members changes the numbers of those that follow. Its French
        /// description follows the base tour and asks for enough generators, listing storage and
        /// medical care as further needs, and promises more expeditions once that is done. Its
        /// French validation dialogue has three lines: the council announces a payment to the
        /// project, permission for more expeditions and extra qualified staff, and ends with a
        /// warning.
        /// </summary>
        FirstStep,
        /// <summary>
        /// Its French description grants more expeditions, advises aiming small at first and asks
        /// for four alien artefacts. Its French validation dialogue is the only one built with the
        /// BASE_MILITARY sprite. Its five lines list the advanced buildings now allowed: a command
        /// centre for more expeditions and base security, a laboratory producing food and medical
        /// supplies from artefact study, and a bunker that shelters up to 50 people but is not
        /// counted in the base's capacity.
        /// </summary>
        FirstExpedition, 
        /// <summary>
        /// Its French description announces that advanced construction plans are unlocked, naming
        /// better protection for employees, more simultaneous expeditions and laboratories. In both
        /// languages its validation dialogue uses the shadow council's BASE_SHADOWCOUNCIL sprite
        /// and a two-entry line list.
        /// </summary>
        BaseExpansion,
        /// <summary>
        /// Its French description relays a new council request for a large stock of alien
        /// artefacts, which another project needs for study. Its French validation dialogue is the
        /// only one built with the BASE_SCIENTIST sprite. The English entry uses
        /// BASE_SHADOWCOUNCIL, so the speaker's portrait differs by language for this mission.
        /// </summary>
        MoreArtefacts,
        /// <summary>
        /// Its French description says the council, divided by the discovery of the alien races,
        /// has agreed that at least one of them must become an ally, and leaves the choice to the
        /// player. Its validation dialogue in both languages uses the BASE_SHADOWCOUNCIL sprite and
        /// a two-entry line list.
        /// </summary>
        MakeSomeAllies,
        /// <summary>
        /// Its French description asks the player to prove loyalty to the shadow council in
        /// exchange for information about it. Its French validation dialogue is the longest in the
        /// table, at nine lines. In them the council explains who it is, says its influence must
        /// stay hidden from the public, and says that discoveries made here will be released to the
        /// world later.
        /// </summary>
        ContentCouncil,
        /// <summary>
        /// This is the last member, value 6, so a new member appended after it takes 7 and leaves
        /// the existing numbers unchanged. Its French description says the base is stable and
        /// expeditions are regular, and that what remains is to keep the base running while raising
        /// the number of employees. Its validation dialogue uses the BASE_SHADOWCOUNCIL sprite in
        /// both languages.
        /// </summary>
        Recrutement
    }

    /// <summary>
    /// Name of each mission.
    /// </summary>
    public static Dictionary<Language, Dictionary<MissionName, string>> Mission_Name = new Dictionary<Language, Dictionary<MissionName, string>>()
    {
        { Language.English, new Dictionary<MissionName, string>()
        {
            {MissionName.BaseExpansion , "Base Expansion"},
            {MissionName.ContentCouncil , "Content the Council"},
            {MissionName.FirstExpedition , "First Expedition"},
            {MissionName.FirstStep , "First Step"},
            {MissionName.MakeSomeAllies , "Make Some Allies"},
            {MissionName.MoreArtefacts , "Get More Artefacts"},
            {MissionName.Recrutement , "Recruitment"},

        } },
        { Language.French, new Dictionary<MissionName, string>()
        {
            {MissionName.BaseExpansion , "Agrandissement de la base"},
            {MissionName.ContentCouncil , "Loyauté au Conseil"},
            {MissionName.FirstExpedition , "Première expédition"},
            {MissionName.FirstStep , "Premiers pas"},
            {MissionName.MakeSomeAllies , "Trouver des alliés"},
            {MissionName.MoreArtefacts , "Plus d'artefacts"},
            {MissionName.Recrutement , "Recrutement"},

        } },
    };

    /// <summary>
    /// This table is not keyed by Language, so the giver string is shown the same way in every
    /// language. Every mission currently maps to the same giver. A mission added to MissionName but
    /// missing here makes indexer lookups for it throw KeyNotFoundException.
    /// </summary>
    public static Dictionary<MissionName, string> Mission_Giver = new Dictionary<MissionName, string>()
    {
        {MissionName.BaseExpansion , "Mr Gustafson" },
        {MissionName.ContentCouncil , "Mr Gustafson" },
        {MissionName.FirstExpedition , "Mr Gustafson" },
        {MissionName.FirstStep , "Mr Gustafson" },
        {MissionName.MakeSomeAllies , "Mr Gustafson" },
        {MissionName.MoreArtefacts , "Mr Gustafson" },
        {MissionName.Recrutement , "Mr Gustafson" },
    };

    /// <summary>
    /// Description of each mission.
    /// </summary>
    public static Dictionary<Language, Dictionary<MissionName, string>> Mission_Description = new Dictionary<Language, Dictionary<MissionName, string>>()
    {
        { Language.English, new Dictionary<MissionName, string>()
        {
            {MissionName.BaseExpansion , "Base Expansion"},
            {MissionName.ContentCouncil , "Content the Council"},
            {MissionName.FirstExpedition , "First Expedition"},
            {MissionName.FirstStep , "First Step"},
            {MissionName.MakeSomeAllies , "Make Some Allies"},
            {MissionName.MoreArtefacts , "Get More Artefacts"},
            {MissionName.Recrutement , "Recruitment"},

        } },
        { Language.French, new Dictionary<MissionName, string>()
        {
            {MissionName.BaseExpansion , "Maintenant que nous avons vus les bases de la gestion du programme, j'ai reçut l'autorization du conseil de vous débloquer les plans de constructions avancés.\n" +
            " Mieux protéger vos employés, envoyer plus d'expéditions simultanéments ou encore les laboratoires. Avec ces nouveaux batiments, l'efficacité de la base devrait être amélioré."},
            {MissionName.ContentCouncil , "Cela fait déjà quelques mois que vous travaillez pour le conseil des ombres. Prouvez moi que vous leur êtes fidèle et je considérerais le fait de vous donner plus d'information sur eux." },
            {MissionName.FirstExpedition , "Maintenant que nous avons une base qui ressemble à quelque chose, le conseil a décider de vous laisser envoyé plus d'expédition. J'espère que tout se passera bien cette fois.\n" +
            " Bref, n'hésitez pas à viser petit tant que vous ne savez pas plus où vous envoyez vos employés.\n" +
            " Le conseil désire pour le moment 4 artefacts extraterrestres, plus tard le conseil aura surement des missions plus précises plus tard, mais en attendant, voyons comment cela se passe." },
            {MissionName.FirstStep , "Maintenant que vous avez fini le tour de la base, je vais vous aider à vous lancer un peu.\n" +
            "Une bonne base passe par plusieurs choses...\n- une alimentation en energie fiable\n- de quoi stocker ce que vos équipes ramènent\n- de quoi soigner d'éventuels bléssés\n- et bien sur des objectifs. \n Votre premier sera donc de construire assez de générateur pour la suite. Pour la suite référez vous à la liste ci dessous, cela devrait être assez pour être confortable pendant un petit moment." +
            "\n Quand vous aurez fait ça, vous devriez avoir le droit d'envoyer plus d'expéditions." },
            {MissionName.MakeSomeAllies , "La découverte des races aliens a laissé le conseil divisé, ce qui est plutot rare je doit bien l'avouer, mais ils sont finalement arrivé à un consensus:" +
            "\nNous devons avoir au moins un allier parmis eux. \n \n Etant donné que vous avez le plus de rapport sur eux, ils ont décidé de vous laisser choisir.\n Réfléchissez bien." },
            {MissionName.MoreArtefacts , "Bon, le conseil m'a fait parvenir une nouvelle demande. Ils veulent que vous leurs rameniez plus d'artefacts aliens. Apparament ils auraient un autre projet qui les étudie et ils ont besoin d'un stock conséquent." },
            {MissionName.Recrutement , "Le projet à bien progressé depuis que vous êtes arrivé au controle. La base est stable, les expéditions régulières, vous avez répondu aux demandes du conseil, et bien plus important, vous leurs avez prouvé votre loyauté.\n" +
            " Pour le moment, il ne nous reste pas tellement autre chose à faire que garder la base en état tout en augmentant le nombre d'employés." },

        } },
    };
    //----------------------
    //DialogueObject
    public static Dictionary<Language, Dictionary<MissionName, DialogueObject>> Mission_Validation_Dialogue = new Dictionary<Language, Dictionary<MissionName, DialogueObject>>()
    {
        { Language.English, new Dictionary<MissionName, DialogueObject>()
        {
            {MissionName.BaseExpansion , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL), new List<string> { string.Empty, string.Empty  }, false ) },
            {MissionName.ContentCouncil , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL), new List<string> { string.Empty, string.Empty }, false ) },
            {MissionName.FirstExpedition , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL), new List<string> { string.Empty, string.Empty }, false ) },
            {MissionName.FirstStep , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL), new List<string> { string.Empty, string.Empty }, false ) },
            {MissionName.MakeSomeAllies , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL), new List<string> { string.Empty, string.Empty }, false ) },
            {MissionName.MoreArtefacts , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL), new List<string> { string.Empty, string.Empty }, false ) },
            {MissionName.Recrutement , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL), new List<string> { string.Empty, string.Empty }, false ) },

        } },
        { Language.French, new Dictionary<MissionName, DialogueObject>()
        {
             {
                 MissionName.FirstStep ,
                 new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL),
                 new List<string> { "Mr Gustafson nous a rapporté les efforts que vous avez déployés pour créer un cœur de base stable.",
                                    "Pour vous récompenser, nous avons effectué un virement vers le compte du projet, nous avons décidés de vous permettre d’envoyer plus d’expéditions et pour vous aider dans cette tâche, nous vous avons envoyé du personnel qualifié pour vous aider."
                                    ,"Ne nous faites pas regretter cette décision."}, false )
             },
  {
                 MissionName.ContentCouncil ,
                 new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL),
                 new List<string> { "Pour les archive, sachez que ce n’est pas dans nos habitudes de donner ainsi des informations…",
                                    "Mais Mr Gustafson est un collaborateur de longue date dans lequel nous avons entièrement confiance.",
                                    "Il nous a ainsi fait mention de votre dévouement envers le projet et nous a informé qu’avoir des informations sur nous vous aiderais à rester concentrer sur le projet."
                                    ,"Qui sommes-nous donc ?",
                                    "Pour faire simple, un groupe de personne qui a mis en commun ses ressources pour aider l’espèce humaine à avancer, sans risquer sa destruction.",
                                    "Nous avons porté plusieurs noms dans le passé et ce n’est que depuis quelques décennies que toutes les organisations du monde se sont regroupés pour n’en former plus qu’une : le conseil des ombres.",
                                    "Bien évidemment notre influence doit rester invisible aux yeux des populations.",
                                    "Toutes vos découvertes scientifiques seront « découvertes » à nouveau quand nous jugerons la Terre prête. Sans doute qu’un nouvel « einstein » sera découvert et fera toute une série d’avancées scientifique après qu’il ne découvre des notes qu’il ne souviendra jamais avoir écrites.",
                                    "Voila toutes les informations que nous sommes prêt à vous donner pour le moment, continuez à prouver votre loyauté et peut être que d’ici quelques temps, nous vous révélerons d’autres informations."}, false ) 
             },
            
             { MissionName.FirstExpedition , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_MILITARY), new List<string> {
                     "J’ai reçu une autorisation du conseil pour vous laisser construire des bâtiments plus avancés :",
                     "- le centre de commandement, qui vous permettra d’envoyer plus d’expéditions ainsi que de maintenir une meilleure sécurité dans la base.",
                     "- Le laboratoire, Si j’ai bien compris Mr Chevalier, c’est ici que ses scientifiques travailleront, produisant nourriture et ressources médicales grâce à l’étude des artefacts extra-terrestres.",
                     "- Le bunker, Snorri m’a affirmé que ces structures pouvaient abriter jusqu’à 50 personnes en cas d’attaque ou accident. Bien sûr, ces structures ne sont pas faites pour abriter des gens pendant longtemps, je ne les comptes pas dans le total de gens accueillable dans la base.",
                     "Bref, ce sera tout pour le moment commandant." }, false ) },
            {MissionName.BaseExpansion , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL), new List<string> { string.Empty, string.Empty }, false ) },
            {MissionName.MakeSomeAllies , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL), new List<string> { string.Empty, string.Empty }, false ) },
            {MissionName.MoreArtefacts , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SCIENTIST), new List<string> { string.Empty, string.Empty }, false ) },
            {MissionName.Recrutement , new DialogueObject(Faction.getFaction(FACTIONS.HUMANS_SHADOW_COUNCIL).GetSprite(Faction.CharName.BASE_SHADOWCOUNCIL), new List<string> { string.Empty, string.Empty }, false ) },

        }}
    };

}
