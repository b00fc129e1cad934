/*
 * Drives one on-screen button. FirstStart can build its mesh with MeshCreator, places it against
 * ScreenEngine's camera bounds and can then switch the component off. While _enabled is true,
 * Update reports touches to ButtonManager. An early touch found by CheckFirstTouchOnButtons goes
 * to AssignID, and a touch matching the button's collision flags goes to Pressed with ButtonID.
 * Awake registers the button in ButtonManager._buttons by ID.
 */
using UnityEngine;

public class Button : MeshMaker
{
    /// <summary>
    /// Overwritten by every Awake, so _ButtonID returns the ID of whichever button woke last.
    /// </summary>
    public static Button _this;
    public int State;
    public string Align;
    public int ButtonID;
    public bool CreateNewMesh;
    public bool OnlyStart;
    public string ButtonNameForMesh;
    public int scale;
    public GameObject GOinside;
    public GameObject GOinside2;
    public bool _enabled = true;

    public void Awake()
    {
        _this = this;
        // Buttons with IDs outside 0–99 are not registered, so ButtonManager cannot reach them by
        // index.
        if (ButtonID > -1 && ButtonID < 100)
            ButtonManager._buttons[ButtonID] = this;
    }
    public static int _ButtonID
    {
        get
        {
            return _this.ButtonID;
        }
    }

    public void FirstStart()
    {
        if (CreateNewMesh)
        {
            // The mesh type is chosen by image name. ButtonID 2 uses the three type with the last
            // flag true, other left_dynamites.png buttons use the mirrored three type, other
            // StoreScene.png buttons use plain three, and every other image uses EasyMir.
            if(ButtonNameForMesh == "left_dynamites.png" || ButtonNameForMesh == "StoreScene.png")
            {
                if(ButtonID == 2)
                {
                    MeshCreator.SetMesh(ButtonNameForMesh, gameObject, MeshCreator.Types.three,Prefabs._GamePlayMaterials[5],true);
                }
                else
                    if(ButtonNameForMesh == "left_dynamites.png")
                    {
                        MeshCreator.SetMesh(ButtonNameForMesh, gameObject, MeshCreator.Types.threeMir,Prefabs._GamePlayMaterials[5],false);
                    }
                    else
                    {
                        MeshCreator.SetMesh(ButtonNameForMesh, gameObject, MeshCreator.Types.three,Prefabs._GamePlayMaterials[5],false);
                    }
                
            }
            else
            MeshCreator.SetMesh(ButtonNameForMesh, gameObject, MeshCreator.Types.EasyMir,Prefabs._GamePlayMaterials[5],false);
        }
        // The object matching Prefabs._Buttons[9] selects bomb type 0 (standard stock in
        // CreateBomb) and scales that button through ButtonManager.ScaleButton.
        if (gameObject == Prefabs._Buttons[9] || gameObject == Prefabs._Buttons[9])
        {
            BombManager.currentBombSelected = 0;
            ButtonManager.ScaleButton(Prefabs._Buttons[9], 1);
        }
        AlignButton();
        // Disabling the component stops its Update, so OnlyStart buttons stop reacting to touches
        // after setup.
        if (OnlyStart)
            gameObject.GetComponent<Button>().enabled = false;
    }
    void Update()
    {
        // The object named SuperBomb switches its ID each frame with super stock, 13 when it is
        // empty and 1 otherwise, so ButtonManager receives a different ID.
        if(gameObject.name == "SuperBomb"){
            if(BombManager.TotalSuperBombs == 0)
            {
                ButtonID = 13;
            }
            else
            {
                ButtonID = 1;
            }
        }
        if (_enabled)
        {
            CheckFirstTouchOnButtons();
            // IDs 23, 14 and 19 test the touch with the second flag set, all others with the
            // fourth, before reporting Pressed.
            if (ButtonID == 23 || ButtonID == 14 || ButtonID == 19)
            {
                if (ScreenEngine.CheckCollisionFinger(0, gameObject, true, true, false, false))
                {
                    ButtonManager.Pressed(ButtonID);
                }
            }
            else
                if (ScreenEngine.CheckCollisionFinger(0, gameObject, true, false, false, true))
                {
                    ButtonManager.Pressed(ButtonID);
                }
        }
    }

    public void ChangeImage(string _ButtonNameForMesh)
    {
        MeshCreator.SetMesh(_ButtonNameForMesh, gameObject, MeshCreator.Types.EasyMir,Prefabs._GamePlayMaterials[5],false);
    }

    /// <summary>
    /// Anchors the button inside the camera rectangle from CameraSizeXY1 and CameraSizeXY2, offset
    /// by half its scale; an unknown Align leaves it in place. Example for rightup: CameraSizeXY1
    /// (-5,3) and scale (1,1) give (-4.4, 2.5, 1). giftAlign is the rightup spot moved one width
    /// further, and outleftX changes only x.
    /// </summary>
    public void AlignButton()
    {
        switch (Align)
        {
            case "leftup":
                transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x - 1.1f - transform.localScale.x / 2, ScreenEngine.CameraSizeXY1.y - transform.localScale.y / 2, 1);
                break;
            case "rightup":
                transform.position = new Vector3(ScreenEngine.CameraSizeXY1.x + .1f + transform.localScale.x / 2, ScreenEngine.CameraSizeXY1.y - transform.localScale.y / 2, 1);
                break;
            case "leftdown":
                transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x - transform.localScale.x / 2, ScreenEngine.CameraSizeXY2.y + transform.localScale.y / 2, 1);
                break;
            case "rightdown":
                transform.position = new Vector3(ScreenEngine.CameraSizeXY1.x + transform.localScale.x / 2, ScreenEngine.CameraSizeXY2.y + transform.localScale.y / 2, 1);
                break;
            case "giftAlign":
                transform.position = new Vector3(ScreenEngine.CameraSizeXY1.x + .1f + transform.localScale.x / 2 * 3, ScreenEngine.CameraSizeXY1.y - transform.localScale.y / 2, 1);
                break;
            case "outleftX":
                transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x + transform.localScale.x / 2, transform.position.y, transform.position.z);
                break;
        }

    }
    /// <summary>
    /// Acts only while ScreenEngine.CheckFirstTouch is below 10. IDs 13, 4 and 9 test the touch
    /// with the second flag, all others with the fourth. A hit clears
    /// ScreenEngine.workingOnBackStage and passes the ID to ButtonManager.AssignID.
    /// </summary>
    public void CheckFirstTouchOnButtons()
    {
        if (ScreenEngine.CheckFirstTouch < 10)
        {
            if (ButtonID == 13 || ButtonID == 4 || ButtonID == 9)
            {
                if (ScreenEngine.CheckCollisionFinger(0, gameObject, false, true, false, false))
                {
                    ScreenEngine.workingOnBackStage = false;
                    ButtonManager.AssignID(ButtonID);
                }
            }
            else
                if (ScreenEngine.CheckCollisionFinger(0, gameObject, false, false, false, true))
                {
                    ScreenEngine.workingOnBackStage = false;
                    ButtonManager.AssignID(ButtonID);
                }
        }
    }
}
