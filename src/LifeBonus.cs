using UnityEngine;

/// <summary>
/// Adds lifesToAdd lives to the ship on pickup.
/// </summary>
public class LifeBonus : Bonus 
{
	public int lifesToAdd = 1;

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
		ShipHealthManager.instance.AddLifes(lifesToAdd);
	}
}
