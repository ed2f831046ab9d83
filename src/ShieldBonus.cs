using UnityEngine;

/// <summary>
/// Restores numberOfShieldsToRestore shields on pickup.
/// </summary>
public class ShieldBonus : Bonus 
{
	public int numberOfShieldsToRestore = 5;

	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}

	protected override void ApplyBonus()
	{
		ShipHealthManager.instance.AddShields(numberOfShieldsToRestore);
	}
}
