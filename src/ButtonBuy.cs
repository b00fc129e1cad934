/*
 * Drives store buttons and the purchase rules behind them. Each frame, Update tracks the finger
 * over the button and highlights it, either at once or, inside a scroll list, after a hold. On a
 * release that counts as a tap it calls Buy with the button's ID. IDs 1–4 spend in-game Money on
 * superbombs at a price scaled by the sale modifier, and IDs 5–9 start store purchases of coin
 * packs. A shortfall either opens the dialog in MenuManager.elements[12] and disables the buttons,
 * or buys a coin pack whose completion re-enters through BuyBombCallBackTrueStore with the bomb
 * ID.
 */
using UnityEngine;

public class ButtonBuy : MonoBehaviour {
  public GameObject Knopka;
  /// <summary>
  /// Bomb prices indexed by ID − 1. During a sale ID 4 costs round(3500·0.7) = 2450.
  /// </summary>
  public static int[] Prices = new int[4] { 100, 450, 1200, 3500 };
  public Vector2 start;
  public Vector2 Finish;
  public int ID;
  static int BuyRes;
  static int balanceAfter;
  static float PrMod = 1f;
  public static bool _enabled = true;
  GameObject Border1, Border2;
  public bool Auto = false;
  public StoreList SL;
  public bool InScroolList = false;
  bool touchflag = false;
  /// <summary>
  /// -1 means no hold is being timed. It is set to 0 when a touch starts and counts frames while
  /// the button is inside a scroll list.
  /// </summary>
  int touccounter=-1;
  float framesPerSecond = 20;
  float ButtonBlackTime = 0.552f;

  static Color color_white = new Color(1, 1, 1, 1);
  static Color color_grey = new Color(0.5f, 0.5f, 0.5f, 1);
  static Color color_alpha = new Color(0, 0, 0, 0);

  void Awake() {
    // Requires a StoreList on the grandparent object; the borders are areas where a release must
    // not trigger a purchase.
    Border1 = transform.parent.parent.GetComponent<StoreList>().Border1;
    Border2 = transform.parent.parent.GetComponent<StoreList>().Border2;
  }

  public static void SaleTime(bool On) {
    if (On)
      PrMod = 0.7f;
    else
      PrMod = 1f;
  }

  static int BuyBomb(int Price, int Count) {
    // When Money is short, the negative shortfall is returned and nothing changes. For example,
    // Money 300 buying ID 2 at 450 returns −150.
    if (MenuManager.Money < Price)
      return MenuManager.Money - Price;
    balanceAfter = MenuManager.Money - Price;
    MenuManager.Money -= Price;
    MenuManager.Superbomb += Count;
    BombManager.TotalSuperBombs += Count;
    // balanceAfter is the balance after purchase, equal to the new Money.
    return balanceAfter;
  }

