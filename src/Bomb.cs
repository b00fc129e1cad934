/*
 * Places a bomb on a beam by projecting a touch point onto the beam's axis. Property is the entry
 * point: on its first call it puts the bomb straight onto the beam, and on every call it matches
 * the beam's rotation and moves toward the projected point. It jumps when the beam changes and
 * eases while the beam stays the same. Start registers the bomb in GameManager.allBombs under
 * _BombNumber. CreateSign keeps one marker plane per bomb, also exposed through the static
 * _currentSign, which Update destroys when ScreenEngine.countf is 0.
 */
using UnityEngine;

/// <summary>
/// Marker states for CreateSign: _Plus and _Minus set the marker's scale and texture, and _Destroy
/// removes the marker.
/// </summary>
public enum _Sign { _Plus, _Minus, _Destroy }

public class Bomb : MonoBehaviour
{
    public BombID _bomb;
    public int _BombNumber;
    public bool moving;
    public bool FirstMovement;
    /// <summary>
    /// Static, so it holds only the marker plane created most recently by any bomb.
    /// </summary>
    public static GameObject _currentSign;
    /// <summary>
    /// Lerp factor multiplier for Property: 1000 after a beam change and 10 while the beam repeats.
    /// </summary>
    public int speedBomb;
    /// <summary>
    /// Beam from the previous Property call; Start sets it to -1 so the first call always counts as
    /// a beam change.
    /// </summary>
    public int OldIDBeam;

    public int currentIDBeam;
    GameObject _plane;

    public void Start()
    {
        OldIDBeam = -1;
        moving = true;
        GameManager.allBombs[_BombNumber] = this;
    }

    public void Property(Vector3 _clickPosition, int _BeamID, int BombNumber)
    {
        // Stored before the negative-ID return, so a negative beam ID still overwrites
        // currentIDBeam but leaves the position and _BombNumber untouched.
        currentIDBeam = _BeamID;
        if (_BeamID < 0) return;
        // Rounded so that beams at exact right angles can be matched with integer equality.
        int angle = Mathf.RoundToInt(GameManager._beams[_BeamID].transform.eulerAngles.z);
        if (!FirstMovement)
        {
            // At 0, 180 or 360 degrees the beam runs along y, so the bomb keeps the beam's x and
            // takes only the touch y.
            if (angle == 360 || angle == 180 || angle == 0)
            {
                transform.position = new Vector3(GameManager._beams[_BeamID].transform.position.x, _clickPosition.y, 1);
            }
            else
                if (angle == 90 || angle == 270)
                {
                    transform.position = new Vector3(_clickPosition.x, GameManager._beams[_BeamID].transform.position.y, 1);
                }
                else
                {
                    // For any other angle the touch offset is projected onto the beam direction
                    // (sin z, -cos z), and the bomb goes to beam origin plus that projection.
                    // Example: beam at (0,0) rotated 45 degrees and touch at (1,0) give direction
                    // about (0.707,-0.707), dot product 0.707, and bomb position about (0.5,-0.5).
                    Vector2 vectorPos = new Vector2(-GameManager._beams[_BeamID].transform.position.x + _clickPosition.x, -GameManager._beams[_BeamID].transform.position.y + _clickPosition.y);
                    float Angle = 90 * Mathf.PI / 180f - GameManager._beams[_BeamID].transform.eulerAngles.z * Mathf.PI / 180f;
                    Vector2 XYAngle = new Vector2(Mathf.Cos(Angle), Mathf.Sin(-1 * Angle));
                    float ProectedVectorPos = Vector2.Dot(vectorPos, XYAngle);
                    Vector3 XYCoordinate = new Vector3(GameManager._beams[_BeamID].transform.position.x + Mathf.Cos(Angle) * ProectedVectorPos, GameManager._beams[_BeamID].transform.position.y + Mathf.Sin(-1 * Angle) * ProectedVectorPos, 1);
                    transform.position = XYCoordinate;
                }
            FirstMovement = true;
        }
        // Vector3.Lerp clamps t to 1. At deltaTime 0.016 a beam change gives 16, so the bomb lands
        // in one frame, while the same beam gives 0.16 and moves it smoothly.
        if (_BeamID != OldIDBeam)
        {
            speedBomb = 1000;
        }
        else
        {
            speedBomb = 10;
        }
        OldIDBeam = _BeamID;

        _BombNumber = BombNumber;

        // Beam angles outside 90–270 are turned by -180. Modulo 360 the bomb's z then always lies
        // in the 90–270 half, so both opposite rotations of a beam give the bomb the same facing.
        if (GameManager._beams[_BeamID].transform.eulerAngles.z > 90 & GameManager._beams[_BeamID].transform.eulerAngles.z < 270)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, GameManager._beams[_BeamID].transform.eulerAngles.z);
        }
        else
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, (GameManager._beams[_BeamID].transform.eulerAngles.z) - 180);
        }
        // Recomputed on every call to get the target point on the beam axis, even after the
        // first-placement snap.
        Vector2 vectorPos2 = new Vector2(-GameManager._beams[_BeamID].transform.position.x + _clickPosition.x, -GameManager._beams[_BeamID].transform.position.y + _clickPosition.y);
        float Angle2 = 90 * Mathf.PI / 180f - GameManager._beams[_BeamID].transform.eulerAngles.z * Mathf.PI / 180f;
        Vector2 XYAngle2 = new Vector2(Mathf.Cos(Angle2), Mathf.Sin(-1 * Angle2));
        float ProectedVectorPos2 = Vector2.Dot(vectorPos2, XYAngle2);
        Vector3 XYCoordinate2 = new Vector3(GameManager._beams[_BeamID].transform.position.x + Mathf.Cos(Angle2) * ProectedVectorPos2, GameManager._beams[_BeamID].transform.position.y + Mathf.Sin(-1 * Angle2) * ProectedVectorPos2, 1);
        // During a restart load the bomb jumps straight to the target; otherwise it covers only
        // part of the distance on each call.
        if (GameManager.RestartWithBombs)
        {
            transform.position = XYCoordinate2;
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, XYCoordinate2, Time.deltaTime * speedBomb);
        }
    }
    public void Update()
    {
        // Every bomb instance runs this check, so any one of them clears the shared marker.
        if (ScreenEngine.countf == 0 && _currentSign)
        {
            Destroy(_currentSign);
        }
    }

    public void CreateSign(_Sign currentSign)
    {
        // The plane is created once per bomb and afterwards only moved to half a unit left and up
        // of the bomb.
        if (_plane == null)
        {
            _plane = (GameObject)Instantiate(Prefabs._plane, new Vector3(transform.position.x - .5f, transform.position.y + .5f, 1), Quaternion.identity);
            _plane.layer = 9;
            _currentSign = _plane;
        }
        else
        {
            _plane.transform.position = new Vector3(transform.position.x - .5f, transform.position.y + .5f, 1);
        }
        switch (currentSign)
        {
            case _Sign._Plus:
                _plane.transform.localScale = new Vector3(.4f, .4f, 1);
                _plane.renderer.material.mainTexture = Prefabs._PlusMinus[0];
                break;
            case _Sign._Minus:
                _plane.transform.localScale = new Vector3(.4f, .1f, 1);
                _plane.renderer.material.mainTexture = Prefabs._PlusMinus[1];
                break;
            case _Sign._Destroy:
                // _plane keeps the destroyed reference, but once the destruction completes Unity's
                // null check reports it null, so a later call creates a new plane.
                Destroy(_plane, 0);
                break;
        }
    }
}
