/*
 * Drives the level-selection screen for one city. It marks completed levels with copies of a check
 * mark and highlights the chosen level number. It also loads that level's file, rebuilds a small
 * preview from its boxes and sets where the back button leads. Update does the setup once per
 * transition to screen 8: it places the checks, picks the starting level and shows the best and
 * current scores. Scores come from MenuManager.Score, with row (EarthMoon-1)*10+Level and column
 * level number minus one, so EarthMoon 2, Level 3, level 5 reads [13, 4]. The loops over Numbers,
 * NumbersT and Checked run from 1 to 19 and skip slot 0.
 */
using UnityEngine;


public class Select_level : MonoBehaviour
{

    public GameObject check;
    public GameObject Back1;
    public GameObject Back2;
    public GameObject FonE;
    public GameObject FonM;

    public GameObject[] Numbers = new GameObject[20];
    public GameObject[] Checked = new GameObject[20];
    Buttonclick backButton;
    public int ActiveNumber;
    /// <summary>
    /// BuildPreview puts the beam for box i into slot i, and all 200 slots are destroyed before
    /// each rebuild.
    /// </summary>
    public GameObject[] BeamsGO = new GameObject[200];
    public int BuildTempPrev;
    public GameObject Best;
    public GameObject Curr;
    public GameObject Pref1;
    public GameObject Pref2;
    MeshFilter Pref1m;
    MeshFilter Pref2m;
    public GameObject[] NumbersT = new GameObject[20];
    public GameObject preview;
    public GameObject NameLevel;
    /// <summary>
    /// Static copy of NameLevel, set in Start, so other code can reach it without a reference to
    /// this component.
    /// </summary>
    public static GameObject _NameLevel;
    void Start()
    {
        _NameLevel = NameLevel;
         backButton = Back2.GetComponent<Buttonclick>();
         Pref1m = Pref1.GetComponent<MeshFilter>();
         Pref2m = Pref2.GetComponent<MeshFilter>();
         // Both beam prefabs are switched to the same unlit fade shader before BuildPreview makes
         // any copies from them.
         Pref1.renderer.material.shader = Shader.Find("Unlit/UnlitAlphaWithFade");
         Pref2.renderer.material.shader = Shader.Find("Unlit/UnlitAlphaWithFade");
         MeshCreator.SetMesh("Check", check, MeshCreator.Types.Easy, Prefabs._GamePlayMaterials[4], false);
    }
    float t1;
    float t2;
    public int flag;
   public void SetBackAdress(int ID)
    {
        print("a");
        // The back button opens screen ID. IDs 6 and 7 also choose which of the two backgrounds is
        // shown; any other ID leaves both as they were.
        backButton.IDtoOPEN = ID;
        if (ID == 6) { FonE.renderer.enabled = true; FonM.renderer.enabled = false; }
        if (ID == 7) { FonM.renderer.enabled = true; FonE.renderer.enabled = false; }
    }
    public void SetCompleteLevel()
    {
        // Loads the saved scores for this city's row before they are read. Columns 0 to 18 then
        // stand for levels 1 to 19.
        MenuManager.LoadPrefsScore((MenuManager.EarthMoon-1)*10+MenuManager.Level);
        for (int i = 1; i < 20; i++)
        {
            // Old check marks are destroyed first, so repeated calls do not stack copies.
            if (Checked[i] != null){ Destroy(Checked[i]); }
            if (MenuManager.Score[(MenuManager.EarthMoon - 1) * 10 + MenuManager.Level, i-1] > 0)
            {
                Vector3 v3 = Numbers[i].transform.position;
                // Placed one unit lower in z than its number button and put under the same parent
                // as the template check.
                v3.z = v3.z - 1;
                Checked[i] = Instantiate(check, v3, check.transform.rotation) as GameObject;
                Checked[i].transform.parent = check.transform.parent;
            }
        }
    }
    public void AddElement(int ID, GameObject element)
    {
        Numbers[ID] = element;
    }

