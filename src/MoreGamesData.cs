/*
 * Builds a list of clickable strips under the MoreGamesGrid object, one for each game ThirdParties
 * reports. Start calls InitGrid only when that count is positive. InitGrid sizes this rect,
 * instantiates copies of m_strip and then fills in names, labels and sprites from
 * ThirdParties.i.moreGamesList. When a strip's button is clicked, it reads its own GameObject name
 * back as a game number, so the names set in SetMoreGamesData decide which link opens.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MoreGamesData : MonoBehaviour
{
	private List<GameObject> MoreGamesStripArray;
	private GameObject _mgView;
	private GameObject _parentMoreGames;
	/// <summary>
	/// Set in Start, so it stays null until this component has started.
	/// </summary>
	public static MoreGamesData _obj;
    public GameObject m_strip;
	// Use this for initialization
	void Start ()
	{
		_obj = this;
		_parentMoreGames = GameObject.Find("MoreGamesGrid");
		MoreGamesStripArray = new List<GameObject> ();
		if(ThirdParties.i.TotalNumberOfGames > 0)
		{
			InitGrid ();
		}
	}
	
	/// <summary>
	/// The height grows by 63 units for each game beyond five: eight games give 3 extra and a
	/// height of 189, while five or fewer leave the size unchanged.
	/// </summary>
	private void SetGridSize()
	{
		RectTransform rf = transform.GetComponent<RectTransform> ();
		if (ThirdParties.i.TotalNumberOfGames > 5) {
			int extra = ThirdParties.i.TotalNumberOfGames - 5;
			rf.sizeDelta = new Vector2 (0, (63 * extra));
		} 
	}

	//============================================================================//
	// Initialize Grid..........
	//============================================================================//
	public void InitGrid ()
	{
		SetGridSize ();
		// Because of the empty-list check, a second call only resizes and never adds duplicate
		// strips.
		if (MoreGamesStripArray.Count == 0) 
		{
			for (int i = 0; i < ThirdParties.i.TotalNumberOfGames; i++) 
			{
				GameObject strip = Instantiate (m_strip, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				strip.transform.SetParent (_parentMoreGames.transform);
				// This index name is replaced by game_no in SetMoreGamesData, and game_no is what
				// OpenGameLink later parses.
				strip.name = i.ToString();
				strip.transform.localScale = new Vector3 (1, 1, 1);

				Button btnMoreGames = strip.GetComponent<Button> ();
				btnMoreGames.onClick.AddListener(() => {OpenGameLink(btnMoreGames);});
				MoreGamesStripArray.Add (strip);
			}
			SetMoreGamesData ();
		}
	}

	private void OpenGameLink(Button button)
	{
		// Unity's ToString on a component gives the GameObject name followed by the type in
		// brackets, so removing that suffix leaves the game_no text; a name that is not an integer
		// makes int.Parse throw.
		string stripName = button.ToString().Replace(" (UnityEngine.UI.Button)",string.Empty);
		int number = int.Parse(stripName);
		Debug.Log("1111111111     :  "  + stripName );
		// game_no is taken as one-based: a strip named 3 opens moreGamesList[2].
		string url = ThirdParties.i.moreGamesList[number-1].game_link;
		ThirdParties.i.FlurryEvents ("More Games");
		ThirdParties.i.GA_LogScreen ("More Games");
		Application.OpenURL (url);
	}
	
	//============================================================================//
	// Set name and image of strips..........
	//============================================================================//
	private void SetMoreGamesData ()
	{
		for (int i = 0; i < MoreGamesStripArray.Count; i++) 
		{
			// Strips past the end of the list keep their index names and default content.
			if(ThirdParties.i.moreGamesList.Count >= i + 1)
			{
				MoreGamesStripArray [i].transform.name = ThirdParties.i.moreGamesList[i].game_no;
				if(ThirdParties.i.moreGamesList[i].image !=null)
				{
					Image[] images =  transform.GetChild(i).transform.GetChild(0).GetComponentsInChildren<Image>();
					foreach(Image im in images)
					{
						
						Texture2D tex1 = ThirdParties.i.moreGamesList[i].image as Texture2D;
						// The sprite covers the 100 by 100 pixel square at the texture's
						// lower-left corner, with its pivot at the centre.
						Sprite s = Sprite.Create(tex1, new Rect(0, 0, 100, 100), new Vector2(.5f, .5f));
						im.sprite = s;
					}
				}
				if(ThirdParties.i.moreGamesList[i].game_name !=null)
				{
					MoreGamesStripArray [i].transform.GetChild (1).
					GetComponent<Text> ().text = ThirdParties.i.moreGamesList[i].game_name;
				}

			}
		}
	}


	/// <summary>
	/// Repeats the image step of SetMoreGamesData for every game whose image is set, walking the
	/// same child path.
	/// </summary>
	public void SetMoreGamesImage()
	{
		for (int i = 0; i < ThirdParties.i.TotalNumberOfGames; i++) 
		{
			if(ThirdParties.i.moreGamesList[i].image !=null && MoreGamesStripArray[i]!=null)
			{
				Image[] images =  transform.GetChild(i).transform.GetChild(0).GetComponentsInChildren<Image>();
				foreach(Image im in images)
				{
					
					Texture2D tex1 = ThirdParties.i.moreGamesList[i].image as Texture2D;
					Sprite s = Sprite.Create(tex1, new Rect(0, 0, 100, 100), new Vector2(.5f, .5f));
					im.sprite = s;
				}
			}
		}
	}
}
