/*
 * Shows one banner at a time as a fading popup over a dark backing plane, and removes it again.
 * Show spawns the banner picked by its number, fills in that banner's money text, locks input and
 * starts a fade-in; Hide unlocks input and starts a fade-out; Update steps the shared static
 * _scale each frame and destroys the spawned objects when the fade-out ends. Show and Hide do
 * nothing while either animation runs, and state becomes 1 only after a full fade-in and 0 only
 * after a full fade-out.
 */
using UnityEngine;

public class Message : MonoBehaviour
{
    /// <summary>
    /// Set on the banner prefabs; Show copies it from the spawned banner into _childrens so the
    /// static text updates can reach its text objects.
    /// </summary>
    public GameObject[] childrens = new GameObject[10];  // только для money
    ///поля
    public static int state = 0;//0 -hide//1-show
    static bool _show;
    static bool _hide;
    static float _scale;
    static float size = 1f;
    static float speed;
    static GameObject GO;
    static GameObject BackPlane;
    public static GameObject[] _childrens = new GameObject[10];
    static Vector3 v3;
    public static int Days;
    public static int _Number;
    ///методы 

    public static void Show(int Number)
    {
        if (!_show & !_hide)
        {
            // Speed is fixed once per Show and reused by Hide: at deltaTime 0.02 it is 0.07 per
            // frame, so a fade from 0 passes 1 after 15 frames. A zero deltaTime falls back to
            // 0.1.
            if (Time.deltaTime > 0)
                speed = 3.5f * Time.deltaTime;
            else
                speed = 0.1f;
            _show = true;
            GO = Instantiate(Prefabs.Banner[Number]) as GameObject;
            BackPlane = Instantiate(Prefabs.Banner[4]) as GameObject;

            BackPlane.transform.localScale = new Vector3(9, 1f, 9);
            BackPlane.transform.eulerAngles = new Vector3(90, 0, 0);
            BackPlane.layer = 8;
            // This material is made per banner, and Update destroys it along with the plane at the
            // end of the fade-out.
            BackPlane.renderer.material = new Material(Shader.Find("Unlit/UnlitAlphaWithFade"));
            BackPlane.transform.position = new Vector3(0, 0, 2.5f);
            BackPlane.renderer.material.color = new Color(0, 0, 0, 0);

            GO.transform.localScale = new Vector3(1, 1, 1);
            MenuManager.Fade(GO, 0);
            _Number = Number;
            MagnifyingGlass.Allow(false);
            if (Number == 0)
            {
                Prefabs._Buttons[0].GetComponent<Buttonclick>().OFF = true;
                Prefabs._Buttons[1].GetComponent<Buttonclick>().OFF = true;
                Prefabs._Buttons[2].GetComponent<Buttonclick>().OFF = true;
            }
            //выпадающий день недели+-10
            if (Number == 1)
            {
                // With Days 3 this credits 80$ and shows 90$, the amount one more day would give,
                // on the second text object.
                int Bonus  = 50 + 10*Days;
                MenuManager.Money +=Bonus;
                MenuManager.SaveVar ();

                _childrens = GO.GetComponent<Message>().childrens;
                MeshCreator.SetMesh(Bonus.ToString()+'$',_childrens[0],MeshCreator.Types.textlarge,Prefabs._GamePlayMaterials[5],false,MeshCreator.EAlignText.left);
                MeshCreator.SetMesh((Bonus+10).ToString()+'$',_childrens[1],MeshCreator.Types.textlarge,Prefabs._GamePlayMaterials[5],false,MeshCreator.EAlignText.left);


            }
            //выпадающий магазин
            if (Number == 2)
            {
                _childrens = GO.GetComponent<Message>().childrens;
                UpdateMoneyBanner();
                ButtonBuy.SaleTime(true);
            }
            //выпадающий  superBomb
            if (Number == 3)
            {	
                _childrens = GO.GetComponent<Message>().childrens;
                UpdateMoneyBanner();
                GameManager.usedsuperbomb=MenuManager.Superbomb-BombManager.TotalSuperBombs;//колличество купленных и уже рядом лежащих на уровнях							
            }
            

            // Menu and game scene place the banner differently and lock input differently; Hide
            // clears the screen locks and, for banners other than 0, re-enables ButtonManager
            // buttons.
            if (MenuManager.IsMenuScene())
            {
                GO.transform.position = new Vector3(0, 0, -8.5f);

                GO.transform.eulerAngles = new Vector3(0, 0, 0);
                SetLayer(GO, 10);
                Buttonclick.SetEnable(false);
            }
            else
            {
                GO.transform.position = new Vector3(+11.5f, 6.5f, 4.36f);

                GO.transform.eulerAngles = new Vector3(0, 180, 0);
                SetLayer(GO, 8);
                ScreenEngine.Block = true;
                ScreenEngine.BlockZoom = true;
                ButtonManager.BlockedButtons(false);
            }

        }
    }

