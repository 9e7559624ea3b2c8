/*
 * Runs one shop entry for a premium vehicle pattern. Setup uses the pattern's vehicle list to
 * decide whether the entry applies to the current vehicle. It then fills the name, price and lock
 * state from the saved ownership, or hides the entry. Refresh re-reads only ownership, and Buy
 * either equips an owned pattern or passes the pattern to PurchaseManager.
 */
using System;
using System.Text.RegularExpressions;

using UnityEngine;
using InControl;

public class CustomPatternUI : MonoBehaviour {

    [SerializeField]
    private UITexture DisplayPattern;
    [SerializeField]
    private UILabel NameLable;
    [SerializeField]
    private UILabel PriceLable;
    [SerializeField]
    private UILabel ButtonLabel;

    [SerializeField]
    private GameObject lockTexture;

    private bool isOwned;
    private bool Available = true;

    public UITexture GetDisplayPattern
    {
        get { return DisplayPattern; }
    }

    /// <summary>
    /// Static, so every entry shares it. Only the first controller passed to Setup is kept, and Buy
    /// and Preview throw until some Setup has stored one.
    /// </summary>
    static CustomiseMenuControler contoler = null;
    private PatternData _data;

    public void Setup(PatternData data, Vehicles currentVehicle,string CurentVehclestring,CustomiseMenuControler contolerset)
    {
        _data = data;
        if (contoler == null)
        {
            contoler = contolerset;
        }
      
       

        bool setTexture = true;
       
        // A zero price returns here before any label, texture or lock is set, so Available keeps
        // its default of true and isOwned stays false.
        if (data.price == 0)
        {
            return;
        }
        // A non-empty vehicle list limits the pattern to those vehicles, and an empty list makes
        // it available to all. When the current vehicle is in the list, setTexture is cleared, so
        // DisplayPattern keeps the texture it already had.
        if (data.applicableVehicles.Length > 0)
        {
            
            Available = false;
          
            foreach (Vehicles v in data.applicableVehicles)
            {
              
                if (v == currentVehicle)
                {
                    
                    Available = true;
                    setTexture = false;
                    break;
                }
            }

        }
        else
        {
           
            Available = true;
        }


        NameLable.text = SplitAtCaptial(data.name);

        if (Available)
        {
            isOwned = SaveGameHandler.instance.OwnPremiumSkins(CurentVehclestring, data.name);

       

            if (setTexture)
            {
                DisplayPattern.mainTexture = data.pattern.mainTexture;
            }
            if (isOwned)
            {
                ButtonLabel.text = "SET";
                PriceLable.text = "OWNED";
                PriceLable.color = Color.green;
                lockTexture.SetActive(false);
            }
            else
            {
                PriceLable.text = data.price + " Credits";
                ButtonLabel.text = "BUY";
                lockTexture.SetActive(true);
            }


        } else
        {
            gameObject.SetActive(false);
            ButtonLabel.text = "NA";
            PriceLable.text = string.Empty;
        }
    }

    public void Refresh(Vehicles vehicles, string CurentVehclestring)
    {
        // Reuses Available as decided by Setup and re-reads only ownership, so a BUY entry turns
        // into SET once the save data reports the pattern as owned.
        if (Available)
        {
            isOwned = SaveGameHandler.instance.OwnPremiumSkins(CurentVehclestring, _data.name);
            if (isOwned)
            {
                ButtonLabel.text = "SET";
                PriceLable.text = "OWNED";
                lockTexture.SetActive(false);
            }
            else
            {
                PriceLable.text = _data.price + " Credits";
                ButtonLabel.text = "BUY";
                lockTexture.SetActive(true);
            }
        }
        else
        {
            gameObject.SetActive(false);
            ButtonLabel.text = "NA";
            PriceLable.text = string.Empty;
        }
    }


    public void Buy()
    {
        if (isOwned)
        {
            SaveGameHandler.instance.GetCar().CurrentColour = _data.name;
            SaveGameHandler.instance.SaveLocal(false);
            contoler.PreiviewPattern(_data);
            MainUIControler.Instance.Refresh();
            CustomPropertiesHelper.instance.GenerateHashtable();
        }
        else
        {
            PurchaseManager.Instance.RequestPatternPurchese(_data);
        }
    }

    public void Preview()
    {
        contoler.PreiviewPattern(_data);
    }

    /// <summary>
    /// Makes Capitals spaced eg RedRacer -> Red Racer
    /// </summary>
    public static string SplitAtCaptial(string Text)
    {
        // IgnorePatternWhitespace drops the spaces inside the pattern. The alternatives match
        // empty positions: before an uppercase letter followed by lowercase after another
        // uppercase ("HTMLParser" -> "HTML Parser"), before an uppercase letter after a
        // non-uppercase one ("RedRacer" -> "Red Racer"), and between a letter and a non-letter
        // ("Racer2" -> "Racer 2").
        Regex r = new Regex("(?<=[A-Z])(?=[A-Z][a-z]) |(?<=[^A-Z])(?=[A-Z]) |(?<=[A-Za-z])(?=[^A-Za-z])", RegexOptions.IgnorePatternWhitespace);


        
        return r.Replace(Text, " ");
}

}
