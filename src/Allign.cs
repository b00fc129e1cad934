/*
 * Places this object at the left-top or left-bottom corner once, on Start, shifting it inward by
 * half of form's scale so that form's edge meets the corner. In the menu scene the corner comes
 * from the main camera's screen-to-world mapping. In other scenes it comes from the ScreenEngine
 * camera bounds. The original z is kept in both cases.
 */
using UnityEngine;

public class Allign : MonoBehaviour {
  public string Align;
  public GameObject form;
  static float TempZ;

  public void AlignButton() {
    // Saved first because the menu branch's first assignment replaces the whole position, z
    // included; the second assignment puts z back.
    TempZ = transform.position.z;
    if (MenuManager.IsMenuScene()) {
      // Keys are case-sensitive and differ by scene: here only "leftup" and "leftdown" match,
      // below only "leftUp" and "leftDown". Any other value leaves the position unchanged.
      switch (Align) {
      case "leftup":
        transform.position = Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height));
        transform.position = new Vector3(transform.position.x+form.transform.localScale.x/2, transform.position.y-form.transform.localScale.y/2, TempZ);
        break;
      case "leftdown":
        transform.position = Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
        transform.position = new Vector3(transform.position.x+form.transform.localScale.x/2, transform.position.y+form.transform.localScale.y/2, TempZ);
        break;
      }
    }
    else {
      switch (Align) {
      case "leftUp":
        transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x-form.transform.localScale.x/2-0.2f, ScreenEngine.CameraSizeXY1.y-form.transform.localScale.y/2, TempZ);
        break;
      case "leftDown":
        transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x-form.transform.localScale.x/2, ScreenEngine.CameraSizeXY2.y+form.transform.localScale.y/2, TempZ);
        break;
      }
    }
  }

  void Start() {
    AlignButton();
  }
}
