/*
 * Keeps one component alive across scene loads. On its first ever Start it runs one-time setup of
 * level locks and records completion in PlayerPrefs, so later launches skip that setup.
 */
using UnityEngine;

/// <summary>
/// A Singleton class using Awake for instantiation, 
/// and implementing DontDestroyOnLoad.
/// See http://wiki.unity3d.com/index.php/Singleton
/// </summary>
public class UnitySingletonPersistent : MonoBehaviour {

    public UnitySingletonPersistent() {}

    private static UnitySingletonPersistent instance = null;

    public static UnitySingletonPersistent Instance {
        get {
            // With no registered instance, reuses one found in the scene, or else creates a
            // hidden, unsaved GameObject to host it.
            if (instance == null) {
                instance = FindObjectOfType<UnitySingletonPersistent>();
                if (instance == null) {
                    GameObject go = new GameObject();
                    go.hideFlags = HideFlags.HideAndDontSave;
                    instance = go.AddComponent<UnitySingletonPersistent>();
                }
            }

            return instance;
        }
    }

    // Use this for initialization
    public virtual void Awake() {
        DontDestroyOnLoad(gameObject);
        // The first Awake claims the instance, and later copies destroy their own GameObject.
        if (instance == null) {
            instance = this;
        } else {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start() {
        if (!PlayerPrefs.HasKey(getGameInitializedKey())) {
            Debug.Log("Launching game for the first time");
            initializeGameFirstTime();
            // The flag is set only after setup returns, so setup that throws runs again on the
            // next launch.
            setGameInitialized();
        } else {
            Debug.Log("regular launch");
            initializeGame();
        }
    }

    private void initializeGameFirstTime(){
        // Locking everything first makes the first level's unlock the last change.
        LevelManager.lockAllLevels();
        LevelManager.unlockFirstLevel();
    }

    private void initializeGame() {
    }
    
    private void setGameInitialized(){
        PlayerPrefs.SetInt(getGameInitializedKey(), 1);
    }

    private string getGameInitializedKey(){
        return "gameInitialized";
    }
}
