using System;
using UnityEngine;

[Serializable]
public class hudscriptjs : MonoBehaviour
{
	public GUISkin hud1;
	public virtual  void  Start (){}
	public virtual  void  Update (){}
	public virtual  void  OnGUI (){ GUI.skin=hud1;
   GUI.Label(new Rect((float)(Screen.width/2),(float)(Screen.height/2),(float)(400),(float)(200)),"","mainbg");

      GUI.Button(new Rect((float)(100),(float)(100),(float)(100),(float)(100)),"fsdS");

 }
	public virtual  void  Main (){}
}
