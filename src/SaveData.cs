/*
 * Writes a level layout as alternating name and value lines: each beam's material, angle, size and
 * position in level units, then the condition line, dynamite count, scale and level height. Save
 * reads the running level's static state; SaveAll takes arguments but reads planet and scale from
 * PlayerPrefs.
 */
using UnityEngine;
using System.IO;


public class SaveData : MonoBehaviour
{
	public static void Save(Beam[] Beam1,int flip)
	{
		string file;
		string res = string.Empty;
		string res2 = string.Empty;
		if (MenuManager.EarthMoon==1)
			file="system"+(MenuManager.NewOrder(MenuManager.Level+1)).ToString()+"."+GameManager._currentLevel; 
		else
			file="systemMoon"+(MenuManager.NewOrder(MenuManager.Level+1)).ToString()+"."+GameManager._currentLevel;
		StreamWriter Writer;
		if (MenuManager.EarthMoon==1)
			Writer= new StreamWriter ("Assets/StreamingAssets/EarthLevels/" + file + ".txt");
		else
			Writer= new StreamWriter ("Assets/StreamingAssets/MoonLevels/" + file + ".txt");

		for(int i=0;i< ReadData.CountBox ;i++){ 
			// Angles become radians, mirrored by flip: 90 with flip 1 gives about 1.5708. Sizes
			// and positions are divided by Level.scale, and x0 and y0 add the beam container's
			// position.
			res=res+"Material"+i+"\n"+Beam1[i]._Material+"\nangle\n"+flip*(Beam1[i].transform.eulerAngles.z)/180*Mathf.PI +"\nheight\n"+(Beam1[i].transform.localScale.y)/Level.scale+"\nwidth\n"+(Beam1[i].transform.localScale.x)/    Level.scale+"\nx0\n"+    (flip*(Beam1[i].transform.localPosition.x)     /Level.scale+(Prefabs.AllBeams.transform.position.x)/Level.scale)+"\ny0\n"+   (Beam1[i].transform.localPosition.y            /Level.scale+(Prefabs.AllBeams.transform.position.y)/Level.scale)	+"\n";	
		}	
		// Limits are recomputed from the guide lines only when their check flag is set; otherwise
		// the stored values are written.
		if (ReadData.checkLeft!=0)
			ReadData.left=(-1)* (GameManager.lines2.transform.position.x-11.5f-Level.CenterBeamsX)/Level.scale;
		if (ReadData.checkRight!=0)
			ReadData.right=(-1)*(GameManager.lines1.transform.position.x-11.5f-Level.CenterBeamsX)   /Level.scale;
		
		
		res2=res2+"conditionDescription\nConditional height="+Prefabs._Levelbars[0].transform.position.y*2.05f+", right="+ReadData.right+", checkRight="+ReadData.checkRight+", left="+ReadData.left+", checkLeft="+ReadData.checkLeft
			+"\ndynamitesCount\n"+ReadData.dynamitesCount+"\nscale\n"+ReadData._scaleLevel+"\nLevelHeigth\n"+ReadData._LevelHeigth;
		Writer.WriteLine(res + res2);
		Writer.Close();
		}
	public static void SaveAll(int EarthMoon,int Locations, int NLevel,int BeamCount,GameObject Prefabs_AllBeams,Beam[] Beam1,float CenterBeamsX,int flip,
		float checkLeft,float checkRight,float right,float left,float scale,int Dynamits,float height,float _LevelHeigth)
	{
		string file=string.Empty;
		string res = string.Empty;
		string res2 = string.Empty;
		float scale2=PlayerPrefs.GetFloat("scale");
		// The EarthMoon argument is replaced by the saved editor choice plus one, and scale2
		// stands in for the scale argument.
		EarthMoon=PlayerPrefs.GetInt("EarthMoonEditor")+1;
		if (EarthMoon==1){
			Debug.Log("Locations "+Locations+" Dynamits "+Dynamits);
			file="system"+(MenuManager.NewOrder(Locations+1)).ToString()+"."+NLevel;
		Debug.Log("fileName "+file);}
		else{
			file="systemMoon"+(MenuManager.NewOrder(Locations+11)-10).ToString()+"."+NLevel;
		Debug.Log("fileName "+file);
		}
		StreamWriter Writer;
		if (EarthMoon==1)
			Writer= new StreamWriter ("Assets/StreamingAssets/EarthLevels/" + file + ".txt");
		else
			Writer= new StreamWriter ("Assets/StreamingAssets/MoonLevels/" + file + ".txt");


		for (int i=0;i<BeamCount;i++)
		if(Beam1[i])
		{
			res=res+"Material"+i+"\n"+Beam1[i]._Material+"\nangle\n"+flip*(Beam1[i].transform.eulerAngles.z)/180*Mathf.PI +"\nheight\n"+(Beam1[i].transform.localScale.y)/scale2+"\nwidth\n"+(Beam1[i].transform.localScale.x)/    scale2+"\nx0\n"+    (flip*(Beam1[i].transform.localPosition.x)     /scale2+(Prefabs_AllBeams.transform.position.x)/scale2)+"\ny0\n"+   (Beam1[i].transform.localPosition.y            /scale2+(Prefabs_AllBeams.transform.position.y)/scale2)	+"\n";
		}
		float rgh=0,lft=0;
		if (checkLeft!=0)
			lft=(-1)* (left)/scale2;
		if (checkRight!=0)
			rgh=(-1)*(right)   /scale2;
		
		res2=res2+"conditionDescription\nConditional height="+height+", right="+rgh+", checkRight="+checkRight+", left="+lft+", checkLeft="+checkLeft
			+"\ndynamitesCount\n"+Dynamits+"\nscale\n"+(scale2*21)+"\nLevelHeigth\n"+_LevelHeigth;
		
		Writer.WriteLine(res + res2);
		Writer.Close();
	}
}
