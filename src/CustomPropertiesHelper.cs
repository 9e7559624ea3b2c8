using UnityEngine;
using ExitGames.Client.Photon;

/// <summary>
/// Publishes the player's car and paint as network custom properties.
/// </summary>
public class CustomPropertiesHelper : MonoBehaviour
{
    public static CustomPropertiesHelper instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The equipped car's id, paint type, colour or pattern name and custom colour, so the other
    /// players draw the car as it is painted here.
    /// </summary>
    public void GenerateHashtable()
    {
        CarInfo car = SaveGameHandler.instance.GetCar();
        Hashtable properties = new Hashtable();
        properties["car"] = SaveGameHandler.instance.GetEquippedVehicle();
        properties["paint"] = (int)car.paintType;
        properties["colour"] = car.currentColour;
        properties["basicPaint"] = car.basicPaint;
        PhotonNetwork.player.SetCustomProperties(properties);
    }
}
