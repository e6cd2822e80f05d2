using UnityEngine;

/// <summary>
/// The class name differs from the file name; Unity needs these to match before it can attach a
/// MonoBehaviour.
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
