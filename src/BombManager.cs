/*
 * Runs bomb placement and detonation through static state shared with GameManager, ScreenEngine
 * and Bomb. While GameManager is in PlacingBombs, Update calls GrabTouchedBomb to pick up a bomb
 * under a one-finger touch. It then calls PlaceOrDragBomb, which either creates a bomb on a
 * touched beam or drags the held one across beams, refunding it to stock if it ends hidden. Stock
 * counts change on creation, refund and load, and are mirrored into Digits. Once ApplyDamageBool
 * is set, ApplyDamage detonates standard bombs in slot order, then super bombs, pausing between
 * each.
 */
using UnityEngine;


public class BombManager : MonoBehaviour
{
    public static BombManager _this;
    /// <summary>
    /// PlaceBomb means nothing is being dragged and a touch may create a bomb; MoveBomb means
    /// _currentBomb follows the finger.
    /// </summary>
    public enum PBC { PlaceBomb, MoveBomb };
    public static PBC _currentProcess;
    public static int BombNumber;
    public static int currentBombSelected;
    public static int TotalStandartBombs;
    public static int TotalSuperBombs;
    /// <summary>
    /// Compared with the beam under the finger to recognise a tap on the same beam.
    /// </summary>
    public static int FirstTouchBeam;
    public static int currentBomb = -1;
    /// <summary>
    /// Last beam the held bomb was shown on; when the drag ends the bomb is committed there, not at
    /// the beam under the finger.
    /// </summary>
    public static int LastBeamOver;
    public static int CountBombs;
    public static int IDbombSelection;
    public static RaycastHit hits;
    public static BombID _BombType;
    public static Bomb _currentBomb;
    /// <summary>
    /// True from CreateBomb until the release that commits the new bomb; while it is set, a short
    /// tap does not hide the bomb.
    /// </summary>
    public static bool justCreatedBomb;
    /// <summary>
    /// Set once the finger has moved more than 1 from its start, after which a return near the
    /// start no longer counts as a tap.
    /// </summary>
    public static bool AlreadyMovedBomb;
    public static bool OneExplosionBool;
    public static bool ApplyDamageBool;
    Vector3 lastPosition;
    /// <summary>
    /// Pause in seconds between detonations; ApplyDamage sets it to 0.2 on every run.
    /// </summary>
    public static float PauseAfterBomb;
    public static bool anyBomb;
    public static int BombExplosionIndex;
    /// <summary>
    /// Countdown to the next detonation: 0.4 before the first after Restart, then PauseAfterBomb.
    /// </summary>
    static float pausexplosion = 0.4f;

    void Awake()
    {
        _this = this;
    }

    /// <summary>
    /// Resets placement and detonation state for a new round; the stock totals and BombNumber keep
    /// their values.
    /// </summary>
    public static void Restart()
    {
        OneExplosionBool = true;
        _currentProcess = PBC.PlaceBomb;
        justCreatedBomb = false;
        CountBombs = 0;
        pausexplosion = 0.4f;
        IDbombSelection = 0;
        ApplyDamageBool = false;
        _currentBomb = null;
    }

    /// <summary>
    /// Returns the held bomb's position, or the origin when no bomb is held.
    /// </summary>
    public static Vector3 GetCurrentBombPosition()
    {
        Vector3 result = new Vector3(0, 0, 0);
        if (_currentBomb)
        {
            result = new Vector3(_currentBomb.transform.position.x, _currentBomb.transform.position.y, _currentBomb.transform.position.z);
        }
        return result;
    }

