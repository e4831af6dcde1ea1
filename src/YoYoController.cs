/*
 * Pulses this object's scale in a looping wobble and opens the current yoyo game's link when
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class YoYoController : MonoBehaviour
{
	float counter;
	float scaleX;
	float scaleY;

	public static YoYoController _obj;
	public GameObject rope; 
	float posY;
	float _size;
	public float finalY;
	public bool isYoyoVisible;
	void Start ()
	{
		_size = 0.7f; posY = 7;
		_obj = this;
		if (Application.loadedLevelName == "IntroScreen" || Application.loadedLevelName == "GameWin") {
			ShowYoYo();
		}
	}

	public void GetTextureForYoYo(){
		if (ThirdParties.i.YoYoActive == 1) {
			// Crops a 100×100 rect from the listed game's image and gives it to every Image under
			// this object.
			Texture2D t2D = (Texture2D)ThirdParties.i.yoyoGamesList [ThirdParties.i.showYoyoCounter].image;
			Sprite tempSpr = Sprite.Create (t2D, new Rect (0, 0, 100, 100), new Vector2 (0.5f, 0.5f));
			Image []img = transform.GetComponentsInChildren<Image> ();
			for(int i = 0;i< img.Length;i++){
				img[i].sprite = tempSpr;
			}
		}
	}

	void Update ()
	{
		counter += 0.01f;
		// With sine and cosine in [-1,1], each axis stays between 0.685 and 0.785 for a _size of
		// 0.7.
		scaleX = ((Mathf.Sin (counter * 10) + _size) / 2) * 0.1f + _size;
		scaleY = ((Mathf.Cos (counter * 10) + _size) / 2) * 0.1f + _size;
		transform.localScale = new Vector3 (scaleX, scaleY, 1);
		// At 10π the argument is 100π, a whole number of cycles, so the reset causes no jump.
		if(counter>(Mathf.PI*10))
			counter = 0;
	}
	
	public void YoyoClicked(){
		string link = ThirdParties.i.yoyoGamesList [ThirdParties.i.showYoyoCounter].game_Link;
		Application.OpenURL (link);
	}
}
