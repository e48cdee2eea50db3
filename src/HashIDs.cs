/*
 * Central table of identifiers shared by other scripts: Animator parameter hashes filled per
 * instance in Awake, static scene build indices passed to Application.LoadLevel, static
 * PlayerPrefs key strings, and constant gun slot numbers. Static members are readable as soon as
 * the class loads, while the hash fields hold 0 until this component's Awake has run.
 */
using UnityEngine;

/// <summary>
/// Shared Animator parameter hashes plus scene and PlayerPrefs keys. The scene numbers and keys
/// are static so other scripts can read them without a reference.
/// </summary>
public class HashIDs : MonoBehaviour {
	
	/// <summary>
	/// Hashes from Animator.StringToHash let animator calls skip string lookups; they are instance
	/// fields, so callers need a reference to a HashIDs component.
	/// </summary>
	public	int		speedFloat;
	public	int		walkingBool;
	public	int		dyingBool;
	
	/// <summary>
	/// walkingBool, vilWalkingBool and civilWalkinBool all hash "IsWalking" and so hold the same
	/// value, as do vilDyingBool and civilDyinBool for "IsDying".
	/// </summary>
	public	int		vilWalkingBool;
	public	int		vilAttackingBool;
	public	int		vilDyingBool;
	public	int		vilThrowingBool;
	
	public	int		civilWalkinBool;
	public	int		civilAttackedBool;
	public	int		civilDyinBool;
	public	int		civilClimbingBool;
	public	int		civilRunningBool;
	
	/// <summary>
	/// Has no initializer, so it is 0 unless some script assigns it.
	/// </summary>
	public static int XmlIntroSceneNumber;
	/// <summary>
	/// These must match the scene order in the build settings, since LoadLevel takes the build
	/// index; they are static but not const, so any script can change them at run time.
	/// </summary>
	public	static int	StartScreenSceneNumber=1;
	public	static int  CreditsScreenSceneNumber=2;
	public	static int  SettingsScreenSceneNumber=3;
	public	static int	GameModeSceneNumber=13;
	public	static int  MapLevelSceneNumber=4;	
	public	static int  ChiefSceneNumber=5;
	public	static int	LoadingSceneNumber=7;
	public	static int	ShoppingSceneNumber=6;
	public	static int	HonorsScreenNumber=8;
	public	static int	ControlsScreenNumber=10;
	public	static int	TitleScreenNumber=11;
	
	public	static int	FirstLevelSceneNumber=9;
	
	/// <summary>
	/// PlayerPrefs keys: the string values, not the field names, are what is stored, so changing a
	/// value leaves data saved under the old key unread.
	/// </summary>
	public	static string	CurrentTrackLevelStr="CurrentTrackLevel";
	public	static string	LevelEndScoreStr="LevelEndScore";
	public	static string	TotalZombiesKilledStr="ZombiesKilled";
	public	static string	IsGun1BoughtStr="IsGun1Bought";
	public	static string	IsGun2BoughtStr="IsGun2Bought";
	public	static string	IsGun3BoughtStr="IsGun3Bought";
	public	static string	Gun1ClipsStr="Gun1Clips";
	public	static string	Gun2ClipsStr="Gun2Clips";
	public	static string	Gun3ClipsStr="Gun3Clips";	
	public	static string	Gun1LeftBulletsStr="Gun1LeftBullets";
	public	static string	Gun2LeftBulletsStr="Gun2LeftBullets";
	public	static string	Gun3LeftBulletsStr="Gun3LeftBullets";
	public	static string	ScopeCellsNumber="ScopeBatteriesNumber";
	public	static string	IsScopeBoughtStr="IsScopeBought";	
	public	static string	IsBreathingEnabledStr="IsBreathEnabled";
	public	static string	IsRecoilEnabledStr="IsRecoilEnabled";	
	public	static string	IsAward1UnlockedStr="IsAward1UnlockedStr";
	public	static string	IsAward2UnlockedStr="IsAward2UnlockedStr";
	public	static string	IsAward3UnlockedStr="IsAward3UnlockedStr";
	public	static string	IsAward4UnlockedStr="IsAward4UnlockedStr";
	public	static string	IsAward5UnlockedStr="IsAward5UnlockedStr";
	public	static string	IsAward6UnlockedStr="IsAward6UnlockedStr";
	public	static string	IsAward7UnlockedStr="IsAward7UnlockedStr";
	public	static string	IsAward8UnlockedStr="IsAward8UnlockedStr";
	public	static string	IsAward9UnlockedStr="IsAward9UnlockedStr";
	public	static string	IsAward10UnlockedStr="IsAward10UnlockedStr";
	public	static string	IsAward11UnlockedStr="IsAward11UnlockedStr";
	public	static string	IsAward12UnlockedStr="IsAward12UnlockedStr";
	public	static string	BgMusicLevelStr="Bgmusiclevel";
	public	static string	SFXVolumeLevelStr="SFXvolumelevel";
	
	public	static string	TopScoreStr1="TopScore1";
	public	static string	TopScoreStr2="TopScore2";
	public	static string	TopScoreStr3="TopScore3";
	public	static string	TopScoreStr4="TopScore4";
	public	static string	TopScoreStr5="TopScore5";

	public	static string	TopScoreNameStr1="TopScorerName1";
	public	static string	TopScoreNameStr2="TopScorerName2";
	public	static string	TopScoreNameStr3="TopScorerName3";
	public	static string	TopScoreNameStr4="TopScorerName4";
	public	static string	TopScoreNameStr5="TopScorerName5";

	/// <summary>
	/// Gun slot indices 0 to 4; being const, they can be used as switch case labels.
	/// </summary>
	public	const	int	Gun1Number=0, Gun2Number=1, Gun3Number=2, Gun4Number=3, SpecialGunNumber=4;
	
	void	Awake()
	{
	
		// Runs once when the component is created; a script reading these hashes in its own Awake
		// may get 0 if it runs first, because Awake order across objects is not guaranteed by
		// default.
		speedFloat=Animator.StringToHash("Speed");
		walkingBool=Animator.StringToHash("IsWalking");
		dyingBool=Animator.StringToHash("IsDied");
	
		vilWalkingBool=Animator.StringToHash("IsWalking");
		vilAttackingBool=Animator.StringToHash("IsAttacking");
		vilDyingBool=Animator.StringToHash("IsDying");
	
		civilWalkinBool=Animator.StringToHash("IsWalking");
		civilAttackedBool=Animator.StringToHash("IsAttacked");
		civilClimbingBool=Animator.StringToHash("IsClimbing");
		civilDyinBool=Animator.StringToHash("IsDying");
		civilRunningBool=Animator.StringToHash("IsRunning");
	
	
	}
	
}