    /// <summary>
    /// True when no other registered bomb sits on BeamID. Passing the dragged bomb excludes it from
    /// the check, while CreateBomb passes null so every bomb counts.
    /// </summary>
    public bool FreeBeam(int BeamID, Bomb _currentB)
    {
        bool free = true;
        for (int i = 0; i < GameManager.allBombs.Length; i++)
        {
            if (GameManager.allBombs[i] && _currentB != GameManager.allBombs[i] && GameManager.allBombs[i].currentIDBeam == BeamID)
            {
                free = false;
            }
        }
        return free;
    }
    /// <summary>
    /// Starts from the given bomb and replaces it with the last bomb in allBombs on the touched
    /// beam, so the argument is returned only when no bomb is on that beam.
    /// </summary>
    public Bomb GetNearesBombToTouch(Bomb result)
    {
        for (int i = 0; i < GameManager.allBombs.Length; i++)
        {
            if (GameManager.allBombs[i] && GameManager.allBombs[i].currentIDBeam == ScreenEngine.CheckCollisionBeam())
            {
                result = GameManager.allBombs[i];
            }
        }
        return result;
    }
    /// <summary>
    /// For a bomb hit by a one-finger touch, enters MoveBomb and, if nothing is held, takes the
    /// bomb on the touched beam. The grab is cancelled back to PlaceBomb while ScreenEngine is
    /// Moving or when that bomb's beam differs from the touched one. Whenever countf is 0 the mode
    /// returns to PlaceBomb.
    /// </summary>
    private void GrabTouchedBomb()
    {
        for (int i = 0; i < GameManager.allBombs.Length; i++)
        {
            if (GameManager.allBombs[i])
            {
                if (ScreenEngine.countf == 1 && (ScreenEngine.CheckCollisionFinger(2, GameManager.allBombs[i].gameObject, false, false, false, false)))
                {
                    _currentProcess = PBC.MoveBomb;
                    if (_currentBomb == null && ScreenEngine.countf != 0)
                    {
                        _currentBomb = GetNearesBombToTouch(GameManager.allBombs[i]);
                        if (ScreenEngine._currentState == StateScreenEngine.Moving || _currentBomb.currentIDBeam != ScreenEngine.CheckCollisionBeam())
                        {
                            _currentBomb = null;
                            GameManager._currentProcess = ProcessBomb.PlacingBombs;
                            _currentProcess = PBC.PlaceBomb;
                        }
                    }
                }
                if (ScreenEngine.countf == 0)
                {
                    _currentProcess = PBC.PlaceBomb;
                }
            }
        }
    }
    private void PlaceOrDragBomb()
    {
        // A bomb still held in PlaceBomb mode means the drag has ended. A hidden bomb, or any bomb
        // when more than one finger is down, is refunded to stock and destroyed; otherwise it is
        // committed at LastBeamOver.
        if (_currentProcess == PBC.PlaceBomb)
        {
            if (_currentBomb)
            {
                if (!_currentBomb.gameObject.renderer.enabled || ScreenEngine.countf > 1)
                {
                    if (ScreenEngine.GetWorldCameraClick().x != 100)
                    {
                        _currentBomb.Property(ScreenEngine.GetWorldCameraClick(), LastBeamOver, _currentBomb._BombNumber);
                    }
                    if (_currentBomb._bomb == BombID.Standart)
                    {
                        TotalStandartBombs++;
                        Digits.rightint = TotalStandartBombs;
                        Digits.Show();
                    }
                    else
                    {
                        TotalSuperBombs++;
                        Digits.leftint = TotalSuperBombs;
                        Digits.Show();
                    }
                    Destroy(_currentBomb.gameObject, 0);
                }
                else
                {
                    if (!justCreatedBomb)
                    {
                        _currentBomb.Property(ScreenEngine.GetWorldCameraClick(), LastBeamOver, _currentBomb._BombNumber);
                    }
                    else
                    {
                        _currentBomb.Property(ScreenEngine.GetWorldCameraClick(), LastBeamOver, _currentBomb._BombNumber);
                        justCreatedBomb = false;
                    }
                }
                // The magnifier and marker are removed and the hold released before this same
                // frame may create a new bomb.
                MagnifyingGlass._Destroy();
                _currentBomb.CreateSign(_Sign._Destroy);
                _currentBomb = null;
            }
            // A bomb is created only for a single finger on a beam during PlacingBombs; CreateBomb
            // can return null, leaving nothing held.
            if (ScreenEngine.countf == 1 && GameManager._currentProcess == ProcessBomb.PlacingBombs && ScreenEngine.CheckCollisionBeam() > -1)
            {

                _currentBomb = CreateBomb();
            }
        }
        else
        {
            if (_currentBomb)
            {
                if (ScreenEngine.CheckCollisionBeam() > -1)
                {
                    // Over a free beam without material nameMaterial[1] the bomb is shown; any
                    // other beam hides it, and that material also raises alert 1.
                    if (FreeBeam(ScreenEngine.CheckCollisionBeam(), _currentBomb) && GameManager._beams[ScreenEngine.CheckCollisionBeam()]._Material != Prefabs.nameMaterial[1])
                    {
                        // A touch still within 0.5 of its start, on the first beam touched and
                        // before moving more than 1, counts as a tap: an existing bomb is hidden
                        // with a minus marker, so the release refunds it. A bomb that was just
                        // created stays visible.
                        if (ScreenEngine.DistanceFingerFromInitialPosition() < 0.5f && FirstTouchBeam == ScreenEngine.CheckCollisionBeam() && !AlreadyMovedBomb)
                        {
                            LastBeamOver = ScreenEngine.CheckCollisionBeam();
                            if (!justCreatedBomb)
                            {
                                _currentBomb.CreateSign(_Sign._Minus);
                                Allert.HideAllert();
                                _currentBomb.gameObject.renderer.enabled = false;
                                LastBeamOver = ScreenEngine.CheckCollisionBeam();
                                _currentBomb.Property(ScreenEngine.GetWorldCameraClick(), ScreenEngine.CheckCollisionBeam(), _currentBomb._BombNumber);
                            }
                        }
                        else
                        {
                            if (ScreenEngine.DistanceFingerFromInitialPosition() > 1f)
                            {
                                AlreadyMovedBomb = true;
                            }
                            _currentBomb.CreateSign(_Sign._Plus);
                            _currentBomb.gameObject.renderer.enabled = true;
                            LastBeamOver = ScreenEngine.CheckCollisionBeam();
                            _currentBomb.Property(ScreenEngine.GetWorldCameraClick(), ScreenEngine.CheckCollisionBeam(), _currentBomb._BombNumber);
                        }
                    }
                    else
                    {
                        if (GameManager._beams[ScreenEngine.CheckCollisionBeam()]._Material == Prefabs.nameMaterial[1])
                        {
                            Allert.ViewAllert(1);
                        }
                        _currentBomb.CreateSign(_Sign._Minus);
                        _currentBomb.gameObject.renderer.enabled = false;
                    }

                }
                else
                {
                    // Off every beam the bomb is hidden, so it is refunded on release; within 1.5
                    // of the start it keeps a minus marker, farther away the marker is removed.
                    if (ScreenEngine.DistanceFingerFromInitialPosition() < 1.5f)
                    {
                        _currentBomb.CreateSign(_Sign._Minus);
                    }
                    else
                    {
                        _currentBomb.CreateSign(_Sign._Destroy);
                    }
                    _currentBomb.gameObject.renderer.enabled = false;
                }
            }
        }
    }