  public static void Buy(StoreList SL1, int ID1) {
    switch (ID1) {
    case 1:
      BuyRes = BuyBomb((int)Mathf.Round(Prices[0] * PrMod), 1);
      break;
    case 2:
      BuyRes = BuyBomb((int)Mathf.Round(Prices[1] * PrMod), 5);
      break;
    case 3:
      BuyRes = BuyBomb((int)Mathf.Round(Prices[2] * PrMod), 15);
      break;
    case 4:
      BuyRes = BuyBomb((int)Mathf.Round(Prices[3] * PrMod), 50);
      break;
    case 5:
      StoreManager.StoreBuy(coins.dm_500, 0);
      break;
    case 6:
      StoreManager.StoreBuy(coins.dm_1100, 0);
      break;
    case 7:
      StoreManager.StoreBuy(coins.dm_3600, 0);
      break;
    case 8:
      StoreManager.StoreBuy(coins.dm_8000, 0);
      break;
    case 9:
      StoreManager.StoreBuy(coins.dm_20000, 0);
      break;
    case 10:
      break;
    }

    // A negative BuyRes means the bomb purchase failed for lack of money. With a StoreList, it is
    // also switched to target 1 and marked as buying.
    if (BuyRes < 0 && SL1) {
      SL1.Target = 1;
      SL1.SetTarget(1);
      SL1.buy = true;
      if (MenuManager._enableIaB) {
        MenuManager.elements[12].SetActiveRecursively(true);
        if (MenuManager.IsMenuScene()) {
          MenuManager.elements[12].transform.position = new Vector3(0, 0, -7f);
          MenuManager.elements[12].transform.eulerAngles = new Vector3(0, 0, 0);
          Message.SetLayer(MenuManager.elements[12], 10);
        }
        else {
          // The dialog's placement and layer depend on the scene: facing the camera at z −7 on
          // layer 10 in the menu, and turned 180° on layer 8 elsewhere.
          MenuManager.elements[12].transform.position = new Vector3(11.4f, 8.8f, .51f + 4f);
          MenuManager.elements[12].transform.eulerAngles = new Vector3(0, 180, 0);
          Message.SetLayer(MenuManager.elements[12], 8);
        }
        Buttonclick.SetEnable(false);
        _enabled = false;
      }
    }

    if (BuyRes < 0 && !SL1) {
      if (MenuManager._enableIaB) {
        MenuManager.elements[12].SetActiveRecursively(true);
        if (MenuManager.IsMenuScene()) {
          MenuManager.elements[12].transform.position = new Vector3(0, 0, -7f);
          MenuManager.elements[12].transform.eulerAngles = new Vector3(0, 0, 0);
          Message.SetLayer(MenuManager.elements[12], 10);
        }
        else {
          MenuManager.elements[12].transform.position = new Vector3(11.4f, 9.3f, .51f + 4);
          MenuManager.elements[12].transform.eulerAngles = new Vector3(0, 180, 0);
          Message.SetLayer(MenuManager.elements[12], 8);
        }
        Buttonclick.SetEnable(false);
        _enabled = false;
      }
      else {
        Debug.Log(Mathf.Abs(BuyRes));
        // Picks the smallest pack that covers the shortfall: −150 gives dm_500 and −2000 gives
        // dm_3600. A shortfall of 3600 or more buys nothing. ID1 is passed so that the bomb
        // purchase completes afterwards.
        if (Mathf.Abs(BuyRes) - 500 < 0)
          StoreManager.StoreBuy(coins.dm_500, ID1);
        else if (Mathf.Abs(BuyRes) - 1100 < 0)
          StoreManager.StoreBuy(coins.dm_1100, ID1);
        else if (Mathf.Abs(BuyRes) - 3600 < 0) 
          StoreManager.StoreBuy(coins.dm_3600, ID1);
      }
    }
  }

  /// <summary>
  /// Completes a bomb purchase after a coin pack is bought; 0 means a plain coin purchase.
  /// </summary>
  public static void BuyBombCallBackTrueStore(int iD) {
    if (iD == 0)
      return;
    if (iD == 1) {
      // BuyBomb checks Money again, so the bombs are granted only if the new balance now covers
      // the price.
      BuyBomb((int)Mathf.Round(Prices[0] * PrMod), 1);
    }
    if (iD == 2) {
      BuyBomb((int)Mathf.Round(Prices[1] * PrMod), 5);
    }
    if (iD == 3) {
      BuyBomb((int)Mathf.Round(Prices[2] * PrMod), 15);
    }
    if (iD == 4) {
      BuyBomb((int)Mathf.Round(Prices[3] * PrMod), 50);
    }
    // Runs for every non-zero iD, including values outside 1–4.
    StoreManager.UpdateNumberOfMoney();
  }

  /// <summary>
  /// The two objects swap roles: on a panel the object itself is the darkening overlay over Knopka,
  /// otherwise Knopka overlays the object.
  /// </summary>
  void ButtonBlackAnim(bool IsPanel) {
    if (!IsPanel) {
      Knopka.renderer.enabled = true;
      gameObject.renderer.material.color = Color.gray;
      Knopka.renderer.material.color = new Color(0, 0, 0, 0.5f);
    }
    else {
      gameObject.renderer.enabled = true;
      Knopka.renderer.material.color = Color.gray;
      gameObject.renderer.material.color = new Color(0, 0, 0, 0.5f);
    }
  }

