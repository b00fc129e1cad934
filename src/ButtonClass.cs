/*
 * Provides static hit tests of the Fire1 pointer against objects. Each test builds an axis-aligned
 * rectangle centred on the object's world position, sized by its lossyScale, with rotation
 * ignored. It converts the mouse to world space through Camera.main in the menu scene or
 * Prefabs.MainCamera elsewhere, and checks containment. ButtonDown, ButtonUp and Button differ
 * only in the input state required: pressed this frame, released this frame, or held. Koord
 * returns the world pointer position, using Prefabs.WorldCamera outside the menu. All of them
 * overwrite the shared static fields on every call.
 */
using UnityEngine;

public class ButtonClass : MonoBehaviour {
  /// <summary>
  /// Holds the rectangle from the most recent test, even one that returned false.
  /// </summary>
  public static Rect rect;
  private static Vector3 Mouse3;
  private static Vector2 Mouse2;

  public static bool ButtonDown(GameObject GO) {
    // Rect x and y are the lower-left corner. An object at (2,3) with scale (4,2) covers x 0 to 4
    // and y 2 to 4.
    rect.x = GO.transform.position.x - GO.transform.lossyScale.x/2;
    rect.y = GO.transform.position.y - GO.transform.lossyScale.y/2;
    rect.width = GO.transform.lossyScale.x;
    rect.height = GO.transform.lossyScale.y;
    if (Input.GetButtonDown("Fire1")) {
      if (MenuManager.IsMenuScene())
        Mouse3 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
      else
        Mouse3 = Prefabs.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
      Mouse2.x = Mouse3.x;
      Mouse2.y = Mouse3.y;
      if (rect.Contains(Mouse2))
        return true;
      else
        return false;
    }
    else
      return false;
  }

  public static bool ButtonUp(GameObject GO) {
    rect.x = GO.transform.position.x - GO.transform.lossyScale.x/2;
    rect.y = GO.transform.position.y - GO.transform.lossyScale.y/2;
    rect.width = GO.transform.lossyScale.x;
    rect.height = GO.transform.lossyScale.y;
    if (Input.GetButtonUp("Fire1")) {
      if (MenuManager.IsMenuScene())
        Mouse3 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
      else
        Mouse3 = Prefabs.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
      Mouse2.x = Mouse3.x;
      Mouse2.y = Mouse3.y;
      if (rect.Contains(Mouse2))
        return true;
      else
        return false;
    }
    else
      return false;
  }

  public static bool Button(GameObject GO) {
    // Only this test returns false for a null object.
    if (GO != null) {
      rect.x = GO.transform.position.x - GO.transform.lossyScale.x/2;
      rect.y = GO.transform.position.y - GO.transform.lossyScale.y/2;
      rect.width = GO.transform.lossyScale.x;
      rect.height = GO.transform.lossyScale.y;
      if (Input.GetButton("Fire1")) {
        if (MenuManager.IsMenuScene())
          Mouse3 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
        else
          Mouse3 = Prefabs.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
        Mouse2.x = Mouse3.x;
        Mouse2.y = Mouse3.y;
        if (rect.Contains(Mouse2))
          return true;
        else
          return false;
      }
      else
        return false;
    }
    else
      return false;
  }

  public static Vector2 Koord() {
    if (MenuManager.IsMenuScene())
      Mouse3 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
    else
      Mouse3 = Prefabs.WorldCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
    Mouse2.x = Mouse3.x;
    Mouse2.y = Mouse3.y;
    return Mouse2;
  }
}
