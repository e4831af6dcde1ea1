using UnityEngine;

public class SettingBtnAnimation : MonoBehaviour {

	private float radius = 100f;
	public float Angle = 90f;
	private float time = .35f;
	public float delay;

	/// <summary>
	/// Resets the rotation before deactivating so the button shows unrotated when next enabled.
	/// </summary>
	void HideButton()
	{
		transform.GetComponent<RectTransform> ().rotation = Quaternion.Euler(new Vector3(0, 0, 0));
		this.gameObject.SetActive (false);
	}
}
