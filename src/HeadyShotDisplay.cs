/*
 * Shows a head-shot image, centred horizontally, and destroys its own object after 101 OnGUI
 * calls.
 */
using UnityEngine;

public class HeadyShotDisplay : MonoBehaviour {

	public Texture2D headShotTex;
	private Rect headShotRect;
	private Vector2 screenCenterRefPoint;

	private int wakeUpCounter;

	private Font oneFont;
	private GUIStyle customTextStyle1;
	
	private float rx,ry;
	
	private float nativeWidth=1920f;
	private float nativeHeight=1080f;
	private float currentWidth;
	private float currentHeight;

	void Awake()
	{
		oneFont=Resources.Load("AERO",typeof(Font)) as Font;
		customTextStyle1=new GUIStyle();customTextStyle1.font=oneFont;
		customTextStyle1.normal.textColor=Color.white;
		customTextStyle1.fontSize=40;
	

		wakeUpCounter=0;


	}

	void OnGUI()
	{
		CalculateVariousRectangles();

		GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(rx,ry,1.0f));
		GUI.DrawTexture(headShotRect,headShotTex,ScaleMode.StretchToFill);
			
			// OnGUI runs for several events per frame, so this counts GUI events, not frames.
			wakeUpCounter++;
			if(wakeUpCounter%101==0)
			{
				Destroy(this.gameObject);
			}


	}


	private void CalculateVariousRectangles()
	{
		if(currentWidth!=Screen.width || currentHeight!=Screen.height)
		{
		
		currentWidth=Screen.width;
		currentHeight=Screen.height;


		rx = Screen.width / nativeWidth;
		ry = Screen.height / nativeHeight;
		
		// Dividing the screen centre by the scale gives the centre in virtual units, always 960 by
		// 540, so the 360-wide image starts at x 780.
		screenCenterRefPoint=new Vector2((Screen.width*0.5f)/rx,(Screen.height*0.5f)/ry);
			headShotRect=new Rect(screenCenterRefPoint.x-180f,400f,360f,80f);
		}
	}
}
