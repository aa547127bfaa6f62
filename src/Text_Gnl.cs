/*
 * Holds the game's static lookup tables of display text: tooltip text for each material and
 * faction, and names for factions, materials and a set of general words in each language. The
 * nested tables are read by Language first and then by an enum key, so every key used at runtime
 * must be present in the inner dictionary for the chosen language. Every table is filled by a
 * collection initializer when the class's static fields are initialized. A duplicated key makes
 * Add throw during that step, and the class then fails on first use.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using BifrostProject;

public static class Text_Gnl
{
    /// <summary>
    /// Maps each material to a ToolTipObject. The energy and food entries carry a delegate, so the
    /// number appended after their text is read each time the tooltip string is built, not when
    /// this table is created. These strings, like those in FACTION_Tooltip, are a single set that
    /// is not keyed by Language.
    /// </summary>
    public static Dictionary<MATERIALS, ToolTipObject> MATERIAL_Tooltip = new Dictionary<MATERIALS, ToolTipObject>()
    {
        
        {MATERIALS.MONEY, new ToolTipObject("Argent") },
        {MATERIALS.ENERGY, new ToolTipObject("Energie Disponible\nMax Energie: " , ()=> LevelValue.GetMaxValue(MATERIALS.ENERGY)) },
        {MATERIALS.POPULATION, new ToolTipObject("Population") },
        {MATERIALS.FOOD , new ToolTipObject("Nourriture\n Temps avant famine: ", () => Game.GetTimeBeforeStarvation())},
        {MATERIALS.MEDICAL_SUPPLY , new ToolTipObject("Matériel Médical")},
        {MATERIALS.ARTIFACTS , new ToolTipObject("Artéfacts")},
        
    };
    public static Dictionary<FACTIONS, string> FACTION_Tooltip = new Dictionary<FACTIONS, string>()
    {
        {FACTIONS.DARK_ALF , "Alfs Sombres"},
        {FACTIONS.HUMANS_LOCALS , "Humains"},
        {FACTIONS.HUMANS_SHADOW_COUNCIL , "Note Globale du conseil"},
        {FACTIONS.LIGHT_ALF , "Alfs Clairs"},
    };
    /// <summary>
    /// Both inner tables hold the same four factions. Adding a faction or a language means adding
    /// an entry to every inner table, or indexer lookups for it throw KeyNotFoundException.
    /// </summary>
    public static Dictionary<Language, Dictionary<FACTIONS, string>> FACTION_Name = new Dictionary<Language, Dictionary<FACTIONS, string>>()
    {
        { Language.English, new Dictionary<FACTIONS, string>()
        {
            {FACTIONS.DARK_ALF , "Dark Alfs"},
            {FACTIONS.HUMANS_LOCALS , "Humans"},
            {FACTIONS.HUMANS_SHADOW_COUNCIL , "Shadow Council"},
            {FACTIONS.LIGHT_ALF , "Light Alfs"},

        } },
        { Language.French, new Dictionary<FACTIONS, string>()
        {
            {FACTIONS.DARK_ALF , "Alfs Sombres"},
            {FACTIONS.HUMANS_LOCALS , "Humains"},
            {FACTIONS.HUMANS_SHADOW_COUNCIL , "Conseil"},
            {FACTIONS.LIGHT_ALF , "Alfs Clairs"},

        } },
    };

    public static Dictionary<Language, Dictionary<MATERIALS, string>> MATERIAL_Name = new Dictionary<Language, Dictionary<MATERIALS, string>>()
    {
        { Language.English, new Dictionary<MATERIALS, string>()
        {
            {MATERIALS.ARTIFACTS , "Artifacts"},
            {MATERIALS.ENERGY , "Energy"},
            {MATERIALS.FOOD , "Food"},
            {MATERIALS.MEDICAL_SUPPLY , "Medical Supplies"},
            {MATERIALS.MONEY , "Money"},
            {MATERIALS.POPULATION , "Population"},

        } },
        { Language.French, new Dictionary<MATERIALS, string>()
        {
            {MATERIALS.ARTIFACTS , "Artefacts"},
            {MATERIALS.ENERGY , "Energie"},
            {MATERIALS.FOOD , "Nourriture"},
            {MATERIALS.MEDICAL_SUPPLY , "Matériel Médical"},
            {MATERIALS.MONEY , "Argent"},
            {MATERIALS.POPULATION , "Population"},

        } },
    };
    /// <summary>
    /// Text_General is a dictionary as first preference for language, then an other dictionnary with an ID and a string.
    /// </summary>
    public enum Text_Gnl_ID
    {
        /// <summary>
        /// These are the keys for Text_General. Each member here needs a string in every language
        /// table below, and the members take implicit values 0 to 7 in declaration order.
        /// </summary>
        AND,OR,DAY,MONTH,YEAR,MINUTE,HOUR,Close
    }
    public static Dictionary<Language, Dictionary<Text_Gnl_ID, string>> Text_General = new Dictionary<Language, Dictionary<Text_Gnl_ID, string>>()
        {
            //English
            {Language.English, new Dictionary<Text_Gnl_ID , string>()
            {
            {Text_Gnl_ID.AND , "and" },
            {Text_Gnl_ID.OR , "or" },
            {Text_Gnl_ID.DAY , "day" },
            {Text_Gnl_ID.MONTH , "month" },
            {Text_Gnl_ID.YEAR , "year" },
            {Text_Gnl_ID.MINUTE , "minute" },
            {Text_Gnl_ID.HOUR , "hour" },
            {Text_Gnl_ID.Close , "Close Folder" },
            }},
            //French
            {Language.French, new Dictionary<Text_Gnl_ID , string>()
            {
            {Text_Gnl_ID.AND , "et" },
            {Text_Gnl_ID.OR , "ou" },
            {Text_Gnl_ID.DAY , "jour" },
            {Text_Gnl_ID.MONTH , "mois" },
            {Text_Gnl_ID.YEAR , "année" },
            {Text_Gnl_ID.MINUTE , "minute" },
            {Text_Gnl_ID.HOUR , "heure" },
            {Text_Gnl_ID.Close , "Fermer Dossier" },


            }}
        };
  

}
