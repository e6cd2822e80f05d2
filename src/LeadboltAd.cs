using UnityEngine;

/// <summary>
/// Its callbacks are empty, so adding this component changes nothing.
/// </summary>
public class LeadboltAd : MonoBehaviour
{

	// Use this for initialization
	public void Start ()
	{
	}
	
	// Update is called once per frame
	public  void Update ()
	{
		
	}
		
	public  void onModuleFailedEvent ()
	{
	}

}
