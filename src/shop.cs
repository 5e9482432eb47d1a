/*
 * Drives the ball shop screen. The page shown by ScrollSnapRect picks one of seven balls, and
 * every frame the price label, the coin label and the buy, lock and continue objects are refreshed
 * from PlayerPrefs. A ball counts as owned when its key BALLS-1 to BALLS-7 holds exactly "buy".
 * Coins live under "coin" and the chosen ball under "USEBALL". A purchase takes two steps:
 * buyButton checks the balance and opens either the confirm popup or the not-enough-coins popup,
 * then popup_yes deducts the price and marks the ball owned. letsstart records the current page's
 * ball and asks main_ui_manager to close the shop.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every method maps page index i (0 to 6) to key BALLS-(i+1) and to price 1000 + 500*i. A page
/// outside 0 to 6 matches no branch anywhere, so the labels and buttons keep their last state,
/// buying does nothing and letsstart only closes the shop.
/// </summary>
public class shop : MonoBehaviour
{
    /// <summary>
    /// Public, but Awake overwrites it with the first ScrollSnapRect found in the scene, so an
    /// Inspector assignment does not survive.
    /// </summary>
    public ScrollSnapRect scrollSnapRect;
    public GameObject shoppopup;
    public GameObject notmoneypopup;
    public Text pricetext;
    public Text coin_show;
    public GameObject Buy_button;
    public GameObject Continue_play_button;
    public GameObject lock_Image;
    /// <summary>
    /// Found in Awake and used only by letsstart to close the shop.
    /// </summary>
    main_ui_manager Main_Ui_Manager;

    private void Awake()
    {
        // Running in Awake fills both references before any Start or Update reads _currentPage.
        scrollSnapRect = FindObjectOfType<ScrollSnapRect>(); // find object

        Main_Ui_Manager = FindObjectOfType<main_ui_manager>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Written on every launch, so the first ball is always owned and page 0 never shows the
        // buy button, even though a price is defined for it.
        PlayerPrefs.SetString("BALLS-1", "buy"); // use 1 ball at first page 
    }

    // Update is called once per frame
    void Update()
    {
        // GetInt returns 0 when "coin" was never saved, so a new player sees 0.
        int coin = PlayerPrefs.GetInt("coin"); // get coin data from PlayerPrefs
        coin_show.text = "" + coin; // show coin text
        // Both calls depend only on the current page and saved data, so redoing them each frame
        // keeps the labels in step while the player swipes and right after a purchase.
        buyButton_script(); // using buy button
        Button_show(); // drawn button image mange

    }

    /// <summary>
    /// Price = 1000 + 500 * page, e.g. page 3 shows 2500. buyButton and popup_yes repeat the same
    /// numbers, so a price change has to be made in all three methods.
    /// </summary>
    void buyButton_script()
    {
        if(scrollSnapRect._currentPage == 0) //if the screen ,tranfrom on the first page
        {
            pricetext.text = "" + 1000; // show buy button"s price text on the first page 
        }
        else if (scrollSnapRect._currentPage == 1) //if the screen ,tranfrom on the second page
        {
            pricetext.text = "" + 1500; // show buy button"s price text on the second page 
        }
        else if (scrollSnapRect._currentPage == 2) //if the screen ,tranfrom on the third page
        {
            pricetext.text = "" + 2000; // show buy button"s price text on the third page 
        }
        else if (scrollSnapRect._currentPage == 3) //if the screen ,tranfrom on the fourth page
        {
            pricetext.text = "" + 2500; // show buy button"s price text on the fourth page 

        }
        else if (scrollSnapRect._currentPage == 4) //if the screen ,tranfrom on the fifth page
        {
            pricetext.text = "" + 3000; // show buy button"s price text on the fifth page
        }
        else if (scrollSnapRect._currentPage == 5) // if the screen ,tranfrom on the 6th page
        {
            pricetext.text = "" + 3500; // show buy button"s price text on the 6th page
        }
        else if (scrollSnapRect._currentPage == 6) // if the screen, tranfrom on the 7th page
        {
            pricetext.text = "" + 4000; // show buy button"s price text on the 7th page
        }
    }
    /// <summary>
    /// A ball not yet owned gets Buy and the lock shown with Continue hidden; an owned one gets the
    /// reverse. Exactly one of Buy and Continue is active on any matched page.
    /// </summary>
    void Button_show()
    {
        if (scrollSnapRect._currentPage == 0) // if the screen, tranfrom on the 1st page
        {
            // Always "buy" here, because Start writes this key on every launch.
            string ball = PlayerPrefs.GetString("BALLS-1"); // get string data from PlayerPrefs

            // Equals is exact and case-sensitive, so a missing key or any other stored text, such
            // as "Buy", counts as not owned.
            if (!ball.Equals("buy")) // if "buy" not exist
            {
                Buy_button.SetActive(true); // buy button;s gameobject active
                lock_Image.SetActive(true); // lock_Image button's gameobject active    
                Continue_play_button.SetActive(false); // continueY button's gameobject unactive
            }
            else // if "buy" exit 
            {
                Buy_button.SetActive(false); // buy button's gameobject unactive
                lock_Image.SetActive(false); // lock_Image button's gameobject unactive
                Continue_play_button.SetActive(true); // continue button's gameobject active
            }
        }
        else if(scrollSnapRect._currentPage == 1) // if the screen ,tranfrom on the 2nd page
        {
            // Same pattern as page 0, but nothing sets this key except popup_yes, so the ball
            // stays locked until bought.
            string ball = PlayerPrefs.GetString("BALLS-2"); // get string data from PlayerPrefs

            if (!ball.Equals("buy")) // if "buy" not exist
            {
                Buy_button.SetActive(true); // buy button;s gameobject active
                lock_Image.SetActive(true); // lock_Image button's gameobject active    
                Continue_play_button.SetActive(false); // continueY button's gameobject unactive
            }
            else// if "buy" exit 
            {
                Buy_button.SetActive(false); // buy button's gameobject unactive
                lock_Image.SetActive(false); // lock_Image button's gameobject unactive
                Continue_play_button.SetActive(true); // continue button's gameobject active
            }

        }
        else if (scrollSnapRect._currentPage == 2) // if the screen ,tranfrom on the 3nd page
        {
            string ball = PlayerPrefs.GetString("BALLS-3"); // get string data from PlayerPrefs

            if (!ball.Equals("buy")) // if "buy" not exist
            {
                Buy_button.SetActive(true); // buy button;s gameobject active
                lock_Image.SetActive(true); // lock_Image button's gameobject active   
                Continue_play_button.SetActive(false); // continueY button's gameobject unactive
            }
            else // if "buy" exit
            {
                Buy_button.SetActive(false); // buy button's gameobject unactive
                lock_Image.SetActive(false); // lock_Image button's gameobject unactive
                Continue_play_button.SetActive(true); // continue button's gameobject active
            }
        }
        else if (scrollSnapRect._currentPage == 3) // if the screen ,tranfrom on the 4th page
        {
            string ball = PlayerPrefs.GetString("BALLS-4"); // get string data from PlayerPrefs

            if (!ball.Equals("buy")) // if "buy" not exist
            {
                Buy_button.SetActive(true); // buy button;s gameobject active
                lock_Image.SetActive(true); // lock_Image button's gameobject active   
                Continue_play_button.SetActive(false); // continueY button's gameobject unactive
            }
            else // if "buy" exit
            {
                Buy_button.SetActive(false); // buy button's gameobject unactive
                lock_Image.SetActive(false); // lock_Image button's gameobject unactive
                Continue_play_button.SetActive(true); // continue button's gameobject active
            }
        }
        else if (scrollSnapRect._currentPage == 4) // if the screen ,tranfrom on the 5th page
        {
            string ball = PlayerPrefs.GetString("BALLS-5"); // get string data from PlayerPrefs

            if (!ball.Equals("buy")) // if "buy" not exist
            {
                Buy_button.SetActive(true); // buy button;s gameobject active
                lock_Image.SetActive(true); // lock_Image button's gameobject active   
                Continue_play_button.SetActive(false); // continueY button's gameobject unactive
            }
            else // if "buy" exit
            {
                Buy_button.SetActive(false); // buy button's gameobject unactive
                lock_Image.SetActive(false); // lock_Image button's gameobject unactive
                Continue_play_button.SetActive(true); // continue button's gameobject active
            }
        }
        else if (scrollSnapRect._currentPage == 5) // if the screvn ,tranfrom on the 6th page
        {
            string ball = PlayerPrefs.GetString("BALLS-6"); // get string data from PlayerPrefs

            if (!ball.Equals("buy")) // if "buy" not exist
            {
                Buy_button.SetActive(true); // buy button;s gameobject active
                lock_Image.SetActive(true); // lock_Image button's gameobject active   
                Continue_play_button.SetActive(false); // continueY button's gameobject unactive
            }
            else // if "buy" exit
            {
                Buy_button.SetActive(false); // buy button's gameobject unactive
                lock_Image.SetActive(false); // lock_Image button's gameobject unactive
                Continue_play_button.SetActive(true); // continue button's gameobject active
            }
        }
        else if (scrollSnapRect._currentPage == 6) // if the screen, tranfrom on the 7th page
        {
            string ball = PlayerPrefs.GetString("BALLS-7"); // get string data from PlayerPrefs

            if (!ball.Equals("buy")) // if "buy" not exist
            {
                Buy_button.SetActive(true); // buy button;s gameobject active
                lock_Image.SetActive(true); // lock_Image button's gameobject active  
                Continue_play_button.SetActive(false); // continueY button's gameobject unactive
            }
            else // if "buy" exit
            {
                Buy_button.SetActive(false); // buy button's gameobject unactive
                lock_Image.SetActive(false); // lock_Image button's gameobject unactive
                Continue_play_button.SetActive(true); // continue button's gameobject active
            }
        }
    }


    /// <summary>
    /// Only chooses which popup to show: nothing is deducted here. The two popups are always set
    /// opposite to each other, so they never appear together.
    /// </summary>
    public void buyButton()
    {
        int coin = PlayerPrefs.GetInt("coin"); // get coin data from PlayerPrefs
        
        if(scrollSnapRect._currentPage == 0) // if the screen, tranfrom on the 1st page
        {
            // The balance must cover the price: with 1000 coins the confirm popup opens, with 999
            // the not-enough popup opens.
            if (coin >= 1000) // if coin covers 1000
            {
                shoppopup.SetActive(true); // shoppopup window active
                notmoneypopup.SetActive(false); // notmoneypopup window unactive
            }
            else // if coin is lower 1000
            {      
                notmoneypopup.SetActive(true); // notmoneypopup window active
                shoppopup.SetActive(false); //shoppopup window unactive
            }
        }
        else if (scrollSnapRect._currentPage == 1) // if the screen, tranfrom on the 2nd page
        {
            if (coin >= 1500) // if coin covers 1500
            {
                shoppopup.SetActive(true); // shoppopup window active
                notmoneypopup.SetActive(false); // notmoneypopup window unactive
            }
            else // if coin is lower 1500
            {
                notmoneypopup.SetActive(true); // notmoneypopup window active
                shoppopup.SetActive(false); //shoppopup window unactive
            }
        }
        else if (scrollSnapRect._currentPage == 2) // if the screen, tranfrom on the 3rd page
        {
            if (coin >= 2000) // if coin covers 2000
            {
                shoppopup.SetActive(true); // shoppopup window active
                notmoneypopup.SetActive(false); // notmoneypopup window unactive
            }
            else // if coin is lower 2000
            {
                notmoneypopup.SetActive(true); // notmoneypopup window active
                shoppopup.SetActive(false); //shoppopup window unactive
            }
        }
        else if (scrollSnapRect._currentPage == 3) // if the screen, tranfrom on the 4th page
        {
            if (coin >= 2500) // if coin covers 2500
            {
                shoppopup.SetActive(true); // shoppopup window active
                notmoneypopup.SetActive(false); // notmoneypopup window unactive
            }
            else // if coin is lower 2500
            {
                notmoneypopup.SetActive(true); // notmoneypopup window active
                shoppopup.SetActive(false); //shoppopup window unactive
            }
        }
        else if (scrollSnapRect._currentPage == 4) // if the screen, tranfrom on the 5th page
        {
            if (coin >= 3000) // if coin covers 3000
            {
                shoppopup.SetActive(true); // shoppopup window active
                notmoneypopup.SetActive(false); // notmoneypopup window unactive
            }
            else // if coin is lower 3000
            {
                notmoneypopup.SetActive(true); // notmoneypopup window active
                shoppopup.SetActive(false); //shoppopup window unactive
            }
        }
        else if (scrollSnapRect._currentPage == 5) // if the screen, tranfrom on the 6th page
        {
            if (coin >= 3500) // if coin covers 3500
            {
                shoppopup.SetActive(true); // shoppopup window active
                notmoneypopup.SetActive(false); // notmoneypopup window unactive
            }
            else  // if coin is lower 3500
            {
                notmoneypopup.SetActive(true); // notmoneypopup window active
                shoppopup.SetActive(false); //shoppopup window unactive
            }
        }
        else if (scrollSnapRect._currentPage == 6) // if the sceen, tranfrom on the 7th page
        {
            // Page 6 example: 4000 coins opens the confirm popup, 3999 or fewer opens the
            // not-enough popup.
            if (coin >= 4000) // if coin covers 4000
            {
                shoppopup.SetActive(true); // shoppopup window active
                notmoneypopup.SetActive(false); // notmoneypopup window unactive

            }
            else // if coin is lower 4000
            {
                notmoneypopup.SetActive(true); // notmoneypopup window active
                shoppopup.SetActive(false); //shoppopup window unactive

            }
        }
    }

    /// <summary>
    /// Closes only the confirm popup; notmoneypopup_close below handles the other one.
    /// </summary>
    public void popup_close()
    {
        shoppopup.SetActive(false);
    }
    public void notmoneypopup_close()
    {
        notmoneypopup.SetActive(false);
    }
    /// <summary>
    /// Reads the page again when Yes is pressed, so the price charged and the ball unlocked belong
    /// to the page shown at that moment. The balance check happened earlier in buyButton, which
    /// opens this popup only when coins cover the price.
    /// </summary>
    public void popup_yes()
    {
        int coin = PlayerPrefs.GetInt("coin"); // get coin data from PlayerPrefs

        if (scrollSnapRect._currentPage == 0) // if the screen, tranfrom on the 1st page
        {
            // Example: 2600 coins on page 0 leaves 1600. On the next frame Button_show sees "buy"
            // and swaps the buy button for Continue.
            PlayerPrefs.SetInt("coin", coin - 1000); // coin minus 1000
            PlayerPrefs.SetString("BALLS-1", "buy"); // can use 1"s ball
        }
        else if (scrollSnapRect._currentPage == 1) // if the screen, tranfrom on the 2nd page
        {
            // The coin total is written before the ownership key; both changes go through
            // PlayerPrefs within the same call.
            PlayerPrefs.SetInt("coin", coin - 1500); // coin minus 1500
            PlayerPrefs.SetString("BALLS-2", "buy"); // can use 2"s ball
        }
        else if (scrollSnapRect._currentPage == 2) // if the screen, tranfrom on the 3rd page
        {
            PlayerPrefs.SetInt("coin", coin - 2000); // coin minus 2000
            PlayerPrefs.SetString("BALLS-3", "buy"); // can use 3"s ball
        }
        else if (scrollSnapRect._currentPage == 3) // if the screen, tranfrom on the 4th page
        {
            PlayerPrefs.SetInt("coin", coin - 2500); // // coin minus 2500
            PlayerPrefs.SetString("BALLS-4", "buy"); // can use 4"s ball 
        }
        else if (scrollSnapRect._currentPage == 4) // if the screen, tranfrom on the 5th page
        {
            PlayerPrefs.SetInt("coin", coin - 3000); // coin minus 3000
            PlayerPrefs.SetString("BALLS-5", "buy"); // can use 5"s ball
        }
        else if (scrollSnapRect._currentPage == 5) // if the screen, tranfrom on the 6th page
        {
            PlayerPrefs.SetInt("coin", coin - 3500); // coin minus 3500
            PlayerPrefs.SetString("BALLS-6", "buy"); // can use 6"s ball
        }
        else if (scrollSnapRect._currentPage == 6) // if the screen, tranfrom on the 7th page
        {
            PlayerPrefs.SetInt("coin", coin - 4000); // coin minus 4000
            PlayerPrefs.SetString("BALLS-7", "buy"); // can use 7"s ball
        }
        // Runs after the chain whether or not a page matched, so the popup always closes.
        shoppopup.SetActive(false); // shoppopup window is unactive
    }
    /// <summary>
    /// Closes the confirm popup without changing coins or ownership.
    /// </summary>
    public void popup_no()
    {
        shoppopup.SetActive(false); // shoppopup window is unactive
    }
    /// <summary>
    /// Stores the key name, not the index: page 2 writes "BALLS-3". This method does not check
    /// ownership; it relies on Continue being shown only for owned balls.
    /// </summary>
    public void letsstart()
    {
        if (scrollSnapRect._currentPage == 0) // if the screen, tranfrom on the 1st page
        {
            PlayerPrefs.SetString("USEBALL", "BALLS-1"); // use the 1st page's ball
        }
        else if (scrollSnapRect._currentPage == 1) // if the screen, tranfrom on the 2nd page
        {
            PlayerPrefs.SetString("USEBALL", "BALLS-2"); // use the 2nd page's ball 
        }
        else if (scrollSnapRect._currentPage == 2) // if the screen, tranfrom on the 3rd page
        {
            PlayerPrefs.SetString("USEBALL", "BALLS-3"); // use the 3rd page's ball 
        }
        else if (scrollSnapRect._currentPage == 3) // if the screen, tranfrom on the 4th page
        {
            PlayerPrefs.SetString("USEBALL", "BALLS-4"); // use the 4th page's ball 
        }
        else if (scrollSnapRect._currentPage == 4) // if the screen, tranfrom on the 5th page
        {
            PlayerPrefs.SetString("USEBALL", "BALLS-5");  // use the 5th page's ball 
        }
        else if (scrollSnapRect._currentPage == 5) // if the screen, tranfrom on the 6th page
        {
            PlayerPrefs.SetString("USEBALL", "BALLS-6");  // use the 6th page's ball 
        }
        else if (scrollSnapRect._currentPage == 6) // if the screen, tranfrom on the 7th page
        {
            PlayerPrefs.SetString("USEBALL", "BALLS-7");  // use the 7th page's ball 
        }
        // Called even when no page matched, in which case USEBALL keeps its previous value.
        Main_Ui_Manager.shop_close();
    }
}
