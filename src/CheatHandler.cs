/*
 * Watches key presses for the sequence i, d, k, f, a and unlocks all levels through LevelManager
 * once it is typed in order.
 */
using UnityEngine;

public class CheatHandler : MonoBehaviour {
    private string[] cheatCode;
    private int cheatIndex;

	// Use this for initialization
	void Start () {
        cheatCode = new string[] { "i", "d", "k", "f", "a" };
        cheatIndex = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.anyKeyDown)
        {
            // Any key that is not the next expected one resets progress without counting itself,
            // so typing i, i, d, k, f, a does not trigger.
            if (Input.GetKeyDown(cheatCode[cheatIndex]))
                cheatIndex++;
            else
                cheatIndex = 0;
        }

        if (cheatIndex == cheatCode.Length)
        {
            LevelManager.unlockAllLevels();
            cheatIndex = 0;
        }
	}
}
