/*
 * Runs two static systems behind one scene component: a sliding overlay shown when there is no
 * connection, and an ad banner state flag. Awake creates four prefab copies. Indices 0 and 1 are
 * the menu pair and 2 and 3 the game pair, and every Update points _RealBanner at the pair for the
 * current scene. NoConnect starts the overlay and Update animates it, while any Fire1 press hides
 * it again. BannerUpHide moves the ad flag to Busy or a hidden state, and Update releases Busy
 * after 1.5 real seconds. On resume, OnApplicationPause may open a PlayHaven placement.
 */
using UnityEngine;

public class BannerControl : MonoBehaviour {
  static BannerControl _this = null;
  /// <summary>
  /// Non-zero while the no-connection overlay is sliding in. Only whether it is zero matters; its
  /// value is not used as a speed.
  /// </summary>
  static float nc_speed = 0f;
  static GameObject[] _ObjBanner = new GameObject[6];
  static GameObject[] _RealBanner = new GameObject[2];
  public enum Status {Free, UP, DOWN, Busy, hideUP, hideDOWN};
  static Status NextStatus, Advertisementflag = Status.Free;
  static bool bannerflag = false;
  static float busySince = 0;
  public static float TimerFreecoins = -100f;
  public GameObject[] ObjBannerPrefabs;
  private bool firststart = true;
  public static bool FlagonPause = false;
  private static bool NoPhOnResume = false;

  public static void NoConnect() {
    nc_speed = -5f;
  }
  /// <summary>
  /// Ads apply when the build is not Version, or SPUbool or _AdAlways is set, and only while no
  /// in-app purchase has been made.
  /// </summary>
  public static bool IsAd() {
    return (!MenuManager.Version || MenuManager.SPUbool || MenuManager._AdAlways) && !MenuManager.wasAnyInAppPurch;
  }
  public static void BannerUpShow(bool UP) {
    Debug.Log("show");
  }
  public static void BannerUpHide(bool Del) {
    if (!IsAd())
      return;
    if (Del == true) {
      // Destroying is refused when nothing is shown (Free) or a destroy is already pending (Busy).
      if (Advertisementflag == Status.Free || Advertisementflag == Status.Busy) {
        return;
      }
      Advertisementflag = Status.Busy;

      AdMobAndroid.destroyBanner();

      // Real time is used so the 1.5 s wait in Update still runs while timeScale is 0.
      busySince = Time.realtimeSinceStartup;
    }
    else {
      // Hiding only applies from a visible state. UP becomes hideUP, and the second check then
      // fails, so each call makes one change.
      if (Advertisementflag != Status.UP && Advertisementflag != Status.DOWN)
        return;
      AdMobAndroid.hideBanner(true);
      if (Advertisementflag == Status.UP) {
        Advertisementflag = Status.hideUP;
      }
      if (Advertisementflag == Status.DOWN) {
        Advertisementflag = Status.hideDOWN;
      }
    }
  }

  void SetScene(bool menuScene) {
    if (menuScene) {
      _RealBanner[0] = _ObjBanner[0];
      _RealBanner[1] = _ObjBanner[1];
    }
    else {
      _RealBanner[0] = _ObjBanner[2];
      _RealBanner[1] = _ObjBanner[3];
    }
  }

  void Awake() {
    _this = this;
    // ObjBannerPrefabs needs at least four entries; slots 4 and 5 of _ObjBanner stay empty.
    for (int i = 0; i < 4; i++) {
      _ObjBanner[i] = (GameObject)Object.Instantiate(ObjBannerPrefabs[i]);
    }
    // Each pair is selected and hidden in turn, leaving both pairs parked at y 100 and the menu
    // pair selected.
    SetScene(false);
    Hide_NC();
    SetScene(true);
    Hide_NC();
  }

  void Hide_NC() {
    nc_speed = 0f;
    _RealBanner[0].transform.localPosition = new Vector3(_RealBanner[0].transform.localPosition.x, 100f, _RealBanner[0].transform.localPosition.z);
    _RealBanner[1].renderer.material.color = new Color(1, 1, 1, 0);
    _RealBanner[1].transform.localPosition = new Vector3(_RealBanner[1].transform.localPosition.x, 100f, _RealBanner[1].transform.localPosition.z);
  }

  void Update() {
    if (MenuManager.IsMenuScene())
      SetScene(true);
    else
      SetScene(false);

    if (nc_speed != 0f) {
      // The second object is shown at y 0 while the first moves 10% of its y toward 0 each frame.
      // From 100 it drops below 0.1 on the 66th frame (100·0.9^66 ≈ 0.095), which stops the
      // animation.
      _RealBanner[1].renderer.material.color = new Color(1, 1, 1, 1);
      _RealBanner[1].transform.localPosition = new Vector3(_RealBanner[1].transform.localPosition.x, 0f, _RealBanner[1].transform.localPosition.z);
      _RealBanner[0].transform.localPosition = new Vector3(_RealBanner[0].transform.localPosition.x, _RealBanner[0].transform.localPosition.y * 0.9f, _RealBanner[0].transform.localPosition.z);
      if (_RealBanner[0].transform.localPosition.y < 0.1f)
        nc_speed = 0f;
    }

    if (Input.GetButtonDown("Fire1")) {
      Hide_NC();
    }
    if (Advertisementflag == Status.Busy) {
      // Once the pending destroy has waited 1.5 s, the flag is freed and the show requested in
      // NextStatus is replayed.
      if (Time.realtimeSinceStartup - busySince > 1.5f) {
        Advertisementflag = Status.Free;
        if (NextStatus == Status.UP) {
          BannerUpShow(true);
        }
        if (NextStatus == Status.DOWN) {
          BannerUpShow(false);
        }
      }
    }
  }

  public static void NoAdPlh(bool st) {
    Debug.Log("Set "+st);
    NoPhOnResume = st;
  }

  void OnApplicationPause(bool Pause) {
    Debug.Log("Restore "+FlagonPause);
    // The first call is skipped, so only later resumes can open the placement. FlagonPause or
    // NoPhOnResume suppresses it for one resume, because both are cleared below after the check.
    if (Pause == false && !firststart) {
      MenuManager.timerfromrestore = Time.realtimeSinceStartup;

      Debug.Log(Time.realtimeSinceStartup - MenuManager.timerVungle1);

      if (IsAd() && !FlagonPause && !NoPhOnResume) {
        Debug.Log("Ph: Open");
        PlayHavenControl.CallPlace(3);
      }
    }
    firststart = false;

    if (Pause == false)
      FlagonPause = false;

    if (Pause == false) {
      intro.TimerEveryDayBonus();
    }

    if (Pause == false) {
      NoAdPlh(false);
    }
  }
}