    void Update()
    {
        // Detonation runs before placement every frame until ApplyDamage clears the flag.
        if (ApplyDamageBool)
        {
            ApplyDamage();
        }
        if (GameManager._currentProcess == ProcessBomb.PlacingBombs)
        {
            GrabTouchedBomb();
            PlaceOrDragBomb();
        }
    }

    /// <summary>
    /// 0 takes one standard bomb from stock and any other value takes one super bomb; the new count
    /// goes to Digits (standard on the right, super on the left).
    /// </summary>
    public static void DeleteBombsNumber(int Numb)
    {
        if (Numb == 0)
        {
            TotalStandartBombs--;
            Digits.rightint = TotalStandartBombs;
            Digits.Show();
        }
        else
        {
            TotalSuperBombs--;
            Digits.leftint = TotalSuperBombs;
            Digits.Show();
        }
    }

    public static void PlusBombNumber()
    {
        BombNumber++;
    }

    /// <summary>
    /// Returns null when the selected type has no stock. On a touched, free beam without material
    /// nameMaterial[1], it instantiates the selected prefab, places it with the current BombNumber,
    /// takes one from stock, advances BombNumber and enters MoveBomb. A failed check shows alert 2
    /// (beam taken) or 1 (material) and returns the previously held _currentBomb.
    /// </summary>
    public Bomb CreateBomb()
    {
        if (currentBombSelected == 0)
        {
            if (TotalStandartBombs == 0)
                return null;
        }
        else
        {
            if (TotalSuperBombs == 0)
                return null;
        }
        bool Free = true;
        Vector2 positionovr = ScreenEngine.GetWorldCameraClick();
        int beamId = ScreenEngine.CheckCollisionBeam();
        if (beamId > -1)
        {
            if (!FreeBeam(beamId, null))
            {
                Free = false;
                Allert.ViewAllert(2);
            }
            if (GameManager._beams[beamId]._Material == Prefabs.nameMaterial[1])
            {
                Free = false;
                Allert.ViewAllert(1);
            }
            if (Free)
            {
                _currentBomb = (Bomb)Instantiate(Prefabs._Bomb[currentBombSelected]);
                _currentBomb.Property(new Vector3(positionovr.x, positionovr.y, 1), beamId, BombNumber);
                LastBeamOver = beamId;
                justCreatedBomb = true;
                if (currentBombSelected == 0)
                {
                    TotalStandartBombs--;
                    Digits.rightint = TotalStandartBombs;
                    Digits.Show();
                }
                else
                {
                    TotalSuperBombs--;
                    Digits.leftint = TotalSuperBombs;
                    Digits.Show();
                }
                BombNumber++;
                _currentProcess = PBC.MoveBomb;
            }
        }
        return _currentBomb;
    }

