/*
 * Scrolls a two-page store strip sideways under a finger drag and snaps it to one of two rest
 * positions: Min for page 0 and -Max for page 1. Update follows the drag on Touchpanel and moves
 * the strip by each frame's finger delta once the finger is far enough from where it started. On
 * release, Update picks a page from the swipe direction or the position, then moves toward it by
 * up to Speed per frame. Buying is enabled only while the strip rests exactly on a page.
 * UpdateDigits shows the bomb and money counts with display caps.
 */
using UnityEngine;

public class StoreList : MonoBehaviour
{
    public int Target =0;
    public float Ftarget = 0;
    float Speed;
    public float MaxSpeed = 80;
    public GameObject Touchpanel;
    public GameObject Left;
    public GameObject Right;
    public bool scrool = false;
    public bool beforescroll = false;
    public bool buy = false;
    public Vector2 Now;
    public Vector2 Before;
    public float Min;
    public float Max;
    public float Startslide = 0.5f;
    public Vector3 v3;
    public bool invert = false;
    public GameObject Digit1;
    public GameObject Digit2;
    public static StoreList _this;

    public void Awake()
    {
        _this = this;
    }

    void Start()
    {
        // The step per frame is MaxSpeed scaled by the device speed factor.
        Speed = MaxSpeed*MenuManager.SpeedDevice;
    }

    public void Next()
    {
        buy = false;
        // With a Min of 0, this toggles the page: Target 0 becomes 1, and Target 1 is reset to 0.
        if (Target > Min) 
        {
            Target = (int) Min;
        }
        else
        {                    
            Target ++;
        }
        SetTarget(Target);
    }

    public void SetTarget(int TargetP)
    {
        Target = TargetP;
        // Only targets 0 and 1 change Ftarget; any other value keeps the previous position.
        if (Target == 0)
        {
            Ftarget = Min;
        }
        if (Target == 1)
        {
            Ftarget = -Max;
        }
    }

    public int GetTarget(float Ft)
    {
        // Past halfway toward page 1 means page 1. With Max 20, x -11 gives 1 and x -9 gives 0.
        if (Ft<-Max/2)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    float delta ;
    public static Vector2 StartTouch;
    public GameObject Border1;
    public GameObject Border2;
    public void UpdateDigits()
    {
        if (MenuManager.Money > 999999)
        {
            maxmoney = 999999;
        }
        else
        {
            maxmoney = MenuManager.Money;
        }
            if (MenuManager.Superbomb > 9999)
            {

                maxbomb = 9999;
            }
            else
            {
                maxbomb = MenuManager.Superbomb;
            }
        MeshCreator.SetMesh(maxbomb.ToString(), Digit1, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.right);
        MeshCreator.SetMesh(maxmoney.ToString(), Digit2, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.right);
    }
    void Update()
    {
        // Dragging is ignored while the in-app purchase flag is set or while finger 0 is on the
        // Left or Right arrow.
        if (!(MenuManager._enableIaB || ScreenEngine.CheckCollisionFinger(0, Left, false, false, false, false) || ScreenEngine.CheckCollisionFinger(0, Right, false, false, false, false)))
        {
            // beforescroll keeps last frame's touch state, so press and release frames can be told
            // apart.
            beforescroll = scrool;
            if (ScreenEngine.CheckCollisionFinger(0, Touchpanel, false, false, false, false))
            {
                scrool = true;

            }
            else
            {
                scrool = false;

            }

            v3 = gameObject.transform.localPosition;
            if (scrool)
            {
                if (!beforescroll)
                {
                    // On the first touched frame, Now and StartTouch are reset so the first delta
                    // is zero.
                    Now = ScreenEngine.GetClickPosition();
                    StartTouch = Now;

                }
                Before = Now;
                Now = ScreenEngine.GetClickPosition();
                delta = Now.x - Before.x;
                if (invert) delta = -delta;
                // The strip moves only after the finger is more than 1.2 from its start, so a tap
                // does not shift it.
                if (Mathf.Abs(StartTouch.x - Now.x) > 1.2F)
                {
                    v3.x = v3.x + delta;
                }

            }
            else
            {
                if (beforescroll)
                {
                    // The position-based page is chosen first, and skipped while buy is set. A
                    // swipe of more than 1 unit then overrides it by direction.
                    if (!buy) SetTarget(GetTarget(v3.x));

                    if (Mathf.Abs(Now.x - StartTouch.x) > 1F)
                    {
                        // Without invert, a leftward swipe picks page 1; invert swaps the two.
                        if (invert)
                        {

                            {
                                if (Now.x - StartTouch.x < 0)
                                {
                                    Target = 0;
                                }
                                else
                                {
                                    Target = 1;
                                }
                            }
                        }
                        else
                        {
                            {
                                if (Now.x - StartTouch.x < 0)
                                {
                                    Target = 1;
                                }
                                else
                                {
                                    Target = 0;
                                }
                            }
                        }
                        SetTarget(Target);

                    }
                }
                // withinSpeedCount reaches 2 when the list is within Speed of Ftarget on both sides; it then
                // snaps exactly so the equality test below can pass.
                int withinSpeedCount = 0;
                {
                    // For example, with Ftarget -20, Speed 5 and x -3, the strip moves to -8 on
                    // the next frame.
                    if (gameObject.transform.localPosition.x > Ftarget + Speed)
                    {
                        v3.x = v3.x - Speed;
                    }
                    else
                        withinSpeedCount++;

                    if (gameObject.transform.localPosition.x < Ftarget - Speed)
                    {
                        v3.x = v3.x + Speed;
                    }
                    else
                        withinSpeedCount++;
                    if (withinSpeedCount == 2)
                    {
                        buy = false;
                        v3.x = Ftarget;
                    }
                }
            }
            // Exact float equality holds only after the snap above, or if a drag lands exactly on
            // a page position.
            if (v3.x == Min || v3.x == -Max)
            {

                ButtonBuy._enabled = true;
            }
            else
            {
                ButtonBuy._enabled = false;
            }
            gameObject.transform.localPosition = v3;

        }

    }

    static int maxmoney;
    static int maxbomb;

}