    public void BuildPreview()
   {
        // gEX scales level units down to preview units, gSX and gSY are the preview origin, and
        // summX collects beam x positions for centring.
        float gEX=30f; float gSX=-10f;  float gSY=-6.5f;   float summX=0f;
        for (int i = 0; i < 200; i++)
        {
            if (BeamsGO[i] != null) Destroy(BeamsGO[i]);
        }
        for (int i = 0; i < ReadData.CountBox; i++)
        {
           // Stored angles are radians; eulerAngles takes degrees.
           float angle = ReadData._angle[i] * 180.0f / Mathf.PI;
           // Boxes whose material name contains CEMENT are built from Pref1, and all others from
           // Pref2.
           if (ReadData._material[i].IndexOf("CEMENT") > -1)
           {
               BeamsGO[i] = Instantiate(Pref1, Pref1.transform.position, Pref1.transform.rotation) as GameObject;
           }
           else
           {
               BeamsGO[i] = Instantiate(Pref2, Pref1.transform.position, Pref2.transform.rotation) as GameObject;
           }
           // For example, startX 60 with _scaleLevel 1 gives x = -10 + 60/30 = -8.
           BeamsGO[i].transform.position = new Vector3(gSX+ReadData.startX[i]*ReadData._scaleLevel/gEX, gSY+ReadData.startY[i]*ReadData._scaleLevel/gEX, -2.5f);
           
           // The z scale is copied from this object's own scale, not from the level data.
           BeamsGO[i].transform.localScale = new Vector3(ReadData._width[i] * ReadData._scaleLevel / gEX, ReadData._height[i] * ReadData._scaleLevel / gEX, transform.localScale.z);
            BeamsGO[i].transform.eulerAngles = new Vector3(0f, 0f, angle);
          // After the z rotation is set, the beam is turned 180 degrees about y.
          BeamsGO[i].transform.Rotate(new Vector3(0f, 1f,0f),180);
           BeamsGO[i].transform.parent = preview.transform;
            summX = summX + BeamsGO[i].transform.position.x;
        }
        // Moves the preview container left by the mean beam x, so the beams sit centred around its
        // former x.
        summX = summX/ReadData.CountBox;
        preview.transform.position = new Vector3(preview.transform.position.x - summX, preview.transform.position.y, preview.transform.position.z);
   }

    public void SetActiveNumber(int Number)
    {
        // flag is set to 2 only when the selection changes to a different number.
        if (ActiveNumber != Number) { flag = 2; }
        MenuManager.NLevel = Number;
        // The previous button and label go back to white before the new ones turn gray. An
        // ActiveNumber of 0 means nothing was selected.
        if (ActiveNumber > 0) {
            MeshCreator.ColorButton(Numbers[ActiveNumber], Color.white);
            MeshCreator.ColorButton(NumbersT[ActiveNumber], Color.white);
        }
        ActiveNumber = Number;
        if (Number > 0) {
            MeshCreator.SetMesh(MenuManager.Score[(MenuManager.EarthMoon - 1) * 10 + MenuManager.Level, Number - 1].ToString(), Curr, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.right);
                }
        for (int i = 1; i < 20; i++)
        {
            if (Numbers[i] != null)
            {
                if (i == Number)
                {
                    // The file name joins the reordered city number and the level number. For
                    // example, if NewOrder returns 4 and Number is 3, the names are system4.3.txt
                    // and systemMoon4.3.txt.
                    string earthFile = "system" + MenuManager.NewOrder(MenuManager.Level + 1).ToString() + "." + Number.ToString()+".txt";
                    string moonFile = "systemMoon" + MenuManager.NewOrder(MenuManager.Level + 1).ToString() + "." + Number.ToString()+".txt";
                    MeshCreator.ColorButton(Numbers[Number], Color.gray);
                    MeshCreator.ColorButton(NumbersT[Number], Color.gray);
                    string path = "";
                    if (MenuManager.EarthMoon == 1) { path = "EarthLevels"; } else { path = "MoonLevels"; }
                    // A file is loaded only for EarthMoon 1 or 2. Any other value rebuilds the
                    // preview from whatever ReadData already holds.
                    if (MenuManager.EarthMoon == 1) { ReadData.LoadLevelFile(path,earthFile); }
                    if (MenuManager.EarthMoon == 2) { ReadData.LoadLevelFile(path,moonFile); }
                    BuildPreview();
                }
            }
        }
    }

    public void PrepareTexturePreview()
    {
        string pref = string.Empty;
        // The prefix is 1 for the Moon and 0 otherwise, followed by the city number. Moon city 4
        // therefore uses 14_C.png for cement beams and 14_M.png for the others.
        if (MenuManager.EarthMoon == 2) { pref = "1" + MenuManager.Level.ToString(); }
        else { pref = "0" + MenuManager.Level.ToString(); }
        MeshCreator.SetMesh(pref+"_C.png",Pref1,MeshCreator.Types.plistData,Prefabs._GamePlayMaterials[3],false);
        MeshCreator.SetMesh(pref+"_M.png",Pref2,MeshCreator.Types.plistData,Prefabs._GamePlayMaterials[3],false);
    }

    void Update()
    {
        // ActiveTrans is cleared at once, so this setup runs only on the first frame of the
        // transition to screen 8.
        if (MenuManager.ActiveTrans & MenuManager.NextID == 8)
        {
            MenuManager.ActiveTrans = false;
            SetCompleteLevel();
            // Both branches point the back button at screen 1.
            if (MenuManager.EarthMoon == 1) { SetBackAdress(1); }
            else { SetBackAdress(1); }
            // Falls back to level 1 when no level has been chosen yet or when OldID is positive.
            if (MenuManager.NLevel < 1 || MenuManager.OldID > 0) { MenuManager.NLevel = 1; }
            SetActiveNumber(MenuManager.NLevel);
            MenuManager.IsNewLocation = MenuManager.IsNewLocationM();
            MeshCreator.SetMesh(MenuManager.TotalScore.ToString(), Best, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.right);
            MeshCreator.SetMesh(MenuManager.Score[(MenuManager.EarthMoon - 1) * 10 + MenuManager.Level, MenuManager.NLevel-1].ToString(), Curr, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.right);
        }

    }


}
