/*
 * Singleton that stores the chosen control mode in PlayerPrefs under ControlMode as the enum's
 * integer and reads it back. Awake throws if a second instance appears, and OnDestroy clears the
 * static only when it holds this instance.
 */
using UnityEngine;

public class ControlsManager : MonoBehaviour {
    public enum ControlMode
    {
        akc,
        butt,
        bad
    }
	
	public static ControlsManager instance {get; private set;}

	void Awake()
	{
		if( instance != null )
			throw new SingletonAlreadyInstantiatedException();
		instance = this;
	}

	void OnDestroy() { if (instance == this) instance = null; }
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setAkcControlMode()
    {
        setControlMode(ControlMode.akc);
    }

    public void setButtControlMode()
    {
        setControlMode(ControlMode.butt);
    }

    private void setControlMode(ControlMode mode)
    {
        PlayerPrefs.SetInt("ControlMode", (int)mode);
    }

    public ControlMode getControlMode()
    {
        // With no stored value the default akc is written and returned; stored values other than 0
        // or 1 yield bad with a warning.
        if (!PlayerPrefs.HasKey("ControlMode"))
        {
            setAkcControlMode();
            return ControlMode.akc;
        }
        else
        {
            int mode = PlayerPrefs.GetInt("ControlMode");

            if (mode == 0)
                return ControlMode.akc;
            else if (mode == 1)
                return ControlMode.butt;
            else
            {
                Debug.LogWarning("something wrong with controlmode");
                return ControlMode.bad;
            }
        }
    }
}