    /// <summary>
    /// Only objects with no children get the new layer; a parent with children keeps its own.
    /// </summary>
    static public void SetLayer(GameObject obj, int layer)
    {
        if (obj.transform.childCount > 0)
            foreach (Transform child in obj.transform)
                SetLayer(child.gameObject, layer);
        else
            obj.layer = layer;
    }


    static int maxmoney;

    public static void UpdateMoneyBanner()
    {
        // The display is capped, so a balance of 1234567 reads 999999$; nothing is drawn if the
        // first child slot is empty.
        if (MenuManager.Money > 999999)maxmoney=999999;else
            maxmoney=MenuManager.Money;
        if (_childrens[0])
           MeshCreator.SetMesh(maxmoney.ToString() + '$',_childrens[0],MeshCreator.Types.textlarge,Prefabs._GamePlayMaterials[5],false,MeshCreator.EAlignText.left);

    }
    /// <summary>
    /// убрать новость
    /// </summary>
    public static void Hide()
    {
        if (!_show & !_hide)
        {

            _hide = true;
            ScreenEngine.Block = false;
            ScreenEngine.BlockZoom = false;
            // Undoes the OFF flags Show set for banner 0 and also enables the component on button
            // 3.
            if (_Number == 0)
            {
                Prefabs._Buttons[3].GetComponent<Buttonclick>().enabled = true;
                Prefabs._Buttons[0].GetComponent<Buttonclick>().OFF = false;
                Prefabs._Buttons[1].GetComponent<Buttonclick>().OFF = false;
                Prefabs._Buttons[2].GetComponent<Buttonclick>().OFF = false;
            }
            else
            {
                ButtonManager.BlockedButtons(true);
            }
        }
    }

    void Update()
    {
        if (_show)
        {
            // Once _scale passes size it is clamped to 1 and the last fade is applied here,
            // because the shared step below stops running when _show clears.
            _scale += speed;
            if (_scale > size)
            {
                state = 1;
                _scale = size;
                _show = false;
                MenuManager.Fade(GO, _scale);
                MenuManager.Fade(BackPlane, _scale / 2);
            }
        }
        if (_hide)
        {
            // The fade-out ends at 0 and then re-allows the magnifying glass that Show turned off.
            _scale -= speed;
            if (_scale < 0)
            {
                state = 0;
                _scale = 0;
                _hide = false;
                MenuManager.Fade(GO, _scale);

                Destroy(GO);
                Destroy(BackPlane.renderer.material);
                Destroy(BackPlane);
                MagnifyingGlass.Allow(true);
            }
        }
        if (_show || _hide)
        {
            MenuManager.Fade(GO, _scale);
            // The plane always gets half the banner's value, reaching 0.5 when the banner is fully
            // shown.
            MenuManager.Fade(BackPlane, _scale / 2);
        }
    }
}