    /// <summary>
    /// Counts the occupied allBombs slots; a destroyed bomb stops counting once Unity's null check
    /// reports it null.
    /// </summary>
    public static int GetActualNumberOfBombs()
    {
        int result = 0;
        for (int i = 0; i < GameManager.allBombs.Length; i++)
        {
            if (GameManager.allBombs[i])
            {
                result++;
            }
        }
        return result;
    }
    /// <summary>
    /// Scans forward only from IDbombSelection and stores the first slot of the given type there,
    /// or returns -1; callers reset IDbombSelection to 0 to search from the start.
    /// </summary>
    public static int GetNextBomb(BombID bombtype)
    {

        for (int i = IDbombSelection; i < GameManager.allBombs.Length; i++)
        {
            if (GameManager.allBombs[i] != null)
                if (GameManager.allBombs[i]._bomb == bombtype)
                {
                    IDbombSelection = i;
                    return i;
                }
        }
        return -1;
    }

    /// <summary>
    /// Counts pausexplosion down by deltaTime, or by 0.1 when less than deltaTime remains; from 0.4
    /// at deltaTime 0.02 this takes 20 frames. When it drops below 0, one bomb detonates: standard
    /// bombs first, each damaging its own beam, then super bombs by area. anyBomb is forced true at
    /// the top, so the run ends only on an expired countdown that finds no bomb, which reactivates
    /// all beams.
    /// </summary>
    static void ApplyDamage()
    {
        PauseAfterBomb = 0.2f;
        anyBomb = true;
        if (pausexplosion < Time.deltaTime)
            pausexplosion = pausexplosion - 0.1f;
        else
            pausexplosion = pausexplosion - Time.deltaTime;
        if (pausexplosion < 0)
        {
            if (GetNextBomb(BombID.Standart) > -1)
            {
                int BeamIndex = GameManager.allBombs[IDbombSelection].currentIDBeam;
                CreateExplosion(IDbombSelection, 40);
                GameManager._beams[BeamIndex].DamageStandart(BeamIndex, GameManager.allBombs[IDbombSelection]);
                anyBomb = true;
                DestroyBombs(IDbombSelection);
                pausexplosion = PauseAfterBomb;
                // Advanced past the detonated slot so the next search starts after it.
                IDbombSelection++;
            }
            else
            {
                // With no standard bomb left after the cursor, the search restarts at slot 0 for
                // super bombs.
                IDbombSelection = 0;
                if (GetNextBomb(BombID.Super) > -1)
                {
                    anyBomb = true;
                    CreateExplosion(IDbombSelection, 40);
                    SuperBombs(GameManager.allBombs[IDbombSelection].transform.position, GameManager.allBombs[IDbombSelection]);

                    DestroyBombs(IDbombSelection);
                    pausexplosion = PauseAfterBomb;
                    IDbombSelection++;
                }
                else
                {
                    anyBomb = false;
                }
            }
        }
        if (!anyBomb)
        {
            GameManager.ActivateAllBeams();
            ApplyDamageBool = false;
        }
    }

    /// <summary>
    /// Clears SuperBomb's hit list and passes every existing beam with the blast centre and 1.6 to
    /// SuperBomb.BigBomb. Only after every beam has been tested does it apply DamageSuper to each
    /// recorded beam with its two stored coordinates.
    /// </summary>
    public static void SuperBombs(Vector2 BombPosition, Bomb _Bomb)
    {
        SuperBomb.BeamDamageCount = 0;
        for (int i = 0; i < GameManager._beams.Length; i++)
        {
            if (GameManager._beams[i])
            {
                SuperBomb.BigBomb(GameManager._beams[i].gameObject, BombPosition, 1.6f);
            }
        }
        for (int j = 0; j < SuperBomb.BeamDamageCount; j++)
        {
            GameManager._beams[SuperBomb.BeamId[j]].DamageSuper(SuperBomb.BeamId[j], SuperBomb.Coord[j], SuperBomb.Coord2[j]);
        }
    }

    /// <summary>
    /// Chooses the explosion prefab by the bomb's BombID value and spawns it at the bomb's
    /// position; empty slots are skipped.
    /// </summary>
    public static void CreateExplosion(int IDbomb, int scale)
    {
        if (GameManager.allBombs[IDbomb])
        {
            Vector3 spawnpos = GameManager.allBombs[IDbomb].transform.position;
            Instantiate(Prefabs._Explosion[(int)GameManager.allBombs[IDbomb]._bomb], spawnpos, Quaternion.identity);
        }
    }
    public static void DestroyBombs(int IDbomb)
    {
        Destroy(GameManager.allBombs[IDbomb].gameObject, 0);
    }
}
