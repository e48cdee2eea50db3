/*
 * Holds tag names as string constants so lookups such as
 * FindGameObjectWithTag(Tags.gameController) share one spelling. Each value must match a tag
 * defined in the project exactly, including case.
 */
using UnityEngine;

public class Tags : MonoBehaviour 
{
	public const string 
	//whole scene
		maincamera = "MainCamera",
		player = "Player",
		villian = "Villian",
		gameController = "GameController",
		villianboss="VillianBoss",
		startscreen = "StartScreen",
		healthbox = "HealthBox",
		areamaster = "AreaMaster",
		timerboss = "TimerBoss",
		animmalezombie = "AnimMaleZombie",
		staticmalezombie = "StaticMalezombie",
		xmlbossy = "XMLBossy",
		helimain = "HeliMain",
		animcivilian = "AnimCivilian",
		extbomb1 = "ExtBomb1",
		bloodbaloon = "BloodBaloon",
		honorboss = "HonorBoss",
		shoppingmaster = "ShoppingMaster",
		b2capsule = "B2Capsule",
		cloudone = "CloudOne",
		bonusboss = "BonusBoss",
		timerhero = "TimerHero",
		scoredetective = "ScoreDetective"
		;
	
}//end of Tags
