/*
 * Every frame, this sets the object's Text label and Animator to show whether the linked button's
 * entry is unlocked in the current environment, reading unlock flags from DataCentre.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaptoPlayORLocked : MonoBehaviour {
	public MyUGUIEnhanceItemHorizontal _mybutton;
	public int buttonid;
	private void Start () {
		buttonid = _mybutton.buttonId;
	}
	private void Update () {
		// EnvID picks one of three unlock arrays; any other value leaves the label and animator as
		// they were last frame.
		if ( DataCentre.EnvID == 1 )
		{
			// The button's id indexes the array directly, so it must be within that array's
			// bounds.
			if (	DataCentre.UnlockCrowBird_Environment01 [ _mybutton.buttonId ] == true )
			{
				gameObject.GetComponent <Text>().text = "Tap to Play";
				// The Animator runs only for unlocked entries and is switched off while locked.
				gameObject.GetComponent <Animator>().enabled = true;
			}
			else
			{
				gameObject.GetComponent <Text>().text = "Locked";
				gameObject.GetComponent <Animator>().enabled = false;
			}
		}
		else if ( DataCentre.EnvID == 2 )
		{
			if (	DataCentre.UnlockCrowBird_Environment02 [ _mybutton.buttonId ] == true )
			{
				gameObject.GetComponent <Text>().text = "Tap to Play";
				gameObject.GetComponent <Animator>().enabled = true;
			}
			else
			{
				gameObject.GetComponent <Text>().text = "Locked";
				gameObject.GetComponent <Animator>().enabled = false;
			}
		}
		else if ( DataCentre.EnvID == 3 )
		{
			if (	DataCentre.UnlockCrowBird_Environment03 [ _mybutton.buttonId ] == true )
			{
				gameObject.GetComponent <Text>().text = "Tap to Play";
				gameObject.GetComponent <Animator>().enabled = true;
			}
			else
			{
				gameObject.GetComponent <Text>().text = "Locked";
				gameObject.GetComponent <Animator>().enabled = false;
			}
		}
	}
}
