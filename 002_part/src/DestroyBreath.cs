using UnityEngine;
	
public class DestroyBreath : MonoBehaviour {

	public void Start()
	{
			// Schedules DestroyThis after 2 seconds; that method has an empty body.
			Invoke("DestroyThis",2);
	}
	
		public void DestroyThis()
		{
		}
}
