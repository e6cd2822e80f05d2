/*
 * Start and Update are empty, so this component does nothing.
 */
using UnityEngine;

public class ChartBoost : MonoBehaviour
{
	
	public void Start()
	{
	}
		
	public void Update()
	{
	}



	
}
