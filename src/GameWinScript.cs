/*
 * Sets up the win screen: it hides the banner, records the scene name, and puts the symbol of the
 * currency saved in PlayerPrefs onto the object named Currency.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameWinScript : MonoBehaviour {

	public GameObject MessegeBox;
	
	public Sprite[] CurrencySymbolImages;
	// Use this for initialization
	void Start () 
	{
		ThirdParties.i.HideBanner();
		EtceteraAndroid.stop();
		DocumentClass.CurrentScene = "GameWinScene";
		
		GameObject.Find ("Currency").GetComponent<Image>().sprite = CurrencySymbol();

	}


	Sprite CurrencySymbol()
	{
		Sprite symbol = null;
		// CurrencySymbolImages is indexed Dollar, GBP, Euro, Yen, Swiss as 0 to 4; any other or
		// unset value returns null, leaving the Image without a sprite.
		if (PlayerPrefs.GetString ("CurrencySelected") == "Dollar")
		{
			symbol = CurrencySymbolImages [0];
		} 
		else if (PlayerPrefs.GetString ("CurrencySelected") == "GBP")
		{
			symbol = CurrencySymbolImages [1];
		} 
		else if (PlayerPrefs.GetString ("CurrencySelected") == "Euro")
		{
			symbol = CurrencySymbolImages [2];
		}
		else if (PlayerPrefs.GetString ("CurrencySelected") == "Yen")
		{
			symbol = CurrencySymbolImages [3];
		}
		else if (PlayerPrefs.GetString ("CurrencySelected") == "Swiss")
		{
			symbol = CurrencySymbolImages [4];
		}
		return symbol;
	}
		
}
