/*
 * Controls an enemy that chases and attacks the player Target and dies on its third bullet hit,
 * sharing the static health, score and pause flags in gui_script. While count is under 3, Update
 * computes the truncated distance and calls Attack, which plays attack within 25 units and calls
 * Dam and audioplay, which space damage and sound by stored times. A bullet within 10 units or the
 * first hit sets dead, and Update then moves the enemy toward a point 22 units along z from
 * Target.
 */
using UnityEngine;

[System.Serializable]
public class triceratops : MonoBehaviour
{
	
	public int count = 0;
	
	public Transform Target;
	public int	Distanc;
	
	
	public Texture tex = null;
	public bool kill1 = false;
	

	
	public int DistBull;
	public GameObject bullet;
	
	public bool dead;
	public int i;
	public bool Active;
	
	public float delay = 0;
	
	public float adelay = 0;

	
	public void Start ()
	{

		DistBull = 100;

		// DistBull is reset every 0.02 s so it reflects only a bullet near in the current frame.
		if(!gui_script.stopescene)
		InvokeRepeating("devalue",0,0.02f);
	
	}
	
	public void Update ()
	{
		if(dead)
		{
			transform.LookAt(Target);
			Vector3 v= new Vector3( Target.position.x , Target.position.y , Target.position.z + 22);
			transform.position = Vector3.MoveTowards( transform.position, v,Time.deltaTime * 15);
		}

		if(!gui_script.stopescene)
		{
			Distanc = (int)Vector3.Distance(Target.position,transform.position);
			
			if(count < 3)
				Attack();
			
			print ("distance..."+Distanc);
			if(bullet)
				DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);
			// Active keeps this to one time.
			if(DistBull<10 && !dead && !Active)
			{
			 	print ("dead");
				 dead = true;
				 		Active = true;
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				Invoke("Walk_To_Player2",2);
			}
		}
		
	}
	
	public void OnCollisionEnter( Collision collision   ) 
	{
		if(!gui_script.stopescene)
		{
			if(    (collision.other.tag == "Bullet")  )
			{
				count ++;
				if(count ==1)
				{ 
					// The first hit plays run, sets dead and cancels the dodge walk, then starts
					// Walk_To_Player after 1 second.
					dead = true;
		
					CancelInvoke("Walk_To_Player2");
					CancelInvoke("Running2");
		
					animation.Play("run",PlayMode.StopAll);
					
					Invoke("Walk_To_Player",1);

				}
				else if(count ==3)
		
				{
					// The second hit only raises count. The third adds to the score, stops every
					// walk timer and destroys the object after 4 seconds.
					dead = false;
					gui_script.currentscore++;
		
					CancelInvoke("Attack");
					CancelInvoke("Running");
					CancelInvoke("Walk_To_Player");
					CancelInvoke("Walk_To_Player2");
					CancelInvoke("Running2");
					animation.Play("die",PlayMode.StopAll);
					Destroy(this.gameObject,4);
		
				}
		
			}
		}
	}
	
	public void Walk_To_Player()
	{
		if(!gui_script.stopescene)
		{
			transform.LookAt(Target);
			// The float from Random.Range is truncated toward zero, so the sideways jump is mostly
			// a whole number from -9 to 9.
			i = (int)Random.Range(-10f,10f);
			Vector3 position = transform.position;
			position.x = transform.position.x + i;
			transform.position = position;

			animation.Play("run",PlayMode.StopAll);
			InvokeRepeating("Running",0,0.03f);
		}
	}
	
	public void Walk_To_Player2()
	{
		if(!gui_script.stopescene)
		{
			transform.LookAt(Target);
			i = (int)Random.Range(-10f,10f);
			Vector3 position = transform.position;
			position.x = transform.position.x + i;
			transform.position = position;
			animation.Play("run",PlayMode.StopAll);
			InvokeRepeating("Running2",0,0.03f);
		}
		
		
	}
	
	public void Running()
	{
		if(!gui_script.stopescene)
			transform.Translate( Vector3.forward  * Time.deltaTime * 5 );
	}
	
	public void Running2()
	{
		if(!gui_script.stopescene)
			transform.Translate( Vector3.forward  * Time.deltaTime * 5 );
	}
	
	public void Attack()
	{
		if(!gui_script.stopescene)
		{
			bullet = GameObject.FindGameObjectWithTag("Bullet");
			
			if(Distanc<30)
			{
				Invoke("animat",0);
				
				if(Distanc<25)
				{
					animation.Play("attack",PlayMode.StopAll);
					Dam();
					audioplay();

					// Cancelling animat here means run is queued only for truncated distances 25
					// to 29, and at 24 or less the attack animation holds.
					CancelInvoke("animat");
					CancelInvoke("Running");
					CancelInvoke("Running2");
					kill1 = true;
				}
			}
		}
		
	}
	
	public void animat()
	{
		
		if(!gui_script.stopescene)
			animation.Play("run",PlayMode.StopAll);
	}
	
	
	public void OnGUI() 
	{
		if(!gui_script.stopescene)
		{
			if(kill1)
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);	
		}

	}
	
	public void devalue()
	{
		if(!gui_script.stopescene)
		 DistBull = 100;
	}
	
	public void Dam()
	{
		if(!gui_script.stopescene)
		{
			if(delay == 0)
			{
				delay = Time.time;
			}
			// delay starts at the first contact time, so with contact at 10.0 s, HEALTH drops by 5
			// on the first frame at or after 10.2 s, and every 0.2 s after that while Attack keeps
			// calling.
			if(delay + 0.2f <= Time.time)
			{
				gui_script.HEALTH =gui_script.HEALTH - 5;
				delay = Time.time;
			}
		}

	}
	 public void audioplay()
	 {
		if(!gui_script.stopescene)
		{
			if(live_manue.IsSound)
			{
				if(adelay == 0)
				{
					adelay = Time.time;
				}
				// Sound repeats at most once a second and is stopped at once whenever
				// gui_script.kill is true.
				if(adelay + 1  <= Time.time)
				{
					Target.audio.Play();
					print("nva");
					adelay = Time.time;
					if(gui_script.kill == true)
					{
						Target.audio.Stop();
					}
				}
 
			 }
		 }
	 }
}