  void Update() {
    if (_enabled) {
      // Counts frames of the current hold, with -1 meaning none.
      if (InScroolList && touccounter > -1)
        touccounter++;
      if (gameObject.name.IndexOf("_panel") > -1) {
        if (ScreenEngine.CheckCollisionFinger(0, gameObject)) {
          if (InScroolList) {
            if (Time.timeScale > 0)
              framesPerSecond = 1 / Time.deltaTime;
            else
              framesPerSecond = 20;
          }
          
          // In scroll lists the highlight waits so that scroll drags don't flash it. At 60 fps the
          // threshold is 0.552·60 = 33.12, so it appears on the 34th frame; with timeScale 0 the
          // assumed 20 fps gives 12 frames.
          if (touccounter > ButtonBlackTime * framesPerSecond && InScroolList) {
            touccounter = -1;
            ButtonBlackAnim(true);
          }

          if (touchflag == false) {
            start = ScreenEngine.GetClickPosition();
            touchflag = true;
            touccounter = 0;
            if (!InScroolList) {
              ButtonBlackAnim(true);
            }
          }
        }
        else {
          // When the finger leaves, the panel overlay is hidden and both colours are restored.
          if (touchflag) {
            gameObject.renderer.enabled = false;
            Knopka.renderer.material.color = color_white;
            gameObject.renderer.material.color = color_alpha;
            touchflag = false;
          }
        }
      }
      else {
        if (ScreenEngine.CheckCollisionFinger(0, gameObject)) {
          if (InScroolList) {
            if (Time.timeScale > 0)
              framesPerSecond = 1 / Time.deltaTime;
            else
              framesPerSecond = 20;
          }
          if (touccounter > ButtonBlackTime * framesPerSecond && InScroolList) {
            touccounter = -1;
            ButtonBlackAnim(false);
          }

          if (touchflag == false) {
            start = ScreenEngine.GetClickPosition();
            touchflag = true;
            if (!InScroolList) {
              ButtonBlackAnim(false);
            }
            touccounter = 0;
          }
        }
        else {
          if (touchflag) {
            Knopka.renderer.enabled = false;
            gameObject.renderer.material.color = color_white;
            Knopka.renderer.material.color = color_alpha;
            touchflag = false;
          }
        }
      }

      if (ButtonClass.ButtonUp(gameObject)) {
        Finish = ButtonClass.Koord();
        // Auto buttons buy on any release over them and then rewrite the money text on the parent
        // Message's first child.
        if (Auto) {
          Buy(SL, ID);
          MenuManager.SaveVar();
          MeshCreator.SetMesh(MenuManager.Money.ToString(), transform.parent.GetComponent<Message>().childrens[0], MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], true, MeshCreator.EAlignText.left);
        }
        else {
          if (!ButtonClass.ButtonUp(Border1) && !ButtonClass.ButtonUp(Border2)) {
            // Counts as a tap only if start and Finish are within √1.2 ≈ 1.095 units of each
            // other. For example, (0,0) to (1,0.3) gives 1.09 and buys, while (1,0.5) gives 1.25
            // and does not.
            if (((start - Finish).sqrMagnitude) < 1.2f) {
              SL = transform.parent.parent.GetComponent<StoreList>();
              Buy(SL, ID);
              transform.parent.parent.gameObject.GetComponent<StoreList>().UpdateDigits();
              MenuManager.SaveVar();
            }
          }
          else
            Debug.Log("Border 1 " + ButtonClass.Button(Border1) + " 2 " + ButtonClass.Button(Border2));
        }
      }
    }
    else {
      // While disabled, a button touched earlier gets its normal colours back.
      if (touchflag && gameObject.name.IndexOf("_panel") > -1) {
        gameObject.renderer.enabled = false;
        Knopka.renderer.material.color = color_white;
        gameObject.renderer.material.color = color_alpha;
      }
      if (touchflag && gameObject.name.IndexOf("_panel") == -1) {
        Knopka.renderer.enabled = false;
        gameObject.renderer.material.color = color_white;
        Knopka.renderer.material.color = color_alpha;
      }
    }
  }
}
