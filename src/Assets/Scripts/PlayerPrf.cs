/*
 * Seeds saved preferences on Awake. For each fast food level whose flag is not 1, it zeroes that
 * level's served or shown counters and its block of FastFoodHelp flags. It then creates the shared
 * sound, music and unlock settings only where they are missing.
 */
using UnityEngine;

public class PlayerPrf : MonoBehaviour {
    void Awake()
    {
        PlayerPrefs.Save();
        // A missing key reads as 0, so on a fresh install every block below is reset.
        if (PlayerPrefs.GetInt("FastFoodLevel1") != 1)
        {
            // FastFood state init
            PlayerPrefs.SetInt("FastFoodBMServed", 0);
            PlayerPrefs.SetInt("ColaDemoCompleted", 0);
            FastFoodResetPref(0, 7);
        }

        if (PlayerPrefs.GetInt("FastFoodLevel2") != 1)
        {
            // FastFood state init
            PlayerPrefs.SetInt("FastFoodHDServed", 0);
            FastFoodResetPref(8, 11);
        }

        if (PlayerPrefs.GetInt("FastFoodLevel4") != 1)
        {
            FastFoodResetPref(12, 13);
        }

        if (PlayerPrefs.GetInt("FastFoodLevel8") != 1)
        {
            // FastFood state init
            PlayerPrefs.SetInt("SauceNMsgShown", 0);
            FastFoodResetPref(14, 15);
        }

        if (PlayerPrefs.GetInt("FastFoodLevel11") != 1)
        {
            FastFoodResetPref(16, 16);
        }

        if (PlayerPrefs.GetInt("FastFoodLevel12") != 1)
        {
            FastFoodResetPref(17, 17);
        }

        if (PlayerPrefs.GetInt("FastFoodLevel18") != 1)
        {
            // FastFood state init
            PlayerPrefs.SetInt("PopCornServed", 0);
            FastFoodResetPref(18, 19);
        }

        // Common state
        if (!PlayerPrefs.HasKey("CFDbUpdated"))
            PlayerPrefs.SetFloat("CFDbUpdated", 0.0f);

        if (!PlayerPrefs.HasKey("CFSound"))
            PlayerPrefs.SetFloat("CFSound", 1.0f);

        if (!PlayerPrefs.HasKey("CFMusic"))
            PlayerPrefs.SetFloat("CFMusic", 1.0f);

        if (!PlayerPrefs.HasKey("CFFastFoodUnlocked"))
            PlayerPrefs.SetInt("CFFastFoodUnlocked", 0);

        if (!PlayerPrefs.HasKey("CFSeaFoodUnlocked"))
            PlayerPrefs.SetInt("CFSeaFoodUnlocked", 0);

        if (!PlayerPrefs.HasKey("CFChineseFoodUnlocked"))
            PlayerPrefs.SetInt("CFChineseFoodUnlocked", 0);
    }

    /// <summary>
    /// Writes 0 to FastFoodHelp keys m through n inclusive, so (8, 11) clears four keys; m greater
    /// than n writes nothing.
    /// </summary>
    void FastFoodResetPref(int m, int n)
    {
        for (int i = m; i <= n; i++)
        {
            PlayerPrefs.SetInt("FastFoodHelp" + i, 0);
        }
    }
}
