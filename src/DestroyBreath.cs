using UnityEngine;
	
public class DestroyBreath : MonoBehaviour {

	public void Start()
	{
			// Schedules DestroyThis after 2 seconds, which destroys this game object.
			Invoke("DestroyThis",2);
	}
	
		public void DestroyThis()
		{
			Destroy(gameObject);
		}
}
