using UnityEngine;
using UnityEngine.UI;

public class Workers : MonoBehaviour
{
    //______________________________ Worker  Purchase_________________________________

    //---------------------- References---------------

    public Text freeWorkers;        // "Amount of free Workers
    public Text workerCost;         // "Hire Worker" cost text under the symbol
    public Click click;             // Reference to the "Click.cs", to access the gold variable.

    /// <summary>
    /// Float even though it only holds whole workers, because the counts are added to and displayed
    /// as floats.
    /// </summary>
    public float freeWorkersCount;  // Amount of workers. (it works like that yes)
    public float cost;              // The current cost.

    public float baseCost;          // The original Cost (the base for the upgradeable price)
    public float boughtWorkers;     // How many workers did the user buy?

    //------ All random workers 
    public Sprite worker1;          // Reference to all the worker symbols (15 for now)

    public Sprite worker2;
    public Sprite worker3;
    public Sprite worker4;
    public Sprite worker5;
    public Sprite worker6;
    public Sprite worker7;
    public Sprite worker8;
    public Sprite worker9;
    public Sprite worker10;
    public Sprite worker11;
    public Sprite worker12;
    public Sprite worker13;
    public Sprite worker14;
    public Sprite worker15;


    public GameObject workerSprite; // The worker symbol (after purchase)
    public int randomNumber;        // Random number for the Worker symbol

    //------ Upgrade button (ahhh)
    public GameObject shopButtonUpgrade;
    public GameObject shopButtonUpgrade2;

    private bool boughtUpgrade;     // For Yui Level 1. 
    private bool unlockUpgrade;     // To activate the Button (after X Purchase)
    private bool boughtUpgrade2;    // For Yui Level 2
    private bool unlockUpgrade2;    // Unlock Upgrade2

    public float upgradeCost; // the upgrade cost variable for Yui level 1
    public float upgradeCost2; // The upgrade cost variable for Yui level 2

    private void Start()
    {
        // The method is called by name as a string, so renaming AddFreeWorker silently stops the
        // 10 s income.
        InvokeRepeating("AddFreeWorker", 10f, 10f); // You gain 1 free worker every 10 seconds.

        // The Inspector value of cost becomes the base price, so cost must be set there before
        // Start.
        baseCost = cost;    // original cost of worker purchase
    }

    private void Update()
    {
        // Text is rebuilt every frame, so changes to the counts show up without extra calls.
        freeWorkers.text = "Freie Arbeiter: " + freeWorkersCount.ToString();                        // Amount of free Workers (For the player)
        workerCost.text = "Arbeiter anheuern\nKosten: " + cost.ToString();                          // The cost of a worker on the Button.

        // When the player bought 20 workers, the upgrade button for Yui shows.
        if (boughtWorkers >= 20 && !unlockUpgrade)
        {
            unlockUpgrade = true;
            shopButtonUpgrade.SetActive(true);
        }

        // When the player bought 40 Workers and Yui Level 1, then they can buy Yui Level 2 !
        if (boughtWorkers >= 40 && !unlockUpgrade2 && boughtUpgrade)
        {
            unlockUpgrade2 = true;
            shopButtonUpgrade2.SetActive(true);
        }
    }

    private void AddFreeWorker()
    {
        freeWorkersCount++; //you get 1 free worker every 10 seconds
    }

    public void BuyWorker()
    {
        if (click.gold >= cost)
        {
            click.gold -= cost; //Substracts the cost of a worker from the player's gold

            // Level 2 is checked first, so with both upgrades a purchase gives 5, not 2.
            if (boughtUpgrade2) // If you bought upgrade 2 (level 2), then you get 5 Workers.
            {
                freeWorkersCount += 5;
                boughtWorkers += 5;
            }

            else if (boughtUpgrade) // If you bought upgrade 1 (level 1), then you get 2 workers.
            {
                freeWorkersCount += 2;
                boughtWorkers += 2;
            }
                

            else
            {
                freeWorkersCount++; // Player gets 1 free worker
                boughtWorkers++; // bought workers increase by 1 instead of 2 (if they didnt buy the upgrade)
            }

            // Price depends on total bought, not on the number of purchases. For example, baseCost
            // 10 and 2 bought gives 10 × 1.15² = 13.225, which rounds to 13.
            cost = Mathf.Round(baseCost * Mathf.Pow(1.15f, boughtWorkers)); //Cost grows with every bought worker

            // The int overload excludes the max, so the result is 1–15, matching worker1–worker15.
            randomNumber = Random.Range(1, 16); // Random number from 1-15

            if (randomNumber == 1) 
            {
                workerSprite.GetComponent<Image>().sprite = worker1; // if the random number is 1, than worker1 is the symbol
            }

            if (randomNumber == 2)
            {
                workerSprite.GetComponent<Image>().sprite = worker2;
            }

            if (randomNumber == 3)
            {
                workerSprite.GetComponent<Image>().sprite = worker3;
            }

            if (randomNumber == 4)
            {
                workerSprite.GetComponent<Image>().sprite = worker4;
            }

            if (randomNumber == 5)
            {
                workerSprite.GetComponent<Image>().sprite = worker5;
            }

            if (randomNumber == 6)
            {
                workerSprite.GetComponent<Image>().sprite = worker6;
            }

            if (randomNumber == 7)
            {
                workerSprite.GetComponent<Image>().sprite = worker7;
            }

            if (randomNumber == 8)
            {
                workerSprite.GetComponent<Image>().sprite = worker8;
            }

            if (randomNumber == 9)
            {
                workerSprite.GetComponent<Image>().sprite = worker9;
            }

            if (randomNumber == 10)
            {
                workerSprite.GetComponent<Image>().sprite = worker10;
            }

            if (randomNumber == 11)
            {
                workerSprite.GetComponent<Image>().sprite = worker11;
            }

            if (randomNumber == 12)
            {
                workerSprite.GetComponent<Image>().sprite = worker12;
            }

            if (randomNumber == 13)
            {
                workerSprite.GetComponent<Image>().sprite = worker13;
            }

            if (randomNumber == 14)
            {
                workerSprite.GetComponent<Image>().sprite = worker14;
            }

            if (randomNumber == 15)
            {
                workerSprite.GetComponent<Image>().sprite = worker15;
            }

        }
    }
    //___________________________________________________________________

    public void buyWorkerUpgrade() // Buy upgrade 1 (level 1) function
    {
        // Gold is only checked and taken here. The unlock flag is only used to show the button.
        if (click.gold >= upgradeCost)
        {
            boughtUpgrade = true;   // You can now buy 2 free Workers at once
            shopButtonUpgrade.SetActive(false); // The button disappears, thats it lol
            click.gold -= upgradeCost;
        }
    }

    public void buyWorkerUpgrade2() // Buy upgrade 2 (level 2) function
    {
        if (click.gold >= upgradeCost2)
        {
            boughtUpgrade2 = true;  // You can now buy 5 free Workers at once!
            shopButtonUpgrade2.SetActive(false); // The button disappears, thats it lol
            click.gold -= upgradeCost2;
        }
    }
}
