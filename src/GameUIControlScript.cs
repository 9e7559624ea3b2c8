/*
 * Turns on-screen button presses into calls on the VehicleParent given to GiveCar and tints each
 * pressed button. Each RunUpdate call pushes the vehicle's speed to InGameUI and updates the bus
 * achievement flags. Activate shows the panel and records the single-player and shooting options,
 * GiveCar supplies the vehicle and unit factor, and Close drops the vehicle. Each driving, boost,
 * horn and fire handler checks isCar, so presses before GiveCar or after Close do nothing.
 */
using UnityEngine;
using InControl;

public class GameUIControlScript : MonoBehaviour {

    private bool isCar;
    private bool singlePlayer;
    private VehicleParent CurrentCar;

    
    [SerializeField] private Color ButtonPressed;

    [SerializeField] private UISprite leftButton;
    [SerializeField] private UISprite rightButton;
    [SerializeField] private UISprite AccelratorButton;
    [SerializeField] private UISprite BrakeButton;
    [SerializeField] private UISprite HandbrakeButton;
    [SerializeField] private UISprite BoostButton;
    [SerializeField] private UIWidget MobileControls;
    
    
    [SerializeField] private UISprite FireButton;
    [SerializeField] private UISprite ChangeWeapon;

    [SerializeField] private UISprite HornButton;
    [SerializeField] private UILabel WepponLable;

    [SerializeField] public InGameUI gameUI;
    private bool UseShoot;

    private float speedUnit;

    public  void RunUpdate()
    {
        // With CurrentCar.oneGrounded set, speed is the larger of the forward and side magnitudes,
        // otherwise velMag. It is then scaled by speedUnit, rounded and capped at 9999. Example:
        // 20 with the metric factor gives 71.98, shown as 72.
        if (CurrentCar) {
            float speed;
            if (CurrentCar.oneGrounded)
            {
                speed = Mathf.Max(Mathf.Abs(CurrentCar.forwardSpeed), Mathf.Abs(CurrentCar.sideSpeed));
            }
            else
            {
                speed = CurrentCar.velMag;
            }
            gameUI.setSpeed(Mathf.Min(9999, Mathf.Round(speed * speedUnit)).ToString(), CurrentCar.boost);

                // The bus timer starts the first time the displayed speed exceeds 50. Once it has
                // started, any reading below 50 marks it failed, and a reading of exactly 50
                // changes neither flag.
                if (AchievementTriggerManager.Instance.CurrentVehicle == Vehicles.Bus)
                {
                    if (!AchievementTriggerManager.Instance.BusTimerActive && Mathf.Min(9999, Mathf.Round(speed * speedUnit)) > 50)
                    {
                        //start timer if both active and not started the timer
                        AchievementTriggerManager.Instance.BusTimerActive = true;
                    } 
                    else if (AchievementTriggerManager.Instance.BusTimerActive && Mathf.Min(9999, Mathf.Round(speed * speedUnit)) < 50)
                    {
                        //bus was driven under 50 one of the times, fail achievement 
                        AchievementTriggerManager.Instance.BusTimerFailed = true;
                    }
                }
            
        }
    }

    private bool isMoble = true;
    /// <summary>
    /// GiveCar shows the fire button from UseShoot, so the Shoot flag only reaches the button if
    /// Activate runs before GiveCar. A car kept from an earlier GiveCar leaves isCar unchanged.
    /// </summary>
    public void Activate(bool isSinglePlayer, bool Shoot = false)
    {
        gameObject.SetActive(true);

        if (CurrentCar == null) {
            isCar = false;
        }
        
        singlePlayer = isSinglePlayer;

        UseShoot = Shoot;
    }

