/*
 * Shows a completion message panel through one static instance and fades it in. UnlockLevel,
 * UnlockMoon and UnlockEarth activate the panel, set its two text lines and set UnNumber to 1, 2
 * or 3. Update then raises My_timer and passes it to MenuManager.Fade. Once My_timer passes 1,
 * Update clears the win screen, unblocks buttons and saves the code in OldNumber. Awake must run
 * before any static call, because every method goes through _this.
 */
using UnityEngine;


public class Unlock : MonoBehaviour
{
    static int UnNumber = 0;
    static int OldNumber;
    static float My_timer = 0F;
    static float xCounty = 1;
    public static Unlock _this;
      void Awake()
    {
        _this = this;
    }

      public static void DelMes(){
          // Maps the last message code 1, 2 or 3 to 9, 8 or 7. Update treats that range as a
          // fade-out from 1 toward 0.
          UnNumber = 10-OldNumber;
           _this.gameObject.active = false;
           _this.gameObject.SetActiveRecursively(false);
          foreach (Button bts in ButtonManager._buttons)
          {
            if (bts != null) { bts._enabled = true; } 
          }
          
      }

      public static void DelImmediately()
      {
          temptimer = 0;
          // Children are deactivated while the root stays active, and buttons are unblocked.
          _this.gameObject.SetActiveRecursively(false);
          _this.gameObject.active = true; 

         ButtonManager.MyButtonsBlock = false;
         ButtonManager.BlockedButtons(true);
      }
      static int temptimer = 0;
      public GameObject Text2;
      public GameObject Text3;
    public static void UnlockLevel(int ID)
    {
        UnNumber = 1;
        // temptimer counts frames up to 500 in Update and then returns to 0.
        temptimer = 1;
        _this.gameObject.active = true;
        _this.gameObject.SetActiveRecursively(true);
        MeshCreator.SetMesh("You completed all", _this.Text2, MeshCreator.Types.textlarge, _this.Text2.renderer.material, false);
        MeshCreator.SetMesh("levels in "+ Planet.GetNameUnl(ID), _this.Text3, MeshCreator.Types.textlarge, _this.Text3.renderer.material, false);

        MenuManager.Fade(_this.gameObject, 0);
    
    }
    public static void UnlockMoon()
    {
        temptimer = 1;
        UnNumber = 2;
        _this.gameObject.active = true;
        _this.gameObject.SetActiveRecursively(true);
        MeshCreator.SetMesh("All levels of the Moon", _this.Text2, MeshCreator.Types.textlarge, _this.Text2.renderer.material, false);
        MeshCreator.SetMesh("are complete.", _this.Text3, MeshCreator.Types.textlarge, _this.Text3.renderer.material, false);
        MenuManager.Fade(_this.gameObject, 0);
       
    }
	
	public static void UnlockEarth()
    {
        temptimer = 1;
        UnNumber = 3;
        _this.gameObject.active = true;
        _this.gameObject.SetActiveRecursively(true);
        MeshCreator.SetMesh("All levels of the Earth", _this.Text2, MeshCreator.Types.textlarge, _this.Text2.renderer.material, false);
        MeshCreator.SetMesh("are complete.", _this.Text3, MeshCreator.Types.textlarge, _this.Text3.renderer.material, false);
        MenuManager.Fade(_this.gameObject, 0);
       
    }
    void Update()
    {

        if (temptimer != 0)
        {
            if (temptimer == 500) { temptimer = 0; }
            else { temptimer++; }
        }
        if (UnNumber > 0 & UnNumber < 5)
        {

            // Fade-in starts at 0.01 and adds 0.1 per frame, so it passes 1 (at 1.01) ten frames
            // later.
            if (My_timer == 0) { My_timer = 0.01F; }
            else { My_timer = My_timer + 0.1F; }
            if (My_timer > 1f)
            {
                Win.DelImmediately();
                ButtonManager.BlockedButtons(false);
                OldNumber = UnNumber;
                My_timer = 0F;
                UnNumber = 0;
            }
        }

        if (UnNumber > 5 & UnNumber < 10)
        {
            // Fade-out starts at 1 and drops by 0.1 per frame until it goes below 0.
            if (My_timer == 0) { My_timer = 1; }
            else { My_timer = My_timer - 0.1F; }
            if (My_timer < 0f)
            {
                temptimer = 0;
                OldNumber = UnNumber;
                My_timer = 0F;
                UnNumber = 0;
            }
        }
        if (UnNumber > 0)
        {
            
            // Applies the current fade every frame while a message is in either phase.
            MenuManager.Fade(_this.gameObject, My_timer);
        }

        

    }

}
