/*
 * Shows a volume level from 0 to 20 as a row of indicators, with the first LevVol of them visible.
 * Less, More and Set change the level and call QuanVisib. QuanVisib also stores the level in
 * MenuManager as the music or sound setting, depending on whether this object is named Music or
 * Sound. During a menu transition, LateUpdate reloads the stored level.
 */
using UnityEngine;

public class Volume : MonoBehaviour
{
    public GameObject[] Quan = new GameObject[20];
    public int LevVol = 1;
    public MenuManager MMM;

    public void AddElement(int ID, GameObject element)
    {
        Quan[ID] = element;

    }

    void Start()
    {
        QuanVisib();
    }
    
    public void Less()
    {
        if (LevVol > 0) { LevVol = LevVol - 1; }
        QuanVisib();
    }
    public void More()
    {
        // The limit is 20, but Quan only has slots 0 to 19; at 20 every indicator is shown.
        if (LevVol < 20) { LevVol = LevVol + 1; }
        QuanVisib();
    }


    public void Set(int Level)
    {
        LevVol = Level;
        QuanVisib();
    }

    private void QuanVisib()
    {
        for (int i = LevVol; i <= 19;i++)
        {
            if (Quan[i]!=null)
            {
                Quan[i].renderer.enabled = false;
            }
        }
        for (int i = 0; i <LevVol; i++)
        {
            if (Quan[i]!=null)
            {
                Quan[i].renderer.enabled = true;
            }
        }
        // The float cast avoids integer division; LevVol 10 gives a volume of 0.5.
        if (gameObject.name == "Music") { MenuManager.MusicLevel = LevVol; Camera.main.GetComponent<AudioSource>().volume = (float)LevVol/20; }
        if (gameObject.name == "Sound") { MenuManager.SoundLevel = LevVol;  }
        
    }

    void LateUpdate()
    {
        if (MenuManager.ActiveTrans)
        {
        if (gameObject.name == "Sound") { Set(MenuManager.SoundLevel); }
        if (gameObject.name == "Music") { Set(MenuManager.MusicLevel); }
    }
    }
        void Update()
        {
            // The transition flag is cleared in any frame where it is seen set.
            if (MenuManager.ActiveTrans)
            {
                MenuManager.ActiveTrans = false;
            }
        }
        
}
