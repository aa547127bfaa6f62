using System;
using System.Globalization;
using UnityEngine;
namespace BifrostProject {
    public static class GlobalGameVariables {
        public static Game Game;//se permet de choper le game object 


        public static TextInfo textInfo = new CultureInfo("en-US", false).TextInfo;


        public static String CharacterSpriteFolder = "GUI RSC/Char/";//le lien du path pour retirer les sprites, mettre dans un dossier de ressource

        /// <summary>
        /// Maximum number of expeditions that can run at the same time.
        /// </summary>
        public static int MaxAllowedExpedition = 1;//le max d'expedition possible

        public static int FoodProductionPerHour = 0;//une valeur globalw qui permet de déterminer l'avancée de la nourriture.



        public static bool SceneIsLoaded = true;
        /// <summary>
        /// In-game seconds added per FixedUpdate step. At the default 0.02 s physics step, 8 means
        /// 400 game seconds per real second.
        /// </summary>
        public static double GameSpeed = 8;//Vitesse de l'avancement du temps, par secondes.

        public static int LIMIT_BETWEEN_VALUES = 4;//checking temproar la valeur max entre 2 op
        public static bool PauseActive = false;

        /// <summary>
        /// Start date of the game clock. Game keeps its own lastupdate, which must be earlier than
        /// this so the first daily tick is measured from it.
        /// </summary>
        public static DateTime date = new DateTime(2010, 9, 8); //on défini la date de lancement du projet


        public static float WoundRecoveryRatio = 0.25f;
        public static int ProtectedPopulation = 25;
    }

}
