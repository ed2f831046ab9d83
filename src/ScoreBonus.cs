using UnityEngine;

/// <summary>
/// Only the score from the base class is added; scoreToAdd is not read here.
/// </summary>
public class ScoreBonus : Bonus 
{
	public int scoreToAdd = 100;
	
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
		// Nothing to do
	}
}
