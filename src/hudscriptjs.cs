/*
 * On every GUI pass it draws a "mainbg" label and a text button whose click result is ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class hudscriptjs : MonoBehaviour
{
	public GUISkin hud1;
	public virtual  void  Start (){}
	public virtual  void  Update (){}
	public virtual  void  OnGUI (){ GUI.skin=hud1;
   // The label's top-left corner sits at the screen centre, so the 400-by-200 label extends right
   // and down from it.
   GUI.Label(new Rect(Screen.width/2,Screen.height/2,400,200),"","mainbg");

      GUI.Button(new Rect(100,100,100,100),"fsdS");

 }
	public virtual  void  Main (){}
}
