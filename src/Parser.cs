using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;




public class Parser:MonoBehaviour  {
	void Start () {	
		string spriteAtlas;
		// Tag pairs for plist keys and values; a key is followed by a string or float value.
		string[] Start=new string[3]{"<key>", "<string>","<float>"};
		string[] End=new string[3]{"</key>", "</string>","</float>"};
		
		StreamReader sr = new StreamReader("Assets/StreamingAssets/ImgXML/F8.plist");
		spriteAtlas = sr.ReadToEnd();
		sr.Close();
		List<string> dict = new List<string>();
		List<string> dict2 = new List<string>();
		
		
	//fill dict
		int pos = 0,pos2=0,pos3;
		while (pos>-1) {			
			pos = spriteAtlas.IndexOf(Start[0]);
			pos2=spriteAtlas.IndexOf(End[0]);
			if (pos == -1) {
				break;
			}
			string str = spriteAtlas.Substring(pos + Start[0].Length, pos2 - (pos + Start[0].Length));
			
			// Cuts the text through the end of the key just read, keeping only its first
			// character, so the next search finds the following key.
			spriteAtlas = spriteAtlas.Remove(1 ,pos2 + End[0].Length);
			dict.Add(str);
			pos3 = spriteAtlas.IndexOf(Start[0]);
			if (pos3 == -1) 
			{
				pos3 = spriteAtlas.IndexOf("/plist");
			}
				String str2 = spriteAtlas.Substring(0, pos3-1) ;
				int i2=0;
				int i3=0;
				for( int i=1;i<Start.Length;i++)
				{
					// Adds the IndexOf results of both value tags; a sum above zero means at least
					// one was found past position zero, and i3 keeps the last tag found.
					i2 = i2 + str2.IndexOf(Start[i]);
				if(str2.IndexOf(Start[i])>=0)
				i3 = i;
				}
			if (i2>0) 
			{
				pos = str2.IndexOf(Start[i3]);
				pos2 = str2.IndexOf(End[i3]);
				str2 = str2.Substring(pos + Start[i3].Length, pos2 - (pos + Start[i3].Length));
				dict.Add(str2);
			}
			
		}
	
	
	
	//Catalog
		string V2="",V="";
		for (int i=1; i<dict.Count; i++) 
				
		if(dict[i].IndexOf("frame")>-1)
		{
			
				string str=dict[i+1];
				char[] SEP = new char[4]{',','{','}','.'};
				// A frame value like {{x,y},{w,h}} splits so s[2], s[3] are x and y and s[6] is
				// the width.
				string[] s = str.Split(SEP);
				Debug.Log(s[2]);
				Debug.Log(s[3]);
				Debug.Log(s[6]);
				Debug.Log(s[7]);
				V2=V2+"new Vector2 ("+s[2]+','+s[3]+"),";
				
				V=V+s[6]+',';
				
				
		}
		StreamWriter writer;
	
		writer = new StreamWriter("Assets/Menuatlas.txt");
		writer.WriteLine(V2);
		writer.WriteLine("-------------");
		writer.WriteLine(V);
		writer.Close();
	
	}
}
