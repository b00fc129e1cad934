/*
 * Removes its own game object at start whenever MenuManager._enableIaB is set.
 */
using UnityEngine;

public class Autodestroy : MonoBehaviour {
  void Start() {
    if (MenuManager._enableIaB)
      Destroy(gameObject);
  }
}
