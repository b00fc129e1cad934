/*
 * Drives a planet's city markers on the location map: it picks each city's active or inactive icon
 * from saved progress, fades in the selected city's highlight while fading the others, enlarges
 * the selected icon and opens the locked-location panel. Entry i on planet plnt uses global index
 * i+(plnt-1)*10.
 */
using UnityEngine;

public class Planet : MonoBehaviour 
{	
	public Vector2 TargetPos;
	public bool Moved;
	public bool CityMoved;
	public static bool[] StateCityBefore=new bool[20];
	public int CountClick;
	
	public GameObject SL;
	public GameObject[] Cities=new GameObject[100];	
	public GameObject[] Cities2=new GameObject[20];	
	public MeshFilter[] Cities2Mesh=new MeshFilter[20];	
	public GameObject BlockText1;
	public GameObject BlockText2;
 
	public float SpeedAlpha=0.05f;
	public GameObject BackButton1;
	public Buttonclick B1;
	public GameObject Fon;
	/// <summary>
	/// Three parallel 17-entry tables indexed by the same location ID; NamesBl supplies the word
	/// after "To start" in SetBlock.
	/// </summary>
	public static string[] NamesL= new string[17]{"Arctic","Atlantida","Australia","China","Egypt","Greece","New York","Russia","South America","Error","Apollo 11","Fowler","Nansen","Nubium","Taruntius","Tys","Ufocity"};
	static string[] NamesU= new string[17]{"Arctic","Atlantida","Australia","China","Egypt","Greece","USA","Russia","Peru","Error","Apollo 11","Fowler","Nansen","Nubium","Taruntius","Tys","Ufocity"};
	static string[] NamesBl= new string[17]{"Arctic","Atlantida","Australian","Chinese","Egyptian","Greek","American","Russian","Peruvian","Error","Apollo 11","Fowler","Nansen","Nubium","Taruntius","Tys","Ufocity"};
	public static int[] OrderPlanet =new int[17]{6,5,7,0,8,4,3,2,1,0,3,4,0,1,2,6,5};
	public int Activecity=-1;
	//prIVATE
	Color[] cityColors=new Color[10];
	Color c;
	Vector3 v3;
	void Start () {
		B1=BackButton1.GetComponent<Buttonclick>();
	}
	public static string GetNameLoc(int i){
		return NamesL[i];}
	public static string GetNameUnl(int i){
		return NamesU[i];}
	public static string GetNameLocBl(int i){
		return NamesBl[i];}
	
	public void FirstSetCity(int plnt)
	{
		
		MenuManager.LoadPrefsCity();
		
		
		for(int i=0;i<20;i++)		
			if(Cities2[i]){	
		StateCityBefore[i+(plnt-1)*10]=!MenuManager.citiesActive[i+(plnt-1)*10];}	

			SetCity(plnt);
		
		
		}
	public void SetCity (int plnt)
	{

		
		MenuManager.LoadPrefsCity();
		for(int i=0;i<20;i++)		
		if(Cities2[i])	{
			// Active cities use mesh city_N and others city_N+20: on plnt 2, slot 3 picks city_13
			// or city_33.
			if(MenuManager.citiesActive[i+(plnt-1)*10])
			MeshCreator.SetMesh("city_"+(i+(plnt-1)*10),Cities2[i],MeshCreator.Types.Easy,Prefabs._GamePlayMaterials[4],false,MeshCreator.EAlignText.center);
			else  
			MeshCreator.SetMesh("city_"+(i+(plnt-1)*10+20),Cities2[i] , MeshCreator.Types.Easy , Prefabs._GamePlayMaterials[4] , false , MeshCreator.EAlignText.center);
			StateCityBefore[i+(plnt-1)*10]=MenuManager.citiesActive[i+(plnt-1)*10];}
	}
	void Update()	
	{

		// Every city but the selected one after its move loses 0.057 alpha per frame while
		// FadeActive holds; at zero or below, or with fading off, its renderer is turned off.
		for(int i=0;i<15;i++) {
		if(Cities[i] != null)
		if(!(Activecity == i & !Moved))  {
			if(cityColors[i].a>0 & MenuManager.FadeActive) 
				cityColors[i].a-=0.057f ;
			else Cities[i].renderer.enabled=false;
		MeshCreator.ColorButton(Cities[ i] ,new Color(1f ,1f ,1f ,cityColors[i].a));}	
		if(Cities2[i] != null)
		{
			// Icons under index 15 reset to 3.5 every frame, so the growth below adds only once:
			// the selected icon shows at 4.3, and city 7 is 4.6 high.
			v3=Cities2[i].transform.localScale;
			v3.x=3.5f;
			v3.y=3.5f;
			Cities2[i].transform.localScale=v3;
		}
		}
		if(Activecity>-1 & !Moved)
		{
			Cities[Activecity].renderer.enabled=true;
			if(cityColors[Activecity].a<1)
			{
				// A full fade-in from zero takes 18 frames.
				cityColors[Activecity].a+=0.057f;
				MeshCreator.ColorButton(Cities[Activecity] ,new Color(1f ,1f ,1f ,cityColors[Activecity].a));
			}
			
		}
		
		if(Activecity>-1){
			
			v3=Cities2[Activecity].transform.localScale;
			if(v3.y<5)
			{
				v3.x+=0.8f;
				v3.y+=0.8f;
				}
			if(Activecity==7&&v3.y<5.5f)
				v3.y+=0.3f;
			
			Cities2[Activecity].transform.localScale=v3;
			}
		
	}
	public void SetBlock(int ID)
	{
		if (MenuManager.Version) 
		{
	 
			ID += (MenuManager.EarthMoon-1)*10;
			MenuManager.elements[10].SetActiveRecursively(true);
			// The second line names the location Prefabs.Order lists for this one; the back button
			// is repointed while the panel shows, and DelBlock restores it.
			int precedingLocation = Prefabs.Order[ID,1];
			
			MeshCreator.SetMesh("To start " + Planet.GetNameLocBl(ID),BlockText1, MeshCreator.Types.textmedium, BlockText1.renderer.material, false, MeshCreator.EAlignText.center);
			MeshCreator.SetMesh(Planet.GetNameLocBl(precedingLocation), BlockText2, MeshCreator.Types.textmedium, BlockText2.renderer.material, false, MeshCreator.EAlignText.center);
			
			B1.IDtoOPEN=0;		
			B1.ID = 81;
		}
		else {
			MenuManager.elements[11].SetActiveRecursively(true);Buttonclick.SetEnable(false);}
		
	}
	public void DelBlock()
	{
		B1.IDtoOPEN=5;
		B1.ID = 0;
		MenuManager.elements[10].SetActiveRecursively(false);
		
	}
}
