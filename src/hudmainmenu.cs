/*
 * On every GUI pass it applies hud1 and draws one "weblinks" button that opens url when clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class hudmainmenu : MonoBehaviour
{
	public GUISkin hud1;
	public int nextlevel;
	public string url;
	public string urlAndroid;
	public int x1 =50;
	public virtual  void  Start (){}
	public virtual  void  Update (){}
	public virtual  void  OnGUI (){ GUI.skin=hud1;
 // The 540-by-100 button is centred horizontally by subtracting half its width, and sits flush
 // with the bottom edge.
 if(GUI.Button (new Rect(Screen.width/2 - 270,Screen.height - 100,540,100),"","weblinks"))
  {Application.OpenURL(url);}


 }
	public virtual  void  Main (){}
}
