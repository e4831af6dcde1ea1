/*
 * Slides a settings button out along an angle and back again with DOTween, and deactivates it
 * after it returns.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SettingBtnAnimation : MonoBehaviour {

	private float radius = 100f;
	public float Angle = 90f;
	private float time = .35f;
	public float delay;

	/// <summary>
	/// Moves out by radius at Angle degrees, starting after delay and taking time.
	/// </summary>
	public void MoveForward()
	{
		// Angle 90 gives a target of (0, 100); Angle 0 gives (100, 0).
		float rad = Angle * Mathf.PI / 180f;
		// Stopping earlier coroutines lets a new call cancel a move that is still waiting out its
		// delay.
		StopAllCoroutines();
		StartCoroutine(Move(new Vector2(radius * Mathf.Cos(rad), radius * Mathf.Sin(rad)), false));
	}

	public void MoveBackward()
	{
		StopAllCoroutines();
		StartCoroutine(Move(new Vector2(0, 0), true));
	}

	IEnumerator Move(Vector2 target, bool hideAfter)
	{
		yield return new WaitForSeconds(delay);
		transform.GetComponent<RectTransform> ().DOAnchorPos(target, time, false);
		yield return new WaitForSeconds(time);
		if (hideAfter)
			HideButton();
	}

	void HideButton()
	{
		// The rotation is reset to zero before deactivating, so the button comes back unrotated.
		transform.GetComponent<RectTransform> ().rotation = Quaternion.Euler(new Vector3(0, 0, 0));
		this.gameObject.SetActive (false);
	}
}
