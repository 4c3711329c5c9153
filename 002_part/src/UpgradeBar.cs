/*
 * Shows and sells one upgrade track. GetUpgrade rebuilds the notches, price and percentage label
 * from PlayerData, and BuyUpgrade spends coins, saves the next level and updates the same fields.
 * Both index PlayerData arrays, so PlayerData.Setup must have run first.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeBar : MonoBehaviour
{
    public int upgradeType;
    public UILabel butLabel;
    public int price;
    public UILabel subTextLabel;
    public string subText;
    /// <summary>
    /// Indexes 1 to 5 are used, one per level.
    /// </summary>
    public UpgradeNotch[] notches;
    public int curNotch = 1;

    public void Start ()
    {
        GetUpgrade ();
    }

    public void GetUpgrade ()
    {
        subTextLabel.text = subText;
        
        notches[1].Off ();
        notches[2].Off ();
        notches[3].Off ();
        notches[4].Off ();
        notches[5].Off ();
        
        // The price starts at the level-1 price and the loop moves it up one level per owned
        // level. At level 2 it ends at upgradePrice[3] = 2000, and the label reads 2*20+20 = 60%.
        price = PlayerData.upgradePrice[1];
        butLabel.text = price.ToString ();
        
        curNotch = PlayerData.curUpgrade [upgradeType];
        
        for (int c = 1; c <= PlayerData.curUpgrade[upgradeType]; c ++)
        {
            notches[c].On ();
            
            if (curNotch < 5)
            {
                price = PlayerData.upgradePrice[c + 1];
            }
            
            butLabel.text = price.ToString ();
        }
        
        subTextLabel.text = subText + "" + (curNotch * 20 + 20) + "%";
        
        if (curNotch >= 5)
        {
            HideBuy ();
            subTextLabel.text = "Fully upgraded";
        }
    }

    public void BuyUpgrade ()
    {
        if (PlayerData.coinTotal >= price)
        {
            Audio.sfx.ching.Play ();
            
            curNotch ++;
            notches[curNotch].On ();
            
            // Both calls save; the new level is stored before the coins are spent.
            PlayerData.SetUpgrade (upgradeType, curNotch);
            PlayerData.SetCoins (PlayerData.coinTotal - price);
            
            Menus.upgrades.UpdateCoins ();
    
            if (curNotch < 5)
            {
                price = PlayerData.upgradePrice[curNotch + 1];
                subTextLabel.text = subText + "" + (curNotch * 20 + 20) + "%";
                butLabel.text = price.ToString ();
            }
            else
            {
                HideBuy ();
                subTextLabel.text = "Fully upgraded";
            }
        }
        else
        {
            NotEnough ();
        }
        
        // Runs whether or not the purchase went through.
        Director.dir.player.SetMultSpeed ();
    }
    
    public void HideBuy ()
    {
        butLabel.transform.parent.gameObject.SetActive (false);
    }

    public void NotEnough ()
    {
    }
}
