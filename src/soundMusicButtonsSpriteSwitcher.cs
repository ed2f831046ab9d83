/*
 * Shows the disabled overlay on the sound and music buttons to match the SoundManager settings,
 * and flips an overlay when its button is clicked. Start finds the buttons and their disabledImage
 * children. If they aren't found yet, it tries again once through delayedStart after 0.1 seconds,
 * which repeats the same lookups and settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundMusicButtonsSpriteSwitcher : MonoBehaviour {

	private GameObject buttonSoundDisabledImage;
	private GameObject buttonMusicDisabledImage;

	// Use this for initialization
	void Start () {


		GameObject buttonSoundObj = GameObject.Find ("ButtonSound");
		GameObject buttonMusicObj = GameObject.Find ("ButtonMusic");

		// A missing button defers setup instead of ending it.
		if(buttonSoundObj == null || buttonMusicObj == null) {
			//delayed check...
			Invoke("delayedStart", 0.1f);
			return;
		}

		buttonSoundDisabledImage = buttonSoundObj.transform.FindChild ("disabledImage").gameObject;
		buttonMusicDisabledImage = buttonMusicObj.transform.FindChild ("disabledImage").gameObject;
		
		if(buttonSoundDisabledImage == null || buttonMusicDisabledImage == null) {
			//delayed check...
			Invoke("delayedStart", 0.1f);
			return;
		}



		// A visible overlay marks a feature as off, so each image's enabled state is the inverse
		// of the SoundManager flag.
		if(SoundManager.instance.soundEnabled()) {
			buttonSoundDisabledImage.GetComponent<Image>().enabled = false;
		}
		else {
			buttonSoundDisabledImage.GetComponent<Image>().enabled = true;
		}
		
		if(SoundManager.instance.musicEnabled()) {
			buttonMusicDisabledImage.GetComponent<Image>().enabled = false;
		}
		else {
			buttonMusicDisabledImage.GetComponent<Image>().enabled = true;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void delayedStart() {
		buttonSoundDisabledImage = GameObject.Find ("ButtonSound").transform.FindChild ("disabledImage").gameObject;
		buttonMusicDisabledImage = GameObject.Find ("ButtonMusic").transform.FindChild ("disabledImage").gameObject;

		if(SoundManager.instance.soundEnabled()) {
			buttonSoundDisabledImage.GetComponent<Image>().enabled = false;
		}
		else {
			buttonSoundDisabledImage.GetComponent<Image>().enabled = true;
		}
		
		if(SoundManager.instance.musicEnabled()) {
			buttonMusicDisabledImage.GetComponent<Image>().enabled = false;
		}
		else {
			buttonMusicDisabledImage.GetComponent<Image>().enabled = true;
		}
	}


	//called whenever sound onclick
	public void switchSoundSprite() {
		// This flips the overlay's own state rather than rereading SoundManager. It stays in step
		// only if the same click also toggles the setting.
		buttonSoundDisabledImage.GetComponent<Image>().enabled = !buttonSoundDisabledImage.GetComponent<Image>().enabled;
	}

	//called whenever music onclick
	public void switchMusicSprite() {
		buttonMusicDisabledImage.GetComponent<Image>().enabled = !buttonMusicDisabledImage.GetComponent<Image>().enabled;
	}
}
