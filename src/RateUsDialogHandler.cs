/*
 * Shows a rate-us dialog on every second enable by counting enables in PlayerPrefs, until Dislike
 * sets a flag that stops the counting.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsDialogHandler : MonoBehaviour {
	
	public Transform _rateUsDialog;

	/// <summary>
	/// Counter value read on the latest enable, before it is incremented.
	/// </summary>
	public int ratevalue;

	
	void OnEnable(){
		if(!PlayerPrefs.HasKey("ShouldShowDialog")){
			PlayerPrefs.SetInt("ShouldShowDialog", 1);
		}
		if(!PlayerPrefs.HasKey("CurrentStatus")){
			PlayerPrefs.SetInt("CurrentStatus", 1);
		}
		if(!PlayerPrefs.HasKey("ShouldShowRateUsDialog")){
			PlayerPrefs.SetInt("ShouldShowRateUsDialog", 0);
		}
		 
		if(PlayerPrefs.GetInt("ShouldShowRateUsDialog") == 0){
			
			int tempStat = PlayerPrefs.GetInt("CurrentStatus");
			ratevalue = tempStat;
			
			// The counter starts at 1, so the dialog opens on enables 2, 4, 6 and so on.
			if((tempStat%2) == 0){
				_rateUsDialog.gameObject.SetActive(true);
			}
			
			tempStat++;
			PlayerPrefs.SetInt("CurrentStatus", tempStat);
		}
	}

	public void Dislike()
	{
	    PlayerPrefs.SetInt("ShouldShowRateUsDialog", 1);
		_rateUsDialog.gameObject.SetActive(false);
	}
}
