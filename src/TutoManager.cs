/*
 * Runs the tutorial steps in TutoList one after another. LaunchTutoChain pauses the game, hides
 * every step and starts the chain. Unless Game.skipTuto is set, FixedUpdate then shows the current
 * step and waits for its hasBeenPlayed flag before moving on. It hides earlier steps once they
 * report IsEnded.
 */
using UnityEngine;
using BifrostProject;
using System.Collections.Generic;

public class TutoManager : MonoBehaviour
{
    /// <summary>
    /// The flag is static, so once a chain has finished it stays set for every instance.
    /// </summary>
    public static bool tutoIsDone = false;
    int ActiveTuto = 0;
    bool IsTutoActive = false;


    [SerializeField]
    public List<Tuto> TutoList = new List<Tuto>();

    // Use this for initialization
    void Start()
    {

    }

    public void LaunchTutoChain()
    {
        GameMethodes.PauseGame();
        IsTutoActive = true;
        foreach (Tuto tuto in TutoList)
        {
            tuto.gameObject.SetActive(false);
        }
    }


    void FixedUpdate()
    {
        if (!Game.skipTuto)
        {

            if (IsTutoActive)
            {
                // Steps before the current one keep fading out after the index moves on, so each
                // is hidden only once it has ended.
                for (int i = 0; i < ActiveTuto; i++)
                {
                    if (TutoList[i].gameObject.activeSelf)
                    {
                        if (TutoList[i].IsEnded)
                        {
                            TutoList[i].gameObject.SetActive(false);
                        }
                    }
                }
                // The chain ends when the index reaches the last entry, so that entry is not
                // activated by this loop. With 4 steps, the chain ends after the third step is
                // played.
                if (ActiveTuto >= TutoList.Count - 1 || TutoList[ActiveTuto] == null)
                {
                    tutoIsDone = true;
                    IsTutoActive = false;
                    GlobalGameVariables.Game.PauseSpeed();
                    GlobalGameVariables.Game.GameScreen.transform.SetAsLastSibling();

                }
                if (IsTutoActive && TutoList[ActiveTuto] != null)
                {
                    if (TutoList[ActiveTuto].hasBeenPlayed)
                    {
                        // The index was below Count - 1, so the incremented index is still in
                        // range. A linked panel is raised first, then the manager above it.
                        ActiveTuto += 1;
                        if (TutoList[ActiveTuto].linkedPanel != null)
                        {

                            GlobalGameVariables.Game.ResetPanelPlacement();
                            TutoList[ActiveTuto].linkedPanel.transform.SetAsLastSibling();
                            this.transform.SetAsLastSibling();
                        }
                        Debug.Log("PLAY TUTO n°" + ActiveTuto);
                    }
                    else
                    {
                        if (TutoList[ActiveTuto] != null && !TutoList[ActiveTuto].hasBeenPlayed)
                        {
                            Debug.Log("PLAY TUTO");
                            if (ActiveTuto > 0)
                            {
                                // Hides the previous step's mask while the new step's mask fades
                                // in.
                                TutoList[ActiveTuto - 1].Mask.gameObject.SetActive(false);
                            }
                            TutoList[ActiveTuto].gameObject.SetActive(true);
                            TutoList[ActiveTuto].NextButton.gameObject.SetActive(false);
                            // When the next step uses the same character sprite, this step keeps
                            // its character instead of sliding it out.
                            if (ActiveTuto + 1 < TutoList.Count && TutoList[ActiveTuto + 1].Character.sprite == TutoList[ActiveTuto].Character.sprite)
                            {
                                TutoList[ActiveTuto].CharacterDisapear = false;
                            }
                        }
                    }
                }
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
