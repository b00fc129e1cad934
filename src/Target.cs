/*
 * Handles taps on a planet's background. When the tap is not on a city, the back button or a
 * visible cant object, and no city move is running, it sends the planet toward the tapped point.
 * Start takes the Planet from the parent and sets Activecity to -2.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
public Planet Pl;
public GameObject BackButton;
public GameObject cant;
    void Start()
    {
        Pl = gameObject.transform.parent.GetComponent<Planet>();
        Pl.Activecity = -2;

    }
    public static Rect rect;
    static Vector2 Mouse2;
    static Vector3 Mouse3;
    void Update()
    {
        if (Buttonclick.GetEnable())
        {
            bool cityPressed = false;
            // Any pressed city button this frame blocks the background tap.
            foreach (GameObject cities2 in Pl.Cities2)
            {
                if (cities2!=null)
                if (ButtonClass.Button(cities2))
                {
                    // cityPressed becomes true if any city button was pressed this frame, blocking the
                    // background tap.
                    cityPressed = true;
                }
            }
            
            if (ButtonClass.Button(gameObject) && !ButtonClass.Button(BackButton) && !cityPressed)
            {
                // The cant object blocks the tap only while it is both active and pressed.
                if (!ButtonClass.Button(cant)||(!cant.active))
                {

                    if (!Pl.CityMoved)
                    {
                        Pl.CountClick = 0;
                        Pl.TargetPos = ButtonClass.Koord();
                        
                        // -1 marks a free background target, kept apart from city IDs and the -2
                        // set in Start.
                        Pl.Activecity = -1;
                        Pl.Moved = true;
                        Pl.DelBlock();
                    }
                  
                    


                }
            }
        }
    }
}