    public void GiveCar(VehicleParent theCar)
    {
       
        isCar = true;
        CurrentCar = theCar;
        // Scales the vehicle's speed value to the displayed figure: 3.599 when
        // ControlScript.metricUnits is set, 2.237 otherwise.
        speedUnit = ControlScript.metricUnits ? 3.599f : 2.237f;

        // Tanks always get the fire button, whatever Activate was given.
        if (CurrentCar.getthisVehicle == Vehicles.Tank)
        {
            UseShoot = true;
        }
        FireButton.gameObject.SetActive(UseShoot);
    }

    public void ShowFireButton(bool show,bool useChange = false)
    {
        UseShoot = show;
        FireButton.gameObject.SetActive(UseShoot);
        ChangeWeapon.gameObject.SetActive(useChange);
    }


    /// <summary>
    /// With HideIfTank false, the fire and weapon-change buttons stay only for a tank, which needs
    /// CurrentCar to be set. With true, both are hidden for every vehicle.
    /// </summary>
    public void HideFireButton(bool HideIfTank = false)
    {
        if (HideIfTank)
        {
            UseShoot = false;
        } else
        {
            UseShoot = CurrentCar.getthisVehicle == Vehicles.Tank;
        }
        
        FireButton.gameObject.SetActive(UseShoot);
        ChangeWeapon.gameObject.SetActive(UseShoot);
    }

    public void ChangeSwitchWeaponButton(WeaponType weaponType)
    {
        // A weapon type without a case leaves the sprite unchanged.
        switch (weaponType)
        {
            case WeaponType.PROJECTILE:
                ChangeWeapon.spriteName = "black bowling ball";
                break;
            case WeaponType.MINE:
                ChangeWeapon.spriteName = "black bomb";
                break;
        }
    }
    

    public void Close()
    {
        isCar = false;
        CurrentCar = null;
        gameObject.SetActive(false);
    }

    private bool doubleTapBoost;

    public void AccelratorDown()
    {
        if (isCar)
        {
            AccelratorButton.color = ButtonPressed;
            // The first press turns the gas on and arms doubleTapBoost, which RestetDouble clears
            // 0.4 s later, and a press while it is armed calls BoostOn instead. Example: press at
            // 0 s, release at 0.1 s (scheduling a clear at 0.2 s), press at 0.15 s boosts. Invoke
            // finds RestetDouble by name, so renaming it stops the reset.
            if (doubleTapBoost)
            {
                CurrentCar.BoostOn();
            }
            else
            {
                doubleTapBoost = true;
                CurrentCar.GasPedalOn();
                Invoke("RestetDouble", 0.4f);
            }
        }
    }
    public void AccelratorUp()
    {
        if (isCar)
        {
            AccelratorButton.color = Color.white;
            BoostButton.color = Color.white;
           
            // Boost and the gas pedal are always turned off on release. While the double-tap flag
            // is still set, it clears 0.1 s later.
            CurrentCar.BoostOff();
            CurrentCar.GasPedalOff();
            if (doubleTapBoost)
            {
                Invoke("RestetDouble", 0.1f);
                
            }
        }
    }

    public void BrakeDown()
    {
        if (isCar)
        {
            BrakeButton.color = ButtonPressed;
            CurrentCar.BrakePedalOn();
        }
    }
    public void BrakeUp()
    {
        if (isCar)
        {
            BrakeButton.color = Color.white;
            CurrentCar.BrakePedalOff();
        }
    }

    public void LeftDown()
    {
        if (isCar)
        {
            leftButton.color = ButtonPressed;
            CurrentCar.LeftOn();
        }
    }
    public void LeftUp()
    {
        if (isCar)
        {
            leftButton.color = Color.white;
            CurrentCar.LeftOff();
        }
    }

    public void RightDown()
    {
        if (isCar)
        {
            rightButton.color = ButtonPressed;
            CurrentCar.RightOn();
        }
    }
    public void RightUp()
    {
        if (isCar)
        {
            rightButton.color = Color.white;
            CurrentCar.RightOff();
        }
    }

