using UnityEngine;

/// <summary>
/// Common base of the behaviours whose object carries a MeshCreator mesh (Button, Digits,
/// Explosion). It adds nothing of its own.
/// </summary>
public class MeshMaker : MonoBehaviour
{
}
