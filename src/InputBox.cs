/*
 * Reads the name typed into the ipText field, lowercases it, and stores it in DocumentClass on
 * every call. It shows the continue button only for names longer than two characters and shows the
 * required text otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class InputBox : MonoBehaviour {
	public GameObject ipText;
	public static InputBox _obj;

	public GameObject continueButn;
	public GameObject requiredText;

	void Awake(){
		_obj = this;
	}
	public void onClickedInputBox(InputField text)
	{
		string nameOfUser =  ipText.GetComponent<InputField>().text;
		nameOfUser = nameOfUser.ToLower();

		if(nameOfUser.Length > 2)
		{
			continueButn.SetActive(true);
			requiredText.SetActive(false);
		}
		else
		{
			continueButn.SetActive(false);
			requiredText.SetActive(true);
		}
		DocumentClass._docClass.m_userName = nameOfUser;
	}
}
