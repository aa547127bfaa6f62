/*
 * Static helpers and extension methods used across the game: enum-to-label text, random picks over
 * enums and ranges, ScrollRect scrolling, pausing through GlobalGameVariables, child destruction,
 * dictionary counting, per-axis distances and list membership. The methods are independent of one
 * another, except that the pair overloads of GetText build on the single-value overloads and the
 * parameterless GetRandomValue goes through a private range overload.
 */
using static Building;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;



namespace BifrostProject
{
    public static class GameMethodes
    {
        //Extensions
        public static string GetText(this KeyValuePair<FACTIONS, int> value)
        {
            // Puts the count first: a value of 3 for MONEY gives "3 Money ", with the trailing
            // space from the key part kept.
            return value.Value + " " + GetText(value.Key);
        }

        public static string GetText(this FACTIONS value)
        {
            // Lowercasing comes first because ToTitleCase leaves all-capital words unchanged, so
            // HUMANS_SHADOW_COUNCIL becomes "Humans Shadow Council ", trailing space included.
            return GlobalGameVariables.textInfo.ToTitleCase(value.ToString().ToLower().Replace('_', ' ') + " ");
        }

        //Extensions
        public static string GetText(this KeyValuePair<MATERIALS, int> value)
        {
            return value.Value + " " + GetText(value.Key);
        }

        public static string GetText(this MATERIALS value)
        {
            return GlobalGameVariables.textInfo.ToTitleCase(value.ToString().ToLower().Replace('_', ' ') + " ");
        }

        //GUI panel things
        public static void ScrollToTop(this ScrollRect scrollRect)
        {
            // In ScrollRect normalized space y = 1 is the top edge and y = 0 the bottom, and x is
            // set to the left edge.
            scrollRect.normalizedPosition = new Vector2(0, 1);
        }

        public static void ScrollToBottom(this ScrollRect scrollRect)
        {
            scrollRect.normalizedPosition = new Vector2(0, 0);
        }

        public static void PauseGame()
        {
            // With no argument the pause flag is toggled; the overload below sets it outright.
            GlobalGameVariables.PauseActive = !GlobalGameVariables.PauseActive;
        }

        public static void PauseGame(bool state)
        {
            GlobalGameVariables.PauseActive = state;
        }

        public static bool IsEmpty(this string value)
        {
            // Only null and "" count as empty; a whitespace-only string does not.
            if (value == null || value == string.Empty)
            {
                return true;
            }

            return false;
        }

        public static void DestroyAllChildren(this GameObject Parent)
        {
            // The array holds Parent's own Transform too, and with false only active objects are
            // listed; walking it from the end and skipping Parent leaves Parent itself in place.
            // Object.Destroy takes effect at the end of the frame, so the objects stay reachable
            // while the loop and recursion run.
            Transform[] TheseChildren = Parent.GetComponentsInChildren<Transform>(false);

            if (TheseChildren.Length > 0)
            {
                for (int i = TheseChildren.Length - 1; i >= 0; i--)
                {
                    Transform childTransform = TheseChildren[i];
                    if (childTransform.gameObject != Parent)
                    {
                        DestroyAllChildren(childTransform.gameObject);

                        UnityEngine.Object.Destroy(childTransform.gameObject);
                    }
                }
            }
        }

        public static object GetRandomValue(this Enum enumeration)
        {
            // Random.Range with ints excludes the upper bound, so Length makes every value reachable.
            int nextindex = Enum.GetValues(enumeration.GetType()).Length;

            nextindex = UnityEngine.Random.Range(0, nextindex);

            return Enum.GetValues(enumeration.GetType()).GetValue(nextindex);
        }

        public static MATERIALS GetRandomValue()
        {
            // Passes the value count as the exclusive upper bound, so every MATERIALS value can be
            // picked.
            return GetRandomValue(0, Enum.GetValues(typeof(MATERIALS)).Length);
        }

        public static MATERIALS GetValue(string value)
        {
            // Enum.Parse here is case-sensitive and throws ArgumentException for a name that is
            // not in MATERIALS.
            return (MATERIALS)Enum.Parse(typeof(MATERIALS), value);
        }

        /// <summary>
        /// Returns true when the key was new and was added, and false when quentity was added to an
        /// existing count.
        /// </summary>
        public static bool Adding(this Dictionary<object, int> Dico, object FirstValue, int quentity)
        {
            if (Dico.ContainsKey(FirstValue))
            {
                Dico[FirstValue] += quentity;
                return false;
            }

            Dico.Add(FirstValue, quentity);
            return true;
        }

        private static MATERIALS GetRandomValue(int i, int j)
        {
            return (MATERIALS)Enum.GetValues(typeof(MATERIALS)).GetValue(UnityEngine.Random.Range(i, j));
        }

        public static Vector3 getDistance(this Transform tr, Transform tra)
        {
            // Gives the absolute difference on each world axis, not a Euclidean length: positions
            // (1,2,3) and (4,0,3) give (3,2,0).
            return new Vector3(Mathf.Abs(tr.position.x - tra.position.x), Mathf.Abs(tr.position.y - tra.position.y), Mathf.Abs(tr.position.z - tra.position.z));
        }

        public static Vector3 getLocalDistance(this Transform tr, Transform tra)
        {
            // Same per-axis difference using localPosition, which is relative to each transform's
            // own parent.
            return new Vector3(Mathf.Abs(tr.localPosition.x - tra.localPosition.x), Mathf.Abs(tr.localPosition.y - tra.localPosition.y), Mathf.Abs(tr.localPosition.z - tra.localPosition.z));
        }

        /// <summary>
        /// Adds two uniform draws to min, so the result peaks in the middle. For example, min 0 and
        /// max 10 give OneHalf 5. Each draw is then 0..4, and the sum is 0..8, most often 4.
        /// </summary>
        public static int getRandomNumberInRangeNotEquiprobable(int min, int max)
        {
            int delta = max - min;
            int OneHalf = (int)Math.Round((double)delta / 2);
            return min + UnityEngine.Random.Range(0, OneHalf) + UnityEngine.Random.Range(0, OneHalf);

        }

        public static bool ContainsOneOf<T>(this List<T> list, List<T> listTocheck)
        {
            // Returns on the first element of listTocheck found in list; an empty listTocheck
            // gives false.
            foreach (T value in listTocheck)
            {
                if (list.Contains(value))
                {
                    return true;
                }
            }
            return false;
        }

        public static void RemoveAllItems<T>(this List<T> list, List<T> listTocheck)
        {
            foreach (T value in listTocheck)
            {
                // List.Remove drops only one match per call, so a value present twice in list is
                // removed once per occurrence in listTocheck.
                list.Remove(value);
            }
        }
    }
}
