using UnityEngine;

/// <summary>
/// Holds enemy prefabs assigned in the Inspector.
/// </summary>
public class enemy_spawner : MonoBehaviour
{
	public GameObject[] enemies_prefabs;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void generate_enemies()
	{
		
	}
}
