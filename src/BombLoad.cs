/*
 * Saves placed bombs to PlayerPrefs and restores them. SaveBombsLevels writes each bomb's
 * position, beam ID and type under per-index keys, plus a count under TotalBombsToLoad. _BombLoad
 * reads these back and instantiates each bomb from its type prefab. It places the bomb through
 * Bomb.Property, registers it in GameManager.allBombs and takes one from the matching stock.
 * ResetAll zeroes the count so nothing is restored.
 */
using UnityEngine;

public class BombLoad : MonoBehaviour
{
    public static Bomb[] _allLoadingBombs;
    public static void ResetAll()
    {
        PlayerPrefs.SetInt("TotalBombsToLoad", 0);
    }

    public static void _BombLoad()
    {
        // The loop bound is re-read from PlayerPrefs on each iteration; keys with higher indexes
        // are ignored.
        for (int i = 0; i < PlayerPrefs.GetInt("TotalBombsToLoad"); i++)
        {
            // A saved bomb is restored only while stock of its type remains.
            if ((Prefabs._Bomb[PlayerPrefs.GetInt("Bomb" + i + "Type")]._bomb == BombID.Standart && BombManager.TotalStandartBombs > 0) || (Prefabs._Bomb[PlayerPrefs.GetInt("Bomb" + i + "Type")]._bomb == BombID.Super && BombManager.TotalSuperBombs > 0))
            {
                Bomb copy = (Bomb)Instantiate(Prefabs._Bomb[PlayerPrefs.GetInt("Bomb" + i + "Type")]);
                // Property uses the saved beam ID; RestartWithBombs is cleared only after the
                // loop, so each bomb is placed directly instead of easing.
                copy.Property(new Vector3(PlayerPrefs.GetFloat("Bomb" + i + ".x"), PlayerPrefs.GetFloat("Bomb" + i + ".y"), 1), PlayerPrefs.GetInt("BeamsID" + i), BombManager.BombNumber);
                GameManager.allBombs[BombManager.BombNumber] = copy;
                // The current BombNumber becomes the bomb's slot and is then advanced, so later
                // restored or placed bombs get new slots.
                BombManager.PlusBombNumber();
                if (copy._bomb == BombID.Standart)
                    BombManager.DeleteBombsNumber(0);
                else
                    BombManager.DeleteBombsNumber(1);
            }
        }
        GameManager.RestartWithBombs = false;
    }

    public static void SaveBombsLevels()
    {
        int indexBomb = 0;
        for (int i = 0; i < GameManager.allBombs.Length; i++)
        {
            // Slots with a negative _BombNumber are skipped, and indexBomb numbers the saved bombs
            // densely from 0 to match the load loop.
            if (GameManager.allBombs[i] && GameManager.allBombs[i]._BombNumber > -1)
            {
                int n = GameManager.allBombs[i]._BombNumber;
                PlayerPrefs.SetFloat("Bomb" + indexBomb + ".x", GameManager.allBombs[n].transform.position.x);
                PlayerPrefs.SetFloat("Bomb" + indexBomb + ".y", GameManager.allBombs[n].transform.position.y);
                PlayerPrefs.SetInt("BeamsID" + indexBomb, GameManager.allBombs[i].currentIDBeam);
                PlayerPrefs.SetInt("Bomb" + indexBomb + "Type", (int)GameManager.allBombs[n]._bomb);
                indexBomb++;
            }
        }
        // When no bomb is saved, the previous TotalBombsToLoad is kept rather than set to 0.
        if (indexBomb > 0)
        {
            PlayerPrefs.SetInt("TotalBombsToLoad", indexBomb);
        }
    }
}
