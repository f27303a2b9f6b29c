/*
 * Unlocks level buttons from saved progress and pages through them as three screens. Awake reads
 * "FinishedLevelID" and, for each of the first 19 buttons, applies the orange sprite and makes it
 * clickable when the value exceeds 500 plus the button's index. goRight and goLeft move a page
 * counter that wraps between 0 and 2, and RotateButtons then shows only that page's buttons, with
 * firstButton visible on page 0 alone. The set methods only store values in PlayerPrefs for other
 * code to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public static LevelSelection instance;

    private int finishedLevelID;
    /// <summary>
    /// The page index is kept in 0..2 by goRight, goLeft and ResetScript. It starts at 0, but
    /// nothing is shown or hidden until one of them calls RotateButtons.
    /// </summary>
    private int counter;

    public Sprite orange;

    public Button firstButton;
    /// <summary>
    /// Must hold at least 29 entries, since RotateButtons indexes up to 28. With fewer, it throws
    /// an IndexOutOfRangeException.
    /// </summary>
    public Button[] button;

    private void Awake()
    {
        instance = this;
        // A missing key gives 0, so on a fresh install no button is unlocked.
        finishedLevelID = PlayerPrefs.GetInt("FinishedLevelID");

        // Button i unlocks when finishedLevelID is greater than 500 + i. For example, 503 unlocks
        // buttons 0, 1 and 2, because 503 is above 500, 501 and 502 but not above 503. Only
        // indices 0 to 18 are handled here, so buttons from 19 on keep their scene state.
        if(finishedLevelID > 500)
            {
                button[0].image.overrideSprite = orange;
                button[0].interactable = true;
            }


            if(finishedLevelID > 501)
            {
                button[1].image.overrideSprite = orange;
                button[1].interactable = true;
    
            }

            if(finishedLevelID > 502)
            {
                button[2].image.overrideSprite = orange;
                button[2].interactable = true;
    
            }

            if(finishedLevelID > 503)
            {
                button[3].image.overrideSprite = orange;
                button[3].interactable = true;
    
            }

            if(finishedLevelID > 504)
            {
                button[4].image.overrideSprite = orange;
                button[4].interactable = true;

            }

            if(finishedLevelID > 505)
            {
                button[5].image.overrideSprite = orange;
                button[5].interactable = true;

            }

            if(finishedLevelID > 506)
            {
                button[6].image.overrideSprite = orange;
                button[6].interactable = true;
    
            }

            if(finishedLevelID > 507)
            {
                button[7].image.overrideSprite = orange;
                button[7].interactable = true;

            }

            if(finishedLevelID > 508)
            {
                button[8].image.overrideSprite = orange;
                button[8].interactable = true;

            }

            if(finishedLevelID > 509)
            {
                button[9].image.overrideSprite = orange;
                button[9].interactable = true;
            }

            if(finishedLevelID > 510)
            {
                button[10].image.overrideSprite = orange;
                button[10].interactable = true;
            }

            if(finishedLevelID > 511)
            {
                button[11].image.overrideSprite = orange;
                button[11].interactable = true;
         
            }

            if(finishedLevelID > 512)
            {
                button[12].image.overrideSprite = orange;
                button[12].interactable = true;
       
            }

            if(finishedLevelID > 513)
            {
                button[13].image.overrideSprite = orange;
                button[13].interactable = true;
    
            }

            if(finishedLevelID > 514)
            {
                button[14].image.overrideSprite = orange;
                button[14].interactable = true;
    
            }

            if(finishedLevelID > 515)
            {
                button[15].image.overrideSprite = orange;
                button[15].interactable = true;
    
            }

            if(finishedLevelID > 516)
            {
                button[16].image.overrideSprite = orange;
                button[16].interactable = true;
    
            }

            if(finishedLevelID > 517)
            {
                button[17].image.overrideSprite = orange;
                button[17].interactable = true;
    
            }

            if(finishedLevelID > 518)
            {
                button[18].image.overrideSprite = orange;
                button[18].interactable = true;
    
            }
    }


    public void goRight()
    {
        counter++;
        // Wraps past the last page back to the first: from 2, a step right gives 0.
        if(counter > 2) counter = 0;
        RotateButtons();
    }
    public void goLeft()
    {
        counter--;
        // Mirrors goRight: from 0, a step left gives 2.
        if(counter < 0) counter = 2;
        RotateButtons();
    }

    private void RotateButtons()
    {
        // The pages are the index ranges 0..8, 9..18 and 19..28. Each branch turns its own range
        // on and the other two off, so exactly one page is visible.
        if (counter == 0) {
            firstButton.gameObject.SetActive(true);
            for (int i = 0; i < 9; i++)
            button[i].gameObject.SetActive(true);
            for (int i = 9; i < 19; i++)
            button[i].gameObject.SetActive(false);
            for (int i = 19; i < 29; i++)
            button[i].gameObject.SetActive(false);
        }
        if (counter == 1) {
            firstButton.gameObject.SetActive(false);
            for (int i = 0; i < 9; i++)
            button[i].gameObject.SetActive(false);
            for (int i = 9; i < 19; i++)
            button[i].gameObject.SetActive(true);
            for (int i = 19; i < 29; i++)
            button[i].gameObject.SetActive(false);
        }
        if (counter == 2) {
            firstButton.gameObject.SetActive(false);
            for (int i = 0; i < 9; i++)
            button[i].gameObject.SetActive(false);
            for (int i = 9; i < 19; i++)
            button[i].gameObject.SetActive(false);
            for (int i = 19; i < 29; i++)
            button[i].gameObject.SetActive(true);
        }
    }

    public void setTimer(int timer)
    {
        PlayerPrefs.SetInt("Timer", timer);
    }

    public void setLevelMoney(int money)
    {
        PlayerPrefs.SetInt("LevelMoney", money);
    }

    public void setMapSection(int section)
    {
        PlayerPrefs.SetInt("MapSection", section);
    }

    public void ResetScript()
    {
        // MenuManager calls this when changing screens, so level selection reopens on page 0.
        counter = 0;
        RotateButtons();
    }
}
