using UnityEngine;

/// <summary>
/// Both callbacks are empty, so adding this component changes nothing.
/// </summary>
public class HeyZap : MonoBehaviour 
{
	// Use this for initialization
	public void Start () 
	{
		
	}
	
	// Update is called once per frame
	public void Update ()
	{
		
	}
}
