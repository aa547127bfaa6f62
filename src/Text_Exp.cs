/*
 * Holds expedition text for English and French as static tables, keyed first by Language and then
 * by an event or message enum. Callers index ExpEvents or ExpMessages with a language and then an
 * id. A language or id missing from a table makes the Dictionary indexer throw
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BifrostProject;

public static class Text_Exp
{
	/// <summary>
	/// Keys into ExpEvents; each language's inner table has one entry per member.
	/// </summary>
	public enum Text_Exp_Event
	{
		Ambush,
		FoundRsc
	};

	/// <summary>
	/// Keys into ExpMessages; a new member needs an entry in every language table here, or lookups
	/// for it throw.
	/// </summary>
	public enum Text_Exp_Id
	{
		Exp_Progress,
		Exp_LimitReached,
		returning,
		expire,
		returned,
		TeamMissing,
		report,
		NoPop

	};


	/// <summary>
	/// The English FoundRsc value ends with a space and the French one with a colon, so text
	/// appended after them reads differently per language.
	/// </summary>
	public static Dictionary<Language, Dictionary<Text_Exp_Event, string>> ExpEvents = new Dictionary<Language, Dictionary<Text_Exp_Event, string>>
	{
		{
			Language.English,new Dictionary<Text_Exp_Event, string>
			{
				{Text_Exp_Event.Ambush, "We fell in an ambush:" },
				{Text_Exp_Event.FoundRsc, "We have found " }
			}
		},
		{
			Language.French,new Dictionary<Text_Exp_Event, string>
			{
				{Text_Exp_Event.Ambush, "Nous sommes tombés dans une embuscade." },
				{Text_Exp_Event.FoundRsc, "Nous avons trouvés:" }
			}
		}
	};

	public static Dictionary<Language, Dictionary<Text_Exp_Id, string>> ExpMessages = new Dictionary<Language, Dictionary<Text_Exp_Id, string>>
	{
		{
			Language.English,new Dictionary<Text_Exp_Id , string>
			{
				{ Text_Exp_Id.Exp_Progress, "Expeditions in Progress:" },
				{ Text_Exp_Id.Exp_LimitReached, "Expedition limit reached" },
				{ Text_Exp_Id.returning, "Returning" },
				{ Text_Exp_Id.expire, "Expire in" },
				{ Text_Exp_Id.returned, "has returned with" },
				{ Text_Exp_Id.TeamMissing, "the team went missing" },
				{ Text_Exp_Id.report, "Their last repport :" },
				{ Text_Exp_Id.NoPop, "You can't send an expedition without people in it"}
			}
		},
		{
			Language.French,new Dictionary<Text_Exp_Id , string>
			{
				{ Text_Exp_Id.Exp_Progress, "Expéditions en cours:" },
				{ Text_Exp_Id.Exp_LimitReached, "Limite d'expédition atteinte" },
				{ Text_Exp_Id.returning, "Retour en cours" },
				{ Text_Exp_Id.expire, "Fini dans" },
				{ Text_Exp_Id.returned, "est revenue avec" },
				{ Text_Exp_Id.TeamMissing, "L'équipe est portée disparue" },
				{ Text_Exp_Id.report, "Leur dernier rapport :" },
				{ Text_Exp_Id.NoPop, "Vous Ne pouvez pas envoyer d'expéditions sans personne."}
			}
		}
	};
}