    public void BoostOn()
    {
        if (isCar)
        {
            AccelratorButton.color = ButtonPressed;
            BoostButton.color = ButtonPressed;
            CurrentCar.BoostOn();
        }
    }
    public void BoostOff()
    {
        if (isCar)
        {
            AccelratorButton.color = Color.white;
            BoostButton.color = Color.white;
            CurrentCar.BoostOff();
        }
    }

    public void HornOn()
    {
        if (isCar)
        {
            HornButton.color = ButtonPressed;
            CurrentCar.TheHorn.HornOn();
        }
    }
    public void HornOff()
    {
        if (isCar)
        {
            HornButton.color = Color.white;
            CurrentCar.TheHorn.HornOff();
        }
    }

    public void FireShot()
    {
        if (isCar)
        {
            FireButton.color = ButtonPressed;
            // In deathmatch mode both the shooting and race-battle modes receive Fire. Outside it
            // only a tank fires, and other vehicles just tint the button.
            if (RandomMatchmaker.Instance.gameMode.DeathMAtchMode)
            {
                RandomMatchmaker.Instance.shootingMode.Fire();
                RandomMatchmaker.Instance.raceBattleMode.Fire();

            }
            else if (CurrentCar.getthisVehicle == Vehicles.Tank)
            {
                CurrentCar.Fire();
            }
        }
    }

    public void ChangeEquippedWeapon()
    {
        // The icon is picked from the weapon type before SwitchWeaponType runs, so after the
        // switch it shows the previously equipped type.
        switch (RandomMatchmaker.Instance.shootingMode.weaponType)
        {
            case WeaponType.PROJECTILE:
                ChangeWeapon.spriteName = "black bowling ball";
                break;
            case WeaponType.MINE:
                ChangeWeapon.spriteName = "black bomb";
                break;
        }

        RandomMatchmaker.Instance.shootingMode.SwitchWeaponType();
    }

    public void SetWepponLable(string Weppons)
    {
        WepponLable.text = Weppons;
    }

    /// <summary>
    /// Unlike FireShot, this does not check isCar, so the tint is restored even after Close.
    /// </summary>
    public void FireReleised()
    {
        FireButton.color = Color.white;
    }

    public void CameraPressed()
    {
        if (CameraScript.Instatnce)
        {
            CameraScript.Instatnce.ChangeCamera();
        }
    }

    public void MenuPresed()
    {
       if (singlePlayer)
        {
            gameUI.OpenPauseMenu();
        }
       else
        {
            gameUI.OpenScoreMenu();
        }
        
    }

    public void ClickedQuit()
    {
        // Both branches load scene index 1. Single-player quits its manager, while networked play
        // leaves the Photon room, and BacktoMenu runs afterwards in either case.
        PhotonController.Instance.ShowingAdvert = true;
        if (singlePlayer)
        {
            MainUIControler.Instance.GoToSinglePlayer();
            SinglePlayerManager.Instance.Quit();
            Application.LoadLevel(1);
        }
        else
        {
            MainUIControler.Instance.GoToLanding();
            PhotonNetwork.LeaveRoom();
            Application.LoadLevel(1);
        }
     
        ControlScript.Instance.BacktoMenu(true);
    }
    public  void Restart()
    {
        // Single-player resets the whole session and restarts the level music. Networked play
        // resets only the car, which requires CurrentCar.
        if (singlePlayer)
        {
            SinglePlayerManager.Instance.Reset();

            SoundManager.PlayRandomMusicLoop("LevelMusic");
        }
        else
        {
            CurrentCar.Reset();
        }
    }

    public void MusicForward()
    {
        SoundManager.PlayNextTrack("LevelMusic");
    }

    private void RestetDouble()
    {
        doubleTapBoost = false;
    }

    public void Mobile()
    {
        // Static flag, so it applies to every VehicleParent rather than only CurrentCar.
        VehicleParent.mobile = true;
    }


}
