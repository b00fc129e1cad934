/*
 * Makes a city on a planet act as a two-step button. A press moves the planet toward the city and
 * marks it active. A later release on the same city opens level selection for it, once the planet
 * has stopped and the city is unlocked. Start takes the Planet from the parent and the
 * Select_level component from the planet's SL object.
 */
using UnityEngine;

public class Target_city : MonoBehaviour
{
    public int IDtoOPEN;
    public int ID;
    private Planet Pl;
    public Select_level SL1;
    
    public int counter;
    void Start()
    {
        Pl = gameObject.transform.parent.GetComponent<Planet>();
                SL1 = Pl.SL.GetComponent<Select_level>();
    }
             
    void Update()
    {

         
            
        if (Buttonclick.GetEnable())
        {

            if (ButtonClass.Button(gameObject))
            {
                Pl.TargetPos = gameObject.transform.position;
                Pl.CityMoved = true;
                Pl.DelBlock();
                Pl.Moved = true;


                Pl.Activecity = ID;
                   
                    
                
                
            }

            // citiesActive is indexed by ID for Earth and ID+10 for the Moon, so Moon city 3 uses
            // 13. Activecity must still equal ID, and Moved must be false.
            if (ButtonClass.ButtonUp(gameObject) && Buttonclick.GetEnable() && Pl.Activecity == ID & !Pl.Moved && MenuManager.citiesActive[ID + 10*(MenuManager.EarthMoon-1)])
            {



                MenuManager.Level = ID;
                // The textures and level are set before screen 8 opens, so its transition setup
                // finds them ready.
                SL1.PrepareTexturePreview();
                MenuManager.ActiveMenu(8);
                if (MenuManager.EarthMoon == 1)
                {
                    SL1.SetBackAdress((int)MenuManager.Ins.Planet);
                }
                if (MenuManager.EarthMoon == 2)
                {
                    SL1.SetBackAdress((int)MenuManager.Ins.Planet2);
                }
                
            }

            // Releasing on the background rather than on this city resets counter.
            if (ButtonClass.ButtonUp(Pl.Fon)&!ButtonClass.ButtonUp(gameObject)) { counter = 0;}

         

        }
    }
}
