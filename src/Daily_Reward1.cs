/*
 * Runs a daily reward calendar whose progress is kept in the PlayerPrefs keys "Time", "Month",
 * "Day" and "Claim_Day1". On Awake it first puts the UI in the plain main-menu state. It then
 * compares the current UTC month and day of month with the stored ones. On a first launch or a new
 * day it opens the reward screen, turns off the ControllerMenu on the same GameObject and
 * highlights the slot whose index is the stored counter, then advances that counter. The counter
 * runs through slots 0 to 14, and after slot 14 both counters reset so the cycle starts over.
 * Back_Btn closes the screen, restores menu input and calls ControllerMenu.carspopupenable.
 */
using System;
using UnityEngine;

/// <summary>
/// Must share a GameObject with a ControllerMenu, because both methods fetch it with GetComponent.
/// The inspector arrays Highlited_sprite and Reward_Text are used as parallel lists, both indexed
/// by the stored day counter.
/// </summary>
public class Daily_Reward1 : MonoBehaviour
{
    /// <summary>
    /// Decides once per scene load whether one reward slot is shown. A call never moves the counter
    /// by more than one, however many days have passed. With Day 10 stored and today the 13th of
    /// the same month, 13 - 10 = 3, yet only one slot is advanced. Dates come from DateTime.UtcNow,
    /// so a new day begins at midnight UTC, not at local midnight.
    /// </summary>
    private void Awake()
    {
        // Sets the default state before any check: reward screen hidden, main menu shown, menu
        // controller enabled. Every branch below that shows a reward flips all three.
        this.Daily_Rewardscreen.SetActive(false);
        this.mainmenu_.SetActive(true);
        base.GetComponent<ControllerMenu>().enabled = true;
        // Clears every slot's button and reward label first, so only the slot chosen below ends up
        // interactive. Reward_Text is indexed with the same i, so it needs at least as many
        // entries as Highlited_sprite.
        for (int i = 0; i < this.Highlited_sprite.Length; i++)
        {
            this.Highlited_sprite[i].GetComponent<UIButton>().enabled = false;
            this.Reward_Text[i].SetActive(false);
        }
        // PlayerPrefs.GetInt returns 0 for a missing key. This branch therefore runs on the very
        // first launch, and again on the launch after the cycle is reset following slot 14.
        if (PlayerPrefs.GetInt("Time") == 0)
        {
            PlayerPrefs.SetInt("Time", 1);
            // Stamps today's UTC month and day as the baseline. Because of this, the date check
            // further down sees a difference of 0 on this same launch and shows nothing more.
            this.olddate = DateTime.UtcNow;
            PlayerPrefs.SetInt("Month", this.olddate.Month);
            PlayerPrefs.SetInt("Day", this.olddate.Day);
            this.Daily_Rewardscreen.SetActive(true);
            base.GetComponent<ControllerMenu>().enabled = false;
            this.mainmenu_.SetActive(false);
            // Claim_Day1 is 0 here both on a first launch (missing key) and after a reset, so slot
            // 0 is the one highlighted. Its button becomes clickable, its child at index 3 is
            // shown and its TweenScale is enabled to animate it.
            this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
            this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
            this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
            // Shows the label belonging to the same slot index as the highlight above.
            this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
            // Points the counter at slot 1. Trace: first launch on day 5 shows slot 0 and stores
            // Claim_Day1=1 and Day=5. A later launch on day 5 shows nothing. A launch on day 6
            // shows slot 1 and stores Claim_Day1=2.
            PlayerPrefs.SetInt("Claim_Day1", 1);
        }
        // Current time is read after the first-run branch, so on a first launch it lands on the
        // same UTC date just stored.
        this.newdate = DateTime.UtcNow;
        // Only the month number is compared, not the year. A launch in the same month of a later
        // year takes this branch and is judged by day of month alone.
        if (PlayerPrefs.GetInt("Month") == this.newdate.Month)
        {
            // Day-of-month difference within the same month; 1 or more means a new UTC day has
            // started. A zero or negative difference (same day, or clock set back) skips
            // everything and leaves Day unchanged, and Awake ends with the main menu showing.
            if (this.newdate.Day - PlayerPrefs.GetInt("Day") >= 1)
            {
                // Each branch below reads the counter n, shows slot n and stores n+1. The index is
                // read before the write, so the stored value always names the next slot to show.
                if (PlayerPrefs.GetInt("Claim_Day1") == 0)
                {
                    // This case is reached when "Time" is nonzero while "Claim_Day1" is 0. It only
                    // moves the counter to 1 and does not open the reward screen.
                    PlayerPrefs.SetInt("Claim_Day1", 1);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 1)
                {
                    // Opens the reward screen over the main menu and disables ControllerMenu. Menu
                    // input stays off until Back_Btn turns it back on.
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    // Same three highlight steps as the first-run branch, applied here to slot 1.
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    // Counter 1 becomes 2, so the next new day shows slot 2.
                    PlayerPrefs.SetInt("Claim_Day1", 2);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 2)
                {
                    // Counter 2: slot 2 is shown and 3 is stored. Slots 1 to 13 all follow this
                    // same pattern.
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 3);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 3)
                {
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 4);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 4)
                {
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 5);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 5)
                {
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 6);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 6)
                {
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 7);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 7)
                {
                    // Counter 7: slot 7 is shown and 8 is stored. The per-slot steps are copied
                    // into every branch here and again in the month-change chain, so a change to
                    // what a highlighted slot looks like has to be made in each copy.
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 8);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 8)
                {
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 9);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 9)
                {
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 10);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 10)
                {
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 11);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 11)
                {
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 12);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 12)
                {
                    // Counter 12: slot 12 is shown and 13 is stored.
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 13);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 13)
                {
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    PlayerPrefs.SetInt("Claim_Day1", 14);
                }
                else if (PlayerPrefs.GetInt("Claim_Day1") == 14)
                {
                    // Last slot. Index 14 is the highest used, so Highlited_sprite and Reward_Text
                    // need at least 15 entries each.
                    this.Daily_Rewardscreen.SetActive(true);
                    base.GetComponent<ControllerMenu>().enabled = false;
                    this.mainmenu_.SetActive(false);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                    this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                    this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                    // Sets both keys to 0, which sends the next Awake through the first-run
                    // branch. That branch shows slot 0 straight away, even on the same day, and
                    // re-stamps the stored date.
                    PlayerPrefs.SetInt("Time", 0);
                    PlayerPrefs.SetInt("Claim_Day1", 0);
                }
                // Records today as the new baseline after any counter value. This includes values
                // outside 0 to 14 that matched no branch and showed nothing.
                PlayerPrefs.SetInt("Day", this.newdate.Day);
                return;
            }
        }
        else
        {
            // Any change of month counts as a new day, whatever the real gap. Stored March 31 with
            // today April 1 lands here, and so does a launch several months later. The new month
            // and day are saved first, so later launches this month compare against today.
            PlayerPrefs.SetInt("Month", this.newdate.Month);
            PlayerPrefs.SetInt("Day", this.newdate.Day);
            // Same ladder as the same-month chain, except that each branch returns as soon as it
            // has advanced the counter.
            if (PlayerPrefs.GetInt("Claim_Day1") == 0)
            {
                PlayerPrefs.SetInt("Claim_Day1", 1);
                // A counter of 0 moves to 1 silently, as in the same-month chain, and no slot is
                // shown.
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 1)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                // Highlight steps for slot 1, identical to those in the same-month chain.
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                // Counter 1 becomes 2, so the next new day shows slot 2.
                PlayerPrefs.SetInt("Claim_Day1", 2);
                // Returning here stops the later checks from seeing the value just written.
                // Without it, the counter would be read as 2 and advanced again in this same call.
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 2)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 3);
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 3)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 4);
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 4)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 5);
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 5)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 6);
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 6)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 7);
                return;
            }
            // Counter 7 in a new month: slot 7 is shown and 8 is stored, then Awake returns.
            if (PlayerPrefs.GetInt("Claim_Day1") == 7)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 8);
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 8)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 9);
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 9)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 10);
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 10)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 11);
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 11)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 12);
                return;
            }
            // Counter 12 in a new month: slot 12 is shown and 13 is stored.
            if (PlayerPrefs.GetInt("Claim_Day1") == 12)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 13);
                return;
            }
            if (PlayerPrefs.GetInt("Claim_Day1") == 13)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                PlayerPrefs.SetInt("Claim_Day1", 14);
                return;
            }
            // Counter 14 in a new month: the last slot is shown, then both keys are reset as in
            // the same-month chain. Nothing follows this branch, so no return is needed.
            if (PlayerPrefs.GetInt("Claim_Day1") == 14)
            {
                this.Daily_Rewardscreen.SetActive(true);
                base.GetComponent<ControllerMenu>().enabled = false;
                this.mainmenu_.SetActive(false);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<UIButton>().enabled = true;
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].transform.GetChild(3).transform.gameObject.SetActive(true);
                this.Highlited_sprite[PlayerPrefs.GetInt("Claim_Day1")].GetComponent<TweenScale>().enabled = true;
                this.Reward_Text[PlayerPrefs.GetInt("Claim_Day1")].SetActive(true);
                // Reset to 0 here too, so the next launch restarts at slot 0 through the first-run
                // branch.
                PlayerPrefs.SetInt("Time", 0);
                PlayerPrefs.SetInt("Claim_Day1", 0);
            }
        }
    }

    /// <summary>
    /// Closes the reward screen and both claim popups, turns menu input back on, plays the click
    /// sound and passes control to ControllerMenu.carspopupenable. It does not change mainmenu_ or
    /// the slot highlights that Awake set.
    /// </summary>
    public void Back_Btn()
    {
        // Undoes the disable done in Awake whenever the reward screen was opened.
        base.GetComponent<ControllerMenu>().enabled = true;
        this.Daily_Rewardscreen.SetActive(false);
        this.Claim_Gold.SetActive(false);
        this.Claim_Silver.SetActive(false);
        // FindGameObjectWithTag returns null when no active object carries the "Button" tag. An
        // active object with that tag and an AudioSource must therefore exist in the scene, or
        // this line throws.
        GameObject.FindGameObjectWithTag("Button").GetComponent<AudioSource>().Play();
        // Runs after the controller has been enabled above, so carspopupenable is called on an
        // enabled ControllerMenu.
        base.GetComponent<ControllerMenu>().carspopupenable();
    }

    private string date_String;

    private DateTime old_Month;

    private DateTime New_Month;

    /// <summary>
    /// Set only in the first-run branch, where its Month and Day are written to PlayerPrefs as the
    /// baseline date.
    /// </summary>
    private DateTime olddate;

    /// <summary>
    /// Current UTC time, read once per Awake. Both date branches compare against it and save its
    /// Month and Day.
    /// </summary>
    private DateTime newdate;

    private DateTime StartTime;

    /// <summary>
    /// Reward panel: shown by Awake when a slot is due and hidden by Back_Btn.
    /// </summary>
    public GameObject Daily_Rewardscreen;

    /// <summary>
    /// Main menu root: hidden while the reward screen is open and reshown at the start of every
    /// Awake.
    /// </summary>
    public GameObject mainmenu_;

    /// <summary>
    /// Claim popup that Back_Btn hides; nothing here shows it.
    /// </summary>
    public GameObject Claim_Silver;

    /// <summary>
    /// Second claim popup, also hidden by Back_Btn.
    /// </summary>
    public GameObject Claim_Gold;

    /// <summary>
    /// One object per reward slot, indexed by Claim_Day1 from 0 to 14. Each needs a UIButton, a
    /// TweenScale and at least four children, because the child at index 3 is activated.
    /// </summary>
    public GameObject[] Highlited_sprite;

    /// <summary>
    /// Label per slot, kept in the same order as Highlited_sprite so that one index selects both.
    /// </summary>
    public GameObject[] Reward_Text;
}
