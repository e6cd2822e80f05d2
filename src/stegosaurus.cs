/*
 * Controls an enemy that chases the player Target, hits it with a swing and dies on its fifth
 * bullet hit. Update feeds distances to Attack and to the bullet-dodge check, OnCollisionEnter
 * counts Bullet-tagged hits, and Invoke timers start walks whose repeating Running steps move it
 * forward. While the static gui_script.stopescene is true each step does nothing.
 */
using UnityEngine;

[System.Serializable]
public class stegosaurus : MonoBehaviour
{
	
	public int count = 0;
	
	public Transform Target;
	public int	Distanc;
	
	
	public Texture tex = null;
	public bool kill1= false;
	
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

		
		// Resetting DistBull to 100 every 0.02 s keeps a destroyed bullet's last distance from
		// holding the dodge check below 10.
		if(!gui_script.stopescene)
		InvokeRepeating("devalue",0,0.02f);
	
	}
	
	public void Update ()
	{
		print (dead);
		if(dead)
		{
			transform.LookAt(Target);
			Vector3 v= new Vector3( Target.position.x , Target.position.y , Target.position.z + 22);
			transform.position = Vector3.MoveTowards( transform.position, v,Time.deltaTime * 15);
			print ("dead..............");
		}

		if(!gui_script.stopescene)
		{
			Distanc = (int)Vector3.Distance(Target.position,transform.position);
			
			// Once the fifth hit brings count to 5, Attack is no longer called, so biting and the
			// bullet lookup stop.
			if(count < 5)
				Attack();
			

			if(bullet)
				DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);
			if(DistBull<10 && !dead && !Active)
			{
				Active = true;
				CancelInvoke("Running");
				CancelInvoke("Walk_To_Player");
				Invoke("Walk_To_Player2",2);
			
			 	print ("dead");
				 dead = true;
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
					// The first hit sets dead, which drives Update's approach toward Target and
					// blocks the bullet-dodge check.
					dead = true;
		
					CancelInvoke("Walk_To_Player2");
					CancelInvoke("Running2");
		
					animation.Play("swing",PlayMode.StopAll);
					
					Invoke("Walk_To_Player",1);

				}
				else if(count ==5)
		
				{
					// The fifth hit adds one to the shared score, cancels every pending walk and
					// move call and destroys the object after 4 seconds.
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
	
	/// <summary>
	/// Running and Running2 move the same way, and the separate names let each walk path be
	/// cancelled alone. Each call steps 5 units per second times the last frame's deltaTime.
	/// </summary>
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
			
			if(Distanc< 30)
			{
				Invoke("animat",0);
				
				if(Distanc<25)
				{
					animation.Play("swing",PlayMode.StopAll);
					Dam();
					audioplay();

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
			// kill1 is set on the first bite and this class never clears it, so tex covers the
			// whole screen from then on.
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
				// While biting, sound plays at most once per second, and if gui_script.kill is
				// true the clip is stopped right after it starts.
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
