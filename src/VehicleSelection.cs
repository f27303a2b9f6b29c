/*
 * Runs the vehicle-selection menu. counter, wrapped to the bounds of the vehicles array, picks an
 * entry, and showVehicle handles entries 0 to 5: it shows the model, price and earnings and
 * toggles the select, buy and lock UI from the unlock flags. selectVehicle, or driveVehicle for
 * entry 5, stores the choice as SelectedVehicle and TransportMoney in PlayerPrefs. Entry 0 is
 * always available and entries 1 to 4 are bought with money. Entry 5 unlocks when all five eggs
 * are collected, or through buyDriveLicence. The balance lives here, in RewardAdManager and in
 * PlayerPrefs: purchases save it, and showVehicle copies it to RewardAdManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, and the last instance to run Awake is the one stored; RewardAdManager writes
    /// money through it.
    /// </summary>
    public static VehicleSelection instance;

    /// <summary>
    /// Price to unlock entry N; vehicle5Price is paid in buyDriveLicence rather than in buyVehicle.
    /// </summary>
    public int vehicle1Price;
    public int vehicle2Price;
    public int vehicle3Price;
    public int vehicle4Price;
    public int vehicle5Price;

    /// <summary>
    /// transportMoneyN is shown as "EARN: $N+" for entry N and saved as TransportMoney when that
    /// entry is chosen.
    /// </summary>
    public int transportMoney0;
    public int transportMoney1;
    public int transportMoney2;
    public int transportMoney3;
    public int transportMoney4;
    public int transportMoney5;

    // vehicle selection
    public GameObject[] vehicles;

    // Buttons
    public Button leftButton;
    public Button rightButton;
    public Button selectButton;
    public Button buyButton;
    public Button unlockButton;
    /// <summary>
    /// Only showVehicle's entry 4 branch turns this on. Entries 0 and 3 turn it off, and entries 1,
    /// 2 and 5 leave it as it was.
    /// </summary>
    public Button driveButton;

    // References
    public MenuManager menuManager;
    public AnimationManager animationManager;

    // UI
    public Image lockIcon;
    public Text moneyText;

    // Dialogs
    public GameObject noMoneyDialog;
    public GameObject driveCarDialog;

    // Internal variables
    private int counter = 0;


    public Text priceText;
    public Text cargoValueText;
    /// <summary>
    /// Balance read from PlayerPrefs in Awake, lowered by purchases, and also set by
    /// RewardAdManager after a reward.
    /// </summary>
    public int money;
    /// <summary>
    /// Unlock flags mirror the VehicleNUnlocked keys. showVehicle treats 0 as locked and any other
    /// value as unlocked.
    /// </summary>
    private int vehicle1Unlocked;
    private int vehicle2Unlocked;
    public int vehicle3Unlocked;
    private int vehicle4Unlocked;
    private int vehicle5Unlocked;

    // eggs
    private int eggCounter;
    /// <summary>
    /// Egg flags come from the Egg1 to Egg5 keys. They are loaded only in Awake while entry 5 is
    /// locked, and driveVehicle sums them for the progress text.
    /// </summary>
    private int egg1;
    private int egg2;
    private int egg3;
    private int egg4;
    private int egg5;
    public Text eggText;

    #region Awake / Start
    private void Awake()
    {
        // Create singleton 
        instance = this;

        // Load money
        money = PlayerPrefs.GetInt("Money");

        // The starting text matches entry 0, because counter starts at 0 and Awake does not call
        // showVehicle.
        moneyText.text = "$" + money;
        cargoValueText.text = "EARN: $" + transportMoney0 + "+";

        vehicle1Unlocked = PlayerPrefs.GetInt("Vehicle1Unlocked");
        vehicle2Unlocked = PlayerPrefs.GetInt("Vehicle2Unlocked");
        vehicle3Unlocked = PlayerPrefs.GetInt("Vehicle3Unlocked");
        vehicle4Unlocked = PlayerPrefs.GetInt("Vehicle4Unlocked");
        vehicle5Unlocked = PlayerPrefs.GetInt("Vehicle5Unlocked");

        // Eggs are checked only while entry 5 is still locked; after the unlock is saved, they are
        // not read again.
        if (vehicle5Unlocked == 0)
        {
            egg1 = PlayerPrefs.GetInt("Egg1");
            egg2 = PlayerPrefs.GetInt("Egg2");
            egg3 = PlayerPrefs.GetInt("Egg3");
            egg4 = PlayerPrefs.GetInt("Egg4");
            egg5 = PlayerPrefs.GetInt("Egg5");

            // All five flags must equal exactly 1. With four collected, entry 5 stays locked
            // unless bought through buyDriveLicence.
            if (egg1 == 1 && egg2 == 1 && egg3 == 1 && egg4 == 1 && egg5 == 1)
            {
                // Saved as well as set, so the unlock carries over to later sessions.
                PlayerPrefs.SetInt("Vehicle5Unlocked", 1);
                vehicle5Unlocked = 1;
            }
        }
    }
    #endregion

    // Go right
    public void goRight()
    {
        counter += 1;

        // Wraps past the last index back to 0; with six entries, 5 goes to 0.
        if (counter > vehicles.Length - 1)
        {
            counter = 0;
        }

        showVehicle();
    }

    // Go left
    public void goLeft()
    {
        counter -= 1;

        // Wraps below 0 to the last index; with six entries, 0 goes to 5.
        if (counter < 0)
        {
            counter = vehicles.Length - 1;
        }

        showVehicle();
    }

    // Show vehicle
    public void showVehicle()
    {
        // Reset UI
        priceText.text = string.Empty;
        // Picks up an unlock stored elsewhere, such as by the key generator, in the same visit.
        vehicle5Unlocked = PlayerPrefs.GetInt("Vehicle5Unlocked");

        // Shows the balance after any purchase and pushes it to RewardAdManager, so both copies
        // agree before the next reward or purchase.
        moneyText.text = "$" + money;
        RewardAdManager.instance.money = money;



        // Each branch activates only its own model and sets the buttons. Entry 0 has no lock or
        // price, so it always shows select.
        if (counter == 0)
        {
            // Enable model
            vehicles[0].gameObject.SetActive(true);
            // Every shown model is reset to a 300° yaw, so it faces the same way whatever rotation
            // it had before.
            vehicles[0].transform.rotation = Quaternion.Euler(0f, 300f, 0f);

            vehicles[1].gameObject.SetActive(false);
            vehicles[2].gameObject.SetActive(false);
            vehicles[3].gameObject.SetActive(false);
            vehicles[4].gameObject.SetActive(false);


            // Enable select button
            selectButton.gameObject.SetActive(true);
            buyButton.gameObject.SetActive(false);
            unlockButton.gameObject.SetActive(false);
            driveButton.gameObject.SetActive(false);

            // Hide lock icon
            lockIcon.gameObject.SetActive(false);

            cargoValueText.text = "EARN: $" + transportMoney0 + "+";
        }
        else if (counter == 1)
        {

            vehicles[0].gameObject.SetActive(false);
            // Enable model
            vehicles[1].gameObject.SetActive(true);
            vehicles[1].transform.rotation = Quaternion.Euler(0f, 300f, 0f);
            vehicles[2].gameObject.SetActive(false);
            vehicles[3].gameObject.SetActive(false);
            vehicles[4].gameObject.SetActive(false);

            // A locked entry shows the lock icon, price and buy button, and an unlocked one shows
            // select; entries 2 to 5 follow the same pattern.
            cargoValueText.text = "EARN: $" + transportMoney1 + "+";

            // if vehicle1 is locked
            if (vehicle1Unlocked == 0)
            {
                // Disable select button
                selectButton.gameObject.SetActive(false);
                unlockButton.gameObject.SetActive(false);
                // Enable lock icon
                lockIcon.gameObject.SetActive(true);

                // Enable buy button
                buyButton.gameObject.SetActive(true);

                // Show vehicle price
                priceText.text = "PRICE: $" + vehicle1Price;
            }
            else
            {
                // Enable select button
                selectButton.gameObject.SetActive(true);

                // Disable buy button
                buyButton.gameObject.SetActive(false);
                
                unlockButton.gameObject.SetActive(false);

                // Hide lock icon
                lockIcon.gameObject.SetActive(false);
            }
        }
        else if (counter == 2)
        {
            vehicles[0].gameObject.SetActive(false);
            vehicles[1].gameObject.SetActive(false);
            // Enable model
            vehicles[2].gameObject.SetActive(true);
            vehicles[2].transform.rotation = Quaternion.Euler(0f, 300f, 0f);

            vehicles[3].gameObject.SetActive(false);
            vehicles[4].gameObject.SetActive(false);

            cargoValueText.text = "EARN: $" + transportMoney2 + "+";

            // if vehicle2 is locked
            if (vehicle2Unlocked == 0)
            {
                // Disable select button
                selectButton.gameObject.SetActive(false);
                unlockButton.gameObject.SetActive(false);
                // Enable lock icon
                lockIcon.gameObject.SetActive(true);

                // Enable buy button
                buyButton.gameObject.SetActive(true);

                // Show vehicle price
                priceText.text = "PRICE: $" + vehicle2Price;
            }
            else
            {
                // Enable select button
                selectButton.gameObject.SetActive(true);

                // Disable buy button
                buyButton.gameObject.SetActive(false);
                
                unlockButton.gameObject.SetActive(false);

                // Hide lock icon
                lockIcon.gameObject.SetActive(false);
            }
        }
        else if (counter == 3)
        {
            vehicles[0].gameObject.SetActive(false);
            vehicles[1].gameObject.SetActive(false);
            vehicles[2].gameObject.SetActive(false);
            // Enable model
            vehicles[3].gameObject.SetActive(true);
            vehicles[3].transform.rotation = Quaternion.Euler(0f, 300f, 0f);

            vehicles[4].gameObject.SetActive(false);

            // Entry 3 hides the drive button that entry 4 shows, so stepping left from 4 to 3
            // removes it.
            driveButton.gameObject.SetActive(false);

            cargoValueText.text = "EARN: $" + transportMoney3 + "+";

            // if vehicle3 is locked
            if (vehicle3Unlocked == 0)
            {
                // Disable select button
                selectButton.gameObject.SetActive(false);
                lockIcon.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(true);
                unlockButton.gameObject.SetActive(false);

                priceText.text = "PRICE: $" + vehicle3Price;
            }
            else
            {
                // Enable select button
                selectButton.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);

                // Hide lock icon
                lockIcon.gameObject.SetActive(false);

                unlockButton.gameObject.SetActive(false);


            }
        }
        else if (counter == 4)
        {
            vehicles[0].gameObject.SetActive(false);
            vehicles[1].gameObject.SetActive(false);
            vehicles[2].gameObject.SetActive(false);
            vehicles[3].gameObject.SetActive(false);
            // Enable model
            vehicles[4].gameObject.SetActive(true);
            vehicles[4].transform.rotation = Quaternion.Euler(0f, 300f, 0f);

            // The drive button appears alongside entry 4's select or buy controls.
            driveButton.gameObject.SetActive(true);

            cargoValueText.text = "EARN: $" + transportMoney4 + "+";

            // if vehicle4 is locked
            if (vehicle4Unlocked == 0)
            {
                // Disable select button
                selectButton.gameObject.SetActive(false);
                unlockButton.gameObject.SetActive(false);
                // Enable lock icon
                lockIcon.gameObject.SetActive(true);

                // Enable buy button
                buyButton.gameObject.SetActive(true);

                // Show vehicle price
                priceText.text = "PRICE: $" + vehicle4Price;
            }
            else
            {
                // Enable select button
                selectButton.gameObject.SetActive(true);

                // Disable buy button
                buyButton.gameObject.SetActive(false);
                
                unlockButton.gameObject.SetActive(false);
                
                // Hide lock icon
                lockIcon.gameObject.SetActive(false);
            }
        }
        else if (counter == 5)
        {
            // Entry 5 hides models 0 to 4 and activates none of them; its price comes from
            // vehicle5Price.
            vehicles[0].gameObject.SetActive(false);
            vehicles[1].gameObject.SetActive(false);
            vehicles[2].gameObject.SetActive(false);
            vehicles[3].gameObject.SetActive(false);
            vehicles[4].gameObject.SetActive(false);
            

            cargoValueText.text = "EARN: $" + transportMoney5 + "+";

            // if vehicle5 is locked
            if (vehicle5Unlocked == 0)
            {
                // Disable select button
                selectButton.gameObject.SetActive(false);
                unlockButton.gameObject.SetActive(false);
                // Enable lock icon
                lockIcon.gameObject.SetActive(true);

                // Enable buy button
                buyButton.gameObject.SetActive(true);

                // Show vehicle price
                priceText.text = "PRICE: $" + vehicle5Price;
            }
            else
            {
                // Enable select button
                selectButton.gameObject.SetActive(true);

                // Disable buy button
                buyButton.gameObject.SetActive(false);
                
                unlockButton.gameObject.SetActive(false);

                // Hide lock icon
                lockIcon.gameObject.SetActive(false);
            }
        }
    }

    // Select vehicle
    public void selectVehicle()
    {
        // Writes nothing for entry 5, which driveVehicle stores instead. No unlock check is made
        // here; showVehicle hides the select button on locked entries.
        if (counter == 0)
        {
            PlayerPrefs.SetInt("SelectedVehicle", 0);
            PlayerPrefs.SetInt("TransportMoney", transportMoney0);
        }
        else if (counter == 1)
        {
            PlayerPrefs.SetInt("SelectedVehicle", 1);
            PlayerPrefs.SetInt("TransportMoney", transportMoney1);
        }
        else if (counter == 2)
        {
            PlayerPrefs.SetInt("SelectedVehicle", 2);
            PlayerPrefs.SetInt("TransportMoney", transportMoney2);
        }
        else if (counter == 3)
        {
            PlayerPrefs.SetInt("SelectedVehicle", 3);
            PlayerPrefs.SetInt("TransportMoney", transportMoney3);
        }
        else if (counter == 4)
        {
            PlayerPrefs.SetInt("SelectedVehicle", 4);
            PlayerPrefs.SetInt("TransportMoney", transportMoney4);
        }
    }

    #region Buy

    // Buy vehicle
    public void buyVehicle()
    {
        // Only entries 1 to 4 are handled; at 0 or 5, nothing happens.
        if (counter == 1)
        {
            // A balance equal to the price is enough: money 600 with price 600 leaves 0.
            if (money >= vehicle1Price)
            {
                money = money - vehicle1Price;
                // The balance and the unlock flag are separate keys, and both are written for the
                // purchase to persist.
                PlayerPrefs.SetInt("Money", money);
                vehicle1Unlocked = 1;
                PlayerPrefs.SetInt("Vehicle1Unlocked", 1);
                // Redrawing swaps the buy button for select and copies the new balance to
                // RewardAdManager.
                showVehicle();

                // The logged name is one step ahead of the counter: entry 1 logs Cargo2Unlocked.
                GoogleAnalyticsV4.instance.LogScreen("Cargo2Unlocked");
            }
            else
            {
                // With too little money, nothing is deducted and the dialog opens;
                // closeNoMoneyDialog hides it.
                noMoneyDialog.gameObject.SetActive(true);
            }

        }
        else if (counter == 2)
        {
            if (money >= vehicle2Price)
            {
                money = money - vehicle2Price;
                PlayerPrefs.SetInt("Money", money);
                vehicle2Unlocked = 1;
                PlayerPrefs.SetInt("Vehicle2Unlocked", 1);
                showVehicle();

                GoogleAnalyticsV4.instance.LogScreen("Cargo3Unlocked");
            }
            else
            {
                noMoneyDialog.gameObject.SetActive(true);
            }

        }
        else if (counter == 3)
        {
            if (money >= vehicle3Price)
            {
                money = money - vehicle3Price;
                PlayerPrefs.SetInt("Money", money);
                vehicle3Unlocked = 1;
                PlayerPrefs.SetInt("Vehicle3Unlocked", 1);
                showVehicle();

                GoogleAnalyticsV4.instance.LogScreen("Cargo4Unlocked");
            }
            else
            {
                noMoneyDialog.gameObject.SetActive(true);
            }

        }
        else if (counter == 4)
        {
            if (money >= vehicle4Price)
            {
                money = money - vehicle4Price;
                PlayerPrefs.SetInt("Money", money);
                vehicle4Unlocked = 1;
                PlayerPrefs.SetInt("Vehicle4Unlocked", 1);
                showVehicle();

                GoogleAnalyticsV4.instance.LogScreen("Cargo5Unlocked");
            }
            else
            {
                noMoneyDialog.gameObject.SetActive(true);
            }

        }
    }
    #endregion

    public void driveVehicle()
    {
        // Logged before the branch, so every press is counted whether or not entry 5 is unlocked.
        GoogleAnalyticsV4.instance.LogScreen("DriveVehicle");

        // Uses whichever of Awake, showVehicle or buyDriveLicence set this field last.
        if (vehicle5Unlocked == 0)
        {
            // Example: eggs 1, 0, 1, 1, 0 sum to 3, and the dialog shows "3/5".
            eggCounter = egg1 + egg2 + egg3 + egg4 + egg5;
            eggText.text = eggCounter + "/5";
            driveCarDialog.gameObject.SetActive(true);
        }
        else
        {
            // 5 is the value PLayerToCarSwitcher checks to use the red car instead of the truck.
            PlayerPrefs.SetInt("SelectedVehicle", 5);
            PlayerPrefs.SetInt("TransportMoney", transportMoney5);

            // Plays the transition animation, then switches the menu to level select.
            animationManager.playLevelSelectAnim();
            menuManager.goLevelSelect();
        }
    }

    public void buyDriveLicence()
    {
        // Same check as buyVehicle: a balance equal to vehicle5Price is enough.
        if (money >= vehicle5Price)
        {
            money = money - vehicle5Price;
            PlayerPrefs.SetInt("Money", money);
            vehicle5Unlocked = 1;
            PlayerPrefs.SetInt("Vehicle5Unlocked", 1);
            // Closes the egg dialog first, then redraws so entry 5 shows select instead of buy.
            closeDriveCarDialog();
            showVehicle();

            GoogleAnalyticsV4.instance.LogScreen("Cargo2DriveUnlocked");


        }
        else
        {
            noMoneyDialog.gameObject.SetActive(true);
        }

    }

    public void closeNoMoneyDialog()
    {
        noMoneyDialog.gameObject.SetActive(false);
    }

    public void closeDriveCarDialog()
    {
        driveCarDialog.gameObject.SetActive(false);

    }

    /// <summary>
    /// Returns the carousel to entry 0 and redraws it.
    /// </summary>
    public void ResetScript()
    {
        counter = 0;
        showVehicle();
    }
}
