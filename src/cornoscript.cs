using UnityEngine;

public class cornoscript : MonoBehaviour {

	public Transform prefabToSpawn;
	public float spawnTimer;
	private Vector3 posizione; 
	private int corsia;
	private bool crea;

	// Use this for initialization
	void Start () {
		crea = true;
	}
	// Update is called once per frame
	void Update () {
		if (Movimentotoro.distruggere) {
						Destroy (this.gameObject.GetComponent ("cornoscript"));
				}
		// Horns spawn only after 320 points.
		if (resppunti.punti >= 320) {
						if (spawnTimer > 0) {
								spawnTimer -= Time.deltaTime;
						}
						if (spawnTimer <= 0) {
								spawnTimer = 0;
								// Random.Range with ints excludes the upper bound, so corsia is 1,
								// 2 or 3.
								corsia = Random.Range (1, 4);
								if (corsia == 1) {
										posizione = new Vector3 (15, -3.95f, 0.9f);
								} 
								if (corsia == 2) {
										posizione = new Vector3 (15, -1.85f, 1);
								} 
								if (corsia == 3) {
										posizione = new Vector3 (15, 0.25f, 1.1f);
								} 
								// crea makes this spawn happen only once for the life of this
								// component.
								if (crea) {
										crea = false;
										Instantiate (prefabToSpawn, posizione, Quaternion.identity);
								}
						}
				}
	}
}
