using UnityEngine;
using System;

/// <summary>
/// Pays coins into the save and reads the time server for the hourly bonus.
/// </summary>
public class CurrencyManager : MonoBehaviour
{
    public static CurrencyManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Deposit(int amount) { throw new System.NotImplementedException(); }
    public void hourBonus(int amount) { throw new System.NotImplementedException(); }
    public static string getVestionAppend() { throw new System.NotImplementedException(); }
    public static DateTime GetNistTime() { throw new System.NotImplementedException(); }
}
