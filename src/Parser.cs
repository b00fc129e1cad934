/*
 * Reads a sprite atlas plist, pulls out each key and its string or float value into one list in
 * order, and writes the x, y and width of every frame entry to a text file as C# source fragments.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;




public class Parser:MonoBehaviour  {
	void Start () {	
		string spriteAtlas;
		string[] openTags=new string[3]{"<key>", "<string>","<float>"};
		string[] closeTags=new string[3]{"</key>", "</string>","</float>"};
		
		StreamReader sr = new StreamReader("Assets/StreamingAssets/ImgXML/F8.plist");
		spriteAtlas = sr.ReadToEnd();
		sr.Close();
		List<string> dict = new List<string>();
		
		
	//fill dict
		int pos = 0,pos2=0,pos3;
		while (pos>-1) {			
			pos = spriteAtlas.IndexOf(openTags[0]);
			pos2=spriteAtlas.IndexOf(closeTags[0]);
			if (pos == -1) {
				break;
			}
			string str = spriteAtlas.Substring(pos + openTags[0].Length, pos2 - (pos + openTags[0].Length));
			
			// Cuts from the second character through this closing tag, so the next search finds
			// the following key.
			spriteAtlas = spriteAtlas.Remove(1 ,pos2 + closeTags[0].Length);
			dict.Add(str);
			pos3 = spriteAtlas.IndexOf(openTags[0]);
			if (pos3 == -1) 
			{
				pos3 = spriteAtlas.IndexOf("/plist");
			}
				// The text between this key and the next one, or the plist end, holds this key's
				// value.
				String str2 = spriteAtlas.Substring(0, pos3-1) ;
				int tagPosSum=0;
				int valueTag=0;
				for( int i=1;i<openTags.Length;i++)
				{
					// Adds the IndexOf results of both value tags; a sum above zero means at least
					// one was found past position zero, and valueTag keeps the last tag found.
					tagPosSum = tagPosSum + str2.IndexOf(openTags[i]);
				if(str2.IndexOf(openTags[i])>=0)
				valueTag = i;
				}
			if (tagPosSum>0) 
			{
				pos = str2.IndexOf(openTags[valueTag]);
				pos2 = str2.IndexOf(closeTags[valueTag]);
				str2 = str2.Substring(pos + openTags[valueTag].Length, pos2 - (pos + openTags[valueTag].Length));
				dict.Add(str2);
			}
			
		}
	
	
	
	//Catalog
		string origins="",widths="";
		// A key containing frame is followed by its value; splitting "{{12,34},{56,78}}" gives
		// s[2]=12, s[3]=34, s[6]=56, s[7]=78, so 12,34 becomes an origin and 56 a width.
		for (int i=1; i<dict.Count; i++) 
				
		if(dict[i].IndexOf("frame")>-1)
		{
			
				string str=dict[i+1];
				char[] separators = new char[4]{',','{','}','.'};
				string[] s = str.Split(separators);
				Debug.Log(s[2]);
				Debug.Log(s[3]);
				Debug.Log(s[6]);
				Debug.Log(s[7]);
				origins=origins+"new Vector2 ("+s[2]+','+s[3]+"),";
				
				widths=widths+s[6]+',';
				
				
		}
		StreamWriter writer;
	
		writer = new StreamWriter("Assets/Menuatlas.txt");
		writer.WriteLine(origins);
		writer.WriteLine("-------------");
		writer.WriteLine(widths);
		writer.Close();
	
	}
}
