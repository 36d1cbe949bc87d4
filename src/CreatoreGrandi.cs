/*
 * Spawns copies of one prefab in one of three lanes while the score read from resppunti is inside
 * a window, in two phases. Each frame, this component first removes itself once
 * Movimentotoro.distruggere is true. It then switches to phase 1 with a shorter interval when the
 * score reaches Aumentare. Inside the window, spawnTimer counts down by frame time. At zero it
 * resets to the current phase's interval, and a random lane plus the prefab's tag choose the spawn
 * position.
 */
using UnityEngine;

public class CreatoreGrandi : MonoBehaviour {
	public Transform prefabToSpawn;
	public float spawnTimer;
	private float sT;
	private float sT2;
	private Vector3 posizione;
	public float Cominciare;
	public float Aumentare ;
	public float riducispawn;
	private int corsia;
	private int fase;
	void Start(){
		fase = 0;
		// sT and sT2 keep the phase-0 and phase-1 intervals because spawnTimer itself is counted
		// down; for example, spawnTimer 3 and riducispawn 1 give 3 s, then 2 s.
		sT = spawnTimer;
		sT2 = spawnTimer - riducispawn;
	}
	
	void Update () {

		if (Movimentotoro.distruggere){
				Destroy(gameObject.GetComponent("CreatoreGrandi"));
			}

		if (resppunti.punti >= Aumentare){
			fase = 1;
			// Raising the threshold to 20000 keeps this block from firing again and widens the
			// window below, so spawning stops once the score passes 20000.
			Aumentare = 20000;
			spawnTimer = sT2;
		}


		if (resppunti.punti >= Cominciare && resppunti.punti <= Aumentare){
		if (spawnTimer > 0){
			spawnTimer -= Time.deltaTime;
		}

		// The fase == 0 guard limits this slower branch to before the speed-up; afterwards
		// only the branch below spawns.
		if (spawnTimer <= 0 && resppunti.punti <= Aumentare && fase == 0){
				spawnTimer = sT;
			// The integer overload excludes the upper bound, so corsia is 1, 2 or 3.
			corsia = Random.Range(1,4);
			if (corsia == 1){
					if (prefabToSpawn.tag == "SP20"){
						posizione = new Vector3 (32f,-2.99f,0.9f);
					}
					if (prefabToSpawn.tag == "silo"){
						posizione = new Vector3 (34f,-1.77f,0.9f);
					}
					else if (prefabToSpawn.tag != "SP20" && prefabToSpawn.tag != "silo"){
						posizione = new Vector3 (28f,-3.36f,0.9f);
					}
				}
			
			if (corsia == 2){
					if (prefabToSpawn.tag == "SP20"){
						posizione = new Vector3 (32f,-0.89f,1f);
					}
					if (prefabToSpawn.tag == "silo"){
						posizione = new Vector3 (34f,0.29f,1f);
					}
					else if (prefabToSpawn.tag != "SP20" && prefabToSpawn.tag != "silo"){
						posizione = new Vector3 (28f,-1.3f,1f);
					}
				}
			if (corsia == 3){
					if (prefabToSpawn.tag == "SP20"){
						posizione = new Vector3 (32f,1.19f,1.1f);
					}
					if (prefabToSpawn.tag == "silo"){
						posizione = new Vector3 (34f,2.53f,1.1f);
					}
					else if (prefabToSpawn.tag != "SP20" && prefabToSpawn.tag != "silo"){
						posizione = new Vector3 (28f,0.82f,1.1f);
					}
				}
			Instantiate(prefabToSpawn, posizione, Quaternion.identity);
			}

	
		
		// This branch still sits inside the score-window check, so phase 1 spawns only while the
		// score is within the window.
		if (spawnTimer <= 0 && fase == 1){
					spawnTimer = sT2;
					corsia = Random.Range(1,4);
					if (corsia == 1){
						if (prefabToSpawn.tag == "SP20"){
							posizione = new Vector3 (32f,-2.99f,0.9f);
						}
						if (prefabToSpawn.tag == "silo"){
							posizione = new Vector3 (34f,-1.77f,0.9f);
						}
						else if (prefabToSpawn.tag != "SP20" && prefabToSpawn.tag != "silo"){
							posizione = new Vector3 (28f,-3.36f,0.9f);
						}
					}
					
					if (corsia == 2){
						if (prefabToSpawn.tag == "SP20"){
							posizione = new Vector3 (32f,-0.89f,1f);
						}
						if (prefabToSpawn.tag == "silo"){
							posizione = new Vector3 (34f,0.29f,1f);
						}
						else if (prefabToSpawn.tag != "SP20" && prefabToSpawn.tag != "silo"){
							posizione = new Vector3 (28f,-1.3f,1f);
						}
					}
					if (corsia == 3){
						if (prefabToSpawn.tag == "SP20"){
							posizione = new Vector3 (32f,1.19f,1.1f);
						}
						if (prefabToSpawn.tag == "silo"){
							posizione = new Vector3 (34f,2.53f,1.1f);
						}
						else if (prefabToSpawn.tag != "SP20" && prefabToSpawn.tag != "silo"){
							posizione = new Vector3 (28f,0.82f,1.1f);
						}
					}
					Instantiate(prefabToSpawn, posizione, Quaternion.identity);
				}		
			}
		}
	}
