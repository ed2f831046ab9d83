using UnityEngine;

/// <summary>
/// Raises the ship's bullet damage by increaseBulletDamage on pickup.
/// </summary>
public class ShootBonus : Bonus 
{
	public float increaseBulletDamage = 1f;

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
		ShipHealthManager.instance.GetComponent<ShootManager>().IncreaseDamage(increaseBulletDamage);
	}
}
