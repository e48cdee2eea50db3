/*
 * Runs a three-page shop drawn with Unity's immediate-mode GUI, where each page sells one gun and
 * then ammunition for it. Awake loads money, owned guns and clip counts from PlayerPrefs. Each
 * OnGUI call first recomputes the layout if the window size changed. It then scales a 1920x1080
 * design space onto the screen, draws the current page and handles the arrow, back, buy and ammo
 * buttons. Last, it writes money, ownership and clips back to PlayerPrefs. The page index selects
 * which entry of the per-gun arrays a purchase uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShoppingScript : MonoBehaviour 
{
	
	List<Rect> 
	lstshoppingScreenRect = new List<Rect>();
	//Images
	
	public Texture2D gameBackGroundFirst;
	public Texture2D gameBackGround;
	public Texture2D leftButton;
	public Texture2D rightButton;
	public Texture2D shoppingScreen1;
	public Texture2D shoppingScreen2;
	public Texture2D shoppingScreen3;
	public Texture2D buyButton;
	public Texture2D rentButton;
	public Texture2D buyAmmoButton;
	public Texture2D buyFuelButton;
	public Texture2D backToMapButton;
	
	public AudioClip buttonSelSound;
	
	private Rect leftButtonRect;
	private Rect rightButtonRect;
	
	public bool IsBackToMapCalled = false;
	
	
	private Rect buyButtonRect;
	private Rect backToMapButRect;
	private Rect clipInfoRect;
	private Rect gameMoneyRect;
	private Rect gunCostRect;
	private Rect gunAmmoCostRect;
	private Rect extraInfoRect;
	private Rect buyFuelRect;
	private Rect rentButRect;
	private Rect grenadeCostRect;
	private Rect grenadeInfoRect;
	private Rect shieldInfoRect;
	private Rect fuelCostRect;
	private Rect fuelsPresentRect;
	private Rect fuelsMaxRect;
	private Rect rentCostRect;
	private Rect helisPresentRect;
	private Rect helisMaxRect;
	
	
	private float currentWidth;
	private float currentHeight;
	float SlidingDistance;
	
	int 
	NoOfShoppingScreens = 3;
	
	int 
	shoppingScreenIndex;
	
	bool 
	IsShoppingScreensToMoveLeft;
	
	bool
	IsShoppingScreensToMoveRight;
	
	/// <summary>
	/// Distance in design units covered so far by the current page slide; an arrow click resets it
	/// to 0.
	/// </summary>
	int ScrDecrValue;
	int ScrIncrValue;
	
	List<bool>
	lstShoppingScreensAlive = new List<bool>();
	
	/// <summary>
	/// Per-gun arrays indexed by page: entry i holds the ownership flag, clip count, clip limit,
	/// gun price and ammo price for the gun on page i. Awake overwrites the ownership and clip
	/// values from PlayerPrefs.
	/// </summary>
	bool[]
	IsBoughtGuns = new bool[]{true,false,false};
	int[]
	gunCatridges = new int[]{5,0,0};
	int[]
	gunMaxCatridges = new int[]{20,20,20};
	int GameMoney;
	int[]
	gunCosts = new int[]{0,25000,40000};
	int[]
	gunAmmoCosts = new int[]{100,300,400};
	int 
	NoOfScopeCellsPurchased;
	int 
	ScopeCost = 10000;
	int 
	ScopeCellCost = 500;
	
	int 
	MaxFuelsByHelis;
	
	
	
	bool 
	IsScopePurchased;
	GUIStyle customTextStyle;
	Font oneFont;
	
	//dynamic GUI resizing
	private float nativeWidth = 1920f;
	private float nativeHeight = 1080f;
	
	int 
	NoOfCivilianPerLevel;
	
	
	void Awake()
	{
		//Array needed to be intialized
		for(int i =0; i < NoOfShoppingScreens;i++)
		{
			lstShoppingScreensAlive.Add(false);
		}
		
		// Page 0 is shown first; the loop above must already have added one entry per page for
		// this index to exist.
		shoppingScreenIndex = 0;
		IsBackToMapCalled = false;
		lstShoppingScreensAlive[shoppingScreenIndex] = true;
		IsShoppingScreensToMoveLeft =false;
		IsShoppingScreensToMoveRight =false;
		
		
		// PlayerPrefs.GetInt gives 0 for a missing key, so a player with no saved score starts
		// with no money.
		GameMoney = PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr);
		//Text Style Initialization
		oneFont =(Font)Resources.Load("AERO",typeof(Font));
		customTextStyle = new GUIStyle();
		customTextStyle.font = oneFont;
		customTextStyle.fontStyle = FontStyle.Normal;
		customTextStyle.normal.textColor = Color.yellow;
		customTextStyle.fontSize = 80;
		
		
		
		
		// Each stored string must be one bool.Parse accepts, such as the True or False written by
		// SetTheStorageParameters through bool.ToString. Any other text throws a FormatException
		// and ends Awake before the clip counts are read.
		IsBoughtGuns[HashIDs.Gun1Number] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun1BoughtStr));
		IsBoughtGuns[HashIDs.Gun2Number] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun2BoughtStr));
		IsBoughtGuns[HashIDs.Gun3Number] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun3BoughtStr));
		
		
		gunCatridges[HashIDs.Gun1Number] = PlayerPrefs.GetInt(HashIDs.Gun1ClipsStr);
		gunCatridges[HashIDs.Gun2Number] = PlayerPrefs.GetInt(HashIDs.Gun2ClipsStr);
		gunCatridges[HashIDs.Gun3Number] = PlayerPrefs.GetInt(HashIDs.Gun3ClipsStr);
		
		FixTheNumberOfCivilians();
	}//end of Awake
	
	void FixTheNumberOfCiviliansTest()
	{
		int
			localLevelNumber = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
		
		this.NoOfCivilianPerLevel = 1;
	}
	
	
	
	void FixTheNumberOfCivilians()
	{
		//Depending upon the level, the number of civilians gets saved
		
		//1-->  1
		//3-->  2
		//8-->  3
		//16->  4
		//22->  5
		//31->  6
		//38->  7
		//46-->  8
		
		
		
		int
			localLevelNumber = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
		
		// Each case list runs up to one below the next start in the comment above. For example,
		// level 12 falls in 8 to 15 and gives 3.
		switch(localLevelNumber)
		{
		case 1:case 2:  
			this.NoOfCivilianPerLevel = 1;
			break;
			
		case 3:case 4:case 5:case 6:case 7:  
			this.NoOfCivilianPerLevel = 2;
			break;	
			
		case 8:case 9:case 10:case 11:case 12:case 13:case 14:case 15:  
			this.NoOfCivilianPerLevel = 3;
			break;	
			
		case 16:case 17:case 18:case 19:case 20:case 21:  
			this.NoOfCivilianPerLevel = 4;
			break;			
			
		case 22:case 23:case 24:case 25:case 26:case 27:case 28:case 29:case 30:
			this.NoOfCivilianPerLevel = 5;
			break;		
			
		case 31:case 32:case 33:case 34:case 35:case 36:case 37:
			this.NoOfCivilianPerLevel = 6;
			break;		
			
		case 38:case 39:case 40:case 41:case 42:case 43:case 44:case 45:
			this.NoOfCivilianPerLevel = 7;
			break;	
			
		case 46:case 47:case 48:case 49:case 50:
			this.NoOfCivilianPerLevel = 8;
			break;			
		
		
		
		// Any unlisted level gets 10, including 0 from a missing key and anything above 50.
		default:
			this.NoOfCivilianPerLevel = 10;
			break;
		}
		
		
		
	}
	
	void Update () 
	{
		
	}
	
	void OnGUI()
	{
		// Must run before any drawing. On the first call currentWidth is 0, so the rectangles are
		// computed and lstshoppingScreenRect is filled; without this,
		// DrawTheSelectedShoppingScreen would index an empty list.
		this.CheckCurrentResolution();
		
		//for dynamic GUI resizing
		
		// compute how much we need to scale the GUI
		float resize = Screen.width  / nativeWidth;
		// The axes scale separately: at 1280x720 both factors are 0.667, so the 1920x1080 design
		// fills the window, while a window of another shape stretches the layout.
		float resizeY = Screen.height  / nativeHeight;


		// apply the scaling (using a vector for the 3 scaling value and a quaternion for the rotation we don't need here)
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3( resize,  resizeY, 1));
		
		
		
		// GUI draws in call order, so the second background covers the first and the page and
		// buttons drawn afterwards sit on top.
		GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight), gameBackGroundFirst ,ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight), gameBackGround,ScaleMode.StretchToFill);
		
		
		this.DrawTheSelectedShoppingScreen();
		
		this.DrawLeftAndRightButtons();
		
		// Runs after the buttons in every OnGUI event, so a purchase made in this call is written
		// to PlayerPrefs in the same call.
		this.SetTheStorageParameters();
		
	}
	
	/// <summary>
	/// Saves the fields Awake loaded, under the same keys, so the next Awake reads back exactly
	/// these values.
	/// </summary>
	void SetTheStorageParameters()
	{
		
		
		
		//Storing of variables that has got changed
		PlayerPrefs.SetInt(HashIDs.LevelEndScoreStr,this.GameMoney);
		
		//Gun Details
		PlayerPrefs.SetString(HashIDs.IsGun1BoughtStr, this.IsBoughtGuns[HashIDs.Gun1Number].ToString());
		PlayerPrefs.SetString(HashIDs.IsGun2BoughtStr, this.IsBoughtGuns[HashIDs.Gun2Number].ToString());
		PlayerPrefs.SetString(HashIDs.IsGun3BoughtStr, this.IsBoughtGuns[HashIDs.Gun3Number].ToString());
		
		
		PlayerPrefs.SetInt(HashIDs.Gun1ClipsStr, this.gunCatridges[HashIDs.Gun1Number]);
		PlayerPrefs.SetInt(HashIDs.Gun2ClipsStr, this.gunCatridges[HashIDs.Gun2Number]);
		PlayerPrefs.SetInt(HashIDs.Gun3ClipsStr, this.gunCatridges[HashIDs.Gun3Number]);
	}
	
	
	void DrawLeftAndRightButtons()
	{
		
		//-----------------------BUTTON CHECKING------------------------
		switch(shoppingScreenIndex)
		{
		// Page 0 has only a right arrow and page 2 only a left arrow, so the index stays within 0
		// to 2 and the bound checks never block a move.
		case 0:
			
			if(GUIButtonNewStyle(rightButtonRect, rightButton))
			{
				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
				if(shoppingScreenIndex < this.NoOfShoppingScreens )
				{	
					shoppingScreenIndex++;
					
					//Needed for Moving
					IsShoppingScreensToMoveRight = true;
					ScrIncrValue = 0; 
					//sliding done
				}
			}
			
			break;
			
		case 1:
			
			if(GUIButtonNewStyle(leftButtonRect, leftButton))
			{
				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
				if(shoppingScreenIndex > 0 )
				{	
					shoppingScreenIndex--;
					
					//Needed for Moving
					IsShoppingScreensToMoveLeft = true;
					ScrDecrValue = 0; 
					//sliding done
				}
			}
			if(GUIButtonNewStyle(rightButtonRect, rightButton))
			{
				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
				if(shoppingScreenIndex < this.NoOfShoppingScreens )
				{	
					shoppingScreenIndex++;
					
					//Needed for Moving
					IsShoppingScreensToMoveRight = true;
					ScrIncrValue = 0; 
					//sliding done
				}
			}
			
			break;
			
		case 2:
			
			if(GUIButtonNewStyle(leftButtonRect, leftButton))
			{
				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
				if(shoppingScreenIndex > 0 )
				{	
					shoppingScreenIndex--;
					
					//Needed for Moving
					IsShoppingScreensToMoveLeft = true;
					ScrDecrValue = 0; 
					//sliding done
				}
			}
			
			
			break;
			
		}//end of switch
		
		//Things that works for all shopping screens
		
		//Back to Map
		if(GUIButtonNewStyle(backToMapButRect, backToMapButton))
		{
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			
			// Loads the map scene by build index; the rest of this method and
			// SetTheStorageParameters still run after the call returns.
			Application.LoadLevel(HashIDs.MapLevelSceneNumber);
		}
		//Depending upon the shopping screen index
		
		if(shoppingScreenIndex <= 2)
		{
			// One rect serves two buttons: an unowned gun shows the buy button, and an owned gun
			// shows the ammo button and its clip count.
			if(IsBoughtGuns[shoppingScreenIndex])//Already Bought
			{
				//Draw the buy bullet option
				if(GUIButtonNewStyle(buyButtonRect, buyAmmoButton))
				{
					AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
					
					// Five clips are added at the full ammo price, capped at the limit. For
					// example, 18 clips with limit 20 and price 300 become 23, are clamped to 20,
					// and 300 is paid. At the limit, nothing is bought or charged.
					if(GameMoney >= gunAmmoCosts[shoppingScreenIndex])
					{
						if(gunCatridges[shoppingScreenIndex] <gunMaxCatridges[shoppingScreenIndex])
						{
							gunCatridges[shoppingScreenIndex] = gunCatridges[shoppingScreenIndex] +5;
							
							if(gunCatridges[shoppingScreenIndex] >gunMaxCatridges[shoppingScreenIndex])
							{
								gunCatridges[shoppingScreenIndex] = gunMaxCatridges[shoppingScreenIndex];
							}
							
							GameMoney = GameMoney - gunAmmoCosts[shoppingScreenIndex];
							
						}//else not required,will get over-written for next screen
					}
					else
					{
						// Without enough money the click sound plays a second time, and nothing
						// else changes.
						AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
					}
					
					
					
				}//BUY button pressed
				GUI.Box(clipInfoRect, " : "+ gunCatridges[shoppingScreenIndex].ToString(),customTextStyle);
				
			}//end of GUN already bought
			else
			{
				//Draw the buy gun option
				if(GUIButtonNewStyle(buyButtonRect, buyButton))
				{
					AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
					
					// For example, with 30000 money on page 1 (price 25000), the gun is marked
					// owned and 5000 remains. From the next GUI event this page shows the ammo
					// button.
					if(GameMoney >= gunCosts[shoppingScreenIndex])
					{
						if(IsBoughtGuns[shoppingScreenIndex] == false)
						{
							IsBoughtGuns[shoppingScreenIndex] = true;
							
							GameMoney = GameMoney - gunCosts[shoppingScreenIndex];
						}//else not required,will get over-written for next screen
					}
					else
					{
						AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
					}
					
					
					
				}//BUY button pressed
			}//show buy gun pressed
		}//shopping screen index <=2
		
		
		
		//At the end, this painting is done--Might be updated within shopping screen index calculations also
		GUI.Box(gameMoneyRect, GameMoney.ToString(),customTextStyle);
		
	}//end of drawLeft and Right Buttons
	
	/// <summary>
	/// Each call moves every page 20 units right and adds 20 to the distance; after 96 calls the
	/// total reaches 1920, one page width, and the slide stops. It needs three entries in
	/// lstshoppingScreenRect.
	/// </summary>
	void MoveTheScreenRectanglesLeft()
	{
		if(IsShoppingScreensToMoveLeft)
		{
			ScrDecrValue = ScrDecrValue + 20;//small value
			
			Rect
			localRect;
			
			for(int i = 0; i < this.NoOfShoppingScreens;i++)
			{
				localRect = lstshoppingScreenRect[i];
				lstshoppingScreenRect[i] = new Rect(localRect.x+20,0,nativeWidth,nativeHeight);//small value
			}
			
			if(ScrDecrValue >= nativeWidth)//small value
			{
				//stop Moving
				IsShoppingScreensToMoveLeft = false;
				
			}
			
		}
	}
	
	/// <summary>
	/// Mirror of the left slide: each call moves every page 20 units left and stops after 96 calls
	/// (1920 units).
	/// </summary>
	void MoveTheScreenRectanglesRight()
	{
		if(IsShoppingScreensToMoveRight)
		{
			ScrIncrValue = ScrIncrValue + 20;//small value
			
			Rect
			localRect;
			
			for(int i = 0; i < this.NoOfShoppingScreens;i++)
			{
				localRect = lstshoppingScreenRect[i];
				lstshoppingScreenRect[i] = new Rect(localRect.x-20,0,nativeWidth,nativeHeight);//small value
			}
			
			if(ScrIncrValue >= nativeWidth)//small value
			{
				//stop Moving
				IsShoppingScreensToMoveRight = false;
				
			}
			
		}
	}
	
	/// <summary>
	/// Picks the texture by page index and draws it at that page's rect; an index outside 0 to 2
	/// draws nothing.
	/// </summary>
	void DrawTheSelectedShoppingScreen()
	{
		switch(shoppingScreenIndex)
		{
		case 0:
			GUI.DrawTexture(lstshoppingScreenRect[shoppingScreenIndex], shoppingScreen1,ScaleMode.StretchToFill);
			break;
			
		case 1:
			GUI.DrawTexture(lstshoppingScreenRect[shoppingScreenIndex], shoppingScreen2,ScaleMode.StretchToFill);
			break;
			
		case 2:
			GUI.DrawTexture(lstshoppingScreenRect[shoppingScreenIndex], shoppingScreen3,ScaleMode.StretchToFill);
			break;
		}
	}//end of Draw The Shopping Screen
	
	/// <summary>
	/// Draws the pages in order; since all start at x 0, page 3 covers the others unless a slide
	/// has moved them apart.
	/// </summary>
	void DrawAllShoppingScreens()
	{
		for(int i = 0; i < this.NoOfShoppingScreens;i++)
		{
			switch(i)
			{
			case 0:
				GUI.DrawTexture(lstshoppingScreenRect[i], shoppingScreen1,ScaleMode.StretchToFill);
				break;
				
			case 1:
				GUI.DrawTexture(lstshoppingScreenRect[i], shoppingScreen2,ScaleMode.StretchToFill);
				break;
				
			case 2:
				GUI.DrawTexture(lstshoppingScreenRect[i], shoppingScreen3,ScaleMode.StretchToFill);
				break;
			}
		}
	}
	
	 void CheckCurrentResolution()
	{
		if (currentWidth != Screen.width || currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();

		}
	}
	
	/// <summary>
	/// Draws the texture as the face, then returns true in the GUI event where a click on the same
	/// rect is reported.
	/// </summary>
	private bool GUIButtonNewStyle(Rect localRect,Texture2D localTex)
	{
		GUI.DrawTexture(localRect,localTex,ScaleMode.StretchToFill);
		return GUI.Button (localRect, string.Empty,string.Empty);
	}
	
	/// <summary>
	/// Values are in 1920x1080 design units and ignore the real screen size, because OnGUI scales
	/// them with GUI.matrix.
	/// </summary>
	void CalculateVariousRectangles()
	{
		
		leftButtonRect = new Rect(100, 500, 150, 150);
		rightButtonRect = new Rect(1650, 500, 150, 150);
		buyButtonRect = new Rect(1350, 300, 360,90);
		backToMapButRect = new Rect(1350, 675, 360,90);
		clipInfoRect = new Rect(560, 700, 200,90);
		gameMoneyRect = new Rect(1375, 800, 150,90);
		gunCostRect = new Rect(350, 450, 200,90);
		gunAmmoCostRect = new Rect(350, 500, 200,90);
		rentButRect = new Rect(350, 275, 360,90);
		buyFuelRect = new Rect(1000, 275, 360,90);
		shieldInfoRect = new Rect(300, 550, 360,90);
		grenadeCostRect = new Rect(530, 260, 200,90);
		grenadeInfoRect = new Rect(640, 750, 200,90);
		extraInfoRect = new Rect(350, 700, 200,90);
		
		rentCostRect = new Rect(350, 400, 200,90);
		helisMaxRect = new Rect(350, 600, 200,90);
		helisPresentRect = new Rect(620, 740, 200,90);
		
		fuelsPresentRect = new Rect(1200, 740, 200,90);
		fuelCostRect = new Rect(1000, 400, 200,90);
		fuelsMaxRect = new Rect(1000, 600, 200,90);
		
		// A later call after a resize appends three more rects rather than replacing these, and
		// the drawing code reads only indices 0 to 2.
		lstshoppingScreenRect.Add(new Rect(0,0,nativeWidth,nativeHeight));
		lstshoppingScreenRect.Add(new Rect(0,0,nativeWidth,nativeHeight));
		lstshoppingScreenRect.Add(new Rect(0,0,nativeWidth,nativeHeight));
		
		
	}//end of Set The Rectangle Values
	
	
}//end of Shopping Script
