using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

using System;

public class GameManager : MonoBehaviour {

	public Material[] panther1, panther2, panther3;
	public GameObject myPanther;


	public GameObject mainMenu;				 //Refernce to the gameobject holding the Main Menu-related UI
	public GameObject[] ssDetails;           //Refernce to the gameobjects holding the Level Selection-related UI
	public GameObject levelHandler;			//reference to gameobject that handles individual level and significant variables needed to run a level
	public GameObject gpManager;			//Reference to the gameObject that controls loosing or winning the game	
	public GameObject gpUiManager;			//Reference to the gameObject that controls level-related UI
	public GameObject Environment;			// the environment of the level being played
	public GameObject character;			//the main character. The panther
	public GameObject npcManager;			//NPNManager Reference
	public GameObject mainCam;     
	public GameObject dailyAwardDialogue;   //DailyCoins Dialogue

	bool bannerNotVisible=false;


	void Awake()
	{
		// Routing priority is level selection, then a level unless takeToMm is set, else the main
		// menu. timeScale persists across scene loads, so it is reset here.
		Time.timeScale = 1;

		if (GameConstants.TakeToSs)
		{
			SetLevelSelection();
		}
		else if (GameConstants.PlayLevel && !GameConstants.takeToMm)
		{
			SetGame();
		}
		else
		{
			SetMm();
		}
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	/// <summary>
	/// Sets the game, if level selection screen has to be set.
	/// </summary>
	void SetLevelSelection()
	{
		Debug.Log("Withing Selection");
		CustomAnalytics.logDesignEvent("Back To Level Selection Screen");
		// These flags outlive the scene, so they are cleared here to stop the next Awake repeating
		// this route.
		GameConstants.PlayLevel = false;
		SoundManager.instance.SetSelectionScreenMusic(true);
		GameConstants.TakeToSs = false;
		GameConstants.takeToMm = false;
		for (int i = 0; i < ssDetails.Length; i++)
		{
			ssDetails[i].SetActive(true);
		}
	}
		
	/// <summary>
	/// Sets the game,If the game is being taken to play a level. 
	/// </summary>
	void SetGame()
	{
		
		// A saved skin of 0 to 2 picks a material set; any other value falls back to panther1.
		switch(PlayerPrefs.GetInt("panthertexture", 0))
		{
			case 0:
				myPanther.GetComponent<SkinnedMeshRenderer>().materials = panther1;
				break;
			case 1:
				myPanther.GetComponent<SkinnedMeshRenderer>().materials = panther2;
				break;
			case 2:
				myPanther.GetComponent<SkinnedMeshRenderer>().materials = panther3;
				break;
			default:
               myPanther.GetComponent<SkinnedMeshRenderer>().materials = panther1;
				break;

		}



        HideBanner();
		// PlayLevel is consumed here, so a later Awake goes to the main menu.
		GameConstants.PlayLevel = false;
		GameConstants.isFps = false;
		Environment.SetActive(true);
		levelHandler.SetActive(true);
		mainCam.SetActive(true);
		npcManager.SetActive(true);
		gpUiManager.SetActive(true);
		gpManager.SetActive(true);
		character.SetActive(true);
	}

	/// <summary>
	/// Sets the main menu
	/// </summary>
	void SetMm()
	{
		CustomAnalytics.logDesignEvent("Back To Main Menu");

        // The first main menu visit in a session only starts ShowBanner; later visits call
        // ShowBackToHomeAd.
        if (GameConstants.gameJustStarted) {
     
            ShowBackToHomeAd();
        }
        else
        {
            GameConstants.gameJustStarted = true;
            StartCoroutine(ShowBanner());
        }

		GameConstants.takeToMm = false;
		mainMenu.SetActive(true);

	}

    IEnumerator ShowBanner() {
        yield return null;
    }

    void HideBanner(){
		bannerNotVisible = true;
      
    }

	void ShowBackToHomeAd(){
       
    }

	void OnClaimReward()
    {
     
    }
}
