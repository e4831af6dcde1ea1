using UnityEngine;

/// <summary>
/// The yoyo's drop and climb: it hangs at finalY on its rope while visible and waits above the
/// screen at posY otherwise. It shows only when the cross-promotion feed turns it on.
/// </summary>
public partial class YoYoController
{
	public void ShowYoYo()
	{
		if (ThirdParties.i.YoYoActive != 1)
			return;
		GetTextureForYoYo();
		isYoyoVisible = true;
		rope.SetActive(true);
		transform.position = new Vector3(transform.position.x, posY, 0);
		iTween.MoveTo(gameObject, iTween.Hash("y", finalY, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));
	}

	public void HideYoyo()
	{
		if (!isYoyoVisible)
			return;
		isYoyoVisible = false;
		rope.SetActive(false);
		iTween.MoveTo(gameObject, iTween.Hash("y", posY, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}
}
